/*
 * Each frame, copies only the yaw of each wheel onto its matching collider transform. The
 * colliders steer with the wheels but drop pitch and roll, such as wheel spin.
 */
using UnityEngine;

public class CopyTyreRot : MonoBehaviour {

	//wheel
	public Transform whFL;
	public Transform whFR;
	public Transform whRL;
	public Transform whRR;
	//collider
	public Transform clFL;
	public Transform clFR;
	public Transform clRL;
	public Transform clRR;

	// Update is called once per frame
	void Update () {
		float y;

		y = whFL.rotation.eulerAngles.y;
		clFL.rotation = Quaternion.Euler(0, y, 0);

		y = whFR.rotation.eulerAngles.y;
		clFR.rotation = Quaternion.Euler(0, y, 0);

		y = whRL.rotation.eulerAngles.y;
		clRL.rotation = Quaternion.Euler(0, y, 0);

		y = whRR.rotation.eulerAngles.y;
		clRR.rotation = Quaternion.Euler(0, y, 0);
	}
}
