// Stand-in for the Unity engine's rendering, text, GUI, audio and animation parts. No pixels are
// drawn and no sound is made: each keeps the state that the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		public static Shader Find( string name ) { return new Shader { name = name }; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D( int width, int height ) { this.width = width; this.height = height; }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture( int width, int height, int depth ) { this.width = width; this.height = height; }
	}

	public class Sprite : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Shader shader;
		public Color color = new Color( 1f, 1f, 1f );
		public Texture mainTexture;

		public Material( Shader shader ) { this.shader = shader; }

		public void SetFloat( string propertyName, float value ) { properties[propertyName] = value; }
		public float GetFloat( string propertyName ) { return (float)properties[propertyName]; }
		public void SetVector( string propertyName, Vector4 value ) { properties[propertyName] = value; }
		public Vector4 GetVector( string propertyName ) { return (Vector4)properties[propertyName]; }
	}

	public static class Graphics
	{
		/// <summary>Draws the source through the material into the destination: the material
		/// gets the source as its main texture.</summary>
		public static void Blit( Texture source, RenderTexture dest, Material mat ) { mat.mainTexture = source; }
	}

	public class Renderer : Component
	{
		Material own;
		public bool enabled = true;

		/// <summary>The renderer's own material; a fresh one until one is set.</summary>
		public Material material
		{
			get { return own ?? ( own = new Material( null ) ); }
			set { own = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color( 1f, 1f, 1f );
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = new Color( 1f, 1f, 1f );
	}

	public class Camera : Behaviour
	{
		RenderTexture image, target;

		/// <summary>The camera on the object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag( "MainCamera" );
				return go ? go.GetComponent<Camera>() : null;
			}
		}

		// Each frame the image passes through the object's image effects.
		internal void Render()
		{
			image = image ?? new RenderTexture( 640, 480, 24 );
			target = target ?? new RenderTexture( 640, 480, 24 );
			foreach( Component c in gameObject.components.ToArray() )
				if( c is Behaviour && ( (Behaviour)c ).enabled ) Host.Call( c, "OnRenderImage", image, target );
		}
	}

	/// <summary>An on-screen image; pixelInset is its place on the screen in pixels.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		public Rect GetScreenRect() { return pixelInset; }
		public bool HitTest( Vector3 screenPosition ) { return pixelInset.Contains( screenPosition ); }
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create( string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream )
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	/// <summary>Playing from Play or PlayDelayed (once the delay has passed) until Stop, or until
	/// the clip's length has passed unless it loops.</summary>
	public class AudioSource : Behaviour
	{
		bool playing;
		float start;
		public AudioClip clip;
		public float pitch = 1f;
		public float panLevel = 1f;
		public bool loop;
		public bool playOnAwake = true;

		public bool isPlaying
		{
			get
			{
				float t = Time.realtimeSinceStartup - start;
				return playing && clip != null && t >= 0f && ( loop || t < clip.length );
			}
		}

		public void Play() { PlayDelayed( 0f ); }

		public void PlayDelayed( float delay )
		{
			playing = true;
			start = Time.realtimeSinceStartup + delay;
		}

		public void Stop() { playing = false; }

		public void PlayOneShot( AudioClip clip, float volumeScale = 1f ) { }
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class AnimationState
	{
		public float speed = 1f;
		public float normalizedTime;
		public float length;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name] { get { return states[name]; } }

		public void AddClip( AnimationClip clip, string newName ) { states[newName] = new AnimationState { length = clip.length }; }

		internal void Advance( float scaledStep )
		{
			foreach( AnimationState s in states.Values ) s.normalizedTime += s.speed * scaledStep / s.length;
		}
	}

	/// <summary>Keeps the parameters set on it.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat( string name, float value ) { floats[name] = value; }

		public float GetFloat( string name )
		{
			float v;
			return floats.TryGetValue( name, out v ) ? v : 0f;
		}
	}
}
