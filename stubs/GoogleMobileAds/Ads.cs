// Stand-in for the Google Mobile Ads plug-in: no ad service is reached. LoadAd makes an ad loaded;
// Show on a loaded ad prints "ad: <kind> shown" and unloads it. A rewarded video then raises
// OnAdStarted, OnAdCompleted and OnAdClosed on the next frame.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class Ad
    {
        readonly string kind;
        bool loaded;
        protected Ad(string kind) => this.kind = kind;
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;

        public virtual void Show()
        {
            if (!loaded)
                return;
            loaded = false;
            Console.WriteLine("ad: " + kind + " shown");
        }
    }

    public class BannerView : Ad
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) : base("banner") { }
    }

    public class InterstitialAd : Ad
    {
        public InterstitialAd(string adUnitId) : base("interstitial") { }
    }

    public class RewardBasedVideoAd : Ad
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdStarted, OnAdCompleted, OnAdClosed, OnAdFailedToLoad, OnAdLeavingApplication;

        RewardBasedVideoAd() : base("rewarded video") { }

        public void LoadAd(AdRequest request, string adUnitId) => LoadAd(request);

        public override void Show()
        {
            if (!IsLoaded())
                return;
            base.Show();
            Engine.nextFrame.Add(() =>
            {
                OnAdStarted?.Invoke(this, EventArgs.Empty);
                OnAdCompleted?.Invoke(this, EventArgs.Empty);
                OnAdClosed?.Invoke(this, EventArgs.Empty);
            });
        }
    }
}
