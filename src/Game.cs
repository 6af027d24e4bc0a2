/*
 * Runs one level. It counts down the timer, shows it as mm:ss, and steps the objective from
 * trailer pickup to final parking. End events become UI broadcasts, sounds and a stopped timer,
 * and on completion it saves stars and score. Car, parking spots and the trailer set carParked,
 * trailerParked and connected, which Update reads each frame. Menu events pass through
 * OnGameMenuClick, and strAction keeps the last action so OnInterstitialClosed can repeat it.
 */
using UnityEngine;

public class Game : MonoBehaviour {
	/// <summary>
	/// Cleared by pausing and by every end state.
	/// </summary>
	bool runTimer = true;
	
	[HideInInspector]
	public bool nextLevel;
	private float timer = 0.0f;
	private bool isPaused;
	[HideInInspector]
	public bool outOfTime;
	private bool crashed;
	private bool cargoLost;

	/// <summary>
	/// Seconds remaining; they also set the star rating and score.
	/// </summary>
	public float timeLeft;
	public float timeFor3Star;
	public float timeFor2Star;
	private float completedTime;
	private int starRating;
	private bool isSaved;
		
	public TextMesh timerText;
	int min;
	int sec;
			
	/// <summary>
	/// Written by parking spot scripts, often every frame.
	/// </summary>
	[HideInInspector]
	public bool carParked;
	[HideInInspector]
	public bool trailerParked;
	
	private Car carScript;
						
	[HideInInspector]
	public bool parkTrailerAsWell;
	[HideInInspector]
	public bool isTrailer = false;
	[HideInInspector]
	public bool connected;
			
	private ParkingObjective currentObj;
		
	private int currentScore = 0;

	private Arrow directionArrow;

	public Transform truckParkingSpot_TrailerPickup;
	public Transform truckParkingSpot_Final;
	public Transform trailerParkingSpot;
	
	public GameObject uiObject;

	public GameSounds sounds;
	
	public string LevelTime { 
		get {
			return FormatTime(completedTime);
		}
	}
	public int Score { 
		get {
			return currentScore;
		}
	}
	public bool CanClearLevel { 
		get {
			return !outOfTime && !crashed && !cargoLost;
		}
	}	
	public bool IsLevelOver { 
		get {
			return outOfTime || crashed || cargoLost || nextLevel;
		}
	}	
	
	public UITutorial levelTutorial;
	bool isTutorialShowing = false;
	
	void Awake(){
		initialize();
	}

	void Start() {
		if(levelTutorial != null) StartTutorial();
	}
	
	/// <summary>
	/// Resets timeScale so a freeze from pause or the tutorial does not carry into the next scene.
	/// </summary>
	void OnEnable() {
		Time.timeScale = 1.0f;
	}
	
	void OnDisable() {
		Time.timeScale = 1.0f;
	}

	void initialize() {
		carScript = GameObject.FindGameObjectWithTag(Globals.Tags.CAR).GetComponent<Car>();
		completedTime = 0;
		directionArrow = GameObject.FindGameObjectWithTag(Globals.Tags.MAIN_CAMERA).GetComponentInChildren<Arrow>();

		// Trailer Parking starts first if trailer is off lot
		if(truckParkingSpot_TrailerPickup != null) {
			setObjective (ParkingObjective.PARK_TRAILER);
		}
		else {
			setObjective (ParkingObjective.PARK_TRUCK);
		}
	}

	void StartTutorial() {						
		// Time stays frozen until OnTutorialComplete.
		Time.timeScale = 0f;
		isTutorialShowing = true;
		levelTutorial.TutorialStart();	
	}
	
	void OnTutorialComplete() {
		isTutorialShowing = false;
		CYRETIX_Tractor.ToggleControls(true);
		Time.timeScale = 1f;
	}
	
	void Update() {
		updateTimer();
		parkingCheck();
	}

