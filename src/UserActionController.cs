/*
 * Tracks what the player just did and decides, frame by frame, whether the challenge that
 * ChallengeManager has made active has been met. UpdateActiveChallengeActionPair turns the active
 * challenge value into an ordered list of required actions, each with a done flag. Other game code
 * reports events through SetUserAction, SetDamageBy and SetSpecialAction, which only store the
 * latest value. Update first writes the special state from LevelManager and the player's bend
 * status. Then, while the challenge is not yet complete, it runs HandleActiveChallengeCriteria,
 * which ticks off required actions in order and calls SetActiveChallengeStatus(true) once a
 * branch's flags are all set. The pair must be built for the active challenge before its criteria
 * are checked, because the check indexes into the array the build creates.
 */
using UnityEngine;

/// <summary>
/// One shared component kept across scene loads. It holds the latest reported events (UserAction,
/// SpecialAction, DamageBy) and the progress flags of the active challenge, and it reads
/// LevelManager, ChallengeManager and the Player to judge that progress.
/// </summary>
public class UserActionController : MonoBehaviour
{
    /// <summary>
    /// Discrete events reported by gameplay code through SetUserAction. EMPTY means nothing
    /// pending. EMPTY is also the action stored in challenge slots that are completed by a special
    /// state rather than by a user action, so those slots are never matched against UserAction.
    /// </summary>
    public enum eUserActions
    {
        MOVE_UP,
        MOVE_DOWN,
        MOVE_LEFT,
        MOVE_RIGHT,
        SHOOT_ROPE,
        SHOOT_SHOTGUN,
        SHOOT_RIFLE,
        PICK_MAGNET,
        CATCH_SHEEP,
        CATCH_GAZELLE,
        CATCH_IBEX,
        KILL_SHEEP,
        KILL_GAZELLE,
        KILL_IBEX,
        KILL_ELEPHANT,
        KILL_WILDEBEEST,
        KILL_LION,
        KILL_COYOTEE,
        PICK_HEALTH,
        GET_KILLED,
        EMPTY
    }

    /// <summary>
    /// Longer-lasting states rather than one-off events. EMPTY is the cleared value written by
    /// Start and ResetSpecialAction. SNAIL_MODE_ACTIVATED is the first member and so the enum's
    /// zero value, which is what default(ChallengeActionPair) leaves in its SpecialAction field.
    /// </summary>
    public enum eSpecialActions
    {
        SNAIL_MODE_ACTIVATED,
        SUPER_MODE_ACTIVATED,
        BENDING,
        EMPTY
    }

    /// <summary>
    /// The animal that last caused damage. The GET_KILLED_BY_* checks compare it with the animal
    /// named by the challenge before a GET_KILLED event can count.
    /// </summary>
    public enum eDamageBy
    {
        WILDEBEEST,
        LION,
        COYOTEE,
        ELEPHANT,
        EMPTY
    }

    /// <summary>
    /// Most recent action reported through SetUserAction. Only the lane challenges clear it after
    /// reading it. In every other branch the same value is seen again on each frame until another
    /// report overwrites it.
    /// </summary>
    public eUserActions UserAction;
    /// <summary>
    /// Most recent special state. Update rewrites it each frame from slow motion, super mode and
    /// bending while those hold, and ResetSpecialAction sets it back to EMPTY every two seconds.
    /// </summary>
    public eSpecialActions SpecialAction;
    /// <summary>
    /// Most recent damage source, written by SetDamageBy. This class resets it to EMPTY only in
    /// Start, so it keeps its value across later events.
    /// </summary>
    public eDamageBy DamageBy;

    /// <summary>
    /// One required step of a challenge: the action that satisfies it, and whether that action has
    /// already been seen.
    /// </summary>
    public struct UserActionsStatus
    {
        public eUserActions UserActions;
        public bool ActionStatus;
    }

