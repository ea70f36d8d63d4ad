/*
 * Grants a reward from a freshly created VideoAdAwardManager, then shows a message for it and
 * plays a sound when sound effects are on. The reward type decides which inventory field grows or
 * whether the active challenge is rewarded.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardMenuController : MonoBehaviour
{

    public Text RewardText;
    public AudioSource AudioSrc;
    private VideoAdAwardManager _adManager;
    private string _activeChallengeText;

    public void StartRewardSequence()
    {
        _adManager = new VideoAdAwardManager();
        // Captured before GiveReward so the message names the challenge that was active before
        // RewardActiveChallenge runs.
        _activeChallengeText = ChallengeManager.Instance.GetActiveChallengeText();

        GiveReward();

        SetRewardText();

        PlaySoundEffect();
    }

    public void PlaySoundEffect()
    {

        if (GameAudioManager.Instance.GetGameSoundValue() == (int)GameAudioManager.eSoundValue.SoundEffectOn)
        {
            AudioSrc.Play();
        }

    }

    public void GiveReward()
    {
        if (_adManager.RewardType == VideoAdAwardManager.eRewardType.COINS)
        {
            InventoryManager.Instance.Inventory.TotalCoins += _adManager.RewardedCoins;
        }
        else if (_adManager.RewardType == VideoAdAwardManager.eRewardType.SHEEP_OF_TIME)
        {
            InventoryManager.Instance.Inventory.SheepOfTimeCount += _adManager.RewardedSheep;
        }
        else if (_adManager.RewardType == VideoAdAwardManager.eRewardType.CHALLENGE_UNLOCK && _adManager.ChallengeUnlocked)
        {
            ChallengeManager.Instance.RewardActiveChallenge();
        }

        // Save runs before Load, so the reload follows the changes made above.
        InventoryManager.Instance.SaveInventory();
        InventoryManager.Instance.LoadInventory();
    }

    public void SetRewardText()
    {
        // An unmatched reward type leaves RewardText as it was.
        if (_adManager.RewardType == VideoAdAwardManager.eRewardType.COINS)
        {
            RewardText.text = string.Format("{0} Coins Awarded!", _adManager.RewardedCoins);
        }
        else if (_adManager.RewardType == VideoAdAwardManager.eRewardType.SHEEP_OF_TIME)
        {
            RewardText.text = string.Format("{0} Sheep of Time Awarded!", _adManager.RewardedSheep);
        }
        else if (_adManager.RewardType == VideoAdAwardManager.eRewardType.CHALLENGE_UNLOCK)
        {
            RewardText.text = string.Format("Challenge Unlocked: {0} ", _activeChallengeText);
        }
    }
    
}
