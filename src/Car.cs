/*
 * Drives a wheel-collider vehicle in each physics step. It derives a signed speed and a direction
 * state from the body's local velocity, reads keyboard axes or on-screen touch buttons, and then
 * sets motor and brake torque on all four wheels and eases the front steer angle. Collisions and
 * triggers add damage, change drag in sand, or re-parent the car onto moving platforms. Runs end
 * through Crashed, LostObject, OutOfTime or Clear. Each of these sets clear and turns off the
 * touch buttons, so handleSpeed only brakes afterwards. Update links a trailer once the guide and
 * hook come within range.
 */
using UnityEngine;

public class Car : MonoBehaviour {
	public WheelCollider frontRight;
	public WheelCollider frontLeft;
	public WheelCollider rearRight;
	public WheelCollider rearLeft;
	public bool gameHasTrailer;
	public float maxAngle;		//Max. angle that we can turn
	public float turnSpeed;		//Speed of turning
	public float maxTorque;		//Max amount of torque we can apply on the wheels
	public float maxSpeed = 5;	//Max speed of the truck
	public float currentSpeed;	
	public bool movingForward;
	
	/// <summary>
	/// Set each physics step from the local forward velocity, with a dead band of ±0.1 that counts
	/// as None.
	/// </summary>
	private CarState _state;
	public enum CarState {
		None,
		Forward,
		Reverse
	}
	public bool IsReversing {
		get {
			return _state == CarState.Reverse;
		}
	}

	/// <summary>
	/// Full brake value; it is scaled by brakeFactor when the input opposes the motion and by
	/// autoBrakeFactor when there is no input.
	/// </summary>
	public int brakeTorque;
	/// <summary>
	/// Steer angle in degrees. It can pass ±maxAngle by one step and snaps back to the limit on the
	/// next step.
	/// </summary>
	[HideInInspector]
	public float wheelAngle;
	public float brakeFactor = 0.3f;
	public float autoBrakeFactor = 0.1f;
	/// <summary>
	/// Any of lostObj, crashed, outOfTime or clear blocks throttle and steering input.
	/// </summary>
	[HideInInspector]
	public bool lostObj;
	[HideInInspector]
	public bool crashed;
	[HideInInspector]
	public bool outOfTime;
	[HideInInspector]
	public bool clear;
	[HideInInspector]
	public bool pause;

	Game gameScript;
	GameSounds sounds;
	GameObject guideObj, hookObj;
	GameObject trailer;
	GameObject cameraObj;
	Guide guideScript;
	bool isConnected;

	[HideInInspector]
	public GUITexture gasButton, brakeButton, leftTurnButton, rightTurnButton, camButton;
	bool touchEnabled;

	/// <summary>
	/// The motor value latches at ±1 until a release or until no touches remain; steering is reset
	/// to 0 at the start of every step.
	/// </summary>
	int motorInputTouch, steerInputTouch;
	public float autoconnectDistance = 15;
	float vertAxis, horzAxis;
	public float distanceCon;

	public bool UseDamage = true;
	public int MaxDamage = 5;
	int currentDamage;
	/// <summary>
	/// Fraction of allowed hits taken, for example 2 of MaxDamage 5 gives 0.4.
	/// </summary>
	[HideInInspector] public float CurrentDamage {
		get { return (float)currentDamage / MaxDamage; }
	}

	public float dragValueInSand = 25;
	
