/*
 * Keeps a fixed list of 30 challenges and decides which one is active. Challenges are taken in
 * order by completed count until every one has been completed once, and at random after that.
 * Start builds the list and makes the first pick, so SettingsManager must already hold its
 * settings by then. A completion is recorded through SetActiveChallengeStatus(true), which counts
 * it and shows feedback, or through RewardActiveChallenge, which counts it and then advances via
 * SetChallenge. Progress lives in SettingsManager settings, not in this object.
 */
using UnityEngine;

public class ChallengeManager : MonoBehaviour
{
	//Singleton Instance
	public static ChallengeManager Instance { get; private set; }

	/// <summary>
	/// Rebuilt in Start, which replaces anything set in the Inspector; entry i carries challenge
	/// value i.
	/// </summary>
	public ChallengeInfo[] ChallengeList;
	/// <summary>
	/// Set to true by each SetChallenge call; nothing in this class sets it back to false.
	/// </summary>
	public bool			NextChallengePairStatus;

	/// <summary>
	/// Looked up again on each SetActiveChallengeStatus call and used only to place the floating
	/// text.
	/// </summary>
	private Player _player;

	public void SetActiveChallenge (ChallengeInfo challenge)
	{
		ActiveChallenge = challenge;
	}

	/// <summary>
	/// A struct copy of a list entry, so changing its fields leaves ChallengeList unchanged.
	/// </summary>
	public ChallengeInfo ActiveChallenge;
	/// <summary>
	/// Assigned only in random mode, just before a new pick, so the re-roll loop can avoid
	/// repeating the same challenge.
	/// </summary>
	public ChallengeInfo PreviousChallenge;

	/// <summary>
	/// Declared in the same order as ChallengeList, so each value except EMPTY equals the index of
	/// its entry; EMPTY has no entry.
	/// </summary>
	public enum eChallengeValue
	{
		MOVE_UP_DOWN_UP_DOWN,
		MOVE_LEFT_RIGHT_LEFT_RIGHT,
		CATCH_A_SHEEP,
		KILL_A_SHEEP,
		KILL_A_WILDEBEEST,
		KILL_AN_ELEPHANT,
		KILL_A_LION,
		KILL_A_COYOTEE,
        ENABLE_SNAIL_MODE,
        PICK_MAGNET,
        PICK_SUPER_WEAPON,
        KILL_GAZELLE,
        KILL_IBEX,
        PICK_HEALTH,
        KILL_WILDEBEEST_WHILE_BENDING,
        KILL_ELEPHANT_WHILE_BENDING,
        CATCH_GAZELLE,
        CATCH_IBEX,
        KILL_SHEEP_WHILE_BENDING,
        KILL_GAZELLE_WHILE_BENDING,
        KILL_IBEX_WHILE_BENDING,
        KILL_LION_WHILE_BENDING,
        KILL_COYOTEE_WHILE_BENDING,
        KILL_THREE_SHEEPS_IN_TOP_LANE,
        KILL_TWO_WILDEBEEST_IN_MIDDLE_LANE,
        GET_KILLED_BY_KILLING_SHEEP,
        GET_KILLED_BY_WILDEBEEST_OR_HERD,
        GET_KILLED_BY_LION,
        GET_KILLED_BY_COYOTEE,
        GET_KILLED_BY_ELEPHANT,
        EMPTY
    }
	/// <summary>
	/// Awake runs before any Start, so other components can use Instance from their own Start.
	/// </summary>
	public void Awake()
	{
		Instance = this;
	}

	public void SetRandomChallenge()
	{	
		int range = ChallengeList.Length;		
		// Random.Range with int arguments excludes the upper bound, so any entry of
		// ChallengeList can be picked here.
		int index = Random.Range (0,range);

		SetActiveChallenge (ChallengeList [index]);
	}

	/// <summary>
	/// The index is not checked and must lie in 0..Length-1; SetChallenge passes the completed
	/// count, which the clamps in this class cap at Length-1.
	/// </summary>
	public void SetNextChallengeSequentially(int index)
	{
		SetActiveChallenge (ChallengeList [index]);
	}

