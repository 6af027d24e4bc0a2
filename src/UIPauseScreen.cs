/*
 * Slides the pause panel in and fades in the backdrop on OnGamePause. On OnGameResume or Space, it
 * slides the panel out and tells the Game object to continue. isPaused is set only when the entry
 * tween finishes, so a resume is ignored while the panel is still moving in.
 */
using UnityEngine;

public class UIPauseScreen : MonoBehaviour
{
	public UIFader uiFader;
	
	private bool isPaused;
	private UIManAnimation anim;
	
	void Start()
	{
		anim = GetComponentInChildren<UIManAnimation>();
	}
	
	void Update()
	{
		if(!isPaused) return;
		
		if(Input.GetKeyDown(KeyCode.Space))
		{
			OnGameResume();
		}
	}
	
	void OnGamePause()
	{
		SquareAdBH.Instance.Toggle(true); //toggle adds
		CYRETIX_Tractor.ToggleControls(false); //disable controls		
		Tween.TweenTranslate(gameObject, new Vector3(CYRETIX_Tractor.f_MENUPOS, 0f), 0.5f, OnPauseComplete);
		uiFader.Enable();
	}
	
	void OnGameResume()
	{
		if(!isPaused) return;
		
		//resume game code
		Tween.TweenTranslate(gameObject, new Vector3(20f, 0f), 0.5f, OnResumeComplete);
		uiFader.Disable();
		isPaused = false;
	}

	
	
	
	private void OnPauseComplete(TweenUpdate update)
	{
		if(update == TweenUpdate.End) isPaused = true;
		if(update == TweenUpdate.End && anim)
		{
			anim.PlayAnimation();
		}
	}
	
	private void OnResumeComplete(TweenUpdate update)
	{
		if(update == TweenUpdate.End)
		{
			// Sets local x to -20 and y to 0 with z kept, instead of making a relative move.
			transform.localPosition = new Vector3(-20f, 0f, transform.localPosition.z);
			GameObject.FindGameObjectWithTag(Globals.Tags.GAME).SendMessage("OnGameMenuClick", "continue");
		}
	}

}