	void Start (){
		// Places the center of mass slightly below the body origin in local space.
		rigidbody.centerOfMass = new Vector3(0.0f,-0.05f,0.0f);		

		// Requires an object tagged GAME; sounds comes from it, so OnHit depends on Game.sounds
		// being set.
		gameScript = GameObject.FindGameObjectWithTag(Globals.Tags.GAME).GetComponent<Game>();

		cameraObj = GameObject.FindGameObjectWithTag(Globals.Tags.MAIN_CAMERA);

		trailer = GameObject.FindGameObjectWithTag(Globals.Tags.TRAILER);

		// Guide is optional
		guideObj = GameObject.FindGameObjectWithTag(Globals.Tags.GUIDE);
		sounds = gameScript.sounds;

		currentDamage = 0;

		if(guideObj != null) {
			guideScript = guideObj.GetComponent<Guide>();
		}

		hookObj =  GameObject.FindGameObjectWithTag(Globals.Tags.HOOK);
		
		if(gasButton && brakeButton && leftTurnButton && rightTurnButton) {
			touchEnabled = true;
		}
		else{
			touchEnabled = false;
		}

		isConnected = false;
	}
	
	void FixedUpdate() {

		currentSpeed = rigidbody.velocity.magnitude;
		
		float motion = transform.InverseTransformDirection(rigidbody.velocity).z;
		
		if(motion > 0.1f) {
			_state = CarState.Forward;
		}
		else if(motion < -0.1f) {
			_state = CarState.Reverse;
		}
		else {
			_state = CarState.None;
		}


		// With a near-zero threshold, only real backward motion flips the sign, for example a
		// local z of -2 at magnitude 2 gives currentSpeed -2.
		movingForward = transform.InverseTransformDirection (rigidbody.velocity).z >= -0.00001f;
		
		if(!movingForward){
			currentSpeed = -currentSpeed;
		}
		
		// Touch input is read first so speed and steering use this step's touch values.
		handleTouches();
		handleSpeed();
		handleTurning();		
	}

	void applyFrictionCurves(){
		
	}
	
	void handleSpeed() {
		// The C key or any end state gives full brakes and no drive; this is what stops the car
		// after a run ends.
		if(Input.GetKey (KeyCode.C) || clear) {
			allTyres_ApplyBrakeTorque(brakeTorque);
			
			allTyres_ApplyMotorTorque(0);
		}
		else {
			vertAxis = Input.GetAxis("Vertical");
			
			// A held touch button overrides the keyboard axis.
			if(motorInputTouch != 0)
				vertAxis = motorInputTouch;
			
			if(vertAxis != 0.0f && crashed == false && lostObj == false && outOfTime == false && clear == false)	 {
				if(vertAxis > 0.0f) {
					// Forward input drives while moving forward or stopped, but brakes while still
					// rolling backward. Torque is scaled by the step length, for example maxTorque
					// 1000 × 1 × 0.02 gives 20.
					if(_state == CarState.Forward || _state == CarState.None) { 
						allTyres_ApplyBrakeTorque(0);
						
						allTyres_ApplyMotorTorque(maxTorque * vertAxis * Time.fixedDeltaTime);
						
						//forward
					}
					else {
						allTyres_ApplyBrakeTorque(brakeTorque * brakeFactor);
						
						allTyres_ApplyMotorTorque(0);
					}
				}
				else {
					// Reverse input brakes while still rolling forward; otherwise the negative
					// axis gives negative torque to drive backward.
					if(_state == CarState.Forward) { 
						allTyres_ApplyBrakeTorque(brakeTorque * brakeFactor);

						allTyres_ApplyMotorTorque(0);
						
						//backward
					}
					else {
						allTyres_ApplyBrakeTorque(0);

						allTyres_ApplyMotorTorque(maxTorque * vertAxis * Time.fixedDeltaTime);
					}
				}
			}
			else {			
				// No input, or an end flag, gives a light automatic brake.
				allTyres_ApplyBrakeTorque(brakeTorque * autoBrakeFactor);

				allTyres_ApplyMotorTorque(0);
			}
		}
	}
	
