/*
 * Plays level audio. Each frame it sets the engine pitch from car speed and loops the reverse
 * sound while reversing. Game calls NextLevel, OutOfTime and Crash to switch to win or fail music
 * and stop the loops, and Car calls Bump on each damaging hit.
 */
using UnityEngine;

public class GameSounds : MonoBehaviour {
	public AudioSource carEngine;
	public AudioSource crash;
	public AudioSource reverse;
	public AudioSource traffic;

	public AudioSource inGameBGM;
	public AudioSource levelFailBGM;
	public AudioSource levelWinBGM;

	private Game gameScript;
	private Car carScript;
		
	bool isEnabled;
	
	void Start () {
		carScript = GameObject.FindGameObjectWithTag(Globals.Tags.CAR).GetComponent<Car>();
		gameScript = GameObject.FindGameObjectWithTag(Globals.Tags.GAME).GetComponent<Game>();

		if(carScript != null && gameScript != null)
			isEnabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(!isEnabled) return;		
		
		adjustEnginePitch();
		
		handleReverse();
	}
	
	void adjustEnginePitch() {
		// Pitch rises from 0.5 with absolute speed, for example speed -2.5 and maxSpeed 5 give
		// 1.0.
		carEngine.pitch = 0.5f + Mathf.Abs(carScript.currentSpeed) / carScript.maxSpeed;
	}
	
	void handleReverse() {
		if(carScript.IsReversing && !gameScript.IsLevelOver) {
			if(!reverse.isPlaying)
				reverse.Play ();
		}
		else {
			if(reverse.isPlaying)
				reverse.Stop ();
		}	
	}

	public void NextLevel() {
		// Game sets nextLevel before calling this, so the win music plays.
		if(gameScript.nextLevel) {
			levelWinBGM.Play();

			carEngine.Stop();
			traffic.Stop();
			reverse.Stop();
			inGameBGM.Stop();
		}
	}
	
	public void Bump() {
		crash.Play();
	}
	
	public void OutOfTime() {
		if(gameScript.outOfTime) {
			levelFailBGM.Play();

			carEngine.Stop();
			traffic.Stop();
			reverse.Stop();
			inGameBGM.Stop();
		}
	}
	
	public void Crash() {
		// Plays only because Car.Crashed calls Game.Crashed before setting crashed to true.
		if(carScript.crashed == false) {
			crash.Play();

			levelFailBGM.Play();
			
			carEngine.Stop();
			traffic.Stop();
			reverse.Stop();
			inGameBGM.Stop();
		}
	}
}
