using UnityEngine;

/// <summary>
/// Tags, scene numbers and saved level data shared by Game, Car, the parking spots, the sounds and
/// the HUD.
/// </summary>
public class Globals
{
	// The main menu's build index; levels start after it, so level N is scene N + GL_OFFSET_TO_LEVEL.
	public const int GL_MAIN_LEVEL = 1;
	public const int GL_OFFSET_TO_LEVEL = 1;
	
	public class Tags
	{
		public const string CAR = "car";
		public const string GAME = "game";
		public const string MAIN_CAMERA = "MainCamera";
		public const string TRAILER = "trailer";
		public const string GUIDE = "guide";
		public const string HOOK = "hook";
		public const string CAR_SENSOR = "carSensor";
	}
	
	public class DataHandling
	{
		/// <summary>
		/// Keeps the best stars and the best score of each level; a worse run changes neither.
		/// </summary>
		public static void saveLevelData(int level, int stars, int score)
		{
			if(stars > getLevelStars(level))
			{
				PlayerPrefs.SetInt("stars" + level, stars);
			}
			
			if(score > PlayerPrefs.GetInt("score" + level, 0))
			{
				PlayerPrefs.SetInt("score" + level, score);
			}
		}
		
		/// <summary>
		/// 0 until the level has been completed.
		/// </summary>
		public static int getLevelStars(int level)
		{
			return PlayerPrefs.GetInt("stars" + level, 0);
		}
	}
}
