/*
 * Removes this component from its GameObject as soon as Start runs.
 */
using UnityEngine;

public class UIRayCaster : MonoBehaviour
{
	public UnityEngine.Camera uiCam;
	
	private RaycastHit hit;
	private Transform prevHit;
	
	public float distance = 30f;
	private int layerMask = 1<<5;
	
	void Start()
	{
		Destroy(this);
	}
}
