// Stand-in for the AdMob SDK (not the SDK itself): an interstitial loads when asked and is recorded
// in Engine.Calls when shown.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize { }

    public class BannerView { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class InterstitialAd
    {
        readonly string _adUnitId;
        bool _loaded;

        public InterstitialAd(string adUnitId) { _adUnitId = adUnitId; }

        public void LoadAd(AdRequest request) { _loaded = true; }

        public bool IsLoaded() { return _loaded; }

        public void Show()
        {
            Engine.Calls.Add("InterstitialAd.Show " + _adUnitId);
            _loaded = false;
        }
    }
}