	void handleTurning() {
		// After any end state the steer angle stays frozen at its last value.
		if(crashed == false && lostObj == false && outOfTime == false && clear == false) {
			horzAxis = Input.GetAxis("Horizontal");
			
			if(steerInputTouch != 0)
				horzAxis = steerInputTouch;
			
			// The angle moves at turnSpeed degrees per second toward the pressed side; with no
			// input it returns toward 0 and snaps to 0 inside ±0.2.
			if(horzAxis != 0.0f)
			{
				//LEFT
				if(horzAxis < 0.0f) {
					if(wheelAngle > -maxAngle) {
						wheelAngle -= (turnSpeed * Time.deltaTime);
					}
					else {
						wheelAngle = -maxAngle;
					}
				}
				
				//RIGHT
				if(horzAxis > 0.0f)	 {
					if(wheelAngle < maxAngle) {
						wheelAngle += (turnSpeed * Time.deltaTime);
					}
					else {
						wheelAngle = maxAngle;
					}
				}
			}
			else {
				//RESET TO 0f
				if(wheelAngle > 0.2f) {
					wheelAngle -= (turnSpeed * Time.deltaTime);
				}
				else if(wheelAngle < -0.2f) {
					wheelAngle += (turnSpeed * Time.deltaTime);
				}
				else {
					wheelAngle = 0f;
				}
				
			}
			
			// Only the front wheels steer.
			frontRight.steerAngle = wheelAngle;
			frontLeft.steerAngle = wheelAngle;
		}
	}
	
	void allTyres_ApplyBrakeTorque(float torque) {
		rearRight.brakeTorque = torque;
		rearLeft.brakeTorque = torque;
		frontLeft.brakeTorque = torque;
		frontRight.brakeTorque = torque;
	}

	/// <summary>
	/// Drive torque goes to all four wheels.
	/// </summary>
	void allTyres_ApplyMotorTorque(float torque) {
		rearRight.motorTorque = torque;
		rearLeft.motorTorque = torque;
		frontLeft.motorTorque = torque;
		frontRight.motorTorque = torque;
	}
	
	void handleTouches() {
		if(!touchEnabled) return;

		steerInputTouch = 0;
		 
		if(Input.touchCount > 0) {
			foreach(Touch currentTouch in Input.touches) {
				// Gas and brake press on a Stationary touch and release on Ended; a Moved touch
				// over a button leaves the latched value as it was.
				if(currentTouch.phase == TouchPhase.Stationary && brakeButton.HitTest(currentTouch.position))
					motorInputTouch = -1;
				
				if(currentTouch.phase == TouchPhase.Ended && brakeButton.HitTest(currentTouch.position))
				{
					motorInputTouch = 0;
				}
				
				
				if(currentTouch.phase == TouchPhase.Stationary && gasButton.HitTest(currentTouch.position))
					motorInputTouch = 1;
				
				if(currentTouch.phase == TouchPhase.Ended && gasButton.HitTest(currentTouch.position))
				{
					motorInputTouch = 0;
				}
				
				
				// Steering reacts to a touch in any phase, and left wins when a touch lies in both
				// rectangles.
				if(leftTurnButton.GetScreenRect().Contains(currentTouch.position)){
					steerInputTouch = -1;
				}
				else if(rightTurnButton.GetScreenRect().Contains(currentTouch.position)){
					steerInputTouch = 1;
				}
				
				// The camera button is optional and fires only on the first frame of a touch.
				if(camButton && camButton.GetScreenRect().Contains(currentTouch.position) && currentTouch.phase == TouchPhase.Began)
					Camera.main.SendMessage("changeView");
			}
		}
		else {
			// With no touches, both inputs clear, which releases a latched gas or brake.
			motorInputTouch = 0;
			steerInputTouch = 0;
		}
	}
	
	void touchEmulator(){
		if(Input.GetKey(KeyCode.W))
			motorInputTouch = 1;
		else if(Input.GetKey(KeyCode.S))
			motorInputTouch = -1;
		else
			motorInputTouch = 0;

		if(Input.GetKey(KeyCode.A))
			steerInputTouch = -1;
		else if(Input.GetKey(KeyCode.D))
			steerInputTouch = 1;
		else
			steerInputTouch = 0;
	}
	
