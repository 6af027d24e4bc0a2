/*
 * Plays whole level flows in the cargo, trailer, trigger and tutorial scenes. These cover the
 * countdown and time-out screen, damage and crashes, lost cargo, parking and stars, pausing,
 * tutorial pages, the barrier, surfaces and image effects. Tests reach each state by placing
 * objects, forcing collisions and trigger entries through action strings, or writing Game.timeLeft
 * directly. They then check texts, transforms, materials, sounds and the loaded scene index. A
 * screen counts as shown when its local x is 0 and as hidden at -20.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void Timer_counts_down_and_at_zero_the_time_screen_slides_in_once_to_restart_or_quit()
	{
		Start( CargoLevel, "run 0.1" );
		Assert.Equal( "00:59", Get<TextMesh>( "Timer" ).text );
		// Writing timeLeft shortens the countdown: with 0.2 s left, the time runs out within the
		// next second.
		Get<Game>( "Game" ).timeLeft = 0.2f;
		Play( "run 1" );
		Assert.Equal( 0f, X( "TimeScreen" ) );
		// The time-out message is one of the screen's timeMessages, and the fail music replaces
		// the level music.
		Assert.Contains( Get<TextMesh>( "TimeMessage" ).text, Get<UITimeScreen>( "TimeScreen" ).timeMessages );
		Assert.True( Get<AudioSource>( "FailMusic" ).isPlaying );
		Assert.False( Get<AudioSource>( "Music" ).isPlaying );

		// Space reloads the same scene with the time screen hidden again. A second time-out then
		// offers TimeQuit, which loads the menu.
		Play( "press Space", "run 1" );
		Assert.Equal( CargoLevel, Application.loadedLevel );
		Assert.Equal( -20f, X( "TimeScreen" ) );
		Get<Game>( "Game" ).timeLeft = 0.1f;
		Play( "run 1", "click TimeQuit", "run 1" );
		Assert.Equal( Menu, Application.loadedLevel );
	}

	[Fact]
	public void Hits_count_damage_until_the_truck_crashes_and_a_flip_crashes_it_too()
	{
		// Three hits, counting ground and cone, bring damage to 0.4. The meter root's x scale then
		// shows the remaining 0.6, and the bar is still yellow-green.
		Start( CargoLevel, "run 0.1", "collide Truck Block", "collide Truck Ground", "collide Truck Cone", "run 0.04" );
		Assert.Equal( 0.4f, Get<Car>( "Truck" ).CurrentDamage );
		Assert.Equal( 0.6f, Find( "MeterRoot" ).transform.localScale.x, 3 );
		Assert.Equal( new Color( 0.8f, 1f, 0f ), Get<SpriteRenderer>( "MeterBar" ).color );
		Assert.True( Get<AudioSource>( "CrashSound" ).isPlaying );

		// Past half damage the bar runs from yellow to red.
		Play( "collide Truck Block", "run 0.04" );
		// One more hit lowers the bar's green channel to 0.8.
		Assert.Equal( 0.8f, Get<SpriteRenderer>( "MeterBar" ).color.g, 3 );
		// Two further hits crash the truck: green reaches 0, the controls switch off, fail music
		// plays and the time screen slides in with the crash message.
		Play( "collide Truck Block", "collide Truck Block", "run 1" );
		Assert.Equal( 0f, Get<SpriteRenderer>( "MeterBar" ).color.g, 3 );
		Assert.True( Get<Car>( "Truck" ).crashed );
		Assert.False( Get<GUITexture>( "Gas" ).enabled );
		Assert.True( Get<AudioSource>( "FailMusic" ).isPlaying );
		Assert.Equal( "You crashed!", Get<TextMesh>( "TimeMessage" ).text );
		Assert.Equal( 0f, X( "TimeScreen" ) );

		// Pause is refused after a crash and after lost cargo; Space restarts the level.
		Play( "click PauseButton", "run 0.1" );
		// timeScale staying at 1 shows the pause click was ignored.
		Assert.Equal( 1f, Time.timeScale );
		Play( "press Space", "run 1" );
		Assert.Equal( 0f, Get<Car>( "Truck" ).CurrentDamage );
		// A crate striking the ground ends the level the same way, and both pause and the Gas
		// button stay off.
		Play( "collide Crate1 Ground", "run 1", "click PauseButton", "run 0.1" );
		Assert.Equal( 1f, Time.timeScale );
		Assert.False( Get<GUITexture>( "Gas" ).enabled );
		Play( "press Space", "run 1" );

		// Turning the truck -90 degrees about x counts as a flip and crashes it without any
		// collision.
		Play( "place Truck 0 0 0 -90 0 0", "run 0.1" );
		Assert.True( Get<Car>( "Truck" ).crashed );
	}

	[Fact]
	public void A_crate_hitting_anything_but_the_trailer_or_a_crate_loses_the_level()
	{
		// Crate-on-crate and crate-on-bed contacts neither end the level nor damage the truck.
		Start( CargoLevel, "run 0.1", "collide Crate1 Crate2", "collide Crate2 Bed", "run 0.1" );
		Assert.False( Get<Game>( "Game" ).IsLevelOver );
		Assert.Equal( 0f, Get<Car>( "Truck" ).CurrentDamage );
		// A crate hitting the ground loses the cargo, shows its own message and disables the Brake
		// button.
		Play( "collide Crate1 Ground", "run 1" );
		Assert.Equal( "You lost the cargo!", Get<TextMesh>( "TimeMessage" ).text );
		Assert.False( Get<GUITexture>( "Brake" ).enabled );
		Play( "click TimeQuit", "run 1" );
		Assert.Equal( Menu, Application.loadedLevel );
	}

	[Fact]
	public void Parking_stopped_and_straight_in_the_spot_completes_and_saves_the_level()
	{
		// Three near misses at the spot 20 units ahead: still rolling at 1, turned 30 degrees in
		// yaw, and 3 units to the side. None of them parks.
		Start( CargoLevel, "run 0.1", "place Truck 0 0 20", "velocity Truck 0 0 1", "run 0.1" );
		Assert.False( Get<Game>( "Game" ).carParked );
		Play( "velocity Truck 0 0 0", "place Truck 0 0 20 0 30 0", "run 0.1" );
		Assert.False( Get<Game>( "Game" ).carParked );
		Play( "place Truck 3 0 20 0 0 0", "run 0.1" );
		Assert.False( Get<Game>( "Game" ).carParked );
		// With the truck back at the origin, away from the spot, the spot's beacon is lit.
		Play( "place Truck 0 0 0", "run 0.04" );
		Assert.True( Get<MeshRenderer>( "SpotBeacon" ).enabled );

		// Entering the spot at rest and straight completes scene 3 as "Level 2". The shown and
		// saved level numbers are the scene index minus one, as scenes 4 and 5 below show too.
		Play( "place Truck 0 0 20", "enter Truck Spot", "run 1" );
		Game game = Get<Game>( "Game" );
		Assert.Equal( "Level 2 Complete!", Get<TextMesh>( "CompleteMessage" ).text );
		// The completion score is twice the time left, truncated: 30.4 s left shows 60.
		Assert.Equal( ( (int)( game.timeLeft * 2 ) ).ToString(), Get<TextMesh>( "CompleteScore" ).text );
		Assert.Equal( "score : " + game.Score, Get<TextMesh>( "ScoreText" ).text );
		Assert.Equal( "00:00", Get<TextMesh>( "CompleteTime" ).text );
		// Finishing about a second in earns and saves three stars, turns the spot to its
		// ParkColor, puts out the beacon and plays the win music.
		Assert.True( Find( "CompleteStar3" ).activeSelf );
		Assert.Equal( 3, Globals.DataHandling.getLevelStars( 2 ) );
		Assert.Equal( Get<CarParkingSpot>( "Spot" ).ParkColor, Get<MeshRenderer>( "Spot" ).material.color );
		Assert.False( Get<MeshRenderer>( "SpotBeacon" ).enabled );
		Assert.True( Get<AudioSource>( "WinMusic" ).isPlaying );
		Assert.False( Get<GUITexture>( "Gas" ).enabled );
		Play( "click CompleteNext", "run 1" );
		Assert.Equal( CargoLevel + 1, Application.loadedLevel );
	}

	[Fact]
	public void Stars_come_from_the_time_left_against_the_thresholds()
	{
		// Each value sits just to one side of a threshold: 40.1 gives 3 stars, 39.9 gives 2 and
		// 19.9 gives 1.
		foreach( float left in new float[] { 40.1f, 39.9f, 19.9f } )
		{
			// The scene restarts for each value, and the truck is placed on the spot before
			// timeLeft is written. The next run therefore completes the level with that time left,
			// give or take a frame.
			Start( CargoLevel, "run 0.04", "place Truck 0 0 20" );
			Get<Game>( "Game" ).timeLeft = left;
			Play( "run 0.1" );
			Assert.Equal( left > 40f ? 3 : left > 20f ? 2 : 1, Globals.DataHandling.getLevelStars( 2 ) );
		}
	}

	[Fact]
	public void The_trigger_spot_parks_on_touch_and_the_last_level_returns_to_the_menu()
	{
		// Entering the spot is enough to complete this level, and SpotMarker can no longer be
		// found. As the last scene, its CompleteNext goes back to the menu.
		Start( TriggerLevel, "run 0.1", "enter Truck Spot", "run 1" );
		Assert.Null( Host.Find( "SpotMarker" ) );
		Assert.Equal( "Level 4 Complete!", Get<TextMesh>( "CompleteMessage" ).text );
		Play( "click CompleteNext", "run 1" );
		Assert.Equal( Menu, Application.loadedLevel );
	}

	[Fact]
	public void The_guide_connects_the_trailer_and_truck_and_trailer_both_parked_complete_the_level()
	{
		Start( TrailerLevel, "run 0.1" );
		Arrow arrow = Get<Arrow>( "Arrow" );
		// Before the pickup, the guide arrow points at PickupSpot and the parking spot is
		// inactive.
		Assert.Same( Find( "PickupSpot" ).transform, arrow.target );
		Assert.False( Find( "Spot" ).activeSelf );

		// Moving the truck to the pickup point hitches the trailer to it by a hinge joint and
		// moves the camera to the trailer views. It also points the arrow at Spot and swaps
		// PickupSpot for TrailerSpot.
		Play( "place Truck 20 0 36", "run 0.1" );
		Assert.True( Get<Game>( "Game" ).connected );
		Assert.Same( Get<Rigidbody>( "Truck" ), Get<HingeJoint>( "Trailer" ).connectedBody );
		Assert.Same( Find( "TrailerViewMain" ).transform, Get<SmoothFollow>( "MainCamera" ).target );
		Assert.Same( Find( "Spot" ).transform, arrow.target );
		Assert.True( Find( "TrailerSpot" ).activeSelf );
		Assert.False( Find( "PickupSpot" ).activeSelf );
		// C now cycles through the trailer's own views.
		Play( "press C" );
		Assert.Same( Find( "TrailerViewLeft" ).transform, Get<SmoothFollow>( "MainCamera" ).target );

		// Truck and trailer are tracked apart: the truck alone on its spot shows truck_parked, but
		// the level only completes once the trailer is on its spot too.
		Play( "place Truck -20 0 40", "run 0.2" );
		Assert.False( Get<Game>( "Game" ).nextLevel );
		Assert.Equal( "truck_parked", Get<MeshRenderer>( "TruckParked" ).material.name );
		Assert.Equal( "trailer_not_parked", Get<MeshRenderer>( "TrailerParked" ).material.name );
		Play( "place Trailer -20 0 31", "run 1" );
		Assert.Equal( "trailer_parked", Get<MeshRenderer>( "TrailerParked" ).material.name );
		Assert.Equal( "Level 3 Complete!", Get<TextMesh>( "CompleteMessage" ).text );
	}

	[Fact]
	public void The_menu_button_pauses_and_Space_or_continue_resumes()
	{
		// Time freezes but the screens still animate. At 0.26 s the pause screen is partway in and
		// the fade is about half opaque. By 0.76 s the screen is fully in, the square ad is shown
		// and the Left button is off.
		Start( CargoLevel, "run 0.1", "click PauseButton", "run 0.26" );
		Assert.Equal( 0f, Time.timeScale );
		Assert.InRange( X( "PauseScreen" ), -12f, -8f );
		Assert.InRange( Get<MeshRenderer>( "FadeQuad" ).material.color.a, 0.4f, 0.6f );
		Play( "run 0.5" );
		Assert.Equal( 0f, X( "PauseScreen" ) );
		Assert.True( Get<SquareAdBH>( "SquareAd" ).b_Shown );
		Assert.False( Get<GUITexture>( "Left" ).enabled );
		string timer = Get<TextMesh>( "Timer" ).text;

		// The pause screen's man plays his frames while time stands still.
		UIManAnimation man = Get<UIManAnimation>( "PauseScreenMan" );
		// The man shows frame2 after 0.2 s and is back at frame0 after a further 2 s, while the
		// timer text has not changed.
		Play( "run 0.2" );
		Assert.Same( man.frame2, Get<MeshRenderer>( "PauseScreenMan" ).material.mainTexture );
		Play( "run 2" );
		Assert.Same( man.frame0, Get<MeshRenderer>( "PauseScreenMan" ).material.mainTexture );
		Assert.Equal( timer, Get<TextMesh>( "Timer" ).text );

		// Space restores time, hides the pause screen and fade quad, re-enables the buttons and
		// hides the ad. PauseContinue resumes the same way.
		Play( "press Space", "run 1" );
		Assert.Equal( 1f, Time.timeScale );
		Assert.Equal( -20f, X( "PauseScreen" ) );
		Assert.False( Find( "FadeQuad" ).activeSelf );
		Assert.True( Get<GUITexture>( "Left" ).enabled );
		Assert.False( Get<SquareAdBH>( "SquareAd" ).b_Shown );

		Play( "click PauseButton", "run 1", "click PauseContinue", "run 1" );
		Assert.Equal( 1f, Time.timeScale );
	}

	[Fact]
	public void The_tutorial_freezes_time_and_Space_turns_its_pages_until_the_controls_come_back()
	{
		// While a page shows, the tutorial holds timeScale at 0 and disables the controls. Each
		// Space turns a page, and after the last one time runs again, Gas returns and the tutorial
		// moves to -20.
		Start( TutorialLevel, "run 1" );
		Assert.Equal( 0f, Time.timeScale );
		Assert.True( Find( "TutorialDrive" ).activeSelf );
		Assert.False( Get<GUITexture>( "Gas" ).enabled );
		Play( "press Space", "run 0.1" );
		Assert.False( Find( "TutorialDrive" ).activeSelf );
		Assert.True( Find( "TutorialPark" ).activeSelf );
		Play( "press Space", "run 1" );
		Assert.Equal( 1f, Time.timeScale );
		Assert.True( Get<GUITexture>( "Gas" ).enabled );
		Assert.Equal( -20f, X( "Tutorial" ) );
	}

	[Fact]
	public void The_barrier_rises_waits_and_lowers_on_its_timers()
	{
		Start( CargoLevel, "run 0.1" );
		AnimationState idle = Get<Animation>( "Barrier" )["idle"];
		// Counted from the start: at 1.6 s the idle clip is still at 0, and at 2.6 s it is 0.1–0.4
		// through. At 3.6 s, and still at 6.1 s, it waits at about 0.5. At 7.3 s it has reached
		// the end with speed 0.
		Play( "run 1.5" );
		Assert.Equal( 0f, idle.normalizedTime );
		Play( "run 1" );
		Assert.InRange( idle.normalizedTime, 0.1f, 0.4f );
		Play( "run 1" );
		Assert.InRange( idle.normalizedTime, 0.5f, 0.52f );
		Play( "run 2.5" );
		Assert.InRange( idle.normalizedTime, 0.5f, 0.52f );
		Play( "run 1.2" );
		Assert.InRange( idle.normalizedTime, 0.99f, 1.01f );
		Assert.Equal( 0f, idle.speed );
	}

	[Fact]
	public void Sand_drags_the_moving_platform_carries_the_truck_and_tyre_colliders_copy_the_yaw()
	{
		// Entering the sand sets the truck's drag to 25, and leaving it sets the drag back to 0.
		Start( TriggerLevel, "run 0.1", "enter Truck Sand" );
		Assert.Equal( 25f, Get<Rigidbody>( "Truck" ).drag );
		Play( "exit Truck Sand" );
		Assert.Equal( 0f, Get<Rigidbody>( "Truck" ).drag );

		// On the platform top the truck moves with the platform, reaching x 5 when the platform is
		// placed there. Leaving the top unparents the truck.
		Play( "place Truck 0 0 25", "enter Truck PlatformTop", "place Platform 5 0 25" );
		Assert.Equal( 5f, Find( "Truck" ).transform.position.x, 3 );
		Play( "exit Truck PlatformTop" );
		Assert.Null( Find( "Truck" ).transform.parent );

		// Tilting the front-left tyre to (10, 40, 0) turns its collider to (0, 40, 0), so only the
		// yaw is copied. The rotations are compared as formatted strings rather than exact floats.
		Play( "place TyreFL 0 0 0 10 40 0", "run 0.04" );
		Assert.Equal( new Vector3( 0f, 40f, 0f ).ToString(), Find( "TyreColliderFL" ).transform.rotation.eulerAngles.ToString() );
	}

	[Fact]
	public void Image_effects_set_up_their_material_and_blit_the_camera_image()
	{
		// Each scene's camera effect material gets a RenderTexture as its main texture. The cargo
		// and trailer scenes also set _Angle to 50 and a _CenterRadius z of 0.3 and 0.4
		// respectively.
		foreach( int scene in new int[] { CargoLevel, TrailerLevel, TriggerLevel } )
		{
			Start( scene, "run 0.1" );
			Material material = Get<ImageEffectBase>( "MainCamera" ).material;
			Assert.IsType<RenderTexture>( material.mainTexture );
			if( scene != TriggerLevel )
			{
				Assert.Equal( 50f, material.GetFloat( "_Angle" ) );
				Assert.Equal( scene == CargoLevel ? 0.3f : 0.4f, material.GetVector( "_CenterRadius" ).z );
			}
		}
	}
}
