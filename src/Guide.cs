using UnityEngine;

/// <summary>
/// Sits on the truck's hitch; joins the trailer to the truck once Car finds the hook in range.
/// </summary>
public class Guide : MonoBehaviour {
	private bool isConnected;
	
	public bool IsConnected {
		get {
			return isConnected;
		}
	}
	
	/// <summary>
	/// Hinges the trailer to the truck's Rigidbody; false when the level has no trailer.
	/// </summary>
	public bool MakeConnection() {
		GameObject trailer = GameObject.FindGameObjectWithTag(Globals.Tags.TRAILER);
		
		if(!isConnected && trailer != null) {
			HingeJoint joint = trailer.AddComponent<HingeJoint>();
			joint.connectedBody = GameObject.FindGameObjectWithTag(Globals.Tags.CAR).rigidbody;
			isConnected = true;
		}
		
		return isConnected;
	}
}
