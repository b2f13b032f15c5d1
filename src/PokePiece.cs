/*
 * Plain id-and-position record that SaveData.Load fills for each saved tile.
 */
using UnityEngine;

public class PokePiece {
	public int Id;
	public int X;
	public int Y;
	
	public PokePiece(){}
	public PokePiece(int id,int x,int y)
	{
		this.Id=id;
		this.X=x;
		this.Y=y;
	}
}
