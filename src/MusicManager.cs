/*
 * Chooses a background track each frame from global game flags and plays it on myAudio; Start
 * disables the component when musicenable is 0, so LateUpdate never runs.
 */
using UnityEngine;

[System.Serializable]
public class MusicManager : MonoBehaviour
{
	public AudioClip bmgMain;
	public AudioClip bmgSaloon;
	public AudioClip bmgMission;
	public AudioClip bmgRace;	
	public AudioSource myAudio;
	
    public void Start()
	{
		if (SaveLoadScript.musicenable == 0)
        { enabled = false; }
    }	
	
	public void LateUpdate ()
	{
	// Branch order sets priority: a GameInit mission beats a race, a train mission or the saloon.
	if (GameInit.MissionStarted)
		{	
			// Only a changed clip restarts playback; otherwise the track would restart every
			// frame.
			if (myAudio.clip != bmgMission)
			{
			myAudio.clip = bmgMission;
			myAudio.Play();
			}	
		}

	else if (GameInit.RaceStarted)
		{	
			if (myAudio.clip != bmgRace)
			{
			myAudio.clip = bmgRace;
			myAudio.Play();
			}	
		}
		
	else if (TrainManager.missionStarted)
		{		
			if (myAudio.clip != bmgMission)
			{
			myAudio.clip = bmgMission;
			myAudio.Play();
			}
		}

		else if (GameInit.inSaloon)
		{		
			if (myAudio.clip != bmgSaloon)
			{
			myAudio.clip = bmgSaloon;
			myAudio.Play();
			}	
		}
		else 
		{
			if (myAudio.clip != bmgMain)
			{
			myAudio.clip = bmgMain;
			myAudio.Play();
			}		
		}

	
	}
 }
