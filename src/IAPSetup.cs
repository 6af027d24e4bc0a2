/*
 * Setup only logs and counts toward PlatformSetup's total. The product ID arrays are not read, and
 * IsReady is always true.
 */
using UnityEngine;

public class IAPSetup : CompSetup
{
	public string[] IAP_GameIDs;
	public string[] GPlay_IAPs;
	public string[] IOS_IAPs;
	public string[] Amazon_IAPs;
	
	public override void Setup()
	{
		PlatformSetup.Log( "IAPSetup - CYRETIX_IAP not declared." );
		PlatformSetup.AddToTotal();
	}
	
	public override void Activate()
	{
	}
	
	public override bool IsReady()
	{
		return true;
	}
}
