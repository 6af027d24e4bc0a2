using UnityEngine;

/// <summary>
/// The store addresses that AppAreaSetup copies in.
/// </summary>
public class AppAreaBH : MonoBehaviour
{
	public static string GPlayURL = string.Empty;
	public static string IOSURL = string.Empty;
	public static string AmazonURL = string.Empty;
	public static string WP8URL = string.Empty;
}
