/*
 * Static PlayerPrefs key strings and a default player id, shared so scripts use the same values.
 */
using UnityEngine;

public class PrefCodes
{
	public static string VRMODE = "vrmode";
	public static string HARDMODE = "hardmode";
	public static string NIGHTMODE = "nightmode";
	public static string MUSIC = "music";
	public static string GPGSLOGGED = "GPGS logged";
	public static string USERID = "user id";
	public static string DEFAULTPLAYERID = "-1";
}
