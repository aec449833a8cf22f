/// <summary>
/// Enumerates video zone kinds, numbered zero (None) to two.
/// </summary>
public enum ADCVideoZoneType{
	None = 0,
	Interstitial = 1,
	V4VC = 2
}
