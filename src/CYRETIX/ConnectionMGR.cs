/*
 * Reports online whenever Unity's reachability is anything but not reachable.
 */
using UnityEngine;

namespace CYRETIX
{
	public class ConnectionMGR
	{
		public static bool HasInternet
		{
			get
			{
				return Application.internetReachability != NetworkReachability.NotReachable;
			}
		}
	}
}
