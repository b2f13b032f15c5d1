/*
 * Persists progress and high scores through ES2 as single '|'-separated strings under tags in
 * save.dat and score.dat. Load parses by a running index, so Save and Load must keep the same
 * field order. SaveHighScore bubbles a new score into the static HighScore list for its
 * difficulty, then rewrites the top five of each list. LoadHighScore rebuilds all three lists from
 * that string.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SaveData {
   private static string fileSave = "save.dat";
	private static string fileHighScore = "score.dat"; 
    public static bool HasSave()
    {
        return ES2.Exists(fileSave);
    }

    /// <summary>
    /// Returns true only when score.dat exists and its HighScore tag holds a non-empty string.
    /// </summary>
    public static bool HasScore()
    {
        if (!ES2.Exists(fileHighScore))
        {
            return false;
        }

        string tag = ES2.Load<string>(fileHighScore + "?tag=HighScore");

        if (string.IsNullOrEmpty(tag))
        {
            return false;
        }

        return true;
    }


    public static void DeleteSave()
    {
        ES2.Delete(fileSave);
    }

    /// <summary>
    /// A null data writes nothing. The layout is Row|Col|Level|Coint|Time|ModeEasy|, then Id|X|Y
    /// per piece, then every Matrix cell, then SearchTime|ResetTime with no trailing separator.
    /// With Row 2 and Col 3 that is 6 + 18 + 20 + 2 = 46 fields.
    /// </summary>
    public static void Save(UserData data)
    {
        if (data != null)
        {
            string saveStr = string.Empty;
            saveStr += data.Row + "|";
            saveStr += data.Col + "|";
            saveStr += data.Level + "|";
            saveStr += data.Coint + "|";
            saveStr += data.Time + "|";
			saveStr +=data.ModeEasy + "|";
            
            if (data.PokemonPiece != null)
            {
                // Pieces are written with i over Col outside and j over Row inside, the same
                // nesting Load uses to read them back.
                for (int i = 0; i < data.Col; i++)
                {
                    for (int j = 0; j < data.Row; j++)
                    {
                        saveStr += data.PokemonPiece[i, j].Id + "|";
                        saveStr += data.PokemonPiece[i, j].X + "|";
                        saveStr += data.PokemonPiece[i, j].Y + "|";
						
                    }
                }
            }
            if (data.Matrix != null)
            {
                // Matrix is Col + 2 by Row + 2, one cell larger on every side than the piece grid.
                for (int i = 0; i < data.Col + 2; i++)
                {
                    for (int j = 0; j < data.Row + 2; j++)
                    {
                        saveStr += data.Matrix[i, j] + "|";
                    }
                }
            }
			saveStr += data.SearchTime+"|";
			saveStr+= data.ResetTime;
            ES2.Save(saveStr, fileSave + "?tag=userData");
        }
    }

    /// <summary>
    /// Returns null when no save file exists. Otherwise it parses fields in exactly Save's order,
    /// advancing index once per token.
    /// </summary>
    public static UserData Load()
    {
        if (ES2.Exists(fileSave))
        {
            UserData data = new UserData();
            string tag = ES2.Load<string>(fileSave + "?tag=userData");
            string[] list = tag.Split( new char[] { '|' });
            int index = 0;
            data.Row = int.Parse(list[index++]);
            data.Col = int.Parse(list[index++]);
            data.Level = int.Parse(list[index++]);
            data.Coint = int.Parse(list[index++]);
            data.Time = int.Parse(list[index++]);
			data.ModeEasy = bool.Parse(list[index++]);
			
            data.PokePiece = new PokePiece[data.Col, data.Row];
            for (int i = 0; i < data.Col; i++)
            {
                for (int j = 0; j < data.Row; j++)
                {
                    data.PokePiece[i, j] = new PokePiece();
                    data.PokePiece[i, j].Id = int.Parse(list[index++]);
                    data.PokePiece[i, j].X = int.Parse(list[index++]);
                    data.PokePiece[i, j].Y = int.Parse(list[index++]);
                }
            }
            
            data.Matrix = new int[data.Col + 2, data.Row + 2];
            for (int i = 0; i < data.Col + 2; i++)
            {
                for (int j = 0; j < data.Row + 2; j++)
                {
                    data.Matrix[i, j] = int.Parse(list[index++]);
                }
            }
			// The last two fields are read only if present, so a string ending after the Matrix
			// cells leaves SearchTime and ResetTime at 0.
			if(index<list.Length)
			{
            data.SearchTime = int.Parse(list[index]);
			}
			index++;
			if(index<list.Length)
			{
            data.ResetTime = int.Parse(list[index]);
			}
            return data;
        }
        return null;
    }

	public static void SaveHighScore(HighScore data,bool isEasy)
	{
		if(HighScore.lstHighScoreEasy == null)
		{
			HighScore.lstHighScoreEasy = new List<HighScore>();
		}
		if(HighScore.lstHighScoreNomal == null)
		{
			HighScore.lstHighScoreNomal = new List<HighScore>();
		}
		if(HighScore.lstHighScoreHard == null)
		{
			HighScore.lstHighScoreHard = new List<HighScore>();
		}
		
		// isEasy selects the easy list. Otherwise GameMode.Mode chooses Nomal or Hard, and any
		// other mode adds the entry nowhere, though all lists are still saved.
		if(isEasy == true)
		{
			HighScore.lstHighScoreEasy.Add(data);
			// One backward pass moves the new last entry up while it strictly beats its neighbour.
			// For 90, 50, 30 plus 70 it becomes 90, 50, 70, 30, then 90, 70, 50, 30, and stops at
			// 90. Ties stay below earlier entries.
			for(int i=HighScore.lstHighScoreEasy.Count-1; i>0; i--)
			{
				if(HighScore.lstHighScoreEasy[i].Score > HighScore.lstHighScoreEasy[i-1].Score)
				{
					// Name and Score values are swapped between existing objects rather than the
					// objects themselves, so the HighScore passed in can end up holding another
					// entry's values.
					int savedScore = HighScore.lstHighScoreEasy[i].Score;
					HighScore.lstHighScoreEasy[i].Score = HighScore.lstHighScoreEasy[i-1].Score;
					HighScore.lstHighScoreEasy[i-1].Score = savedScore;
					
					string savedName = HighScore.lstHighScoreEasy[i].Name;
					HighScore.lstHighScoreEasy[i].Name = HighScore.lstHighScoreEasy[i-1].Name;
					HighScore.lstHighScoreEasy[i-1].Name = savedName;
				}
			}
		}
		else
		{
			if(GameMode.Mode == Mode.Nomal)
			{
				HighScore.lstHighScoreNomal.Add(data);
				for(int i=HighScore.lstHighScoreNomal.Count-1; i>0; i--)
				{
					if(HighScore.lstHighScoreNomal[i].Score > HighScore.lstHighScoreNomal[i-1].Score)
					{
						int savedScore = HighScore.lstHighScoreNomal[i].Score;
						HighScore.lstHighScoreNomal[i].Score = HighScore.lstHighScoreNomal[i-1].Score;
						HighScore.lstHighScoreNomal[i-1].Score = savedScore;
						
						string savedName = HighScore.lstHighScoreNomal[i].Name;
						HighScore.lstHighScoreNomal[i].Name = HighScore.lstHighScoreNomal[i-1].Name;
						HighScore.lstHighScoreNomal[i-1].Name = savedName;
					}
				}
			}
			else
			{
			if(GameMode.Mode == Mode.Hard)
			{
			  HighScore.lstHighScoreHard.Add(data);
			  for(int i=HighScore.lstHighScoreHard.Count-1; i>0; i--)
			  {
				if(HighScore.lstHighScoreHard[i].Score > HighScore.lstHighScoreHard[i-1].Score)
				{
					int savedScore = HighScore.lstHighScoreHard[i].Score;
					HighScore.lstHighScoreHard[i].Score = HighScore.lstHighScoreHard[i-1].Score;
					HighScore.lstHighScoreHard[i-1].Score = savedScore;
					
					string savedName = HighScore.lstHighScoreHard[i].Name;
					HighScore.lstHighScoreHard[i].Name = HighScore.lstHighScoreHard[i-1].Name;
					HighScore.lstHighScoreHard[i-1].Name = savedName;
				}
					}
				}
			}
		}
		
		
		// Each list is written as its count capped at 5 followed by Name|Score pairs, in the order
		// easy, normal, hard. Seven easy entries write 5 and the first five pairs; the in-memory
		// lists are not trimmed.
		string saveStr = string.Empty;
		if(HighScore.lstHighScoreEasy != null)
		{
			saveStr += (HighScore.lstHighScoreEasy.Count< 5 ? HighScore.lstHighScoreEasy.Count :5)+"|";
			for(int i=0;i<(HighScore.lstHighScoreEasy.Count< 5 ? HighScore.lstHighScoreEasy.Count :5);i++)
			{
				saveStr += HighScore.lstHighScoreEasy[i].Name + "|";
                 saveStr += HighScore.lstHighScoreEasy[i].Score + "|";
			}
		}
		
		if(HighScore.lstHighScoreNomal != null)
		{
			saveStr += (HighScore.lstHighScoreNomal.Count<5 ? HighScore.lstHighScoreNomal.Count : 5) +"|";
			for(int i=0;i<(HighScore.lstHighScoreNomal.Count<5 ? HighScore.lstHighScoreNomal.Count : 5); i++)
			{
			   saveStr += HighScore.lstHighScoreNomal[i].Name + "|";
               saveStr += HighScore.lstHighScoreNomal[i].Score + "|";
			}
		}
		if(HighScore.lstHighScoreHard != null)
		{
			saveStr += (HighScore.lstHighScoreHard.Count < 5 ? HighScore.lstHighScoreHard.Count :5)+"|";
			for(int i=0;i<(HighScore.lstHighScoreHard.Count < 5 ? HighScore.lstHighScoreHard.Count :5); i++)
			{
				saveStr += HighScore.lstHighScoreHard[i].Name + "|";
                 saveStr += HighScore.lstHighScoreHard[i].Score + "|";
			}
		}
		
		if(saveStr != string.Empty)
		{
			ES2.Save(saveStr,fileHighScore + "?tag=HighScore");
		}
	}
	
	/// <summary>
	/// Always starts from three empty lists, so without score.dat all lists stay empty and unsaved
	/// in-memory entries are dropped.
	/// </summary>
	public static void LoadHighScore(){
		
		HighScore.lstHighScoreEasy = new List<HighScore>();
		HighScore.lstHighScoreHard = new List<HighScore>();
		HighScore.lstHighScoreNomal = new List<HighScore>();
		
		if(ES2.Exists(fileHighScore))
		{
			string tag = ES2.Load<string>(fileHighScore + "?tag=HighScore");
			string[] saveArray = tag.Split(new char[]{'|'});
			
			int index = 0;
			
			// Sections are read in the order SaveHighScore writes them: a count, then that many
			// name and score pairs, for easy, normal and hard. A name containing '|' would split
			// into extra tokens and shift every later field.
			int EasyLength = int.Parse(saveArray[index]);
			index++;
			if(EasyLength > 0)
			{
			    for(int i=0;i<EasyLength;i++)
			   {
					HighScore scoreE = new HighScore();
					scoreE.Name=saveArray[index];
					index++;
					scoreE.Score = int.Parse(saveArray[index]);
					index++;
					HighScore.lstHighScoreEasy.Add(scoreE);
				}
			}
			
			int NomalLength = int.Parse(saveArray[index]);
			index++;
			if(NomalLength > 0)
			{
				for(int i=0; i<NomalLength; i++)
				{
					HighScore scoreN = new HighScore();
					scoreN.Name = saveArray[index];
					index++;
					scoreN.Score = int.Parse(saveArray[index]);
					index++;
					HighScore.lstHighScoreNomal.Add(scoreN);
				}
			}
			
			int HardLength = int.Parse(saveArray[index]);
			index++;
			if(HardLength > 0)
			{
				for(int i=0; i<HardLength; i++)
				{
					HighScore scoreH = new HighScore();
					scoreH.Name = saveArray[index];
					index++;
					scoreH.Score = int.Parse(saveArray[index]);
					index++;
					HighScore.lstHighScoreHard.Add(scoreH);
				}
			}
		}
	}
}
