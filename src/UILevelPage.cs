using UnityEngine;

/// <summary>
/// Pages are switched by moving them 30 units along z rather than disabling them. Unlocks the
/// level buttons below it from the saved stars and loads the level a button asks for.
/// </summary>
public class UILevelPage : MonoBehaviour {

	public Transform level_1_10;
	public Transform level_11_20;
	public Transform nextButton;
	public Transform prevButton;

	// Use this for initialization
	void Start () {
		nextButton.gameObject.SetActive(true);
		prevButton.gameObject.SetActive(false);

		// Pushes the second page away at start; each click moves both pages by the same amount, so
		// the pair stays consistent only if Next and Prev alternate.
		level_11_20.Translate(0.0f, 0.0f, -30.0f);
		
		// Level 1 is always open; a later level opens once the one before it has stars.
		for(int level = 1; level + Globals.GL_OFFSET_TO_LEVEL < Application.levelCount; level++)
		{
			if(level == 1 || Globals.DataHandling.getLevelStars(level - 1) > 0)
			{
				BroadcastMessage("unlock" + Globals.DataHandling.getLevelStars(level) + "StarLevel", level.ToString());
			}
		}
	}

	void OnLevelSelect(string levelName)
	{
		Application.LoadLevel(int.Parse(levelName.Substring("level".Length)) + Globals.GL_OFFSET_TO_LEVEL);
	}

	void OnClickNext()
	{
		nextButton.gameObject.SetActive(false);
		prevButton.gameObject.SetActive(true);
		
		level_1_10.Translate(0.0f, 0.0f, -30.0f);
		level_11_20.Translate(0.0f, 0.0f, 30.0f);
	}

	void OnClickPrev()
	{
		nextButton.gameObject.SetActive(true);
		prevButton.gameObject.SetActive(false);
		
		level_1_10.Translate(0.0f, 0.0f, 30.0f);
		level_11_20.Translate(0.0f, 0.0f, -30.0f);
	}
}
