/*
 * Lowers the cargo's center of mass and reports lost cargo to the car on contact with anything not
 * tagged trailer or crate.
 */
using UnityEngine;

public class Cargo : MonoBehaviour {
	private Car carScript;
	
	// Use this for initialization
	void Awake () {
		rigidbody.centerOfMass = new Vector3(0f, -0.35f, 0);
		carScript = GameObject.FindGameObjectWithTag(Globals.Tags.CAR).GetComponent<Car>();
	}
	
	void OnCollisionEnter (Collision col){
		string objTag = col.gameObject.tag;
		Debug.Log ("Col tag : " + objTag);
		Debug.Log ("Col name : " + gameObject.name);

		// Any other contact, ground included, ends the run; Car.LostObject ignores repeats.
		if(objTag != "trailer" && objTag != "crate") {
			if(carScript != null)
			{
				carScript.LostObject();
			}
		}
	}
}
