/*
 * Shows one level-select button as either locked or unlocked with 0 to 3 stars, and sends its
 * level name to a receiver when clicked. Awake shows the lock only when locked is set and clears
 * the stars. After that, lockLevel and the unlock…StarLevel methods change the state. Each of them
 * takes a level number as a string and acts only when it matches this button's levelNumber. Mouse
 * callbacks are forwarded to the OnClick handlers, and those do nothing while the button is
 * locked.
 */
using UnityEngine;

public class UILevelButton : MonoBehaviour
{
	
	public int levelNumber;
	public bool locked = true;
	public Transform unlockImage;
	public Transform lockImage;
	public Transform star1;
	public Transform star2;
	public Transform star3;
	public SpriteRenderer unlockRenderer;
	public Sprite frameNormal;
	public Sprite frameJustUnlocked;
	public TextMesh levelText;
	public TextMesh levelTextShadow;
	public Color hoverColor;
	
	private Color normalColor;
	
	public GameObject eventReceiver;
	public string eventName;
	
	void Awake()
	{
		// Overwrites any Inspector value with the SpriteRenderer on unlockImage, because
		// displayUnlock swaps frames on that renderer.
		unlockRenderer = unlockImage.gameObject.GetComponent<SpriteRenderer>();
		
		initialize();
	}
	
	private void initialize()
	{
		if(locked)
		{
			displayLock();
		}
		
		// The color is captured before any hover tint so that OnClickExit can restore it.
		normalColor = levelText.color;
		levelText.text = levelNumber.ToString();
		
		// Pads single digits, so level 7 shows "07" while 12 stays "12".
		if(levelNumber < 10)
		{
			levelText.text = "0" + levelText.text;
		}
		
		enableStars(0);
	}
	
	//displays the lock image
	private void displayLock()
	{
		unlockImage.gameObject.SetActive(false);
		levelText.gameObject.SetActive(false);
		lockImage.gameObject.SetActive(true);
	}
	
	//displays the platform and level number
	private void displayUnlock(bool unplayed)
	{
		unlockImage.gameObject.SetActive(true);
		levelText.gameObject.SetActive(true);
		unlockRenderer.sprite = unplayed ? frameJustUnlocked : frameNormal;
		
		lockImage.gameObject.SetActive(false);
	}

	private void lockLevel(string levelNum)
	{
		if(levelNum == null || levelNum.Length < 1) return; //kick out if nothing to find
		
		int levelParam;
		
		if(!int.TryParse(levelNum, out levelParam)) return; //kick out if no valid
		
		// A number that belongs to another button is ignored.
		if(levelParam == levelNumber)
		{
			displayLock();
			locked = true;
		}
	}
	
	private void unlockLevel(string levelNum, int stars)
	{
		if(levelNum == null || levelNum.Length < 1) return; //kick out if nothing to find
		
		int levelParam;
		
		if(!int.TryParse(levelNum, out levelParam)) return; //kick out if no valid
		
		if(levelParam == levelNumber)
		{
			displayUnlock(stars == 0); //if stars are 0, its still to be played
			enableStars(stars);
			locked = false;
		}
	}
	
	/// <summary>
	/// Shows the first numStars star objects. Values outside 0 to 3 leave the stars as they were.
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
	
	private void unlock0StarLevel(string levelNum)
	{
		unlockLevel(levelNum, 0);
	}
	
	private void unlock1StarLevel(string levelNum)
	{
		unlockLevel(levelNum, 1);
	}
	
	private void unlock2StarLevel(string levelNum)
	{
		unlockLevel(levelNum, 2);
	}
	
	private void unlock3StarLevel(string levelNum)
	{
		unlockLevel(levelNum, 3);
	}

	private void OnClickDown()
	{
		// The argument is "level" plus the unpadded number, so level 7 sends "level7". The
		// receiver is not required to have the method.
		if(locked || eventReceiver == null || eventName == null) return;
		
		eventReceiver.SendMessage(eventName, "level" + levelNumber, SendMessageOptions.DontRequireReceiver);
	}
	
	private void OnClickStay()
	{
		if(locked) return;
		levelText.color = hoverColor;
	}
	
	private void OnClickExit()
	{
		if(locked) return;
		levelText.color = normalColor;
	}
	
	/// <summary>
	/// Unity's mouse callbacks need a collider on this object.
	/// </summary>
	private void OnMouseDown()
	{
		OnClickDown();
	}
	
	private void OnMouseOver()
	{
		OnClickStay();
	}
	
	private void OnMouseExit()
	{
		OnClickExit();
	}
}
