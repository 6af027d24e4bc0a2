/*
 * Once PlayAnimation is called, cycles three textures on the renderer's material for 1.5 seconds.
 * Elapsed time comes from Time.realtimeSinceStartup, so the animation still advances while
 * Time.timeScale is zero.
 */
using UnityEngine;

public class UIManAnimation : MonoBehaviour {
	
	public Texture2D frame0;
	public Texture2D frame1;
	public Texture2D frame2;
	
	private float _timeAtLastFrame;
	private float _timeAtCurrentFrame;
	private float deltaTime;
	private bool isPlaying;
	private float _accumTime = 0.0f;
	private float _animTime = 1.5f;
	
	// Use this for initialization
	void Start () 
	{
		_timeAtCurrentFrame = Time.realtimeSinceStartup;
		_timeAtLastFrame = _timeAtCurrentFrame;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The delta is measured every frame, even when not playing, so the first frame after
		// PlayAnimation adds only one frame's time.
		_timeAtCurrentFrame = Time.realtimeSinceStartup;
		deltaTime = _timeAtCurrentFrame - _timeAtLastFrame;
		_timeAtLastFrame = _timeAtCurrentFrame;
		
		if(isPlaying)
		{
			AnimationUpdate();
		}
	}
	
	private void AnimationUpdate()
	{
		_accumTime += deltaTime;
		
		// Frame 0 shows for the first 0.25 s, then frames 1 and 2 alternate every 0.15 s up to
		// 1.15 s, and frame 0 shows after that.
		if(_accumTime <= 0.25f)
		{
			renderer.material.mainTexture = frame0;
		}
		else if(_accumTime <= 0.4f)
		{
			renderer.material.mainTexture = frame1;
		}
		else if(_accumTime <= 0.55f)
		{
			renderer.material.mainTexture = frame2;
		}
		else if(_accumTime <= 0.7f)
		{
			renderer.material.mainTexture = frame1;
		}
		else if(_accumTime <= 0.85f)
		{
			renderer.material.mainTexture = frame2;
		}
		else if(_accumTime <= 1.0f)
		{
			renderer.material.mainTexture = frame1;
		}
		else if(_accumTime <= 1.15f)
		{
			renderer.material.mainTexture = frame2;
		}
		else
		{
			renderer.material.mainTexture = frame0;
		}
		
		// At 1.5 s playback stops with frame 0 showing, since any time past 1.15 s selects it.
		if(_accumTime >= _animTime)
		{
			isPlaying = false;
		}
	}
	
	public void PlayAnimation()
	{
		// Calling this during playback restarts the animation from its first frame.
		_accumTime = 0.0f;
		isPlaying = true;
	}
	
	internal void OnAnimationCompleted()
	{
		
	}

}
