using UnityEngine;

// Shared state that the rest of the game, which is not in this project, sets.
public class WantedStart : MonoBehaviour {
	[System.NonSerialized]
	public static int tmprewardc;
}
