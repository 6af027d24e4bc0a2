// The start: boots the game at scene 0 and plays the actions read from standard input, one a line,
// until the input ends. The game's log goes to standard output.
using System;

public static class Program
{
	public static void Main()
	{
		Scenes.Start();
		string line;
		while( ( line = Console.ReadLine() ) != null )
		{
			try { Player.Do( line ); }
			catch( Exception e ) { Console.WriteLine( "Error: " + e.Message ); }
		}
	}
}
