/*
 * Holds ad IDs for each store, which are not read here. Setup only logs and adds to
 * PlatformSetup's total. Activate starts ADCP only when online, and IsReady waits on ADCP when
 * online and otherwise reports ready.
 */
using UnityEngine;

public class AdSetup : CompSetup
{
	public string GPlay_BannerID = string.Empty;
	public string GPlay_InterstitialID = string.Empty;
	
	public string IOS_BannerID = string.Empty;
	public string IOS_InterstitialID = string.Empty;
	
	public string Amazon_BannerID = string.Empty;
	public string Amazon_InterstitialID = string.Empty;
	
	public string WP8_BannerID = string.Empty;
	public string WP8_InterstitialID = string.Empty;
	
	public string MoreGamersID = string.Empty;

	public override void Setup()
	{
		PlatformSetup.Log( "AdSetup - CYRETIX_ADS not declared." );
		PlatformSetup.AddToTotal();
	}
	
	public override void Activate()
	{
		if( PlatformSetup.b_Online )
		{
			ADCP.Activate();
		}
	}
	
	public override bool IsReady()
	{
		if( PlatformSetup.b_Online )
		{
			return ADCP.IsReady();
		}
		
		return true;
	}
}
