using UnityEngine;

// Shared state that the rest of the game, which is not in this project, sets.
public class GameInit : MonoBehaviour {
	[System.NonSerialized]
	public static bool MissionStarted;
	[System.NonSerialized]
	public static bool RaceStarted;
	[System.NonSerialized]
	public static bool inSaloon;
	[System.NonSerialized]
	public static bool ShowMsg;
	[System.NonSerialized]
	public static bool ShowMsgB;
	[System.NonSerialized]
	public static int spawnedEnemies;
	[System.NonSerialized]
	public static int Money;
	[System.NonSerialized]
	public static int decide;
	[System.NonSerialized]
	public static int Wanted;
	[System.NonSerialized]
	public static string MsgTxt;
	[System.NonSerialized]
	public static string MsgTxtB;
}
