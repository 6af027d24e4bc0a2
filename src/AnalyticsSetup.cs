using UnityEngine;

public class AnalyticsSetup : CompSetup
{
	GameObject go_Analytics;
	
	public string Android_ID = string.Empty;
	public string Android_Name = string.Empty;
	public string IOS_ID = string.Empty;
	public string IOS_Name = string.Empty;
	public string Amazon_ID = string.Empty;
	public string Amazon_Name = string.Empty;
	public string WP8_ID = string.Empty;
	public string WP8_Name = string.Empty;
	
	public override void Setup()
	{
		PlatformSetup.Log( " AnalyticsSetup - CYRETIX_ANALYTICS not declared." );
		PlatformSetup.AddToTotal();
	}
	
	public override void Activate()
	{
		b_Ready = true;
	}
	
	/// <summary>
	/// Offline or in the editor counts as ready; online it waits on b_Ready, which Activate sets.
	/// </summary>
	public override bool IsReady()
	{
		if( PlatformSetup.b_Online && !Application.isEditor )
		{	
			return b_Ready;
		}
		
		return true;
	}
}
