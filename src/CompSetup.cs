/*
 * Base for the setup components. Awake sets b_Disconnected when there is no internet, and
 * subclasses override Setup, Activate and IsReady, which returns false here.
 */
using UnityEngine;

public class CompSetup : MonoBehaviour
{
	protected bool b_Disconnected;
	protected bool b_Ready;
	
	public void Awake()
	{
		if( CYRETIX.ConnectionMGR.HasInternet == false )
		{
			b_Disconnected = true;
		}
	}
	
	virtual public void Setup()
	{
	}
	
	virtual public void Activate()
	{
	}
	
	virtual public bool IsReady()
	{
		return false;
	}
}
