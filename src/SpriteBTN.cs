/*
 * Swaps sprites between spriteNames[0] for up and spriteNames[1] for pressed, so the array needs
 * at least two entries. OnPress sets the pressed state. OnClick acts only while pressed and
 * restores the up sprite, and Update restores it on any left-mouse release.
 */
using UnityEngine;

public class SpriteBTN : CYRETIXButton
{
	public string[] spriteNames;
	public bool b_Pressed;
	
	private UISprite m_Sprite;
	
	void OnEnable()
	{
		m_Sprite = GetComponent<UISprite>();
	}
	
	void OnPress()
	{
		if( !b_Pressed )
		{
			m_Sprite.spriteName = spriteNames[1];
			b_Pressed = true;
		}
	}
	
	protected override void OnClick()
	{
		if( b_Pressed )
		{
			PlayClickSFX();
			m_Sprite.spriteName = spriteNames[0];
			b_Pressed = false;
			
			DoClickAction();
		}
	}
	
	void OnMouseUp()
	{
	}
	
	void Update()
	{
		if( b_Pressed && Input.GetMouseButtonUp( 0 ) == true )
		{
			b_Pressed = false;
			
			m_Sprite.spriteName = spriteNames[0];
		}
	}
}
