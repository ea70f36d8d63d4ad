using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// This script shows a rewarded Ad when the object it is attached to is tapped.
/// We recommend attaching it to the button you want to use to show rewarded Ads.
/// </summary>
public class UnityAdsRewardedButton : MonoBehaviour {

	public GameObject RewardMenu;

    public void OnClickRewardButton()
    {
        //You can test if the video finishes playing by setting the resultCallback to a method.
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;

        // Show the rewarded ad.
        Advertisement.Show(GameManager.Instance.ZoneID, options);
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Finished and skipped ads both open the reward menu; only a failure withholds it.
            case ShowResult.Finished:
                ShowRewardMenu();
                break;
            case ShowResult.Skipped:
                ShowRewardMenu();
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                break;
        }
    }

    // Shows the Reward Menu With Correct Logic
    public void ShowRewardMenu()
    {
    	RewardMenuController reward = RewardMenu.GetComponent<RewardMenuController>();

    	// Activated before starting the sequence so the controller runs on an active object.
    	RewardMenu.SetActive(true);
    	reward.StartRewardSequence();
    }
}
