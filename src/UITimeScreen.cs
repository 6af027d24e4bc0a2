/*
 * Shows the failure panel for a time-out, crash or lost cargo, each with a random message from its
 * own array. It slides the panel in, fades the backdrop and disables controls. isTimeOver becomes
 * true only when the entry tween ends. After that, Space or Resume slides the panel out and
 * restarts the level, while QuitToMainMenu slides it out, hides fader and asks the Game object to
 * quit.
 */
using UnityEngine;

public class UITimeScreen : MonoBehaviour
{
	public string[] timeMessages;
	public string[] crashMessages;
	public string[] cargoLostMessages;
	public TextMesh textMesh;
	public UIFader uiFader;
	public GameObject fader;
		
	private bool isTimeOver;
	private UIManAnimation anim;
	
	void Start()
	{
		anim = GetComponentInChildren<UIManAnimation>();
	}
	
	void OnOutOfTime()
	{
		show(timeMessages);
	}
	
	void OnCrash()
	{
		show(crashMessages);
	}
	
	void OnCargoLost()
	{
		show(cargoLostMessages);
	}
	
	/// <summary>
	/// A time-out, crash or lost cargo ends the level the same way; only the message differs.
	/// </summary>
	void show(string[] messages)
	{
		Tween.TweenTranslate(gameObject, new Vector3(CYRETIX_Tractor.f_MENUPOS, 0f), 0.5f, OnEntryTweenComplete);
		SquareAdBH.Instance.Toggle(true); //toggle adds
		CYRETIX_Tractor.ToggleControls(false); //disable controls
		
		// Random.Range with int arguments excludes the upper bound, so 3 messages give index 0, 1
		// or 2.
		textMesh.text = messages[Random.Range(0,messages.Length)];
		uiFader.Enable();
	}
	
	void Update()
	{
		if(!isTimeOver) return;
		
		if(Input.GetKeyDown(KeyCode.Space))
		{
			Resume();
		}		
	}
	
	void Resume()
	{
		if(!isTimeOver) return;
		
		Tween.TweenTranslate(gameObject, new Vector3(20f, 0f), 0.5f, OnExitTweenComplete);
		uiFader.Disable();
		isTimeOver = false;
	}
	
	void QuitToMainMenu()
	{
		if(!isTimeOver) return;
		
		Tween.TweenTranslate(gameObject, new Vector3(20f, 0f), 0.5f, OnQuitComplete);
		uiFader.Disable();
		isTimeOver = false;
	}

	
	
	private void OnEntryTweenComplete(TweenUpdate update)
	{
		if(update == TweenUpdate.End) isTimeOver = true;
		if(update == TweenUpdate.End && anim)
		{
			anim.PlayAnimation();
		}
	}
	
	private void OnExitTweenComplete(TweenUpdate update)
	{
		if(update == TweenUpdate.End)
		{
			// Sets local x to -20 and y to 0, keeping z, before the restart message is sent.
			transform.localPosition = new Vector3(-20f, 0f, transform.localPosition.z);
			GameObject.FindGameObjectWithTag(Globals.Tags.GAME).SendMessage("RestartLevel");
		}
	}
	
	private void OnQuitComplete(TweenUpdate update)
	{
		if(update == TweenUpdate.End)
		{
			// After the 20-unit exit slide, this 40-unit move leaves the panel 20 units left of
			// where the exit began.
			transform.Translate(new Vector3(-40f,0), Space.World);
			fader.SetActive(false);
			GameObject.FindGameObjectWithTag(Globals.Tags.GAME).SendMessage("OnGameMenuClick", "quit");
		}
	}

}
