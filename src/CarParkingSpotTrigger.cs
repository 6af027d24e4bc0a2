/*
 * When the car, or a collider whose direct parent is the car, enters this trigger while the level
 * can still clear, it destroys this object's first child and sets Game.carParked.
 */
using UnityEngine;

public class CarParkingSpotTrigger : MonoBehaviour {
	private Game gameScript;
	
	void Start () {
		gameScript = GameObject.FindGameObjectWithTag(Globals.Tags.GAME).GetComponent<Game>();
	}
	
	void OnTriggerEnter(Collider col) {
		if(col.tag == Globals.Tags.CAR || (col.transform.parent != null && col.transform.parent.tag == Globals.Tags.CAR)) {
			if(gameScript.CanClearLevel) {
				if(transform.childCount > 0) Destroy(transform.GetChild(0).gameObject);
				gameScript.carParked = true;
			}
		}
	}
}
