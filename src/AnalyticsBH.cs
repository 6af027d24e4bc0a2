/*
 * Ignores all of its arguments and only logs an error.
 */
using UnityEngine;

public class AnalyticsBH : MonoBehaviour
{
	public static void SendEvent( string _name, string _action, string _content, string _scenename )
	{
		St.Log( "AnalyticsBH - SendEvent ERROR: CYRETIX_ANALYTICS not declared!" );
	}
}
