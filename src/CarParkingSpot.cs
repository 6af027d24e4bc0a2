/*
 * Decides each frame whether the car is parked in this spot. It counts car sensor objects inside
 * the spot collider's bounds. With four or more inside, a speed under 0.5 km/h and the car's
 * forward axis within 20° of the spot's up axis, it sets Game.carParked while the level can still
 * clear; otherwise it clears that flag. Trigger contacts recolor the spot, and an optional beacon
 * fades with distance.
 */
using UnityEngine;

public class CarParkingSpot : MonoBehaviour {
	private	bool parked;
	
	private Game gameScript;
	
	private GameObject car;
	/// <summary>
	/// Found once at Start, so sensors created later are never counted.
	/// </summary>
	private GameObject[] carSensors;
	private int sensorsInBound;
	
	private Bounds spotBounds;
			
	float carSpeed;
	float angleBetweenBoth;
	
	public Color normalColor;
	public Color triggerColor;
	public Color ParkColor;
		
	public Renderer beacon;
	public float beaconHideDistance;
	public float beaconFadeDistance;

	private bool useBeacon;
	private Color beaconTransparency;
	private float beaconStartAlpha;

	void Start (){
		gameScript = GameObject.FindGameObjectWithTag(Globals.Tags.GAME).GetComponent<Game>();
		car = GameObject.FindGameObjectWithTag(Globals.Tags.CAR);
		carSensors = GameObject.FindGameObjectsWithTag(Globals.Tags.CAR_SENSOR);
		
		renderer.material.color = normalColor;

		useBeacon = beacon != null;

		if(useBeacon) {
			beaconTransparency = beacon.material.color;
			beaconStartAlpha = beaconTransparency.a;
		}
	}

	void OnTriggerEnter(Collider col) {
		// Uses the tag of the rigidbody's object, so child colliders of the car also count.
		if(col.attachedRigidbody.tag == Globals.Tags.CAR) {
			renderer.material.color = triggerColor;
		}
	}

	void OnTriggerExit(Collider col) {
		if(col.attachedRigidbody.tag == Globals.Tags.CAR) {
			renderer.material.color = normalColor;
		}
	}
	
	void Update() {
		if(useBeacon) {
			float dist = Vector3.Distance(car.transform.position, transform.position);
	
			// Below the hide distance the beacon is hidden. Between hide and fade, alpha rises
			// linearly, for example hide 5, fade 25, distance 15 gives 0.5, capped at the starting
			// alpha. Beyond fade, the beacon is left as it was.
			if(dist <= beaconFadeDistance) {
				if(dist < beaconHideDistance) {
					beacon.enabled = false;
				}
				else {
					if(!beacon.enabled) {
						beacon.enabled = true;
					}
					
					beaconTransparency.a = Mathf.Clamp(Mathf.InverseLerp(beaconHideDistance, beaconFadeDistance, dist), 0, beaconStartAlpha);
					
					beacon.material.color = beaconTransparency;
				}
			}
		}

		if(car != null)
		{
			spotBounds = collider.bounds;
			
			sensorsInBound = 0;
			
			foreach(GameObject g in carSensors)
			{
				if(spotBounds.Contains(g.transform.position))
					sensorsInBound++;
			}
			
			if(sensorsInBound >= 4)
			{
				// Meters per second times 3.6 gives km/h.
				carSpeed = car.rigidbody.velocity.magnitude *3.6f;
				angleBetweenBoth = Vector3.Angle(car.transform.forward, transform.up);
				
				if(carSpeed < 0.5f && angleBetweenBoth < 20f)
				{
					// If the car is parked but the level cannot clear, carParked is left
					// unchanged.
					if(gameScript.CanClearLevel) {
						renderer.material.color = ParkColor;
						gameScript.carParked = true;
					}
				}
				else
				{
					gameScript.carParked = false;
				}
			}
			else
			{
				gameScript.carParked = false;
			}
		}
	}
}
