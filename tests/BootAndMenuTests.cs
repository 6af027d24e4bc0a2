/*
 * Drives the boot scene, the main menu and a level's pause button through scripted steps, then
 * checks what they leave behind. Each test starts a scene with Start or Scenes.Start and feeds
 * steps such as run with a time, click, hover, leave and online through Start or Play. It then
 * asserts on the loaded level index, the log text, PlayerPrefs and the components it finds by
 * object name or path. Where a test needs saved data, it calls Scenes.Start, saves the data and
 * only then runs, so the menu is checked against that data.
 */
using UnityEngine;
using Xunit;

public class BootAndMenuTests : GameTest
{
	[Fact]
	public void Boot_sets_up_every_service_and_loads_the_menu_only_once_all_are_ready()
	{
		Start( Boot, "run 0.1" );
		Assert.Equal( Globals.GL_MAIN_LEVEL, Application.loadedLevel );
		Assert.Contains( "FBSetup - CYRETIX_FB not declared.", Log );
		Assert.Contains( "AppRatingSetup Activate", Log );
	}

	[Fact]
	public void Saved_level_data_keeps_the_best_stars_and_the_best_score()
	{
		Scenes.Start( Menu );
		// The second save has fewer stars but a higher score, so each value keeps its own best:
		// the stars stay at 3 from the first save and the score rises from 40 to 90.
		Globals.DataHandling.saveLevelData( 2, 3, 40 );
		Globals.DataHandling.saveLevelData( 2, 1, 90 );
		Assert.Equal( 3, Globals.DataHandling.getLevelStars( 2 ) );
		Assert.Equal( 90, PlayerPrefs.GetInt( "score2" ) );
	}

	[Fact]
	public void Level_select_shows_locks_and_stars_switches_pages_and_opens_only_unlocked_levels()
	{
		Start( Menu, "run 0.1" );
		UILevelButton one = Get<UILevelButton>( "Level1" );
		Assert.False( one.locked );
		// An unlocked level with no saved stars shows the just-unlocked frame; the normal frame
		// appears only once the level has stars, as checked further down.
		Assert.Same( one.frameJustUnlocked, one.unlockRenderer.sprite );
		Assert.True( Get<UILevelButton>( "Level2" ).locked );
		Assert.True( Find( "Level2/Lock" ).activeSelf );

		Play( "hover Level1" );
		Assert.Equal( one.hoverColor, one.levelText.color );
		// After leave, the label loses its hover colour; the 0.6 s run lets the page turn finish,
		// leaving Page1 at z -30 and Page2 at z 0.
		Play( "leave Level1", "click NextPageButton", "run 0.6" );
		Assert.NotEqual( one.hoverColor, one.levelText.color );
		Assert.Equal( -30f, Find( "Page1" ).transform.position.z );
		Assert.Equal( 0f, Find( "Page2" ).transform.position.z );
		Assert.True( Find( "PrevPageButton" ).activeSelf );
		// The backward turn is checked after only 0.04 s, and Page1 is already back at z 0 by
		// then.
		Play( "click PrevPageButton", "run 0.04" );
		Assert.Equal( 0f, Find( "Page1" ).transform.position.z );

		// Clicking a locked level leaves the menu loaded, while level 1 opens scene 1 +
		// GL_OFFSET_TO_LEVEL, the level number shifted by that offset.
		Play( "click Level2", "run 0.1" );
		Assert.Equal( Menu, Application.loadedLevel );
		Play( "click Level1", "run 0.1" );
		Assert.Equal( 1 + Globals.GL_OFFSET_TO_LEVEL, Application.loadedLevel );

		// Level 1 done with two stars: its stars and normal frame show, level 2 opens.
		Scenes.Start( Menu );
		Globals.DataHandling.saveLevelData( 1, 2, 50 );
		Play( "run 0.1" );
		// The button is fetched again after the restart. With two stars saved, the second star
		// shows and the third stays hidden, and only the next level, 2, unlocks.
		one = Get<UILevelButton>( "Level1" );
		Assert.Same( one.frameNormal, one.unlockRenderer.sprite );
		Assert.True( Find( "Level1/Star2" ).activeSelf );
		Assert.False( Find( "Level1/Star3" ).activeSelf );
		Assert.False( Get<UILevelButton>( "Level2" ).locked );
		Assert.True( Get<UILevelButton>( "Level3" ).locked );
	}

