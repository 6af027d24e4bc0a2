/*
 * Steps the player through a series of tutorial pages. TutorialStart disables controls, shows page
 * 0 and slides the panel in, and Space presses are accepted only after that slide ends. Moving
 * past the last page slides the panel out, then hides every page and sends OnTutorialComplete to
 * the object tagged as the game.
 */
using UnityEngine;

public class UITutorial : MonoBehaviour 
{
	public UIFader uiFader;
	public GameObject[] tutorialObjects;

	int numTutorials;
	int currentTutorial;

	UIManAnimation anim;
	bool isTutorialShowing;

	void Awake()
	{
		anim = GetComponentInChildren<UIManAnimation>();
		// With no pages there is nothing to show, so the object removes itself; otherwise every
		// page starts hidden.
		numTutorials = tutorialObjects.Length;
		if (numTutorials == 0)
			Destroy(gameObject);
		else
			tutorialOff();
	}

	public void TutorialStart()
	{
		CYRETIX_Tractor.ToggleControls( false );
		
		currentTutorial = 0;
		tutorialOn(currentTutorial);
		uiFader.Enable();
		Tween.TweenTranslate(gameObject, new Vector3(CYRETIX_Tractor.f_MENUPOS, 0), 0.5f, OnEntryTweenComplete );
	}
	
	void OnEntryTweenComplete( TweenUpdate update )
	{
		// Space input is ignored until the entry slide ends.
		if( update == TweenUpdate.End )
			isTutorialShowing = true;
		if( update == TweenUpdate.End && anim )
			anim.PlayAnimation();
	}

	void Resume()
	{
		Tween.TweenTranslate(gameObject, new Vector3(20f, 0), 0.5f, OnExitTweenComplete );
		uiFader.Disable();
		// Clearing this at once stops Space presses from advancing pages while the panel slides
		// out.
		isTutorialShowing = false;
	}
	
	void OnExitTweenComplete( TweenUpdate update )
	{
		if( update == TweenUpdate.End )
		{
			transform.Translate(new Vector3(-40f, 0), Space.World);
			tutorialOff();
			GameObject.FindGameObjectWithTag(Globals.Tags.GAME).SendMessage("OnTutorialComplete");
		}
	}

	void Update()
	{
		if (!isTutorialShowing) return;

		if (Input.GetKeyDown(KeyCode.Space))
		{
			next();
		}
	}

	void next()
	{
		currentTutorial++;

		// With 3 pages, the third Space press raises the index to 3 and ends the tutorial rather
		// than indexing past the array.
		if (currentTutorial == numTutorials)
		{
			Resume();
		}
		else
		{
			tutorialOff(currentTutorial-1);
			tutorialOn(currentTutorial);
		}
	}

	void tutorialOff()
	{
		for (int i = 0; i < numTutorials; i ++)
			tutorialObjects[i].SetActive(false);
	}

	void tutorialOff(int num)
	{
		tutorialObjects[num].SetActive(false);
	}

	void tutorialOn(int num)
	{
		tutorialObjects[num].SetActive(true);
	}
}
