using UnityEngine;

/// <summary>
/// Like IAPSetup and MoreGamesSetup in this offline form it is always ready. The share and invite
/// fields are not read here.
/// </summary>
public class FBSetup : CompSetup
{
	public bool b_UseMoreGamesBTN = false;
	
	//Open Graph Variables
	public string SD_AppName = string.Empty;
	public string SD_AppURL = string.Empty;
	public string SD_ImageURL = string.Empty;
	public string SD_AppDescription = string.Empty;
	
	public string SD_MoreGamesTitle = string.Empty;
	public string SD_MoreGamesURL = string.Empty;
	
	//Invite Variables
	public string INV_Message = string.Empty;
	
	public override void Setup()
	{
		PlatformSetup.Log( " FBSetup - CYRETIX_FB not declared." );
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
