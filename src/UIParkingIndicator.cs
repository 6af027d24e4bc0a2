/*
 * Each frame, shows whether the truck is parked, and the trailer too when the level asks for it.
 * The state is read from the Game component on the object tagged as game, and each indicator's
 * material is swapped to match. When the level has no trailer to park, the trailer indicator's
 * renderer is switched off.
 */
using UnityEngine;

public class UIParkingIndicator : MonoBehaviour {
	
	public Renderer truckParking;
	public Renderer trailerParking;
	
	public Material truckParked;
	public Material truckNotParked;
	
	public Material trailerParked;
	public Material trailerNotParked;
	
	private Game gameScript;
	private bool isEnabled = false;
	
	// Use this for initialization
	void Start () {
		gameScript = GameObject.FindGameObjectWithTag(Globals.Tags.GAME).GetComponent<Game>();
		if(gameScript != null)
		{
			isEnabled = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// If Start found no Game component, neither indicator is updated.
		if(!isEnabled)
		{
			return;
		}
		
		// The truck state simply follows carParked, so it is always either Parked or NotParked.
		ParkState truckState;
		ParkState trailerState;
		
		// Truck parking
		if(!gameScript.carParked)
		{
			truckState = ParkState.NotParked;
		}
		else
		{
			truckState = ParkState.Parked;
		}
		
		// Trailer parking
		if(gameScript.parkTrailerAsWell)
		{
			if(gameScript.connected)
			{
				if(!gameScript.trailerParked)
				{
					trailerState = ParkState.NotParked;
				}
				else
				{
					trailerState = ParkState.Parked;
				}
			}
			else
			{
				if(!gameScript.trailerParked)
				{
					trailerState = ParkState.NotParked;
				}
				else
				{
					trailerState = ParkState.Parked;
				}
			}
		}
		else
		{
			// Levels that don't require trailer parking get NotAvailable, which hides the trailer
			// indicator in updateState.
			trailerState = ParkState.NotAvailable;
		}
		
		updateState(truckState, trailerState);
	}
	
	/// <summary>
	/// Parked and NotParked choose the matching material, and NotAvailable disables the renderer.
	/// Because Update calls this every frame, the material is set again even when nothing has
	/// changed.
	/// </summary>
	void updateState(ParkState truckState, ParkState trailerState)
	{		
		switch(truckState)
		{
		case ParkState.NotAvailable:
			truckParking.enabled = false;
			break;
		case ParkState.Parked:
			truckParking.material = truckParked;
			break;
		case ParkState.NotParked:
			truckParking.material = truckNotParked;
			break;
		}
		
		switch(trailerState)
		{
		case ParkState.NotAvailable:
			trailerParking.enabled = false;
			break;
		case ParkState.Parked:
			trailerParking.material = trailerParked;
			break;
		case ParkState.NotParked:
			trailerParking.material = trailerNotParked;
			break;
		}
	}
}
