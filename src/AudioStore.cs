/*
 * Plays named clips from the store array filled in the Inspector. The first instance becomes use
 * and builds a template object carrying SingleSound and an AudioSource; any later instance
 * destroys itself. Play clones that template on each call, so overlapping sounds each get their
 * own source, and SingleSound removes each clone when it finishes.
 */
using UnityEngine;

public class AudioStore : MonoBehaviour
{
	public GameObject go_SFX;
	
	public AudioPack[] store;
	public static AudioStore use;
	
	SingleSound ss;
	GameObject go;
	
	void Start()
	{
		if (use == null)
		{
			use = this;
			
			use.go_SFX = new GameObject();
			use.go_SFX.transform.parent = use.transform;
			use.go_SFX.name = "SS_original";
			use.go_SFX.AddComponent<SingleSound>();
			AudioSource audio = use.go_SFX.AddComponent<AudioSource>();
			audio.playOnAwake = false;
			// A pan level of 0 makes the source 2D, so its position does not change the volume.
			audio.panLevel = 0f;
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	public static void Play( string _str, float _pitch = 1f )
	{
		if( use == null )
		{
			// Calls made before any AudioStore has run Start are dropped without a sound.
			return;
		}
		
		use.go = GameObject.Instantiate(use.go_SFX) as GameObject;
		use.go.transform.parent = use.transform;
		use.go.name = _str;
		use.ss = use.go.GetComponent<SingleSound>();
		use.ss.Setup( use.getAudioClip( _str ), _pitch );
		use.ss.Play();
	}
	
	void PlayJS( string _str )
	{
		Play( _str, 1f );
	}
	
	void PlayJS( string _str, float _pitch = 1f )
	{
		Play( _str, _pitch );
	}
	
	public void playSound( string name, int vol )
	{
		audio.PlayOneShot( getAudioClip( name ), vol );
	}
	
	public void playSound( AudioSource audSource, string name )
	{
		audSource.PlayOneShot( getAudioClip( name ) );
	}
	
	public void playSound( AudioSource audSource, string name, int vol )
	{
		audSource.PlayOneShot( getAudioClip( name ), vol );
	}
	
	int getAudioIndex( string audName )
	{
		for( int i = 0; i < store.Length; i++ )
		{
			if( store[i].name == audName )
			{
				return i;
			}
		}
		
		// An unknown name gives 0, the same index as the first entry.
		return 0;
	}
	
	int getAudioIndex( AudioClip audClip )
	{
		for( int i = 0; i < store.Length; i++ )
		{
			if( store[i].clip == audClip )
			{
				return i;
			}
		}
		
		return 0;
	}
	
	AudioClip getAudioClip( string audName )
	{
		for( int i = 0; i < store.Length; i++ )
		{
			if( store[i].name == audName )
			{
				return store[i].clip;
			}
		}
		
		// An unknown name gives a null clip, which Play still passes on to SingleSound.
		return null;
	}
}
