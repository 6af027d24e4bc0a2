/*
 * Fades the alpha of a renderer's material in or out over fadeTime seconds of real time. Enable
 * activates the renderer and ramps alpha from 0 up to 1. Disable ramps alpha back down to 0 and
 * then deactivates the renderer. Update drives the ramp from realtimeSinceStartup deltas, so a
 * fade still runs while timeScale is 0.
 */
using UnityEngine;

public class UIFader : MonoBehaviour
{
	public float fadeTime = 0.5f;
	public Renderer fadeRenderer;
	
	private float currentFadeTime;
	private bool currentlyFading;
	private bool fadeIn;
	
	private Material currentMaterial;
	private Color currColor;
	
	private float _timeAtLastFrame = 0.0f;
	private float _timeAtCurrentFrame = 0.0f;
	private float deltaTime = 0.0f;
	
	void Awake()
	{
		fadeRenderer.gameObject.SetActive(false);
		currentMaterial = fadeRenderer.material;
		// Starts fully transparent black, which is where a fade-in begins.
		currentMaterial.color = new Vector4(0f,0f);
		
		_timeAtCurrentFrame = Time.realtimeSinceStartup;
		_timeAtLastFrame = _timeAtCurrentFrame;
	}
	
	void Update()
	{
		if(currentlyFading)
		{
			
			_timeAtCurrentFrame = Time.realtimeSinceStartup;
			deltaTime = _timeAtCurrentFrame - _timeAtLastFrame;
			_timeAtLastFrame = _timeAtCurrentFrame;

			currentFadeTime -= (deltaTime);
			
			if(currentFadeTime >= 0f)
			{
				if(fadeIn)
				{
					currColor = currentMaterial.color;
					// With fadeTime 0.5 and 0.2 s left, alpha is 1 - 0.4 = 0.6.
					currColor.a = 1f - (currentFadeTime/fadeTime);
					currentMaterial.color = currColor;
				}
				else
				{
					currColor = currentMaterial.color;
					currColor.a = (currentFadeTime/fadeTime);
					currentMaterial.color = currColor;
				}
			}
			else
			{
				currentlyFading = false;
				if(!fadeIn)
				{
					fadeRenderer.gameObject.SetActive(false);
				}
				else
				{
					// The last step can leave alpha below 1, so alpha is pinned to exactly 1.
					currColor = currentMaterial.color;
					currColor.a = 1f;
					currentMaterial.color = currColor;
				}
			}
		}
	}
	
	public void Enable()
	{
		currentFadeTime = fadeTime;
		fadeIn = true;
		
		// Resetting the clock keeps the first delta from including time spent idle before the
		// fade.
		_timeAtCurrentFrame = Time.realtimeSinceStartup;
		_timeAtLastFrame = _timeAtCurrentFrame;
		
		currentlyFading = true;
		fadeRenderer.gameObject.SetActive(true);
	}
	
	public void Disable()
	{
		currentFadeTime = fadeTime;
		fadeIn = false;
		
		_timeAtCurrentFrame = Time.realtimeSinceStartup;
		_timeAtLastFrame = _timeAtCurrentFrame;
		
		currentlyFading = true;
	}
}
