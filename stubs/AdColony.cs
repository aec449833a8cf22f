// Stand-in for the video ad SDK (not the SDK): there is no ad network here, so no video is ever
// available and none plays. It keeps the callbacks the game assigns, through which the SDK would
// report availability and rewards.
using System;

public static class AdColony {
	public static Action<bool, string> OnAdAvailabilityChange;
	public static Action<bool, string, int> OnV4VCResult;

	public static void Configure(string appVersion, string appId, string[] zoneIds) {
	}

	public static bool IsVideoAvailable(string zoneId) {
		return false;
	}

	public static void OfferV4VC(bool showPopup, string zoneId) {
	}
}
