/*
 * A clickable button: Setup makes a trigger BoxCollider sized to a widget, taken from a child
 * named "Box" or from the object itself, and picks up optional "Icon" and "Label" children.
 * OnClick plays the sound and then runs DoClickAction, either at once or as the callback when
 * BTNAnimation finishes. DoClickAction broadcasts a message to go_Target.
 */
using UnityEngine;

public class CYRETIXButton : MonoBehaviour
{
	public GameObject go_Target;
	public string str_Command = string.Empty;
	
	public ASMBTN_AnimType m_AnimType;
	
	public GameObject go_AnimTarget;
	public bool b_AnimOnGO;
	
	public string str_SoundToPlay = string.Empty;
	
	public bool b_Unique = true;
	
	protected BoxCollider m_Box;
	protected UIWidget m_Widget;
	public UIWidget m_Icon;
	public UILabel m_Label;
	protected bool b_Active;
	
	private bool b_Setup;

	void Awake()
	{
		Setup();
	}
	
	protected virtual void Setup()
	{
		m_Box = GetComponent<BoxCollider>();
		if( m_Box == null )
		{
			m_Box = gameObject.AddComponent<BoxCollider>();
		}
		
		//this needs to be a TRIGGER! So it catches touches without Rigidbodies..
		m_Box.isTrigger = true;
		
		if( transform.Find( "Box" ))
		{
			m_Widget = transform.Find( "Box" ).GetComponent<UIWidget>();
		}
		else
		{
			m_Widget = GetComponent<UIWidget>();
		}
		
		if( transform.Find( "Icon" ))
		{
			m_Icon = transform.Find( "Icon" ).GetComponent<UIWidget>();
		}
		
		if( transform.Find( "Label" ))
		{
			m_Label = transform.Find( "Label" ).GetComponent<UILabel>();
		}
		
		// The collider takes the widget's width and height, so a UIWidget must exist on the Box
		// child or on the object.
		m_Box.size = new Vector3( m_Widget.width, m_Widget.height, 1f );
		
		if( go_AnimTarget == null )
		{
			go_AnimTarget = m_Widget.gameObject;
		}
		
		b_Setup = true;
	}
	
	protected void PlayClickSFX()
	{
		if( str_SoundToPlay != string.Empty )
		{
			AudioStore.Play( str_SoundToPlay );
		}
	}
	
	protected virtual void OnClick()
	{
		PlayClickSFX();
		if( m_AnimType == ASMBTN_AnimType.NONE )
		{
			DoClickAction();
		}
		else
		{
			if( b_AnimOnGO )
			{
				// This replaces go_AnimTarget for good, so the widget target chosen in Setup is
				// not used after the first click.
				go_AnimTarget = this.gameObject;
			}
			// DoClickAction is passed by name, so renaming the method breaks the animated path.
			BTNAnimation.Play( m_AnimType, go_AnimTarget, this.gameObject, "DoClickAction"  );
		}
	}
	
	protected virtual void DoClickAction()
	{
		BM();
	}
	
	public void ToggleActive( bool _b )
	{
		// ToggleActive may be called before Awake, so Setup runs here when it has not run yet.
		if( !b_Setup )
		{
			Setup();
		}
		
		b_Active = _b;
		
		m_Box.enabled = _b;
		// An inactive button loses its collider and fades to 25% alpha.
		m_Widget.alpha = _b ? 1f : 0.25f;
	}
	
	protected void BM()
	{
		if( go_Target != null )
		{
			if( str_Command != string.Empty )
			{
				go_Target.BroadcastMessage( str_Command );
			}
			else
			{
				// With no command, the GameObject's name is the message. A button named Play calls
				// Play across go_Target's hierarchy.
				go_Target.BroadcastMessage( this.name );
			}
		}
		else
		{
			St.Log ( this.gameObject.name + " can't BM without a go_Target!" );
		}
	}
	
	public virtual void Toggle( bool _b )
	{
		m_Box.enabled = _b;
		GetComponent<UIPanel>().enabled = _b;
	}
	
	void Update()
	{
		
	}
}
