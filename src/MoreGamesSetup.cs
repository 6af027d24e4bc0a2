/*
 * Setup only logs and adds to PlatformSetup's total, and AutoGenerate and the URL fields are not
 * read. Activate does nothing and IsReady always returns true.
 */
using UnityEngine;

public class MoreGamesSetup : CompSetup
{
    public bool AutoGenerate = false;
    public string GPlay_URL = string.Empty;
    public string IOS_URL = string.Empty;
    public string Amazon_URL = string.Empty;
    public string WP8_URL = string.Empty;

    public override void Setup()
    {
        PlatformSetup.Log("MoreGamesSetup - CYRETIX_MOREGAMES not declared.");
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
