/*
 * Holds one saved game as SaveData writes and reads it: grid size, level, Coint, time, mode flag,
 * search and reset values, the pieces, and a Matrix two larger in each dimension.
 */
using UnityEngine;

public class UserData{

	
	public Piece[,] PokemonPiece;
	public PokePiece[,] PokePiece;
	public int[,] Matrix;
	public UserData(){}
	public UserData(PokePiece[,] pokePiece,int[,] matrix,int row,int col,int level,int coint,int time,bool modeEasy, int searchTime, int resetTime)
	{
		this.PokePiece=pokePiece;
		this.Matrix=matrix;
		this.Row=row;
		this.Col=col;
		this.Level=level;
		this.Coint=coint;
		this.Time=time;
		this.ModeEasy=modeEasy;
		this.SearchTime = searchTime;
		this.ResetTime=resetTime;
	}
	
	public int Row{get;set;}
	public int Col{get;set;}
	public int Level{get;set;}
	public int Coint{get;set;}
	public int Time{get;set;}
	public bool ModeEasy{get;set;}
	/// <summary>
	/// Skin is neither written nor read by SaveData.
	/// </summary>
	public int Skin{get;set;}
	public int SearchTime{get;set;}
	public int ResetTime{get;set;}
}