	void Update() {
		// Linking is tried every frame until a connection succeeds.
		if(gameHasTrailer && gameScript.isTrailer && !isConnected) {
			AutoConnectIfInRange();
		}
				
		// The nose pointing within 25° of world up counts as flipped. Crashed repeats each frame
		// but does nothing once the level is over.
		if(Vector3.Angle(transform.forward, Vector3.up) < 25) {
			Crashed();
		}

	}

	void AutoConnectIfInRange() {
		if(guideScript.IsConnected) return;

		float dist = Vector3.Distance(guideObj.transform.position, hookObj.transform.position);
		
		distanceCon = dist;

		if(dist < autoconnectDistance) {
			// On failure isConnected stays false, so the next frame tries again.
			isConnected = guideScript.MakeConnection();
			
			if(isConnected){
				cameraObj.SendMessage("TrailerConnected");
			
				if(trailer != null)
					trailer.SendMessage("TrailerConnected");
			}
		}
	}

	void OnCollisionEnter (Collision col){
		string objTag = col.gameObject.tag;

		Debug.Log("Coll : " + objTag);

		// Tags are compared case-sensitively; each matching hit adds one damage.
		if(objTag == "block" || objTag == "Block" || objTag == "cone" || objTag == "baricade" || objTag == "crate" || objTag == "fence" || objTag == "pole" || objTag == "wall") {
			OnHit();
		}
	}
	void OnTriggerEnter(Collider col){
		if(col.tag == "sand"){
			// On exit, drag is set to 0, not to a value it held before.
			rigidbody.drag = dragValueInSand;
		}
		else if(col.tag == "movingblock") {
			// Riding a platform by taking its parent. On exit the car is unparented only if that
			// parent is still the one in use.
			transform.parent = col.transform.parent;	//Parent the colliders parent.
		}
		else if(col.tag == "block" || col.tag == "water"){
			OnHit();
		}
	}
	
	void OnTriggerExit(Collider col){
		if(col.tag == "sand"){
			rigidbody.drag = 0;
		}
		else if(col.tag == "movingblock") {
			if(transform.parent == col.transform.parent)
				transform.parent = null;
		}
	}

	public void OnHit() {
		// With MaxDamage 5, the fifth hit brings the count to 5 and crashes; later hits call
		// Crashed again, which ignores them.
		if(UseDamage) {
			if(currentDamage < MaxDamage) {
				currentDamage++;
				sounds.Bump();
			}

			if(currentDamage == MaxDamage) {
				Crashed();
			}
		}
		else {
			Crashed();
		}
	}

	public void Crashed(){
		// The guard makes a crash count once and never after a win. Game.Crashed runs before
		// crashed is set, because GameSounds.Crash plays only while crashed is false.
		if(gameScript.IsLevelOver == false) {
			if(gameScript != null)
			{
				gameScript.Crashed();
			}
			
			crashed = true;
			clear = true;
			
			// The body becomes kinematic 2 scaled seconds after the crash.
			Invoke("makeKinematic", 2);
			setControls(false);
		}
	}
	
	void makeKinematic() {
		rigidbody.isKinematic = true;
	}
	
	public void LostObject() {
		if(gameScript.IsLevelOver == false) {			
			if(gameScript != null)
			{
				gameScript.CargoLost();
			}
			
			clear = true;
			lostObj = true;
			
			setControls(false);
		}
	}
	
	public void OutOfTime() {
		// Unlike Crashed and LostObject, this has no level-over guard.
		clear = true;
		outOfTime = true;
		setControls(false);
	}
	
	public void Pause() {
		pause = true;
	}
	
	public void Clear() {
		clear = true;
		setControls(false);
	}
	
	void setControls(bool state) {		
		// Without touch buttons there is nothing to toggle; the camera button is optional.
		if(!touchEnabled) return;

		gasButton.enabled = state;
		brakeButton.enabled = state;
		leftTurnButton.enabled = state;
		rightTurnButton.enabled = state;
		if(camButton) camButton.enabled = state;
	}
}
