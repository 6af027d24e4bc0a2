// Stand-in for the Unity engine's player loop and its static services (Time, Application, Input,
// PlayerPrefs, Debug, Random). Host holds the calls that only the host makes (register scenes, step
// a frame, reset) and runs the lifecycle and the messages by method name, as Unity does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly List<KeyValuePair<float, KeyValuePair<MonoBehaviour, string>>> invokes = new List<KeyValuePair<float, KeyValuePair<MonoBehaviour, string>>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int levelToLoad = -1;
		static bool building;
		static float fixedLag;

		/// <summary>Every error logged since the last Reset.</summary>
		public static readonly List<string> Errors = new List<string>();

		public static int SceneCount { get { return scenes.Count; } }

		public static void AddScene( int index, Action build ) { scenes[index] = build; }

		/// <summary>Every live object, active or not.</summary>
		public static GameObject Find( string name ) { return objects.Find( g => g.name == name ); }

		/// <summary>Destroys every object and clears input, time, prefs and the registered scenes.</summary>
		public static void Reset()
		{
			foreach( GameObject go in objects.ToArray() ) Kill( go );
			scenes.Clear();
			doomed.Clear();
			invokes.Clear();
			Errors.Clear();
			levelToLoad = -1;
			fixedLag = 0f;
			Time.timeScale = 1f;
			Application.loadedLevel = 0;
			Application.internetReachability = NetworkReachability.NotReachable;
			Input.Clear();
			PlayerPrefs.DeleteAll();
		}

		/// <summary>Runs one frame of the given length in unscaled seconds.</summary>
		public static void Step( float seconds )
		{
			// Time advances by the step's given length rather than by the wall clock as in Unity,
			// so a step of 0.5 seconds counts as 0.5 seconds however long it took to run.
			Time.realtimeSinceStartup += seconds;
			float scaled = seconds * Time.timeScale;
			Time.time += scaled;
			Each( null );
			Time.deltaTime = Time.fixedDeltaTime;
			for( fixedLag += scaled; fixedLag >= Time.fixedDeltaTime - 0.0001f; fixedLag -= Time.fixedDeltaTime ) Each( "FixedUpdate" );
			Time.deltaTime = scaled;
			Each( "Update" );
			foreach( var due in invokes.FindAll( i => i.Key <= Time.time ) )
			{
				invokes.Remove( due );
				if( due.Value.Key ) Call( due.Value.Key, due.Value.Value );
			}
			foreach( Animation a in Live<Animation>() ) a.Advance( scaled );
			Each( "LateUpdate" );
			foreach( Camera cam in Live<Camera>() ) cam.Render();
			Input.EndFrame();
			foreach( Object o in doomed.ToArray() ) Kill( o );
			doomed.Clear();
			if( levelToLoad >= 0 ) Load();
		}

		static void Load()
		{
			int index = levelToLoad;
			levelToLoad = -1;
			if( !scenes.ContainsKey( index ) )
			{
				Debug.LogError( "Level " + index + " couldn't be loaded" );
				return;
			}
			foreach( GameObject go in objects.ToArray() ) if( go.transform.parent == null ) Kill( go );
			Application.loadedLevel = index;
			// As a scene file does, the builder sets every field before any Awake runs.
			building = true;
			try { scenes[index](); }
			finally { building = false; }
			foreach( GameObject go in objects.ToArray() )
				foreach( Component c in go.components.ToArray() )
					if( !c.awoken && go.activeInHierarchy ) Awake( c );
		}

		internal static void LoadLevel( int index ) { levelToLoad = index; }

		static List<T> Live<T>() where T : Behaviour
		{
			List<T> found = new List<T>();
			foreach( GameObject go in objects.ToArray() )
				if( go.activeInHierarchy )
					foreach( Component c in go.components ) if( c is T && ( (T)c ).enabled && c.awoken ) found.Add( (T)c );
			return found;
		}

		// Start runs before a script's first update; a null method name only starts.
		static void Each( string method )
		{
			foreach( MonoBehaviour b in Live<MonoBehaviour>() )
			{
				if( !b || !b.enabled || !b.gameObject.activeInHierarchy ) continue;
				if( !b.started )
				{
					b.started = true;
					Call( b, "Start" );
				}
				if( method != null ) Call( b, method );
			}
		}

		internal static void Added( Component c )
		{
			if( !building && c.gameObject.activeInHierarchy ) Awake( c );
		}

		static void Awake( Component c )
		{
			c.awoken = true;
			Call( c, "Awake" );
			AudioSource source = c as AudioSource;
			if( source != null && source.playOnAwake && source.clip != null && source.enabled ) source.Play();
			if( c is Behaviour && ( (Behaviour)c ).enabled && c.gameObject.activeInHierarchy ) Call( c, "OnEnable" );
		}

		internal static void Activation( GameObject go, bool active )
		{
			foreach( GameObject g in ActiveTree( go ) )
				foreach( Component c in g.components.ToArray() )
				{
					if( active && !c.awoken ) Awake( c );
					else if( c.awoken && c is Behaviour && ( (Behaviour)c ).enabled ) Call( c, active ? "OnEnable" : "OnDisable" );
				}
		}

		static List<GameObject> ActiveTree( GameObject go )
		{
			List<GameObject> tree = new List<GameObject> { go };
			foreach( Transform child in go.transform.children.ToArray() )
				if( child.gameObject.activeSelf ) tree.AddRange( ActiveTree( child.gameObject ) );
			return tree;
		}

		internal static void Destroy( Object o )
		{
			if( !doomed.Contains( o ) ) doomed.Add( o );
		}

		static void Kill( Object o )
		{
			if( !o ) return;
			GameObject go = o as GameObject;
			if( go != null )
			{
				if( go.activeInHierarchy ) go.SetActive( false );
				foreach( Transform child in go.transform.children.ToArray() ) Kill( child.gameObject );
				foreach( Component c in go.components ) c.destroyed = true;
				if( go.transform.parent != null ) go.transform.parent.children.Remove( go.transform );
				objects.Remove( go );
			}
			else
			{
				Component c = (Component)o;
				if( c.awoken && c is Behaviour && ( (Behaviour)c ).enabled && c.gameObject.activeInHierarchy ) Call( c, "OnDisable" );
				c.gameObject.components.Remove( c );
			}
			o.destroyed = true;
		}

		internal static void Invoke( MonoBehaviour b, string method, float delay )
		{
			invokes.Add( new KeyValuePair<float, KeyValuePair<MonoBehaviour, string>>( Time.time + delay, new KeyValuePair<MonoBehaviour, string>( b, method ) ) );
		}

		internal static void Message( GameObject go, string method, object value, SendMessageOptions options, bool broadcast )
		{
			bool found = false;
			if( go.activeInHierarchy )
				foreach( GameObject g in broadcast ? ActiveTree( go ) : new List<GameObject> { go } )
					foreach( Component c in g.components.ToArray() ) found |= Call( c, method, value );
			if( !found && options == SendMessageOptions.RequireReceiver )
				Debug.LogError( "SendMessage " + method + " has no receiver on " + go.name + "!" );
		}

		/// <summary>Calls a script's method by name, private ones too, with no argument, the given one,
		/// or several; an exception is logged and the frame goes on, as in Unity.</summary>
		internal static bool Call( Component c, string method, params object[] args )
		{
			if( !( c is MonoBehaviour ) ) return false;
			int count = args.Length == 1 && args[0] == null ? 0 : args.Length;
			MethodInfo m = Method( c.GetType(), method, count ) ?? ( args.Length == 1 ? Method( c.GetType(), method, 1 - count ) : null );
			if( m == null ) return false;
			try { m.Invoke( c, m.GetParameters().Length == 0 ? null : args.Length == 0 ? new object[1] : args ); }
			catch( TargetInvocationException e ) { Debug.LogError( e.InnerException ); }
			return true;
		}

		static MethodInfo Method( Type type, string name, int parameters )
		{
			string key = type.FullName + "." + name + "/" + parameters;
			MethodInfo found;
			if( methods.TryGetValue( key, out found ) ) return found;
			for( Type t = type; found == null && t != typeof( MonoBehaviour ); t = t.BaseType )
				foreach( MethodInfo m in t.GetMethods( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly ) )
					if( m.Name == name && m.GetParameters().Length == parameters && found == null ) found = m;
			return methods[key] = found;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static int levelCount { get { return Host.SceneCount; } }
		/// <summary>
		/// Always false in this stub, whereas Unity reports whether the player runs inside the
		/// editor; isWebPlayer below is likewise fixed at false.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static bool isWebPlayer { get { return false; } }

		/// <summary>Not reachable (no network here) unless the host sets it.</summary>
		public static NetworkReachability internetReachability { get; set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel( int index ) { Host.LoadLevel( index ); }

		/// <summary>
		/// This stub only logs the address; Unity opens it in the browser.
		/// </summary>
		public static void OpenURL( string url ) { Debug.Log( "OpenURL " + url ); }
	}

	public enum KeyCode { None, Space, Alpha1, Alpha2, Alpha3, A, C, D, S, W, UpArrow, DownArrow, LeftArrow, RightArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>The keyboard, mouse and touch screen: state that the host sets (the Set and Lift
	/// members), read by the scripts.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly List<Touch> current = new List<Touch>();
		static bool mouseUp;

		public static bool GetKey( KeyCode key ) { return held.Contains( key ); }
		public static bool GetKeyDown( KeyCode key ) { return pressed.Contains( key ); }

		/// <summary>Unity's default keys: W/S and the up and down arrows for Vertical, A/D and the left
		/// and right arrows for Horizontal; with none held, the value the host set.</summary>
		public static float GetAxis( string axisName )
		{
			float v = 0f;
			if( axisName == "Vertical" ) v = Held( KeyCode.W, KeyCode.UpArrow ) - Held( KeyCode.S, KeyCode.DownArrow );
			if( axisName == "Horizontal" ) v = Held( KeyCode.D, KeyCode.RightArrow ) - Held( KeyCode.A, KeyCode.LeftArrow );
			if( v == 0f ) axes.TryGetValue( axisName, out v );
			return v;
		}

		static float Held( KeyCode key, KeyCode arrow ) { return GetKey( key ) || GetKey( arrow ) ? 1f : 0f; }

		/// <summary>
		/// Only button 0 can ever report a release in this stub; Unity answers for any mouse button
		/// index.
		/// </summary>
		public static bool GetMouseButtonUp( int button ) { return button == 0 && mouseUp; }
		public static int touchCount { get { return current.Count; } }
		public static Touch[] touches { get { return current.ToArray(); } }

		public static void SetKey( KeyCode key, bool down )
		{
			if( down && held.Add( key ) ) pressed.Add( key );
			if( !down ) held.Remove( key );
		}

		public static void SetAxis( string axisName, float value ) { axes[axisName] = value; }
		public static void SetMouseButtonUp() { mouseUp = true; }

		/// <summary>Puts a finger at the position with the phase; a Began or Moved finger rests
		/// (Stationary) from the next frame on, an Ended one is lifted.</summary>
		public static void SetTouch( Vector2 position, TouchPhase phase )
		{
			int i = current.FindIndex( t => t.position == position );
			Touch touch = new Touch { fingerId = i < 0 ? current.Count : i, position = position, phase = phase };
			if( i < 0 ) current.Add( touch );
			else current[i] = touch;
		}

		public static void LiftTouches() { current.Clear(); }

		internal static void EndFrame()
		{
			pressed.Clear();
			mouseUp = false;
			current.RemoveAll( t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled );
			for( int i = 0; i < current.Count; i++ )
				current[i] = new Touch { fingerId = current[i].fingerId, position = current[i].position, phase = TouchPhase.Stationary };
		}

		internal static void Clear()
		{
			held.Clear();
			pressed.Clear();
			axes.Clear();
			current.Clear();
			mouseUp = false;
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// This stub holds only int values; Unity's PlayerPrefs also stores floats and strings and
		/// keeps them across runs.
		/// </summary>
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt( string key, int defaultValue = 0 )
		{
			int v;
			return ints.TryGetValue( key, out v ) ? v : defaultValue;
		}

		public static void SetInt( string key, int value ) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Debug
	{
		public static void Log( object message ) { Console.WriteLine( message ); }

		public static void LogError( object message )
		{
			Host.Errors.Add( message + "" );
			Console.WriteLine( "Error: " + message );
		}
	}

	public static class Random
	{
		/// <summary>
		/// A fixed seed makes every run draw the same sequence of numbers, unlike Unity, which
		/// seeds its generator differently at each start.
		/// </summary>
		static readonly System.Random source = new System.Random( 1 );

		/// <summary>The maximum is excluded.</summary>
		public static int Range( int min, int max ) { return max <= min ? min : source.Next( min, max ); }
	}
}
