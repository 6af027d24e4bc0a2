using UnityEngine;

/// <summary>
/// On the trailer: hears from Car that the guide joined it, tells Game, and from then on reports
/// whether the trailer stands stopped inside the trailer parking spot.
/// </summary>
public class Trailer : MonoBehaviour {
	private Game gameScript;
	private bool isConnected;
	
	void Start () {
		gameScript = GameObject.FindGameObjectWithTag(Globals.Tags.GAME).GetComponent<Game>();
	}
	
	void TrailerConnected() {
		isConnected = true;
		gameScript.connected = true;
	}
	
	void Update () {
		if(!isConnected) return;
		
		// Stopped is under 0.5 km/h, as CarParkingSpot has it for the truck.
		gameScript.trailerParked = rigidbody.velocity.magnitude * 3.6f < 0.5f
			&& gameScript.trailerParkingSpot.collider.bounds.Contains(transform.position);
	}
}
