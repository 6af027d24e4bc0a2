/*
 * Requests and shows a square ad and an interstitial through ADCP. Start finds the square-ad view
 * by its "squareAD" tag when b_NeedSquare is set, and disables this component when ADCP has no
 * instance, the platform is offline or the code runs in the editor. Update then waits for ADCP to
 * be ready and requests the ads once. It keeps polling until a square ad arrives, then hands its
 * texture and URL to the view. The static wrappers route through the single instance stored in
 * Awake.
 */
using UnityEngine;

public class AdManager : MonoBehaviour
{
	// SquareAd junk first

	public SquareAdBH m_SQ;
	void FindSQ()
	{
		// Yields null when no object has the tag, so later steps check m_SQ before using it.
		m_SQ = GameObject.FindWithTag( "squareAD" ) ? GameObject.FindWithTag( "squareAD" ).GetComponent<SquareAdBH>() : null;
		
		if( m_SQ != null )
		{
			// The view shows its default image until an ad arrives, and stays inactive until it is
			// shown when auto-show is off.
			m_SQ.SetDefault();
			
			if( !b_AutoShowSquare )
			{
				m_SQ.gameObject.SetActive( false );
			}
		}
	}
	
	// The public vars to be set in the Inspecto
	public bool b_Wait4ADCP;
	
	public bool b_HasBanner;
	public bool b_AutoShowBanner;
	SquareAdBH m_Bnr = null;
	
	bool b_LoadingBanner;
	
	public bool b_NeedSquare;
	public bool b_AutoShowSquare;
	bool b_LoadingSquare;
	
	public bool b_NeedInterstitial;
	bool b_LoadingInterstitial;
	bool b_InterstitialShown;
	
	/// <summary>
	/// The static wrappers dereference this, so they need an AdManager that has already run Awake.
	/// The last one to wake wins.
	/// </summary>
	static AdManager mgr;

	void Awake()
	{
		mgr = this;
	}
	
	void Start()
	{
		if( b_NeedSquare ) FindSQ();
		
		// A disabled component gets no Update calls, so in these cases no ad is ever requested.
		if( ADCP.GetInstance() == null || PlatformSetup.b_Online == false || Application.isEditor )
		{
			this.enabled = false;
		}
	}
	
	void Update()
	{
		// Clearing the flag makes the request block run once each time b_Wait4ADCP is set.
		if( b_Wait4ADCP == true && ADCP.IsReadyToLoad() )
		{
			St.Log( "adcp.IsReadyToLoad" );
			b_Wait4ADCP = false;
			
			// An AdStatus of 1 skips every request, and it also stops the square polling below.
			if( PlayerPrefs.GetInt( "AdStatus", 0 ) != 1 )
			{
				ADCP.Log( "ADCP.IsReady() Loading ads!" );
				
				if( b_NeedInterstitial )
				{
					if( !ADCP.HasInterstitialAd( true ) )
					{
						St.Log( "Loading Interstitial" );
						b_LoadingInterstitial = true;
						ADCP.LoadInterstitialAd();
					}
					else
					{
						ADCP.Log( "ADCP.HasInterstitialAd!" );
					}
				}
				
				if( b_NeedSquare )
				{
					St.Log( "LoadSquare" );
					ADCP.Log( "LoadSquare" );
					b_LoadingSquare = true;
					ADCP.LoadSquareAd();
				}
			}
		}
		
		// Both checks run in the same frame, so an ad that is already available is still set up
		// even when AdStatus has just become 1.
		if( b_LoadingSquare )
		{
			if( PlayerPrefs.GetInt( "AdStatus", 0 ) == 1 )
			{
				b_LoadingSquare = false;
			}
			
			if( ADCP.HasSquareAd( true ) )
			{
				b_LoadingSquare = false;
				
				if( m_SQ != null )
				{
					// The view is activated before Setup. With auto-show off it is deactivated
					// again, which leaves it loaded for ToggleSquare.
					m_SQ.gameObject.SetActive( true );
					m_SQ.Setup( ADCP.GetSquareTexture(), ADCP.GetSquareURL() );
					
					if( b_AutoShowSquare )
					{
						m_SQ.Toggle( true );
					}
					else
					{
						m_SQ.gameObject.SetActive( false );
					}
				}
			}
		}
	}
	
	void ToggleBanner( bool b )
	{
	}
	
	/// <summary>
	/// Needs m_SQ, which is only looked up in Start when b_NeedSquare is set.
	/// </summary>
	public void ToggleSquare( bool b )
	{
		m_SQ.gameObject.SetActive( b );
		m_SQ.Toggle( b );
	}
	
	public static void ToggleSquareAd( bool b )
	{
		mgr.ToggleSquare( b );
	}
	
	void HasSquare( GameObject go )
	{
		go.BroadcastMessage( "SetSquareAdStatus", false );
	}
	
	public static bool HasSquareAd()
	{
		return ADCP.HasSquareAd( true );
	}
	
	public static bool HasInterstitialAd()
	{
		// HasInterstitial returns false, so this always reports no interstitial.
		return mgr.HasInterstitial();
	}
	
	public bool HasInterstitial()
	{
		return false;
	}
	
	void ShowInterstitialAd()
	{
		ShowInterstitial( null );
	}
	
	public static void ShowInterstitialAd( GameObject _go )
	{
		mgr.ShowInterstitial( _go );
	}
	
	/// <summary>
	/// Shows nothing itself. It broadcasts OnInterstitialClosed to go and its children at once; a
	/// null go gets nothing.
	/// </summary>
	public void ShowInterstitial( GameObject go = null )
	{
		if( go != null )
		{
			go.BroadcastMessage( "OnInterstitialClosed" );
		}
	}
	
	 void OnInterstitialClosed()
	{
		ADCP.Log( "AdManager OnInterstitialClosed fired!" );
	}
}
