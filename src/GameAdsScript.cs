/*
 * Handles AdMob ads in the game scene: a bottom banner created once, an interstitial on every
 * second crash, and a rewarded video that lets the player continue. Update enables the continue
 * button only while the video is loaded. StartAd shows the video and hooks its events. Starting it
 * clears the traffic, completing it reloads scene 2 with the game running, and a failure relabels
 * the button.
 */
using GoogleMobileAds.Api;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameAdsScript : MonoBehaviour
{
    RewardBasedVideoAd VideoAd;
    AdRequest VideoRequest;
    public Button ContinueButton;
    public static BannerView bannerAd;
    bool BannerIsLoad;
    bool SearchAd = true;
    InterstitialAd intAd;
    public TextMeshProUGUI ContinueButtonText;
    bool AdEndend;
    private void Start()
    {
        MobileAds.Initialize("YOUR_ADMOB_APP_ID");
        // The static field outlives scene loads, so the banner is created and requested only once.
        if (bannerAd == null)
        {
            bannerAd = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.Bottom);
            AdRequest request = new AdRequest.Builder().Build();
            bannerAd.LoadAd(request);
        }
        AddVideoAd();
        AddIntAd();
    }
    private void Update()
    {
        // The load state is polled on every frame, so the button tracks it without needing a load
        // callback.
        if (VideoAd.IsLoaded())
        {
            SearchAd = false;
            ContinueButton.interactable = true;
        }
        else
        {
            SearchAd = true;
            ContinueButton.interactable = false;
        }
    }
    void AddIntAd()
    {
        intAd = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
        AdRequest request = new AdRequest.Builder().Build();
        intAd.LoadAd(request);
    }
    void AddVideoAd()
    {
        // RewardBasedVideoAd.Instance is a single shared object, so every scene's script loads
        // into the same ad.
        VideoAd = RewardBasedVideoAd.Instance;
        VideoRequest = new AdRequest.Builder().Build();
        VideoAd.LoadAd(VideoRequest, "YOUR_REWARDED_AD_UNIT_ID");
    }
    public void StartAd()
    {
        // If the ad is not loaded, nothing is shown, but the handlers are still attached below.
        if (VideoAd.IsLoaded())
        {
            VideoAd.Show();
        }
        // The video ad is shared, so handlers are removed before they are added, and again on
        // destroy: each fires once, and only for this script.
        RemoveAdHandlers();
        VideoAd.OnAdCompleted += AdComplited;
        VideoAd.OnAdStarted += AdStarted;
        VideoAd.OnAdFailedToLoad += AdLoadFail;
        // Leaving the app through the ad is handled the same way as a load failure.
        VideoAd.OnAdLeavingApplication += AdLoadFail;
        VideoAd.OnAdClosed += AdClosed;

    }

    private void OnDestroy()
    {
        RemoveAdHandlers();
    }

    void RemoveAdHandlers()
    {
        VideoAd.OnAdCompleted -= AdComplited;
        VideoAd.OnAdStarted -= AdStarted;
        VideoAd.OnAdFailedToLoad -= AdLoadFail;
        VideoAd.OnAdLeavingApplication -= AdLoadFail;
        VideoAd.OnAdClosed -= AdClosed;
    }

    void AdClosed(object sender, System.EventArgs args)
    {
        // Closing the ad before it completes disables the continue button. After completion,
        // AdEndend leaves the button as it is.
        if (!AdEndend)
        {
            ContinueButton.interactable = false;
        }
    }

    void AdLoadFail(object sender, System.EventArgs args)
    {
        ContinueButtonText.text = "FAILED";
    }

    void AdComplited(object sender, System.EventArgs args)
    {
        // LoadScene finishes on a later frame, so the IsGameOver reset below happens before the
        // new scene runs.
        SceneManager.LoadScene(2);
        GameManagerScript.IsGameOver = false;
        AdEndend = true;
    }

    void BannerAdLoaded(object sender, System.EventArgs args)
    {
        BannerIsLoad = true;
    }

    void AdStarted(object sender, System.EventArgs args)
    {
        // Clears every car, trap and truck as the video begins, so the continued run starts on an
        // empty road.
        GameObject[] AllCar = GameObject.FindGameObjectsWithTag("Car");
        GameObject[] AllTrap = GameObject.FindGameObjectsWithTag("Trap");
        GameObject[] AllTruck = GameObject.FindGameObjectsWithTag("Truck");
        for (int i = 0; i< AllCar.Length; i++)
        {
            Destroy(AllCar[i]);
        }
        for (int i = 0; i < AllTrap.Length; i++)
        {
            Destroy(AllTrap[i]);
        }
        for (int i = 0; i < AllTruck.Length; i++)
        {
            Destroy(AllTruck[i]);
        }
    }
    public void ShowIntAd()
    {
        // CarCrashed increments crashNumber first, so the interstitial shows on the 2nd, 4th and
        // later even crashes. A new one is requested after each show, and an unloaded ad is
        // skipped.
        if (GameManagerScript.crashNumber % 2 == 0)
        {
            if (intAd.IsLoaded())
            {
                intAd.Show();
                AddIntAd();
            }
        }
    }
}
