// Stand-in for the SmartAd plugin (banner and interstitial ads): no ad network; ads load and show as
// state only. Its events reach the game through the project's SmartAdListener. What a player does
// with a shown ad (close it, click it) comes from the example or a test: Close and Click.
using System;

public class SmartAd
{
    static SmartAd instance;

    /// <summary>An interstitial has loaded and can be shown.</summary>
    public static event Action OnInterstitialAdLoaded;
    /// <summary>The shown interstitial was closed.</summary>
    public static event Action OnInterstitialAdClosed;
    /// <summary>A click on a banner (false) or an interstitial (true) took the player out of the app, at that second.</summary>
    public static event Action<bool, long> OnAdLeftApplication;
    /// <summary>The player came back to the app after an ad click, at that second.</summary>
    public static event Action<long> OnAdReturnedToApplication;

    public static SmartAd Instance()
    {
        if (instance == null) instance = new SmartAd();
        return instance;
    }

    public static bool BannerLoaded { get; private set; }
    public static bool BannerShown { get; private set; }
    public static bool InterstitialLoaded { get; private set; }
    public static bool InterstitialShown { get; private set; }

    public void LoadBannerAd() { BannerLoaded = true; }
    public void ShowBannerAd() { BannerShown = true; }
    public void HideBannerAd() { BannerShown = false; }

    /// <summary>Loads an interstitial; it is there at once. The game always passes true.</summary>
    public void LoadInterstitialAd(bool option)
    {
        InterstitialLoaded = true;
        if (OnInterstitialAdLoaded != null) OnInterstitialAdLoaded();
    }

    /// <summary>Shows the loaded interstitial until it is closed or clicked.</summary>
    public void ShowInterstitialAd()
    {
        if (InterstitialLoaded) InterstitialShown = true;
    }

    /// <summary>The player closes the shown interstitial.</summary>
    public static void Close()
    {
        if (!InterstitialShown) return;
        InterstitialShown = false;
        InterstitialLoaded = false;
        if (OnInterstitialAdClosed != null) OnInterstitialAdClosed();
    }

    /// <summary>
    /// The player clicks the shown banner or interstitial, leaves the app for secondsAway seconds
    /// and comes back; a clicked interstitial is closed on the way back. False when no such ad shows.
    /// </summary>
    public static bool Click(bool interstitial, int secondsAway)
    {
        if (interstitial ? !InterstitialShown : !(BannerLoaded && BannerShown)) return false;
        long left = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
        if (OnAdLeftApplication != null) OnAdLeftApplication(interstitial, left);
        if (OnAdReturnedToApplication != null) OnAdReturnedToApplication(left + secondsAway);
        if (interstitial) Close();
        return true;
    }
}