    /// <summary>
    /// Requirements of the active challenge. For the sequenced challenges, the order of the
    /// UserActions array is the order the steps must happen in. SpecialAction is copied from the
    /// challenge and compared with this class's SpecialAction by the snail, super-weapon and
    /// bending checks.
    /// </summary>
    public struct ChallengeActionPair
    {
        public ChallengeManager.eChallengeValue Challenge;
        public UserActionsStatus[] UserActions;
        public eSpecialActions SpecialAction;
    }

    /// <summary>
    /// ChallengeActionPair is a struct, so this field is edited in place through member access. A
    /// copy in a local variable would share the UserActions array, but writes to Challenge or
    /// SpecialAction on that copy would not reach this field.
    /// </summary>
    public ChallengeActionPair ChallengePairedWithActions;


    /// <summary>
    /// Player component used for bend status and lane. It is fetched from
    /// AnimalSpawnManager.PlayerPrefab in Start, and fetched again whenever a pair is rebuilt or a
    /// lane challenge is checked.
    /// </summary>
    private Player _player;
    private static UserActionController _instance = null;
    /// <summary>
    /// Creates the controller lazily on a new GameObject when none exists yet. AddComponent runs
    /// Awake before it returns, and Awake assigns _instance, so the getter returns the new
    /// component rather than null.
    /// </summary>
    public static UserActionController Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("UserActionController");
                go.AddComponent<UserActionController>();
            }
            return _instance;
        }
    }



    public void Awake()
    {
        // Unity destroys scene objects on a scene change unless they are marked like this. Without
        // the mark, the latest events, the progress flags and the challenge pair would be lost
        // with the scene.
        Object.DontDestroyOnLoad(this.gameObject);
        // The assignment is unconditional, so Instance returns whichever controller ran Awake most
        // recently.
        _instance = this;
    }

    private void Start()
    {
        // AnimalSpawnManager.PlayerPrefab must carry a Player component by the time Start runs.
        // Update calls into _player on every frame in which super mode is off.
        _player = AnimalSpawnManager.PlayerPrefab.GetComponent<Player>();
        // All three event fields start as EMPTY, so no challenge step can match before the first
        // real event is reported.
        SpecialAction = eSpecialActions.EMPTY;
        UserAction = eUserActions.EMPTY;
        DamageBy = eDamageBy.EMPTY;

        // The first reset runs after 2 seconds and then every 2 seconds. Update writes snail,
        // super or bending again on each frame while they hold, so a reset only lasts once the
        // state has ended, or when the value came from SetSpecialAction alone.
        InvokeRepeating("ResetSpecialAction", 2f, 2f);
    }

    /// <summary>
    /// The special state is written before criteria are checked, so the check in the same frame
    /// sees the current state.
    /// </summary>
    private void Update()
    {
        // Snail mode is written first so that super mode, tested next, overwrites it when both are
        // on. Example: slow motion on and super mode on leaves SUPER_MODE_ACTIVATED for this
        // frame.
        if (LevelManager.Instance.GetSlowMotionStatus())
        {
            SpecialAction = eSpecialActions.SNAIL_MODE_ACTIVATED;
        }

        if (LevelManager.Instance.GetSuperMode())
        {
            SpecialAction = eSpecialActions.SUPER_MODE_ACTIVATED;
        }
        else if (_player.GetPlayerBendStatus())
        {
            // Bending is recorded here only when super mode is off. With super mode on, a bend
            // leaves SUPER_MODE_ACTIVATED in place until the bending branches of
            // HandleActiveChallengeCriteria write BENDING themselves.
            SpecialAction = eSpecialActions.BENDING;
        }

        // Progress is evaluated only while ChallengeManager reports the active challenge as not
        // complete.
        if (!ChallengeManager.Instance.GetActiveChallengeStatus())
        {
            // This call can itself change SpecialAction (bending, snail and super-weapon branches)
            // and UserAction (lane branches), which is why it runs after the special state has
            // been written.
            HandleActiveChallengeCriteria();
        }
    }
    // Call every 2 second to enusre that ResetSpecialAction is only called every 2 seconds once the actio is active
    public void ResetSpecialAction()
    {
        // Only the special state times out here. UserAction and DamageBy keep their last values.
        SpecialAction = eSpecialActions.EMPTY;
    }

    // to track Set of User Action which is required to complete a Challenge
    public void UpdateActiveChallengeActionPair()
    {
        // The controller outlives the run it started in, so the bend checks read this run's player.
        _player = AnimalSpawnManager.PlayerPrefab.GetComponent<Player>();
        // Starting from default means a challenge value that matches no branch below leaves
        // UserActions null, Challenge at its zero value and SpecialAction at SNAIL_MODE_ACTIVATED.
        // Progress from the previous challenge is discarded in every case.
        ChallengePairedWithActions = default(ChallengeActionPair);

        // Each branch copies the challenge value and its SpecialActions, then allocates one slot
        // per required step with the flag false. The four-slot movement pairs repeat actions (UP,
        // DOWN, UP, DOWN), so progress depends on slot position, not on distinct actions.
        if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.MOVE_UP_DOWN_UP_DOWN)
        {
            // SpecialAction is copied for every challenge, but only the snail, super-weapon and
            // bending checks read it back.
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[4];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.MOVE_UP;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
            ChallengePairedWithActions.UserActions[1].UserActions = eUserActions.MOVE_DOWN;
            ChallengePairedWithActions.UserActions[1].ActionStatus = false;
            ChallengePairedWithActions.UserActions[2].UserActions = eUserActions.MOVE_UP;
            ChallengePairedWithActions.UserActions[2].ActionStatus = false;
            ChallengePairedWithActions.UserActions[3].UserActions = eUserActions.MOVE_DOWN;
            ChallengePairedWithActions.UserActions[3].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.MOVE_LEFT_RIGHT_LEFT_RIGHT)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[4];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.MOVE_LEFT;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
            ChallengePairedWithActions.UserActions[1].UserActions = eUserActions.MOVE_RIGHT;
            ChallengePairedWithActions.UserActions[1].ActionStatus = false;
            ChallengePairedWithActions.UserActions[2].UserActions = eUserActions.MOVE_LEFT;
            ChallengePairedWithActions.UserActions[2].ActionStatus = false;
            ChallengePairedWithActions.UserActions[3].UserActions = eUserActions.MOVE_RIGHT;
            ChallengePairedWithActions.UserActions[3].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.CATCH_A_SHEEP)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.CATCH_SHEEP;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_A_SHEEP)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.KILL_SHEEP;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_A_WILDEBEEST)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.KILL_WILDEBEEST;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_AN_ELEPHANT)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.KILL_ELEPHANT;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_A_LION)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.KILL_LION;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_A_COYOTEE)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.KILL_COYOTEE;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.ENABLE_SNAIL_MODE)
        {
            // Snail mode has no user action. The slot holds EMPTY, and only its flag is used; the
            // special-state comparison in HandleActiveChallengeCriteria sets it.
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.EMPTY;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.PICK_MAGNET)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.PICK_MAGNET;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.PICK_SUPER_WEAPON)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            // Same arrangement as snail mode: the slot's action is EMPTY, and its flag is set when
            // SpecialAction matches the challenge's SpecialAction.
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.EMPTY;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_GAZELLE)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.KILL_GAZELLE;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_IBEX)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.KILL_IBEX;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.PICK_HEALTH)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.PICK_HEALTH;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_WILDEBEEST_WHILE_BENDING)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            // The bending variants require the same kill as the plain kill challenges. The bending
            // condition is carried by the pair's SpecialAction, not by the slot.
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.KILL_WILDEBEEST;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_ELEPHANT_WHILE_BENDING)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.KILL_ELEPHANT;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.CATCH_GAZELLE)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.CATCH_GAZELLE;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.CATCH_IBEX)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.CATCH_IBEX;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_SHEEP_WHILE_BENDING)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.KILL_SHEEP;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_GAZELLE_WHILE_BENDING)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.KILL_GAZELLE;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_IBEX_WHILE_BENDING)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.KILL_IBEX;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_LION_WHILE_BENDING)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.KILL_LION;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_COYOTEE_WHILE_BENDING)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.KILL_COYOTEE;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_THREE_SHEEPS_IN_TOP_LANE)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            // Three identical KILL_SHEEP slots. The lane check in HandleActiveChallengeCriteria
            // fills them one per counted kill, in index order.
            ChallengePairedWithActions.UserActions = new UserActionsStatus[3];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.KILL_SHEEP;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
            ChallengePairedWithActions.UserActions[1].UserActions = eUserActions.KILL_SHEEP;
            ChallengePairedWithActions.UserActions[1].ActionStatus = false;
            ChallengePairedWithActions.UserActions[2].UserActions = eUserActions.KILL_SHEEP;
            ChallengePairedWithActions.UserActions[2].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_TWO_WILDEBEEST_IN_MIDDLE_LANE)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            // Two identical KILL_WILDEBEEST slots, filled one per counted middle-lane kill.
            ChallengePairedWithActions.UserActions = new UserActionsStatus[2];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.KILL_WILDEBEEST;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
            ChallengePairedWithActions.UserActions[1].UserActions = eUserActions.KILL_WILDEBEEST;
            ChallengePairedWithActions.UserActions[1].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.GET_KILLED_BY_KILLING_SHEEP)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            // A sheep kill comes first and the death second. The criteria check accepts GET_KILLED
            // only after slot 0 is done.
            ChallengePairedWithActions.UserActions = new UserActionsStatus[2];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.KILL_SHEEP;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
            ChallengePairedWithActions.UserActions[1].UserActions = eUserActions.GET_KILLED;
            ChallengePairedWithActions.UserActions[1].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.GET_KILLED_BY_WILDEBEEST_OR_HERD)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            // The four death-by challenges share a single GET_KILLED slot. The criteria check
            // enforces which animal must cause the death by comparing DamageBy; the pair does not
            // store it.
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.GET_KILLED;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.GET_KILLED_BY_LION)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.GET_KILLED;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.GET_KILLED_BY_COYOTEE)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.GET_KILLED;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.GET_KILLED_BY_ELEPHANT)
        {
            ChallengePairedWithActions.Challenge = ChallengeManager.Instance.ActiveChallenge.ChallengeValue;
            ChallengePairedWithActions.SpecialAction = ChallengeManager.Instance.ActiveChallenge.SpecialActions;
            ChallengePairedWithActions.UserActions = new UserActionsStatus[1];
            ChallengePairedWithActions.UserActions[0].UserActions = eUserActions.GET_KILLED;
            ChallengePairedWithActions.UserActions[0].ActionStatus = false;
        }
        // Cleared at the end of every rebuild, whether or not a branch matched.
        ChallengeManager.Instance.NextChallengePairStatus = false;
    }

    // check the status of DamageBy enum with Different kind of Damage done by player
    public void SetDamageBy(eDamageBy damageBy)
    {
        // Read only by the GET_KILLED_BY_* checks. It persists until the next call, so an earlier
        // damage source still applies when a later GET_KILLED is checked.
        DamageBy = damageBy;
    }
    // check the status of UserAction enum with Different kind of Action done by player
    public void SetUserAction(eUserActions userAction)
    {
        // The value is only stored here and is evaluated on the next Update while the challenge is
        // incomplete. A second call before that Update replaces the first, so only the last action
        // reported in a frame is seen.
        UserAction = userAction;
    }

    // check the status of SpecialAction enum with Different kind of Special Action done by player
    public void SetSpecialAction(eSpecialActions specialAction)
    {
        // Update may overwrite this on the next frame with snail, super or bending if one of those
        // is on, and ResetSpecialAction clears it within two seconds.
        SpecialAction = specialAction;
    }

    // Check Either the Status of Challendge is completed or not by following its requirements.
    public void HandleActiveChallengeCriteria()
    {
        // In the demo scene no progress is recorded and no completion is reported.
        if (GameManager.Instance.GetDemoSceneStatus())
            return;

        #region MOVEMENT_CHALLENGE
        // Sequenced movement: each slot can be set only after the previous one is set. Trace for
        // UP, DOWN, UP, DOWN: UP sets slot 0 (slot 2 waits for slot 1); DOWN sets slot 1; UP sets
        // slot 2; DOWN sets slot 3. A held value cannot skip ahead, because neighbouring slots
        // need different actions.
        if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.MOVE_UP_DOWN_UP_DOWN)
        {
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus && UserAction == ChallengePairedWithActions.UserActions[1].UserActions)
            {
                ChallengePairedWithActions.UserActions[1].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[1].ActionStatus && UserAction == ChallengePairedWithActions.UserActions[2].UserActions)
            {
                ChallengePairedWithActions.UserActions[2].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[2].ActionStatus && UserAction == ChallengePairedWithActions.UserActions[3].UserActions)
            {
                ChallengePairedWithActions.UserActions[3].ActionStatus = true;
            }
            // Completion needs all four flags. This method never clears a flag, so partial
            // progress carries over between frames until the pair is rebuilt.
            if (ChallengePairedWithActions.UserActions[0].ActionStatus && ChallengePairedWithActions.UserActions[1].ActionStatus &&
                ChallengePairedWithActions.UserActions[2].ActionStatus && ChallengePairedWithActions.UserActions[3].ActionStatus)
            {
                // SetActiveChallengeStatus(true) is the only result this method reports to
                // ChallengeManager; it never reports failure.
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.MOVE_LEFT_RIGHT_LEFT_RIGHT)
        {
            // Same scheme as the up/down sequence, with LEFT in slots 0 and 2 and RIGHT in slots 1
            // and 3.
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus && UserAction == ChallengePairedWithActions.UserActions[1].UserActions)
            {
                ChallengePairedWithActions.UserActions[1].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[1].ActionStatus && UserAction == ChallengePairedWithActions.UserActions[2].UserActions)
            {
                ChallengePairedWithActions.UserActions[2].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[2].ActionStatus && UserAction == ChallengePairedWithActions.UserActions[3].UserActions)
            {
                ChallengePairedWithActions.UserActions[3].ActionStatus = true;
            }

            if (ChallengePairedWithActions.UserActions[0].ActionStatus && ChallengePairedWithActions.UserActions[1].ActionStatus &&
                ChallengePairedWithActions.UserActions[2].ActionStatus && ChallengePairedWithActions.UserActions[3].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        #endregion
        #region KILL_CHALLENGE
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.CATCH_A_SHEEP)
        {
            // Single-step challenges: a matching UserAction sets the flag, and the same call
            // reports completion. The flag stays latched even after UserAction changes.
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_A_SHEEP)
        {
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_A_WILDEBEEST)
        {
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_AN_ELEPHANT)
        {
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_A_LION)
        {
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_A_COYOTEE)
        {
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        #endregion
        #region SPECIAL_CHALLENGE 
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.ENABLE_SNAIL_MODE)
        {
            // Slow motion is read directly here as well as in Update. The result is compared with
            // the SpecialAction copied from the challenge; the slot's EMPTY action is never
            // compared.
            if (LevelManager.Instance.GetSlowMotionStatus())
            {
                SpecialAction = eSpecialActions.SNAIL_MODE_ACTIVATED;
            }
            if (SpecialAction == ChallengePairedWithActions.SpecialAction)
            {
                // Once set, the flag is latched, so snail mode ending later or the two-second
                // reset no longer affects completion.
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.PICK_MAGNET)
        {
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.PICK_SUPER_WEAPON)
        {
            // Same pattern for super mode: the flag is set when the current SpecialAction equals
            // the one the challenge carries.
            if (LevelManager.Instance.GetSuperMode())
            {
                SpecialAction = eSpecialActions.SUPER_MODE_ACTIVATED;
            }
            if (SpecialAction == ChallengePairedWithActions.SpecialAction)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_GAZELLE)
        {
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_IBEX)
        {
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.PICK_HEALTH)
        {
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_WILDEBEEST_WHILE_BENDING)
        {
            // Bending challenges: the kill counts only while SpecialAction equals the challenge's
            // SpecialAction. The early return leaves the slot untouched. UserAction still holds
            // the kill afterwards, so later calls test it again.
            if (_player.GetPlayerBendStatus())
            {
                SpecialAction = eSpecialActions.BENDING;
            }
            if (SpecialAction != ChallengePairedWithActions.SpecialAction)
                return;
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                // Reaching this line means the special state already matched, so the kill and the
                // matching state coincide within the same call.
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_ELEPHANT_WHILE_BENDING)
        {
            if (_player.GetPlayerBendStatus())
            {
                SpecialAction = eSpecialActions.BENDING;
            }
            if (SpecialAction != ChallengePairedWithActions.SpecialAction)
                return;
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.CATCH_GAZELLE)
        {
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.CATCH_IBEX)
        {
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_SHEEP_WHILE_BENDING)
        {
            if (_player.GetPlayerBendStatus())
            {
                SpecialAction = eSpecialActions.BENDING;
            }
            if (SpecialAction != ChallengePairedWithActions.SpecialAction)
                return;
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_GAZELLE_WHILE_BENDING)
        {
            if (_player.GetPlayerBendStatus())
            {
                SpecialAction = eSpecialActions.BENDING;
            }
            if (SpecialAction != ChallengePairedWithActions.SpecialAction)
                return;
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_IBEX_WHILE_BENDING)
        {
            if (_player.GetPlayerBendStatus())
            {
                SpecialAction = eSpecialActions.BENDING;
            }
            if (SpecialAction != ChallengePairedWithActions.SpecialAction)
                return;
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_LION_WHILE_BENDING)
        {
            if (_player.GetPlayerBendStatus())
            {
                SpecialAction = eSpecialActions.BENDING;
            }
            if (SpecialAction != ChallengePairedWithActions.SpecialAction)
                return;
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_COYOTEE_WHILE_BENDING)
        {
            if (_player.GetPlayerBendStatus())
            {
                SpecialAction = eSpecialActions.BENDING;
            }
            if (SpecialAction != ChallengePairedWithActions.SpecialAction)
                return;
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        #endregion
        #region LEVEL_ONE_SAFE_DEATH
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_THREE_SHEEPS_IN_TOP_LANE)
        {
            // The player is read again on each call, so the lane test uses the current player
            // component.
            _player = AnimalSpawnManager.PlayerPrefab.GetComponent<Player>();

            // The stages are tested from last to first in an else-if chain, so one KILL_SHEEP
            // advances at most one stage per call. Clearing UserAction to EMPTY after a counted
            // kill keeps that kill from counting again on the next frame. Trace: three top-lane
            // kills set slots 0, 1 and 2 on three separate calls. A kill in another lane sets
            // nothing and is not cleared.
            if (ChallengePairedWithActions.UserActions[1].ActionStatus && UserAction == ChallengePairedWithActions.UserActions[2].UserActions)
            {
                if (_player.CurrentLane == LevelManager.eThreeLane.TopLane)
                {
                    ChallengePairedWithActions.UserActions[2].ActionStatus = true;
                    UserAction = eUserActions.EMPTY;
                }
            }
            else if (ChallengePairedWithActions.UserActions[0].ActionStatus && UserAction == ChallengePairedWithActions.UserActions[1].UserActions)
            {
                if (_player.CurrentLane == LevelManager.eThreeLane.TopLane)
                {
                    ChallengePairedWithActions.UserActions[1].ActionStatus = true;
                    UserAction = eUserActions.EMPTY;
                }
            }
            else if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions && _player.CurrentLane == LevelManager.eThreeLane.TopLane)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
                UserAction = eUserActions.EMPTY;
            }

            // All three stages must be counted before completion is reported.
            if (ChallengePairedWithActions.UserActions[0].ActionStatus && ChallengePairedWithActions.UserActions[1].ActionStatus &&
                ChallengePairedWithActions.UserActions[2].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        #endregion
        #region LEVEL_TWO_SAFE_DEATH
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.KILL_TWO_WILDEBEEST_IN_MIDDLE_LANE)
        {
            // Same staged scheme with two slots and the middle lane. The second slot is tested
            // first, and each counted kill is used up by clearing UserAction.
            _player = AnimalSpawnManager.PlayerPrefab.GetComponent<Player>();

            if (ChallengePairedWithActions.UserActions[0].ActionStatus && UserAction == ChallengePairedWithActions.UserActions[1].UserActions)
            {
                if (_player.CurrentLane == LevelManager.eThreeLane.MiddleLane)
                {
                    ChallengePairedWithActions.UserActions[1].ActionStatus = true;
                    UserAction = eUserActions.EMPTY;
                }
            }
            else if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions && _player.CurrentLane == LevelManager.eThreeLane.MiddleLane)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
                UserAction = eUserActions.EMPTY;
            }

            // Both middle-lane kills must be counted before completion is reported.
            if (ChallengePairedWithActions.UserActions[0].ActionStatus && ChallengePairedWithActions.UserActions[1].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        #endregion
        #region DEATH_CHALLANGE
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.GET_KILLED_BY_KILLING_SHEEP)
        {
            // Order matters: slot 0 takes a KILL_SHEEP, and GET_KILLED counts only after that. The
            // else-if lets one call set at most one slot. A GET_KILLED reported before any sheep
            // kill sets nothing.
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            else if (ChallengePairedWithActions.UserActions[0].ActionStatus && UserAction == ChallengePairedWithActions.UserActions[1].UserActions)
            {
                ChallengePairedWithActions.UserActions[1].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus && ChallengePairedWithActions.UserActions[1].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.GET_KILLED_BY_WILDEBEEST_OR_HERD)
        {
            // The gate compares the last recorded damage source. With any other source, EMPTY
            // included, the call returns before UserAction is examined. Example: DamageBy LION
            // with UserAction GET_KILLED leaves this challenge incomplete.
            if (DamageBy != eDamageBy.WILDEBEEST)
                return;
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.GET_KILLED_BY_LION)
        {
            // Same gate, requiring LION as the last damage source.
            if (DamageBy != eDamageBy.LION)
                return;
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.GET_KILLED_BY_COYOTEE)
        {
            // Same gate, requiring COYOTEE as the last damage source.
            if (DamageBy != eDamageBy.COYOTEE)
                return;
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        else if (ChallengeManager.Instance.ActiveChallenge.ChallengeValue == ChallengeManager.eChallengeValue.GET_KILLED_BY_ELEPHANT)
        {
            // Same gate, requiring ELEPHANT as the last damage source.
            if (DamageBy != eDamageBy.ELEPHANT)
                return;
            if (UserAction == ChallengePairedWithActions.UserActions[0].UserActions)
            {
                ChallengePairedWithActions.UserActions[0].ActionStatus = true;
            }
            if (ChallengePairedWithActions.UserActions[0].ActionStatus)
            {
                ChallengeManager.Instance.SetActiveChallengeStatus(true);
            }
        }
        #endregion
    }
}
