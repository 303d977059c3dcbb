using UnityEngine;

/// <summary>
/// Relays the ad plugin's callbacks into the static fields below, which the menu polls. The
/// readers move the click flags from 1 to 2 once they have credited a click.
/// </summary>
public class SmartAdListener : MonoBehaviour {

	/// <summary>
	/// True while an interstitial is loaded and not yet closed; a close clears it.
	/// </summary>
	static public bool g_b_receiveinterstitialAd;
	/// <summary>
	/// Set to 1 by a click on an interstitial; the reader moves it to 2.
	/// </summary>
	static public int g_nAdmob_InterAdvClick;
	/// <summary>
	/// Set to 1 by a click on a banner; the reader moves it to 2.
	/// </summary>
	static public int g_nAdmob_Click;
	/// <summary>
	/// The second (DateTime ticks / 10,000,000) at which an ad click took the player out of the app.
	/// </summary>
	static public long g_l_time_app_pause;
	/// <summary>
	/// The second at which the player came back; resume minus pause is the time spent on the ad.
	/// </summary>
	static public long g_l_time_app_resume;

	void OnEnable() {
		SmartAd.OnInterstitialAdLoaded += OnInterstitialAdLoaded;
		SmartAd.OnInterstitialAdClosed += OnInterstitialAdClosed;
		SmartAd.OnAdLeftApplication += OnAdLeftApplication;
		SmartAd.OnAdReturnedToApplication += OnAdReturnedToApplication;
	}

	void OnDisable() {
		SmartAd.OnInterstitialAdLoaded -= OnInterstitialAdLoaded;
		SmartAd.OnInterstitialAdClosed -= OnInterstitialAdClosed;
		SmartAd.OnAdLeftApplication -= OnAdLeftApplication;
		SmartAd.OnAdReturnedToApplication -= OnAdReturnedToApplication;
	}

	void OnInterstitialAdLoaded() {
		g_b_receiveinterstitialAd = true;
	}

	void OnInterstitialAdClosed() {
		g_b_receiveinterstitialAd = false;
	}

	void OnAdLeftApplication(bool interstitial, long second) {
		g_l_time_app_pause = second;
		if (interstitial)
			g_nAdmob_InterAdvClick = 1;
		else
			g_nAdmob_Click = 1;
	}

	void OnAdReturnedToApplication(long second) {
		g_l_time_app_resume = second;
	}
}
