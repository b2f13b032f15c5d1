/*
 * Static holders for the skin chosen in MenuScript and a ShowAdmob flag.
 */
using UnityEngine;

public class SkinMode{
	public static Modeskin Modeskin;
	public static bool ShowAdmob;
	
}

public enum Modeskin { Skin1, Skin2 }
