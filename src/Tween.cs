/*
 * Moves a GameObject by a fixed world-space offset at constant speed over a given time, then snaps
 * it to the exact target, reports End to an optional callback and removes itself. TweenTranslate
 * adds a new component for each call, so every tween keeps its own state. Translate sets the tween
 * up, and Update advances it each frame using realtimeSinceStartup, so the move continues even
 * while timeScale is 0.
 */
using UnityEngine;

public class Tween : MonoBehaviour
{
	private bool	isTweening;
	
	private Vector3 originalPos;
	private Vector3 targetPos;
		
	private float 	timeLeft;
	
	private Vector3 speed;
	private Vector3 target;
	
	private OnTweenUpdate	callback;
	
	private float 			_timeAtLastFrame = 0.0f;
	private float 			_timeAtCurrentFrame = 0.0f;
	private float			deltaTime = 0.0f;
	
	public static void TweenTranslate(GameObject objectToTween, Vector3 translation, float time, OnTweenUpdate cb = null)
	{
		Tween tween = objectToTween.AddComponent<Tween>();
		tween.Translate(translation, time, cb);
	}
	
	public void Translate(Vector3 translation, float time, OnTweenUpdate cb)
	{
		// Speed is the offset per second. For example, a 20-unit x offset over 0.5 s gives 40
		// units per second.
		speed = translation/time;
		originalPos = transform.position;
		targetPos = originalPos + translation;
		target = translation;
		
		timeLeft = time;
		
		callback = cb;
		
		_timeAtCurrentFrame = Time.realtimeSinceStartup;
		_timeAtLastFrame = _timeAtCurrentFrame;
		
		isTweening = true;
	}
	
	void Update()
	{
		if(!isTweening) return;
		
		_timeAtCurrentFrame = Time.realtimeSinceStartup;
		deltaTime = _timeAtCurrentFrame - _timeAtLastFrame;
		_timeAtLastFrame = _timeAtCurrentFrame;
		
		timeLeft -= deltaTime;
		
		if(timeLeft > 0f)
		{
			transform.Translate(speed * deltaTime, Space.World);
		}
		else
		{
			// Snapping to targetPos removes any overshoot or shortfall left by the last partial
			// step.
			transform.position = targetPos;
			isTweening = false;
						
			if (callback != null)
			{
				callback(TweenUpdate.End);
			}
			
			Destroy(this);
		}
	}
	
	
}
