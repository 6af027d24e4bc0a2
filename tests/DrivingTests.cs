/*
 * Checks the truck's driving input, camera switching, sounds and dashboard in the cargo scene.
 * Each test starts the scene with GameTest.Start and lets it run about 0.1 s before acting. It
 * then feeds action strings to Play and reads component state back through Get and Find.
 */
using UnityEngine;
using Xunit;

public class DrivingTests : GameTest
{
	[Fact]
	public void Keyboard_drives_brakes_and_steers_and_forward_while_rolling_back_brakes_first()
	{
		Start( CargoLevel, "run 0.1", "hold W", "run 0.04" );
		WheelCollider wheel = Get<WheelCollider>( "WheelRL" );
		// Holding W on a resting truck gives the rear wheel 100 motor torque and no brake.
		Assert.Equal( 100f, wheel.motorTorque, 3 );
		Assert.Equal( 0f, wheel.brakeTorque );

		// Rolling back at 2 units/s with W still held brakes first: motor torque drops to 0 and
		// brake torque rises to 30.
		Play( "velocity Truck 0 0 -2", "run 0.04" );
		Assert.Equal( 0f, wheel.motorTorque );
		Assert.Equal( 30f, wheel.brakeTorque, 3 );

		// Standing still with no key held leaves a light brake of 10 on.
		Play( "velocity Truck 0 0 0", "release W", "run 0.04" );
		Assert.Equal( 10f, wheel.brakeTorque, 3 );
		// DownArrow drives backwards with the full -100 torque, and holding C sets the brake to
		// 100.
		Play( "hold DownArrow", "run 0.04", "release DownArrow" );
		Assert.Equal( -100f, wheel.motorTorque, 3 );
		Play( "hold C", "run 0.04", "release C" );
		Assert.Equal( 100f, wheel.brakeTorque );

		// Steering left ramps up: the front wheel is at -6 degrees after 0.1 s, and after one more
		// second the truck's wheelAngle is -30.
		Play( "hold A", "run 0.1" );
		Assert.Equal( -6f, Get<WheelCollider>( "WheelFL" ).steerAngle, 3 );
		Play( "run 1" );
		Assert.Equal( -30f, Get<Car>( "Truck" ).wheelAngle, 3 );
	}

	[Fact]
	public void On_screen_controls_drive_and_switch_the_camera_and_go_off_while_a_menu_shows()
	{
		// Touching Gas while holding still acts like W, and lifting the finger falls back to the
		// brake of 10.
		Start( CargoLevel, "run 0.1", "touch Gas Stationary", "run 0.04" );
		Assert.Equal( 100f, Get<WheelCollider>( "WheelRL" ).motorTorque, 3 );
		Play( "touch Right", "run 0.1" );
		Assert.True( Get<WheelCollider>( "WheelFR" ).steerAngle > 0f );
		Play( "lift", "run 0.02" );
		Assert.Equal( 10f, Get<WheelCollider>( "WheelRL" ).brakeTorque, 3 );
		// The Cam button advances the view cycle one step, to ViewLeft, as the first C press does.
		Play( "touch Cam", "run 0.02" );
		Assert.Same( Find( "ViewLeft" ).transform, Get<SmoothFollow>( "MainCamera" ).target );

		Play( "click PauseButton", "run 0.1" );
		Assert.False( Get<GUITexture>( "Gas" ).enabled );
		Assert.False( Get<GUITexture>( "Cam" ).enabled );
	}

	[Fact]
	public void Camera_views_cycle_with_C_jump_with_number_keys_and_stay_once_the_level_is_over()
	{
		Start( CargoLevel, "run 0.1" );
		SmoothFollow follow = Get<SmoothFollow>( "MainCamera" );
		// Three presses of C walk the whole cycle and come back to ViewMain.
		foreach( string view in new string[] { "ViewLeft", "ViewRear", "ViewMain" } )
		{
			Play( "press C" );
			Assert.Same( Find( view ).transform, follow.target );
		}
		Play( "press Alpha3" );
		Assert.Same( Find( "ViewRear" ).transform, follow.target );
		// The camera position is checked with no run step, so a number key moves the camera onto
		// its view at once instead of easing there.
		Play( "press Alpha2" );
		Assert.Equal( Find( "ViewLeft" ).transform.position, Find( "MainCamera" ).transform.position );

		// With the truck parked at the spot (0, 0, 20) the level is over, so neither Alpha1 nor C
		// moves the camera off ViewLeft.
		Play( "place Truck 0 0 20", "run 0.1", "press Alpha1", "press C" );
		Assert.Same( Find( "ViewLeft" ).transform, follow.target );
	}

	[Fact]
	public void Sounds_follow_the_truck_engine_pitch_and_reverse_beep_and_the_loops_stop_when_the_level_ends()
	{
		// At 5 units/s forward the engine loop plays at pitch 1.5 and the fail music stays silent.
		Start( CargoLevel, "run 0.1", "velocity Truck 0 0 5", "run 0.04" );
		Assert.True( Get<AudioSource>( "Engine" ).isPlaying );
		Assert.False( Get<AudioSource>( "FailMusic" ).isPlaying );
		Assert.Equal( 1.5f, Get<AudioSource>( "Engine" ).pitch, 3 );
		// Backing up at 1 unit/s starts the reverse beep, and standing still stops it.
		Play( "velocity Truck 0 0 -1", "run 0.04" );
		Assert.True( Get<AudioSource>( "Reverse" ).isPlaying );
		Play( "velocity Truck 0 0 0", "run 0.04" );
		Assert.False( Get<AudioSource>( "Reverse" ).isPlaying );

		Play( "place Truck 0 0 20", "run 1" );
		Assert.False( Get<AudioSource>( "Engine" ).isPlaying );
		Assert.False( Get<AudioSource>( "Music" ).isPlaying );
	}

	[Fact]
	public void Dashboard_turns_the_needle_and_the_wheel_and_feeds_the_gear_animator()
	{
		// With speed 1.25 and full right steering, the needle reads 315, which is -45 wrapped into
		// 0–360 by eulerAngles. The steering wheel reads 270, which is -90. The gear animator gets
		// the raw speed 1.25.
		Start( CargoLevel, "run 0.1", "velocity Truck 0 0 1.25", "axis Horizontal 1", "run 0.5" );
		Assert.Equal( 315f, Find( "Speedometer" ).transform.rotation.eulerAngles.z, 2 );
		Assert.Equal( 270f, Find( "SteeringWheel" ).transform.rotation.eulerAngles.z, 2 );
		Assert.Equal( 1.25f, Get<Animator>( "Gear" ).GetFloat( "carSpeed" ), 3 );
	}
}
