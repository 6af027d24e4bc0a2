// Stand-in for ADCP, the ad service's client, and OBREREX.API, the publisher's API. There is no
// network here: the service is ready once activated, and it has an ad only when the host or a test
// hands it one with Offer, after the game asked for one.
using UnityEngine;

public class ADCP
{
	static ADCP instance;
	static Texture2D offeredTexture;
	static string offeredURL;
	bool squareRequested;

	public static ADCP GetInstance() { return instance; }
	public static void Activate() { instance = instance ?? new ADCP(); }
	public static bool IsReady() { return instance != null; }
	public static bool IsReadyToLoad() { return instance != null; }
	public static void Log( string message ) { Debug.Log( "ADCP: " + message ); }

	/// <summary>The host's call: the next square ad the service can serve; null takes it back.</summary>
	public static void Offer( Texture2D texture, string url )
	{
		offeredTexture = texture;
		offeredURL = url;
		if( texture == null ) instance = null;
	}

	public static void LoadSquareAd() { instance.squareRequested = true; }
	public static bool HasSquareAd( bool _b ) { return instance != null && instance.squareRequested && offeredTexture != null; }
	public static Texture2D GetSquareTexture() { return offeredTexture; }
	public static string GetSquareURL() { return offeredURL; }

	public static void LoadInterstitialAd() { }
	public static bool HasInterstitialAd( bool _b ) { return false; }
}

namespace OBREREX
{
	public class API
	{
		public static void GoToURL( string url ) { Application.OpenURL( url ); }
	}
}