	void Start ()
	{
		// Sequential mode walks this order; for example, a completed count of 3 makes "Kill a
		// Sheep" active.
		ChallengeList = new ChallengeInfo[30] {
			
			new ChallengeInfo ("Move Up Down Up Down", false, eChallengeValue.MOVE_UP_DOWN_UP_DOWN, UserActionController.eSpecialActions.EMPTY),
			new ChallengeInfo ("Move Left Right Left Right", false, eChallengeValue.MOVE_LEFT_RIGHT_LEFT_RIGHT, UserActionController.eSpecialActions.EMPTY),
			new ChallengeInfo ("Catch a Sheep", false, eChallengeValue.CATCH_A_SHEEP, UserActionController.eSpecialActions.EMPTY),
			new ChallengeInfo ("Kill a Sheep",false, eChallengeValue.KILL_A_SHEEP, UserActionController.eSpecialActions.EMPTY),
			new ChallengeInfo ("Kill a Wildebeest", false, eChallengeValue.KILL_A_WILDEBEEST, UserActionController.eSpecialActions.EMPTY),
			new ChallengeInfo ("Kill an elephant", false, eChallengeValue.KILL_AN_ELEPHANT, UserActionController.eSpecialActions.EMPTY),
			new ChallengeInfo ("Kill a lion", false, eChallengeValue.KILL_A_LION, UserActionController.eSpecialActions.EMPTY),
			new ChallengeInfo ("Kill a coyotee", false, eChallengeValue.KILL_A_COYOTEE, UserActionController.eSpecialActions.EMPTY),
			new ChallengeInfo ("enable snail mode", false, eChallengeValue.ENABLE_SNAIL_MODE, UserActionController.eSpecialActions.SNAIL_MODE_ACTIVATED),
			new ChallengeInfo ("pick magnet", false, eChallengeValue.PICK_MAGNET, UserActionController.eSpecialActions.EMPTY),
			new ChallengeInfo ("pick super weapon", false, eChallengeValue.PICK_SUPER_WEAPON, UserActionController.eSpecialActions.SUPER_MODE_ACTIVATED),
			new ChallengeInfo ("kill gazelle", false, eChallengeValue.KILL_GAZELLE, UserActionController.eSpecialActions.EMPTY),
			new ChallengeInfo ("kill ibex", false, eChallengeValue.KILL_IBEX, UserActionController.eSpecialActions.EMPTY),
			new ChallengeInfo ("pick health", false, eChallengeValue.PICK_HEALTH, UserActionController.eSpecialActions.EMPTY),
			new ChallengeInfo ("kill wildebeest while bending", false, eChallengeValue.KILL_WILDEBEEST_WHILE_BENDING, UserActionController.eSpecialActions.BENDING),
			new ChallengeInfo ("kill elephant while bending", false, eChallengeValue.KILL_ELEPHANT_WHILE_BENDING, UserActionController.eSpecialActions.BENDING),
			new ChallengeInfo ("catch a gazelle", false, eChallengeValue.CATCH_GAZELLE, UserActionController.eSpecialActions.EMPTY),
			new ChallengeInfo ("catch an ibex", false, eChallengeValue.CATCH_IBEX, UserActionController.eSpecialActions.EMPTY),
			new ChallengeInfo ("kill sheep while bending", false, eChallengeValue.KILL_SHEEP_WHILE_BENDING, UserActionController.eSpecialActions.BENDING),
			new ChallengeInfo ("kill gazelle while bending", false, eChallengeValue.KILL_GAZELLE_WHILE_BENDING, UserActionController.eSpecialActions.BENDING),
			new ChallengeInfo ("kill ibex while bending", false, eChallengeValue.KILL_IBEX_WHILE_BENDING, UserActionController.eSpecialActions.BENDING),
			new ChallengeInfo ("kill lion while bending", false, eChallengeValue.KILL_LION_WHILE_BENDING, UserActionController.eSpecialActions.BENDING),
			new ChallengeInfo ("kill coyotee while bending", false, eChallengeValue.KILL_COYOTEE_WHILE_BENDING, UserActionController.eSpecialActions.BENDING),
			new ChallengeInfo ("Kill three sheeps from top lane", false, eChallengeValue.KILL_THREE_SHEEPS_IN_TOP_LANE, UserActionController.eSpecialActions.EMPTY),
			new ChallengeInfo ("Kill two wildebeest from middle lane", false, eChallengeValue.KILL_TWO_WILDEBEEST_IN_MIDDLE_LANE, UserActionController.eSpecialActions.EMPTY),
			new ChallengeInfo ("die from killing sheep", false, eChallengeValue.GET_KILLED_BY_KILLING_SHEEP, UserActionController.eSpecialActions.EMPTY),
			new ChallengeInfo ("die from wildebeest", false, eChallengeValue.GET_KILLED_BY_WILDEBEEST_OR_HERD, UserActionController.eSpecialActions.EMPTY),
			new ChallengeInfo ("die from lion", false, eChallengeValue.GET_KILLED_BY_LION, UserActionController.eSpecialActions.EMPTY),
			new ChallengeInfo ("die from coyotee", false, eChallengeValue.GET_KILLED_BY_COYOTEE, UserActionController.eSpecialActions.EMPTY),
			new ChallengeInfo ("die from elephant", false, eChallengeValue.GET_KILLED_BY_ELEPHANT, UserActionController.eSpecialActions.EMPTY)
            
        };
		// Must run after the list exists, since both selection paths index into it.
		SetChallenge ();
	}

