/*
 * Slides the level-complete panel in when OnLevelComplete runs, shows the level number, score,
 * time and earned stars, and fades in a backdrop. isComplete becomes true only when the entry
 * tween ends, so Space, GoToNextLevel, Restart and QuitToMainMenu do nothing until then. Each of
 * those clears the flag at once, so a repeated request is ignored. Each exit slides the panel 20
 * units right, then repositions it and messages the Game object to load the next level, restart or
 * quit.
 */
using UnityEngine;

public class UILevelCompleteScreen : MonoBehaviour
{
	public string[] messages;
	public TextMesh textMesh;
	public TextMesh textMeshShadow;
	public TextMesh scoreMesh;
	public TextMesh timeMesh;
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	public UIFader uiFader;
		
	private bool isComplete;
	private Game gameScript;
	private UIManAnimation anim;
	
	void Start()
	{
		// The Game component is looked up once by tag, and the exit callbacks later send their
		// messages to it.
		gameScript = GameObject.FindGameObjectWithTag(Globals.Tags.GAME).GetComponent<Game>();
		
		//stars off for now
		enableStars(0);
		
		anim = GetComponentInChildren<UIManAnimation>();
	}
	
	//called from elsewhere
	void OnLevelComplete(int stars)
	{
		Debug.Log("On Level complete");
		// The move is relative: the panel shifts f_MENUPOS units along x from wherever it
		// currently sits.
		Tween.TweenTranslate(gameObject, new Vector3(CYRETIX_Tractor.f_MENUPOS, 0f), 0.5f, OnEntryTweenComplete);
		SquareAdBH.Instance.Toggle(true); //toggle adds
		CYRETIX_Tractor.ToggleControls(false); //disable controls
		
		// The level's number is its scene's build index less the scenes before the levels.
		textMesh.text = "Level " + (Application.loadedLevel - Globals.GL_OFFSET_TO_LEVEL) + " Complete!";
		textMeshShadow.text = textMesh.text;
		
		uiFader.Enable();
		
		scoreMesh.text = gameScript.Score.ToString();
		timeMesh.text = gameScript.LevelTime;
		
		//stars on
		enableStars(stars);
	}
	
	/// <summary>
	/// Shows the first numStars star objects. Values outside 0 to 3 leave the stars unchanged.
	/// </summary>
	private void enableStars(int numStars)
	{
		switch(numStars)
		{
		case 0:
			star1.gameObject.SetActive(false);
			star2.gameObject.SetActive(false);
			star3.gameObject.SetActive(false);
			break;
		case 1:
			star1.gameObject.SetActive(true);
			star2.gameObject.SetActive(false);
			star3.gameObject.SetActive(false);
			break;
		case 2:
			star1.gameObject.SetActive(true);
			star2.gameObject.SetActive(true);
			star3.gameObject.SetActive(false);
			break;
		case 3:
			star1.gameObject.SetActive(true);
			star2.gameObject.SetActive(true);
			star3.gameObject.SetActive(true);
			break;
		default:
			break;					
		}
	}
	
	void Update()
	{
		if(!isComplete) return;
		
		if(Input.GetKeyDown(KeyCode.Space))
		{
			GoToNextLevel();
		}
	}
	
	void GoToNextLevel()
	{
		if(!isComplete) return;
		
		Tween.TweenTranslate(gameObject, new Vector3(20f, 0f), 0.5f, OnExitTweenComplete);
		uiFader.Disable();
		isComplete = false;
	}
	
	void Restart()
	{
		if(!isComplete) return;
		
		Tween.TweenTranslate(gameObject, new Vector3(20f, 0f), 0.5f, OnRestartComplete);
		uiFader.Disable();
		isComplete = false;
	}
	
	void QuitToMainMenu()
	{
		if(!isComplete) return;
		
		Tween.TweenTranslate(gameObject, new Vector3(20f, 0f), 0.5f, OnQuitComplete);
		uiFader.Disable();
		isComplete = false;
	}

	
	
	private void OnEntryTweenComplete(TweenUpdate update)
	{
		// The animation plays only when Start found a UIManAnimation child.
		if(update == TweenUpdate.End) isComplete = true;
		if(update == TweenUpdate.End && anim)
		{
			anim.PlayAnimation();
		}
	}
	
	private void OnExitTweenComplete(TweenUpdate update)
	{
		if(update == TweenUpdate.End)
		{
			// If the exit started at x 0, the tween ends at 20, and this move leaves the panel at
			// -20.
			transform.Translate(new Vector3(-40f,0), Space.World);
			gameScript.SendMessage("BeforeLoadNextLevel");
		}
	}
	
	private void OnRestartComplete(TweenUpdate update)
	{
		if(update == TweenUpdate.End)
		{
			// Unlike the next-level and quit paths, restart sets local x to -20 and y to 0
			// directly, keeping z.
			transform.localPosition = new Vector3(-20f, 0f, transform.localPosition.z);
			gameScript.SendMessage("RestartLevel");
		}
	}
	
	private void OnQuitComplete(TweenUpdate update)
	{
		if(update == TweenUpdate.End)
		{
			transform.Translate(new Vector3(-40f,0), Space.World);
			gameScript.SendMessage("OnGameMenuClick", "quit");
		}
	}

}
