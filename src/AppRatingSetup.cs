/*
 * Setup logs and counts toward PlatformSetup's total, and the URL fields are not read. IsReady
 * stays false until Activate sets b_Ready.
 */
using UnityEngine;

public class AppRatingSetup : CompSetup
{
	public string Android_URL = string.Empty;
	public string IOS_URL = string.Empty;
	public string Amazon_URL = string.Empty;
	public string WP8_URL = string.Empty;

	public override void Setup()
	{
		PlatformSetup.Log( "AppRatingSetup - CYRETIX_APPRATING not declared." );
		PlatformSetup.AddToTotal();
	}
	
	public override void Activate()
	{
		PlatformSetup.Log( "AppRatingSetup Activate" );
		b_Ready = true;
	}
	
	public override bool IsReady()
	{
		return b_Ready;
	}
}
