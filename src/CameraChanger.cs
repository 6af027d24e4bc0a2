/*
 * Switches which transform the SmoothFollow component on this object follows, choosing among main,
 * left and rear views that each have a trailer variant. Pressing C cycles the views 1→2→3→1, and
 * the keys 1 to 3 pick a view directly. Both are ignored once the Game reports the level over.
 * TrailerConnected switches to the trailer set and resets to view 1.
 */
using UnityEngine;

public class CameraChanger : MonoBehaviour {

	public Transform mainCamera;
	public Transform leftCamera;
	public Transform rearCamera;

	public Transform trailerMainCamera;
	public Transform trailerLeftCamera;
	public Transform trailerRearCamera;

	private SmoothFollow cam;
	/// <summary>
	/// Starts at 1 without touching cam.target, so the first C press always goes to the left view.
	/// </summary>
	private int currentCamera = 1;
	
	private Game game;

	private bool trailerConnected = false;

	// Use this for initialization
	void Start () {
		cam = gameObject.GetComponent<SmoothFollow>();

		// Needs an object tagged Globals.Tags.GAME; with none, GetComponent is called on null and
		// throws.
		game = GameObject.FindGameObjectWithTag(Globals.Tags.GAME).GetComponent<Game>();
	}

	void changeView() {
		if ( game.IsLevelOver ) return;

		if ( currentCamera == 1) {
			if ( ! trailerConnected ) {
				cam.target = leftCamera;
			}
			else {
				cam.target = trailerLeftCamera;
			}
			currentCamera = 2;
		}
		else if ( currentCamera == 2) {
			if ( ! trailerConnected ) {
				cam.target = rearCamera;
			}
			else {
				cam.target = trailerRearCamera;
			}
			currentCamera = 3;
		}
		else if ( currentCamera == 3 ) {
			if ( ! trailerConnected ) {
				cam.target = mainCamera;
			}
			else {
				cam.target = trailerMainCamera;
			}
			currentCamera = 1;
		}
	}

	void checkCamChange() {
		if (Input.GetKeyDown (KeyCode.Alpha1)) {
			if ( game.IsLevelOver ) return;

			if ( ! trailerConnected ) {
				cam.target = mainCamera;
			}
			else {
				cam.target = trailerMainCamera;
			}
			currentCamera = 1;
		}
		else if (Input.GetKeyDown (KeyCode.Alpha2)) {
			if ( game.IsLevelOver ) return;
			if ( ! trailerConnected ) {
				cam.target = leftCamera;
			}
			else {
				cam.target = trailerLeftCamera;
			}
			currentCamera = 2;
		}
		else if (Input.GetKeyDown (KeyCode.Alpha3)) {
			if ( game.IsLevelOver ) return;
			if ( ! trailerConnected ) {
				cam.target = rearCamera;
			}
			else {
				cam.target = trailerRearCamera;
			}
			currentCamera = 3;
		}
	}
	
	#region Event handling
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.C)) {
			changeView();
		}

		// Runs in the same frame as the C check, so pressing C and a number key together ends on
		// the numbered view.
		checkCamChange();
	}
	#endregion
	
	#region Notifications
	void TrailerConnected() {
		cam.target = trailerMainCamera;
		currentCamera = 1;
		// Nothing here clears this flag, so every later switch uses the trailer cameras.
		trailerConnected = true;
	}
	#endregion
}
