/*
 * Makes a sprite button react to the mouse. Hovering swaps in the highlight sprite, the highlight
 * text colour and the highlight icon, and leaving puts back the values saved in Awake. A press
 * sends a named message with a string argument to a chosen object. The Unity mouse callbacks only
 * forward to the OnClick methods.
 */
using UnityEngine;

public class UIButtonElement : MonoBehaviour {

	public Sprite normal;
	public Sprite highlighted;
	private Color normalColor;
	public Color highlightColor;
	public TextMesh textMesh;
	public SpriteRenderer icon;
	public Sprite iconHl;
	private Sprite iconNm;
	public GameObject eventReceiver = null;
	public string eventName = null;
	public string eventParam = null;
	private SpriteRenderer sprRen;

	/// <summary>
	/// Saves the text colour and icon sprite as they are at load, before Start or any mouse event
	/// runs, so OnClickExit has values to restore.
	/// </summary>
	void Awake()
	{
		sprRen = gameObject.GetComponent<SpriteRenderer>();

		if(textMesh != null)
		{
			normalColor = textMesh.color;
		}

		if(icon != null)
		{
			iconNm = icon.sprite;
		}
	}

	void Start()
	{
		if(normal != null)
		{
			sprRen.sprite = normal;
		}
	}

	void OnClickDown()
	{
		// With no receiver or no method name nothing is sent, and DontRequireReceiver keeps a
		// missing method from logging an error.
		if(eventReceiver == null || eventName == null)
		{
			return;
		}

		eventReceiver.SendMessage(eventName, eventParam, SendMessageOptions.DontRequireReceiver);
	}
	
	void OnClickStay()
	{
		if(highlighted != null)
		{
			sprRen.sprite = highlighted;
		}

		if(textMesh != null)
		{
			textMesh.color = highlightColor;
		}

		if(icon != null)
		{
			icon.sprite = iconHl;
		}
	}

	void OnClickExit()
	{
		// The sprite is restored only if a highlight was set, so a button with no highlight keeps
		// its own sprite.
		if(highlighted != null && normal != null)
		{
			sprRen.sprite = normal;
		}

		if(textMesh != null)
		{
			textMesh.color = normalColor;
		}

		if(icon != null)
		{
			icon.sprite = iconNm;
		}
	}

	void OnMouseDown(){
		OnClickDown();
	}

	void OnMouseOver(){
		OnClickStay();
	}

	void OnMouseExit(){
		OnClickExit();
	}
}
