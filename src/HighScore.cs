/*
 * Stores one name and score entry, while the static lists keep one table each for Easy, Nomal and
 * Hard.
 */
using System.Collections.Generic;
using UnityEngine;

public class HighScore{
	
	public static List<HighScore> lstHighScoreEasy;
	public static List<HighScore> lstHighScoreNomal;
	public static List<HighScore> lstHighScoreHard;
	public string Name;
	public int Score;
	
	/// <summary>
	/// Leaves Name null and Score 0.
	/// </summary>
	public HighScore()
	{
		
	}
	
	public HighScore(string name,int score)
	{
		Name=name;
		Score=score;
	}
	
}