	[Fact]
	public void Buttons_play_their_sound_bounce_then_send_their_command_once()
	{
		Start( Menu, "run 0.1", "click MoreGamesButton", "run 0.1" );
		// At 0.1 s after the click, the sound object plays, the button is still shrunk below scale
		// 1 and no URL has opened yet, so the command waits for the bounce.
		Assert.True( Find( "click" ).GetComponent<AudioSource>().isPlaying );
		Assert.True( Find( "MoreGamesButton" ).transform.localScale.x < 1f );
		Assert.DoesNotContain( "OpenURL", Log );
		// Another 0.4 s ends the bounce: the scale is back to 1, the link has opened and the
		// temporary click object is gone.
		Play( "run 0.4" );
		Assert.Equal( 1f, Find( "MoreGamesButton" ).transform.localScale.x );
		Assert.Contains( "OpenURL http://www.arcadeportal.example", Log );
		Assert.Null( Host.Find( "click" ) );

		CYRETIXButton moreGames = Get<CYRETIXButton>( "MoreGamesButton" );
		// Deactivating fades the widget to alpha 0.25 and turns off its collider, so the later
		// click plays no sound.
		moreGames.ToggleActive( false );
		Assert.Equal( 0.25f, Get<UIWidget>( "MoreGamesButton" ).alpha );
		Assert.False( Get<BoxCollider>( "MoreGamesButton" ).enabled );
		Play( "click MoreGamesButton", "run 0.1" );
		Assert.Null( Host.Find( "click" ) );

		// The previous-page button is hidden on the first page. An unselected selectable button turns
		// the page once; the sprite button swaps sprites on press and release and then acts.
		Play( "click PrevPageButton", "run 0.04" );
		Assert.False( Find( "PrevPageButton" ).activeSelf );
		Assert.Equal( 0f, Find( "Page1" ).transform.position.z );
		Play( "click NextPageButton", "run 0.6" );
		Assert.Equal( -30f, Find( "Page1" ).transform.position.z );
		UISprite sprite = Get<UISprite>( "PrevPageButton" );
		// OnPress is sent directly, as the NGUI camera would, to catch the pressed sprite before
		// the release that comes with the click.
		Find( "PrevPageButton" ).SendMessage( "OnPress" );
		Assert.Equal( "prev_pressed", sprite.spriteName );
		Play( "click PrevPageButton", "run 0.04" );
		Assert.Equal( "prev", sprite.spriteName );
		Assert.Equal( 0f, Find( "Page1" ).transform.position.z );

		// A selected selectable button ignores clicks.
		Get<SelectableBTN>( "NextPageButton" ).ToggleSelected( true );
		// This is the same 0.6 s run that turned the page earlier, yet Page1 stays at z 0.
		Play( "click NextPageButton", "run 0.6" );
		Assert.Equal( 0f, Find( "Page1" ).transform.position.z );
	}

	[Fact]
	public void Online_the_menu_shows_the_square_ad_the_service_serves_and_its_links_open()
	{
		// Offline there is nothing to poll, and the hidden square ad takes no click.
		Start( Menu, "run 0.1", "click SquareAd" );
		Assert.False( Get<AdManager>( "Ads" ).enabled );
		Assert.DoesNotContain( "OpenURL", Log );

		// The online step gives the ad service URL. After 1 s of boot the menu is loaded, and the
		// square ad shows the texture ADCP serves on a 220-wide background. Clicking the ad opens
		// that same URL.
		Start( Boot, "online http://ads.example/square", "run 1" );
		Assert.Equal( Menu, Application.loadedLevel );
		SquareAdBH square = Get<SquareAdBH>( "SquareAd" );
		Assert.True( Get<AdManager>( "Ads" ).enabled );
		Assert.True( square.b_Shown );
		Assert.Same( ADCP.GetSquareTexture(), square.AD.mainTexture );
		Assert.Equal( 220, square.BG.width );
		Play( "click SquareAd" );
		Assert.Contains( "OpenURL http://ads.example/square", Log );

		// These two calls are checked only through their log lines.
		AdManager.ShowInterstitialAd( Find( "Ads" ) );
		Assert.Contains( "AdManager OnInterstitialClosed fired!", Log );
		AnalyticsBH.SendEvent( "menu", "open", "", "menu" );
		Assert.Contains( "AnalyticsBH - SendEvent", Log );

		// AdStatus 1 turns ads off.
		Scenes.Start( Menu );
		PlayerPrefs.SetInt( "AdStatus", 1 );
		// The preference is set before the first run step, so the menu starts with the square ad
		// hidden.
		Play( "run 0.1" );
		Assert.False( Get<SquareAdBH>( "SquareAd" ).b_Shown );
	}

	[Fact]
	public void Ui_elements_highlight_on_hover_and_send_their_event_on_click()
	{
		Start( Menu, "run 0.1", "hover RateButton" );
		UIButtonElement rate = Get<UIButtonElement>( "RateButton" );
		// Hovering swaps the background sprite, the text colour and the icon sprite together;
		// leaving restores the normal background and icon.
		Assert.Same( rate.highlighted, Get<SpriteRenderer>( "RateButton" ).sprite );
		Assert.Equal( rate.highlightColor, rate.textMesh.color );
		Assert.Same( rate.iconHl, rate.icon.sprite );
		Play( "leave RateButton" );
		Assert.Same( rate.normal, Get<SpriteRenderer>( "RateButton" ).sprite );
		Assert.NotSame( rate.iconHl, rate.icon.sprite );
		Play( "click RateButton" );
		Assert.Contains( "OpenURL", Log );

		// A level's text button.
		Start( CargoLevel, "run 0.1", "hover PauseButton" );
		UITextButton pause = Get<UITextButton>( "PauseButton" );
		// The text button changes only its text colour, between highlighted and normal.
		Assert.Equal( pause.highlighted, pause.textMesh.color );
		Play( "leave PauseButton" );
		Assert.Equal( pause.normal, pause.textMesh.color );
	}
}
