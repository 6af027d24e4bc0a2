/*
 * Tints a text mesh while the pointer is over it. On click, it sends eventName with eventParam to
 * eventReceiver, and a receiver without that method causes no error.
 */
using UnityEngine;

public class UITextButton : MonoBehaviour
{
	public Color normal;
	public Color highlighted;
	public TextMesh textMesh;
	public GameObject eventReceiver;
	public string eventName;
	public string eventParam;
	
	void Start()
	{
		// Starts the text in the non-hover color.
		textMesh.color = normal;
	}
	
	private void OnClickDown()
	{
		if(eventReceiver == null || eventName == null) return;
		
		eventReceiver.SendMessage(eventName, eventParam, SendMessageOptions.DontRequireReceiver);
	}
	
	private void OnClickStay()
	{
		textMesh.color = highlighted;
	}
	
	private void OnClickExit()
	{
		textMesh.color = normal;
	}
	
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
