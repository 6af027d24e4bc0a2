// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Transform, Behaviour, MonoBehaviour) and its script attributes: names, tags, active flags, the
// transform tree and the components, with Unity's null rules. The frame loop is in Host.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// As in Unity, a destroyed object is false and compares equal to null.
		public static implicit operator bool( Object o ) { return !ReferenceEquals( o, null ) && !o.destroyed; }
		public static bool operator ==( Object a, Object b ) { return a ? ReferenceEquals( a, b ) : !b; }
		public static bool operator !=( Object a, Object b ) { return !( a == b ); }
		public override bool Equals( object o ) { return ReferenceEquals( this, o ); }
		/// <summary>
		/// Gives the bare name in this stub, where Unity also appends the type in brackets.
		/// </summary>
		public override string ToString() { return name; }

		public static void Destroy( Object o ) { Host.Destroy( o ); }
		/// <summary>
		/// Only a GameObject can be copied in this stub, and any other object fails the cast, while
		/// Unity also clones components and assets. The copy also keeps the original's name, where
		/// Unity appends (Clone).
		/// </summary>
		public static Object Instantiate( Object original ) { return ( (GameObject)original ).Clone( null ); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject() : this( "New Game Object" ) { }

		public GameObject( string name )
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			components.Add( transform );
			Host.objects.Add( this );
		}

		public bool activeInHierarchy { get { return activeSelf && ( transform.parent == null || transform.parent.gameObject.activeInHierarchy ); } }
		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T AddComponent<T>() where T : Component, new() { return (T)Add( new T() ); }

		Component Add( Component c )
		{
			c.gameObject = this;
			components.Add( c );
			Host.Added( c );
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach( Component c in components ) if( c is T ) return c as T;
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach( Component c in components ) if( c is T ) found.Add( c as T );
			return found.ToArray();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			if( !activeInHierarchy ) return null;
			T own = GetComponent<T>();
			if( own != null ) return own;
			foreach( Transform child in transform.children )
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if( found != null ) return found;
			}
			return null;
		}

		public void SetActive( bool value )
		{
			if( activeSelf == value ) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if( was != activeInHierarchy ) Host.Activation( this, value );
		}

		public void SendMessage( string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver )
		{
			Host.Message( this, methodName, value, options, false );
		}

		public void BroadcastMessage( string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver )
		{
			Host.Message( this, methodName, value, options, true );
		}

		public static GameObject FindWithTag( string tag ) { return FindGameObjectWithTag( tag ); }
		/// <summary>
		/// A tag that is not defined gives null here and an empty array below, unlike Unity, which
		/// throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag( string tag ) { return Host.objects.Find( g => g.tag == tag && g.activeInHierarchy ); }
		public static GameObject[] FindGameObjectsWithTag( string tag ) { return Host.objects.FindAll( g => g.tag == tag && g.activeInHierarchy ).ToArray(); }

		// Copies the object, its components' fields and its children.
		internal GameObject Clone( Transform parent )
		{
			GameObject copy = new GameObject( name ) { tag = tag, activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach( Component c in components )
				if( !( c is Transform ) ) copy.Add( c.Copy() );
			foreach( Transform child in transform.children.ToArray() ) child.gameObject.Clone( copy.transform );
			return copy;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : class { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }

		public void SendMessage( string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver )
		{
			gameObject.SendMessage( methodName, value, options );
		}

		public void BroadcastMessage( string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver )
		{
			gameObject.BroadcastMessage( methodName, value, options );
		}

		internal Component Copy()
		{
			// Components are copied field by field, so a field that points at another object still
			// points at the original's object. Unity's Instantiate points such references inside
			// the copied hierarchy at the matching copies.
			Component c = (Component)MemberwiseClone();
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if( isEnabled == value ) return;
				isEnabled = value;
				if( awoken && gameObject.activeInHierarchy ) Host.Call( this, value ? "OnEnable" : "OnDisable" );
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke( string methodName, float time ) { Host.Invoke( this, methodName, time ); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the world position and rotation, as in Unity.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Position and rotation are restored after the move but the local scale is not, so
				// the world scale changes under a scaled parent; Unity keeps the world scale as
				// well.
				Vector3 p = position;
				Quaternion r = rotation;
				if( parentTransform != null ) parentTransform.children.Remove( this );
				parentTransform = value;
				if( value != null ) value.children.Add( this );
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.TransformPoint( localPosition ); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint( value ); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse( parent.rotation ) * value; }
		}

		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale( parent.lossyScale, localScale ); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint( Vector3 p ) { return position + rotation * Vector3.Scale( lossyScale, p ); }

		public Vector3 InverseTransformPoint( Vector3 p )
		{
			Vector3 local = Quaternion.Inverse( rotation ) * ( p - position );
			Vector3 s = lossyScale;
			return new Vector3( local.x / s.x, local.y / s.y, local.z / s.z );
		}

		public Vector3 InverseTransformDirection( Vector3 d ) { return Quaternion.Inverse( rotation ) * d; }
		public void Translate( Vector3 translation, Space relativeTo = Space.Self ) { position += relativeTo == Space.World ? translation : rotation * translation; }
		public void Translate( float x, float y, float z ) { Translate( new Vector3( x, y, z ) ); }
		public int childCount { get { return children.Count; } }
		public Transform GetChild( int index ) { return children[index]; }
		/// <summary>
		/// Matches direct children by exact name only, so a path such as a/b finds nothing, unlike
		/// Unity, which follows slash-separated paths.
		/// </summary>
		public Transform Find( string name ) { return children.Find( c => c.name == name ); }

		// Turns the forward axis toward the target, keeping the up axis upward.
		public void LookAt( Transform target )
		{
			Vector3 d = target.position - position;
			float yaw = Mathf.Atan2( d.x, d.z ) * Mathf.Rad2Deg;
			float pitch = -Mathf.Atan2( d.y, Mathf.Sqrt( d.x * d.x + d.z * d.z ) ) * Mathf.Rad2Deg;
			rotation = Quaternion.Euler( pitch, yaw, 0f );
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }

	public class HideInInspector : Attribute { }
	public class ExecuteInEditMode : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu( string menuName ) { }
	}
}

namespace AOT
{
	public class MonoPInvokeCallbackAttribute : System.Attribute
	{
		public MonoPInvokeCallbackAttribute( System.Type type ) { }
	}
}
