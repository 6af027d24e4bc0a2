/*
 * Cycles a barrier between down and up states on timers, playing the first half of its "idle" clip
 * to rise and the second half to come back down.
 */
using UnityEngine;

public class Barrier : MonoBehaviour {

	#region Fields
	public float timeToWaitUp;
	public float timeToWaitDown;
	//time between barrier states
	private float timer;
	private bool isUp;
	private bool isMoving;
	private AnimationState anim;
	#endregion
	
	#region Unity lifecycle
	// Use this for initialization
	void Start () {
		anim = animation["idle"];
		// Speed 0 freezes the clip; only Update advances it, by setting speed to 1 while moving.
		anim.speed = 0;
		anim.normalizedTime = 0;

		timer = timeToWaitDown; //barrier is down at start
	}
	
	// Update is called once per frame
	void Update () {

		if (isUp == true) {
			if (isMoving == true) {
				anim.speed = 1;
				if (anim.normalizedTime >= 0.99f) {
					anim.speed = 0;
					isMoving = false;

					isUp = false;
					timer = timeToWaitDown;
				}
			}
			else {
				timer -= Time.deltaTime;
				if (timer <= 0) {
					isMoving = true;
				}
			}
		}
		else {
			if (isMoving == true) {
				anim.speed = 1;
				if (anim.normalizedTime >= 0.5f) {
					anim.speed = 0;
					isMoving = false;
					
					isUp = true;
					timer = timeToWaitUp;
				}
			}
			else {
				timer -= Time.deltaTime; 
				if (timer <= 0) {
					isMoving = true;
					// Rewinds so the rise plays 0 to 0.5; the fall later continues from 0.5 to
					// 0.99.
					anim.normalizedTime = 0;
				}
			}
		}
	}
	#endregion
}
