/*
 * Holds ad network identifiers as static strings, so any script can read them without an instance
 * or a scene reference.
 */
using UnityEngine;

public class AddIds : MonoBehaviour {
	public static string AdmobBannerId="ADMOB_BANNER_ID_PLACEHOLDER";
	public static string AdmobInterstitialId="ADMOB_INTERSTITIAL_ID_PLACEHOLDER";
	public static string AdmobappID="ADMOB_APP_ID_PLACEHOLDER";
	public static string UnityAdId="UNITY_AD_ID_PLACEHOLDER";
	/// <summary>
	/// Unlike the fields above, these can only be set here.
	/// </summary>
	public static readonly string audianceNetworkBanner="AUDIENCE_NETWORK_BANNER_ID_PLACEHOLDER",audianceNetworkInterstitial="AUDIENCE_NETWORK_INTERSTITIAL_ID_PLACEHOLDER", IronSourceAppID= "IRONSOURCE_APP_ID_PLACEHOLDER";
}
