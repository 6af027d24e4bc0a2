/*
 * Forwards each message unchanged to Unity's Debug.Log, adding no prefix.
 */
using UnityEngine;

public class St
{
	public static void Log( string message )
	{
		Debug.Log( message );
	}
}
