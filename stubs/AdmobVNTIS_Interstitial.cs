// Stand-in for the interstitial ad SDK (not the SDK): there is no ad network here, so no ad is
// ever shown or opened.
using System;

public class AdmobVNTIS_Interstitial {
	static readonly AdmobVNTIS_Interstitial instance = new AdmobVNTIS_Interstitial();

#pragma warning disable 67 // raised when an ad opens, which never happens here
	public event Action OnAdOpened;
#pragma warning restore 67

	public static AdmobVNTIS_Interstitial _get() {
		return instance;
	}

	public static void _showInterstitialImmediately() {
	}
}
