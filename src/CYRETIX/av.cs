using UnityEngine;
using System;
using AOT;
   
#if UNITY_ANDROID

class av
{
    public av()
    {
    }}



#endif
public enum ParkState{NotAvailable=0,Parked=1, NotParked=2};
public enum ParkingObjective{NONE=0,PARK_TRAILER,PARK_TRUCK,PARKED};
public enum APIMode{Sandbox,Dev,Alpha,Beta,Live};
public enum PlatformType{NONE=0,GPlay,IOS,Amazon,WP8,Win,OSX,Web};
#region DELEGATES
public delegate void UserCallback(FOGUser user);
public delegate void IntegerArrayCallback(Int32[] response);
public delegate void DoubleCallback(double response);
public delegate void ScoresCallback(FOGScore[] scores);
public delegate void BoolCallback(bool success);
public delegate void StringArrayCallback(String[] response);
public delegate void StringCallback(String response);
public delegate void IntegerCallback(int response);
public delegate void TextureCallback(Texture2D texture);
public delegate void JSONCallback(JSONObject data);
#endregion

public delegate void OnTweenUpdate(TweenUpdate update);
public enum TweenUpdate {Start=0,End=1};
namespace CYRETIX 
{
	public enum AdType{Banner,Interstitial,Square};
	public enum AdStatus{Asleep,Loading,Loaded,Tried};
	public enum AdPosition{Top,Bottom};
}
namespace AnimationOrTween {
/// <summary>
/// Animation direction.
/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Play the animation backwards.
		/// </summary>

		Reverse = -1,

		/// <summary>
		/// Automatically decide which way the animation will play based on whether it's closer to the end or to the beginning.
		/// </summary>

		Toggle = 0,

		/// <summary>
		/// Play the animation forward.
		/// </summary>

		Forward = 1,
	}

/// <summary>
/// Animation enable condition.
/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// The object will not be re-enabled before playing the animation.
		/// </summary>

		DoNothing = 0,

		/// <summary>
		/// The object will be enabled before the animation plays, and "quiet mode" will be turned on.
		/// </summary>

		EnableThenPlay = 1,

		/// <summary>
		/// This option causes the object's state to be completely ignored. Animation will always play.
		/// This has several issues:
		/// 1) If called every frame, the animation will be constantly reset and will never play.
		/// 2) The initial update is never skipped. If you want the update to be skipped if the animation has already started -- you should use DoNothing above.
		/// </summary>

		IgnoreDisabledState = 2,
	}

/// <summary>
/// Animation disable condition.
/// </summary>

	public enum DisableCondition
	{
		DisableAfterReverse = -1,

		/// <summary>
		/// Animation will not auto-disable the object.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Animation will disable the game object as soon as it's finished playing, unless toggle or loop was enabled.
		/// </summary>

		DisableAfterForward = 1,
	}
}