	void updateTimer()
	{
		// Minutes and seconds are taken before the decrement, for example 125.7 gives 2 and 5,
		// shown as "02:05".
		min = ((int)timeLeft)/60;
		sec = ((int)timeLeft)%60;
		
		if(runTimer == true) 
		{
			// At zero, OutOfTime clears runTimer, so it fires only once.
			if(timeLeft > 0)
			{
				timeLeft -= 1 * Time.deltaTime;
			}
			else
			{
				timeLeft = 0;
				OutOfTime();
			}
			
			completedTime += Time.deltaTime;

		}
		
		timerText.text = FormatTime(min, sec);
	}
	
	void parkingCheck() {
		// Pickup ends as soon as a trailer connection is reported.
		if(currentObj == ParkingObjective.PARK_TRAILER) {
			if(connected) {
				setObjective(ParkingObjective.PARK_TRUCK);
			}
		}
		else if(currentObj == ParkingObjective.PARK_TRUCK) {
			// With a trailer, both the truck and the trailer must be parked in the same frame.
			if(isTrailer) {
				if(carParked && trailerParked) {
					NextLevel();
				}
			}
			else {
				if(carParked) {
					NextLevel();
				}
			}
		}
	}
	
	void setObjective(ParkingObjective newObjective) {
		// Hides the final spots and points the arrow at the pickup spot.
		if(newObjective == ParkingObjective.PARK_TRAILER) {
			isTrailer = true;
			parkTrailerAsWell = true;

			trailerParkingSpot.gameObject.SetActive(false);
			truckParkingSpot_Final.gameObject.SetActive(false);

			if(directionArrow)
				directionArrow.target = truckParkingSpot_TrailerPickup;
			
			currentObj = ParkingObjective.PARK_TRAILER;
		}
		else if(newObjective == ParkingObjective.PARK_TRUCK) {
			// Moving on from pickup hides the pickup spot and shows the final truck and trailer
			// spots.
			if(currentObj == ParkingObjective.PARK_TRAILER) {
				truckParkingSpot_TrailerPickup.gameObject.SetActive(false);

				trailerParkingSpot.gameObject.SetActive(true);
				truckParkingSpot_Final.gameObject.SetActive(true);
				
				if(directionArrow)
					directionArrow.target = truckParkingSpot_Final;
				
				currentObj = ParkingObjective.PARK_TRUCK;
			}
			else {
				if(directionArrow)
					directionArrow.target = truckParkingSpot_Final;
				
				currentObj = ParkingObjective.PARK_TRUCK;
			}
		}
	}
	
	
	void OnGameMenuClick(string eventName) {
		St.Log("OnGameMenuClick " + eventName);
		// menu and continue both toggle pause.
		switch(eventName) {
		case "menu":
			PauseResume();
			break;
		case "continue":
			PauseResume();
			break;
		case "restart":
			// Kept in a static field, so it survives scene loads.
			strAction = eventName;
			
			RestartLevel();
			break;
		case "quit":
			strAction = eventName;

			Application.LoadLevel(Globals.GL_MAIN_LEVEL);
			break;
		case "nextlevel":
			strAction = eventName;
			LoadNextLevel();
			break;
		}
	}
		
	static string strAction = string.Empty;
	/// <summary>
	/// Repeats the stored restart, quit or next-level action.
	/// </summary>
	void OnInterstitialClosed() {
		switch(strAction) {
		case "restart":
			RestartLevel();
			break;
		case "quit":
			Application.LoadLevel(Globals.GL_MAIN_LEVEL);
			break;
		case "nextlevel":
			LoadNextLevel();
			break;
		}
	}
	
