using UnityEngine;

public class SelectableBTN : CYRETIXButton
{
	bool b_Selected;
	
	public void ToggleSelected( bool _b )
	{
		b_Selected = _b;
		
		if( m_Icon != null )
		{
			m_Icon.alpha = b_Selected ? 1f : 0.1f;
		}
		
		if( m_Label != null )
		{
			m_Label.alpha = b_Selected ? 1f : 0.1f;
		}
	}
	
	/// <summary>
	/// A selected button ignores clicks; otherwise the base click path runs the action once.
	/// </summary>
	protected override void OnClick()
	{
		if( b_Selected == true )
		{
			return;
		}
		
		base.OnClick();
	}
}
