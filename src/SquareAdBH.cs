/*
 * Shows a clickable square ad made of an "AD" texture child and a "BG" child sized 10% larger.
 * Awake stores the static Instance and ensures a trigger collider. Start applies the default image
 * and hides the ad when b_StartHidden is set. Setup replaces the texture and URL, and Toggle shows
 * or hides the background, texture and collider together.
 */
using UnityEngine;

public class SquareAdBH : MonoBehaviour
{
	public bool b_StartHidden = true;
	public Texture2D t_DefaultImage;
	
	protected Texture2D tImage;
	protected string sURL;
	
	public bool b_Setup;
	public bool b_Shown;
	
	public UIWidget BG;
	public UITexture AD;
	
	Rect PI;
	
	public static SquareAdBH Instance;
	
	protected virtual void Awake()
	{
		Instance = this;
		
		// Throws when the "AD" or "BG" child is missing.
		AD = transform.Find( "AD" ).GetComponent<UITexture>();
		BG = transform.Find( "BG" ).GetComponent<UIWidget>();
		
		if( GetComponent<BoxCollider>() == null )
		{
			gameObject.AddComponent<BoxCollider>();
		}
		
		GetComponent<BoxCollider>().isTrigger = true;
	}
	
	void Start()
	{
		SetDefault();
		// start hidden
		if( b_StartHidden )
		{
			Toggle( false );
		}
	}
	
	public void SetDefault()
	{
		St.Log( "SquareAdBH SetDefault" );
		Setup( t_DefaultImage, "http://www.playhub.example/" );
	}
	
	public virtual void Setup( Texture2D t2d, string url )
	{
		tImage = t2d; sURL = url;
		
		if( tImage != null )
		{
			AD.mainTexture = tImage;
		}

		// A 200 by 200 AD gives a 220 by 220 BG, with the fraction cut off by the int cast.
		float width = AD.width * 1.1f;
		float height = AD.height * 1.1f;
		
		BG.width = (int)width;
		BG.height = (int)height;
		
		GetComponent<BoxCollider>().size = new Vector3( AD.width, AD.height, 1f );
		
		b_Setup = true;
	}
	
	void OnClick()
	{
		AdClick();
	}
	
	protected virtual void AdClick()
	{
		OBREREX.API.GoToURL( sURL );
	}
	
	public virtual void Toggle( bool b )
	{
		St.Log( "toggle " + b );
		// The ad cannot be shown before Setup has run or while AdStatus is 1.
		if( PlayerPrefs.GetInt( "AdStatus", 0 ) == 1 || !b_Setup )
		{
			b = false;
		}
		
		BG.enabled = b;
		AD.enabled = b;
		GetComponent<BoxCollider>().enabled = b;
		
		b_Shown = b;
	}
}
