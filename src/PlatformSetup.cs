using UnityEngine;

/// <summary>
/// The boot scene's start: sets up and activates every CompSetup on this object, then loads the
/// main menu once all of them report ready.
/// </summary>
public class PlatformSetup : MonoBehaviour
{
	public static bool b_Online;
	
	static int i_Total;
	
	CompSetup[] setups;
	bool b_Loading;
	
	void Awake()
	{
		b_Online = CYRETIX.ConnectionMGR.HasInternet;
		i_Total = 0;
	}
	
	void Start()
	{
		setups = GetComponents<CompSetup>();
		
		foreach( CompSetup setup in setups )
		{
			setup.Setup();
		}
		
		foreach( CompSetup setup in setups )
		{
			setup.Activate();
		}
		
		Log( "PlatformSetup - " + i_Total + " of " + setups.Length + " setups counted, online " + b_Online );
	}
	
	void Update()
	{
		if( b_Loading )
		{
			return;
		}
		
		foreach( CompSetup setup in setups )
		{
			if( !setup.IsReady() )
			{
				return;
			}
		}
		
		b_Loading = true;
		Application.LoadLevel( Globals.GL_MAIN_LEVEL );
	}
	
	public static void Log( string _str )
	{
		St.Log( _str );
	}
	
	public static void AddToTotal()
	{
		i_Total++;
	}
}
