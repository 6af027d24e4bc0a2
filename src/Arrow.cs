using UnityEngine;

/// <summary>
/// Points at the current objective; Game sets the target.
/// </summary>
public class Arrow : MonoBehaviour {
	public Transform target;
	
	void Update () {
		if(target != null) {
			transform.LookAt(target);
		}
	}
}
