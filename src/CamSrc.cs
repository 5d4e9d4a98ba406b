using UnityEngine;

// Shared state that the rest of the game, which is not in this project, sets.
public class CamSrc : MonoBehaviour {
	[System.NonSerialized]
	public static bool PlinCar;
	[System.NonSerialized]
	public static bool lockCtrls;
}
