/*
 * Grants a random coin award when the award menu starts. It shows the amount and the active
 * challenge text, adds the coins to the saved total, records the current time with the award
 * manager, and plays a sound if effects are on.
 */
using UnityEngine;
using UnityEngine.UI;

public class AwardMenuController : MonoBehaviour
{
	public GameObject CoinsAwardedValue;
	public GameObject TodayChallengeValue;
	public int[] AwardMultiplierRange;
	public AudioSource AudioSrc;
	
	private int _coinsAwarded;
	private int _awardMultiplier;
	public int GlobalAward = 100;


	private void Start ()
	{
		// Integer Random.Range excludes the upper bound, so a range of {1, 5} gives a multiplier
		// of 1 to 4, which is 100 to 400 coins with the default GlobalAward.
		_awardMultiplier = Random.Range(AwardMultiplierRange[0], AwardMultiplierRange[1]);
		_coinsAwarded = _awardMultiplier * GlobalAward;
		
		SetAwardTextBox();
		SetChallengeTextBox();
		SaveAward();

		AwardManager.Instance.SaveCurrentTime();
		
		PlaySoundEffect();
	}
    
	public void PlaySoundEffect()
	{
		if (GameAudioManager.Instance.GetGameSoundValue() == (int)GameAudioManager.eSoundValue.SoundEffectOn)
		{
			AudioSrc.Play();
		}
	}
	
	private void SetAwardTextBox()
	{
		CoinsAwardedValue.GetComponent<Text>().text = _coinsAwarded.ToString();
	}

	private void SetChallengeTextBox()
	{
		TodayChallengeValue.GetComponent<Text>().text = ChallengeManager.Instance.ActiveChallenge.ChallengeText;
	}

	public void SaveAward()
	{
		// The total restarts from the stored "Coins" preference before the award is added, then
		// the inventory is saved and reloaded.
		CurrencyManager.Instance.GlobalScore = PlayerPrefs.GetInt("Coins");
		CurrencyManager.Instance.GlobalScore += _coinsAwarded;
		InventoryManager.Instance.Inventory.TotalCoins = CurrencyManager.Instance.GlobalScore;
		InventoryManager.Instance.SaveInventory();
		InventoryManager.Instance.LoadInventory();
	}
}
