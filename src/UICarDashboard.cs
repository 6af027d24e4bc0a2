/*
 * Each frame, turns the speedometer needle and the steering wheel to mirror the car found by tag.
 * Each value is taken as a fraction of the car's maximum and scaled onto a configured angle.
 * Update does nothing unless Start found the Car component.
 */
using UnityEngine;

public class UICarDashboard : MonoBehaviour {
	
	private Car carScript;
	private bool isEnabled = false;
	
	public float maxSteerAngle;
	public Transform steeringWheel;
	
	public float maxSpeedAngle;
	public Transform speedometer;
	
	// Use this for initialization
	void Start () {
		carScript = GameObject.FindGameObjectWithTag(Globals.Tags.CAR).GetComponent<Car>();
		if(carScript != null)
		{
			isEnabled = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!isEnabled)
		{
			return;
		}
		
		// adjust speed
		adjustSpeedometer();
		
		// adjust steering wheel
		adjustSteeringWheel();
		
		// adjust odometer
		adjustOdometer();
		
		// adjust gear
		adjustGearStick();
	}
	
	void adjustSpeedometer()
	{
		// Abs makes reverse speed move the needle the same way as forward speed. For example, a
		// speed of -10 with a maximum of 40 and maxSpeedAngle 240 gives 60, applied as -60 about
		// z.
		float ratio = Mathf.Abs(carScript.currentSpeed / carScript.maxSpeed);
		float angle = maxSpeedAngle * ratio;
		speedometer.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, -angle));
	}
	
	void adjustSteeringWheel()
	{
		// There is no Abs here, so a negative wheel angle turns the wheel the other way.
		float ratio = carScript.wheelAngle / carScript.maxAngle;
		float angle = maxSteerAngle * ratio;
		steeringWheel.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, -angle));
	}
	
	void adjustOdometer()
	{
	}
	
	void adjustGearStick()
	{
	}
}
