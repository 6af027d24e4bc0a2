/*
 * Only on the web player does Setup copy the four store URLs into AppAreaBH's static fields and
 * count toward PlatformSetup's total. Elsewhere it does nothing, and IsReady is always true.
 */
using UnityEngine;

public class AppAreaSetup : CompSetup
{
	public string GPlayURL = string.Empty;
	public string IOSURL = string.Empty;
	public string AmazonURL = string.Empty;
	public string WP8URL = string.Empty;
	
	public override void Setup()
	{
		if( Application.isWebPlayer )
		{
			AppAreaBH.GPlayURL = GPlayURL;
			AppAreaBH.IOSURL = IOSURL;
			AppAreaBH.AmazonURL = AmazonURL;
			AppAreaBH.WP8URL = WP8URL;
		
			PlatformSetup.AddToTotal();
		}
	}
	
	public override void Activate()
	{
	}
	
	public override bool IsReady()
	{
		return true;
	}
}
