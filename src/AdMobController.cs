/*
 * Shows interstitial ads only on Android and iOS; on other platforms every method returns early
 * and Interstitial stays null. Start creates the ad for AdUnitId, RequestInterstitial (also
 * reached through RequestAd) loads it, and ShowAd displays it. Start must run before requesting or
 * showing, because both read Interstitial.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdMobController : MonoBehaviour
{
    public InterstitialAd Interstitial;
    public string AdUnitId = "ca-app-pub-0000000000000000/0000000000";
    public BannerView BannerViewAd;
    
    public static AdMobController Instance { get; private set; }
	public void Awake () {
        Instance = this;
	}
	
	public void Start()
	{
        if (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_UNITY_ANDROID &&
        GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_UNITY_IOS) return;

        Interstitial = new InterstitialAd(AdUnitId);
	}

    public void RequestAd()
    {
        RequestInterstitial();
    }

    public void RequestInterstitial()
    {
        if (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_UNITY_ANDROID && GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_UNITY_IOS) return;

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        Interstitial.LoadAd(request);
    }

    public void ShowAd()
    {
        if (GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_UNITY_ANDROID && GameManager.Instance.GetPlatform() != GameManager.ePlatform.Platform_UNITY_IOS) return;

        // If loading has not finished, the call is dropped; nothing here retries it.
        if (Interstitial.IsLoaded())
        {
            Interstitial.Show();
        }
    }
}
