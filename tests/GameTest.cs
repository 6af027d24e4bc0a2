using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
/// Each test starts the game afresh through the example's scenes and plays the player's actions;
/// no test may leave an error in the engine's log.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected const int Boot = 0, Menu = 1, TutorialLevel = 2, CargoLevel = 3, TrailerLevel = 4, TriggerLevel = 5;

	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Console.SetOut( log );
		PlatformSetup.b_Online = false;
		ADCP.Offer( null, null );
	}

	protected string Log { get { return log.ToString(); } }

	protected static void Start( int scene, params string[] actions )
	{
		Scenes.Start( scene );
		Play( actions );
	}

	protected static void Play( params string[] actions )
	{
		foreach( string action in actions ) Player.Do( action );
	}

	protected static GameObject Find( string path ) { return Player.Find( path ); }
	protected static T Get<T>( string path ) where T : class { return Player.Find( path ).GetComponent<T>(); }
	protected static float X( string path ) { return Find( path ).transform.localPosition.x; }

	public void Dispose()
	{
		Console.SetOut( console );
		Assert.Empty( Host.Errors );
	}
}