    /// <summary>
    /// Only true has side effects: it counts the completion, adds a star, shows floating text above
    /// the player and asks LevelManager to show a star. It does not pick a new challenge.
    /// </summary>
    public void SetActiveChallengeStatus(bool status)
    {
		_player = AnimalSpawnManager.PlayerPrefab.GetComponent<Player>();
		// Writes to the ActiveChallenge copy only, which is the value GetActiveChallengeStatus
		// reads.
		ActiveChallenge.ChallengeStatus = status;
        if(status)
        {
            SettingsManager.Instance.Settings.ChallengesCompletedCount ++;
            InventoryManager.Instance.Inventory.StarCount ++;
            // The count is clamped to Length-1 so that it always stays a valid index for
            // SetNextChallengeSequentially. With 30 entries, completing the last one (index 29)
            // switches the manager to random mode.
            if ( SettingsManager.Instance.Settings.ChallengesCompletedCount >= Instance.ChallengeList.Length)
            {
                SettingsManager.Instance.Settings.ChallengesCompletedCount = Instance.ChallengeList.Length-1;
                SettingsManager.Instance.Settings.AllChallengesCompleted = 1;
            }
			FloatingText.Show("Challenge Completed", "GameHud", new FromWorldPointTextPositioner(Camera.main, _player.transform.position, 1.5f, 50f));
			LevelManager.Instance.ShowStar();
        }
    }

	/// <summary>
	/// Counts a completion and adds a star the same way, without the text or star display, then
	/// picks the next challenge from the updated count.
	/// </summary>
	public void RewardActiveChallenge()
	{
		SettingsManager.Instance.Settings.ChallengesCompletedCount ++;
		InventoryManager.Instance.Inventory.StarCount ++;
		if ( SettingsManager.Instance.Settings.ChallengesCompletedCount >= Instance.ChallengeList.Length)
		{
			SettingsManager.Instance.Settings.ChallengesCompletedCount = Instance.ChallengeList.Length-1;
			SettingsManager.Instance.Settings.AllChallengesCompleted = 1;
		}
		// Runs after the count update, so sequential mode moves on to the next entry; for example,
		// a count raised from 4 to 5 makes "Kill an elephant" active.
		SetChallenge ();
	}

    /// <summary>
    /// A freshly picked challenge starts with the status stored in its list entry, which Start sets
    /// to false.
    /// </summary>
    public bool GetActiveChallengeStatus()
    {
        return ActiveChallenge.ChallengeStatus;
    }

    public string GetActiveChallengeText()
    {
        // Reads through Instance rather than this, so it returns the text held by whichever
        // manager last ran Awake.
        return Instance.ActiveChallenge.ChallengeText;
    }

	public void SetChallenge()
	{
		if(SettingsManager.Instance.Settings.AllChallengesCompleted == 1)
		{
			PreviousChallenge = ActiveChallenge;
			SetRandomChallenge();
			// Re-rolls until the value differs, so no challenge comes up twice in a row; comparing
			// values is enough because every entry has a distinct value.
			while(ActiveChallenge.ChallengeValue == PreviousChallenge.ChallengeValue)
			{
				SetRandomChallenge();
			}
		}
		else
		{
			// The completed count doubles as the index of the next challenge to play.
			SetNextChallengeSequentially(SettingsManager.Instance.Settings.ChallengesCompletedCount);
		}
		NextChallengePairStatus = true;
	}
		

	/// <summary>
	/// Serializable so Unity can show and store the array in the Inspector. SpecialActions pairs an
	/// entry with a UserActionController action, and EMPTY is used for most entries.
	/// </summary>
	[System.Serializable]
	public struct ChallengeInfo
	{
		public string ChallengeText;
		public bool ChallengeStatus;
		public eChallengeValue ChallengeValue;
		public UserActionController.eSpecialActions SpecialActions;

		public ChallengeInfo(string challengeText, bool challengeStatus, eChallengeValue challengeValue, UserActionController.eSpecialActions specialActions)
		{
			this.ChallengeText = challengeText;
			this.ChallengeStatus = challengeStatus;
			this.ChallengeValue = challengeValue;
			this.SpecialActions = specialActions;
		}
	};
}
