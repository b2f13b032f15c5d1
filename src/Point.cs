/*
 * Mutable integer coordinate pair; as a struct it is copied on assignment, so setters change only
 * that copy.
 */
using UnityEngine;

public struct Point{
	
	private int x;
	private int y;

	public Point(int x, int y)
	{
		this.x = x;
		this.y = y;
	}
	
	public int X
	{
		get
		{
			return this.x;
		}
		set
		{
			this.x=value;
		}
	}
		
	public int Y
	{
		get
		{
			return this.y;
		}
		set
		{
			this.y=value;
		}
	}
	
}
