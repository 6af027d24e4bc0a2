// The player's side of the host: one action a line, handed to the engine stand-in as Unity's input,
// NGUI's camera and the physics would hand them; "show" prints an object as an inspector would.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Player
{
	/// <summary>One frame, one fixed step.</summary>
	public const float Frame = 0.02f;

	/// <summary>
	/// Appended to the error for an unknown action, so the player sees every accepted form.
	/// </summary>
	public const string Actions = @"Actions, one a line:
  online URL                  before the first run: the network is reachable and the ad service
                              serves a blank square ad with that address
  run SECONDS                 run frames for that long
  press KEY | hold KEY | release KEY   (Space, C, Alpha1, Alpha2, Alpha3, W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow)
  axis NAME VALUE             set Vertical or Horizontal
  touch CONTROL [PHASE]       touch Gas, Brake, Left, Right or Cam (Began, Stationary, Ended)
  lift                        lift every touch
  click OBJECT | hover OBJECT | leave OBJECT
  place OBJECT X Y Z [PITCH YAW ROLL]
  velocity OBJECT X Y Z
  collide A B | enter A B | exit A B   a collision, or a trigger entered or left
  show OBJECT                 its active state, position and components' public values
OBJECT is a name, or a path below one: Level1/Star1.";

	/// <summary>
	/// Dispatches on the first word; a missing argument or an unknown object throws, and Program
	/// prints that as an error and reads on.
	/// </summary>
	public static void Do( string line )
	{
		string[] w = line.Split( new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries );
		// Blank lines and lines whose first word starts with # are skipped, so input files can
		// carry comments.
		if( w.Length == 0 || w[0].StartsWith( "#" ) ) return;
		switch( w[0] )
		{
			case "online":
				// Set so that ConnectionMGR.HasInternet, read in PlatformSetup.Awake, reports
				// online; it only counts if given before the boot scene loads.
				Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
				ADCP.Offer( new Texture2D( 1, 1 ) { name = "served square ad" }, w[1] );
				break;
			case "run": Run( Number( w[1] ) ); break;
			// The key is down for one frame and up again, so scripts see a single press; hold and
			// release split this across lines.
			case "press": Input.SetKey( Key( w[1] ), true ); Run( Frame ); Input.SetKey( Key( w[1] ), false ); break;
			case "hold": Input.SetKey( Key( w[1] ), true ); break;
			case "release": Input.SetKey( Key( w[1] ), false ); break;
			case "axis": Input.SetAxis( w[1], Number( w[2] ) ); break;
			// Touches the centre of the control's pixelInset, so Cam, at x 480 and 100 wide, is
			// touched at (530, 50); with no phase the touch begins.
			case "touch": Input.SetTouch( Find( w[1] ).GetComponent<GUITexture>().pixelInset.center, w.Length > 2 ? Enum.Parse<TouchPhase>( w[2] ) : TouchPhase.Began ); break;
			case "lift": Input.LiftTouches(); break;
			case "click": Click( Find( w[1] ) ); break;
			case "hover": Find( w[1] ).SendMessage( "OnMouseOver", null, SendMessageOptions.DontRequireReceiver ); break;
			case "leave": Find( w[1] ).SendMessage( "OnMouseExit", null, SendMessageOptions.DontRequireReceiver ); break;
			case "place":
				Find( w[1] ).transform.position = Vector( w, 2 );
				if( w.Length > 5 ) Find( w[1] ).transform.rotation = Quaternion.Euler( Vector( w, 5 ) );
				break;
			case "velocity": Find( w[1] ).rigidbody.velocity = Vector( w, 2 ); break;
			case "collide": Contact( w[1], w[2], "OnCollisionEnter" ); break;
			case "enter": Contact( w[1], w[2], "OnTriggerEnter" ); break;
			case "exit": Contact( w[1], w[2], "OnTriggerExit" ); break;
			case "show": Show( Find( w[1] ) ); break;
			default: throw new ArgumentException( "unknown action " + w[0] + "\n" + Actions );
		}
	}

	public static void Run( float seconds )
	{
		// Rounds to whole frames: 1 second is 50 steps, 0.005 seconds is none, and a negative time
		// runs nothing.
		for( int i = (int)Math.Round( seconds / Frame ); i > 0; i-- ) Host.Step( Frame );
	}

	/// <summary>A live object by name, active or not, or by a path of child names below it.</summary>
	public static GameObject Find( string path )
	{
		// The first name is found through Host, inactive objects included; each later name must be
		// a direct child, and any miss ends the walk with null.
		string[] names = path.Split( '/' );
		GameObject go = Host.Find( names[0] );
		for( int i = 1; go != null && i < names.Length; i++ )
		{
			Transform child = go.transform.Find( names[i] );
			go = child != null ? child.gameObject : null;
		}
		if( go == null ) throw new ArgumentException( "no object " + path );
		return go;
	}

	/// <summary>
	/// Invariant culture, so a dot is the decimal mark whatever the machine's locale.
	/// </summary>
	static float Number( string s ) { return float.Parse( s, CultureInfo.InvariantCulture ); }
	static Vector3 Vector( string[] w, int i ) { return new Vector3( Number( w[i] ), Number( w[i + 1] ), Number( w[i + 2] ) ); }
	/// <summary>
	/// Case-insensitive, so space and Space both name KeyCode.Space.
	/// </summary>
	static KeyCode Key( string s ) { return Enum.Parse<KeyCode>( s, true ); }

	// Unity's mouse click, then NGUI's press and click, both through an enabled collider; the button
	// is up on the next frame.
	static void Click( GameObject go )
	{
		// Without an enabled collider a real click would hit nothing, so no message is sent at
		// all.
		if( !go.GetComponents<Collider>().Any( c => c.enabled ) ) return;
		go.SendMessage( "OnMouseDown", null, SendMessageOptions.DontRequireReceiver );
		go.SendMessage( "OnPress", true, SendMessageOptions.DontRequireReceiver );
		go.SendMessage( "OnClick", null, SendMessageOptions.DontRequireReceiver );
		Input.SetMouseButtonUp();
	}

	// Each side hears of the other's collider, on its own object and on its Rigidbody's.
	static void Contact( string a, string b, string message )
	{
		Collider ca = Find( a ).GetComponent<Collider>(), cb = Find( b ).GetComponent<Collider>();
		foreach( Collider[] pair in new Collider[][] { new Collider[] { ca, cb }, new Collider[] { cb, ca } } )
		{
			// Collision messages carry a Collision built from the other collider; trigger messages
			// carry the Collider itself.
			object other = message == "OnCollisionEnter" ? new Collision( pair[1] ) : (object)pair[1];
			pair[0].SendMessage( message, other, SendMessageOptions.DontRequireReceiver );
			Rigidbody body = pair[0].attachedRigidbody;
			// The body's object hears only when it differs from the collider's, so no object gets
			// the same message twice from one side.
			if( body != null && body.gameObject != pair[0].gameObject ) body.SendMessage( message, other, SendMessageOptions.DontRequireReceiver );
		}
	}

	static void Show( GameObject go )
	{
		Console.WriteLine( go.name + ( go.activeInHierarchy ? " (active)" : " (inactive)" ) + " at " + go.transform.position );
		// Walks each component's type chain upward, stopping before Component, so members declared
		// by Component and its bases are never shown.
		foreach( Component c in go.GetComponents<Component>() )
			for( Type t = c.GetType(); t != typeof( Component ); t = t.BaseType )
				foreach( MemberInfo m in t.GetMembers( BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly ) )
				{
					FieldInfo f = m as FieldInfo;
					PropertyInfo p = m as PropertyInfo;
					// Skips members that are neither fields nor properties, write-only and indexed
					// properties, and overrides, so an overridden property prints once, at the
					// type below Component that first declares it.
					if( f == null && ( p == null || !p.CanRead || p.GetIndexParameters().Length > 0 || p.GetMethod.GetBaseDefinition().DeclaringType != t ) ) continue;
					object v = f != null ? f.GetValue( c ) : p.GetValue( c );
					// Arrays print as their joined elements, e.g. [1, 2]; a null value prints
					// empty.
					string text = v is Array ? "[" + string.Join( ", ", ( (Array)v ).Cast<object>() ) + "]" : v + "";
					Console.WriteLine( "  " + c.GetType().Name + "." + m.Name + " = " + text );
				}
	}
}