	public void PauseResume()
	{
		// Pause is blocked after a crash or lost cargo, once parked, after a timeout, or during the tutorial.
		if(crashed == false && cargoLost == false && carParked == false && outOfTime == false && isTutorialShowing == false)
		{
			// Resuming restores the timer and time scale; pausing freezes both and tells the UI.
			if(isPaused == true){
				CYRETIX_Tractor.ToggleControls(true);
				SquareAdBH.Instance.Toggle(false);
				runTimer = true;
				Time.timeScale = 1;
				isPaused = false;
			}
			else{
				runTimer = false;
				Time.timeScale = 0;
				isPaused = true;
				uiObject.BroadcastMessage("OnGamePause");
			}
		}
	}
	
	public void OutOfTime()
	{
		outOfTime = true;
		runTimer = false;
		uiObject.BroadcastMessage("OnOutOfTime");
		carScript.OutOfTime();
		sounds.OutOfTime();
	}
	
	public void CargoLost()
	{
		cargoLost = true;
		uiObject.BroadcastMessage("OnCargoLost");
		runTimer = false;
	}
	
	public void Crashed()
	{
		crashed = true;
		runTimer = false;
		uiObject.BroadcastMessage("OnCrash");
		sounds.Crash();
	}
	
	public void NextLevel() {
		// A failed run can never complete, and the nextLevel flag lets completion run once.
		if(crashed || cargoLost || outOfTime)
			return;
		St.Log("Next Level");
		// Saving runs first so starRating is set before it is broadcast.
		if(nextLevel == false) {
				handleSaving();
				nextLevel = true;
				runTimer = false;
				currentObj = ParkingObjective.PARKED;
				uiObject.BroadcastMessage("OnLevelComplete", starRating);
				uiObject.BroadcastMessage("setScore", currentScore);
				sounds.NextLevel();
				carScript.Clear();
		}
	}
	
	void handleSaving() {
		if(isSaved) return;
		// For example, with thresholds of 60 and 30 and 45 s left, the rating is 2 stars and the
		// score is (int)(45 × 2) = 90.
		starRating = 1;
		
		if(timeLeft >= timeFor3Star)
		{
			starRating = 3;
			
		}
		else if(timeLeft >= timeFor2Star)
		{
			starRating = 2;
		}
		
		currentScore = (int)(timeLeft * 2);
		
		St.Log("Application.loadedLevel " + Application.loadedLevel);
		St.Log("Globals.GL_OFFSET_TO_LEVEL " + Globals.GL_OFFSET_TO_LEVEL);
		// Level data is keyed by scene index less the scenes before the levels, so scene 3 saves
		// as level 2.
		int finishedLevel = Application.loadedLevel - Globals.GL_OFFSET_TO_LEVEL;
		St.Log("On Level Complete : " + finishedLevel + "\nStars : " + starRating);
		Globals.DataHandling.saveLevelData(finishedLevel, starRating, currentScore);
		
		isSaved = true;
	}
	
	void RestartLevel() {
		Application.LoadLevel(Application.loadedLevel);
	}

	void BeforeLoadNextLevel(){
		OnGameMenuClick("nextlevel");
	}
	
	void LoadNextLevel() {
		St.Log("Load next level");
		Time.timeScale = 1;
		// After the last scene, play returns to the main level.
		if(Application.loadedLevel < Application.levelCount - 1)
		{
			Application.LoadLevel(Application.loadedLevel + 1);
		}
		else
		{
			Application.LoadLevel(Globals.GL_MAIN_LEVEL);
		}
	}
	
	string FormatTime(int min, int sec) {
		string t = "";
		
		// Pads each part to two digits; 100 minutes or more shows three digits.
		if(min < 10) {
			t = "0" + min.ToString() + ":";
		}
		else {
			t = min.ToString() + ":";
		}
		
		if(sec < 10) {
			t += "0" + sec.ToString();
		}
		else {
			t += sec.ToString();
		}
		
		return t;
	}
	
	string FormatTime(float time) {
		// Fractional seconds are dropped, for example 75.9 gives "01:15".
		int min = (int)time / 60;
		int sec = (int)time % 60;
		return FormatTime (min, sec);
	}
}
