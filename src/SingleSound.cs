/*
 * Runs one AudioSource for a single playback and destroys its GameObject once the clip stops.
 * b_Playing makes only the first Play call take effect, and Update polls isPlaying every frame.
 */
using UnityEngine;

public class SingleSound : MonoBehaviour
{
	bool b_Playing = false;
	
	public void Setup( AudioClip _au, float _pitch )
	{
		audio.clip = _au;
		audio.pitch = _pitch;
	}
	
	public void Play( float _delay = 0f )
	{
		if( b_Playing == false )
		{
			audio.PlayDelayed( _delay );
		}
		
		b_Playing = true;
	}
	
	void Update ()
	{
		if( b_Playing == true )
		{
			if( !audio.isPlaying )
			{
				b_Playing = false;
				
				Destroy( gameObject );
			}
		}
	}
	
	public void Destroy()
	{
		if( audio.isPlaying )
		{
			audio.Stop();
		}
		
		b_Playing = false;
		
		Destroy( gameObject );
	}
}   
