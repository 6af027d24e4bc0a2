using UnityEngine;

public class UIGear : MonoBehaviour {
	
	private Animator animator;
	private Car car;
	
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		car = GameObject.FindGameObjectWithTag(Globals.Tags.CAR).GetComponent<Car>();
	}
	
	// Update is called once per frame
	void Update () {
		// Passes signed speed, so the Animator can tell reverse from forward.
		animator.SetFloat("carSpeed",car.currentSpeed);
	}
}
