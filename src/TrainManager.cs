/*
 * Runs a train robbery mission from a trigger zone. Entering on foot when nothing else is active
 * pauses time and shows a prompt. On acceptance, checkyesno saves the player's pose, moves them to
 * DoorLocation and spawns enemies, and delayMissionStart later sets missionStarted. LateUpdate
 * then shows the exit door once GameInit.spawnedEnemies drops below one, and pays tmpreward when
 * missionSuccess is set.
 */
using UnityEngine;
using System.Collections;

public class TrainManager : MonoBehaviour {
	public GameObject exitDoor;
	public GameObject DoorLocation;
	[System.NonSerialized]
	public static bool missionSuccess = false;
	public GameObject enemySpawner;
	public Vector3 enemySpawnerPos;
	public int tmpreward = 500;
	public GameObject fadeScreen;
	public GameObject RewardPref;
	[System.NonSerialized]
	public static bool missionStarted = false;
	bool entered = false;
	GameObject player;
	public GameObject tmpflag;
	// Use this for initialization
	void Start () {
		// Static fields outlive scene reloads, so both flags are cleared here to keep earlier
		// mission state from carrying over.
		missionStarted = false;
		missionSuccess = false;
	}
	
	void LateUpdate () {
		// Matches the flag's yaw to the camera so it turns with the view, keeping its own x and z
		// tilt.
		tmpflag.transform.rotation = Quaternion.Euler(
			tmpflag.transform.rotation.eulerAngles.x,
			Camera.main.transform.rotation.eulerAngles.y,
			tmpflag.transform.rotation.eulerAngles.z);
		
		// The else belongs to the inner if, so the door is hidden only while a mission runs and
		// enemies remain; outside a mission it is left as it is.
		if(missionStarted)
		if(GameInit.spawnedEnemies < 1)
		{
			exitDoor.SetActive(true);
			if(missionSuccess == true)
			{
				// Paid only once, because both flags are cleared right after, so later frames skip
				// this block.
				GameInit.Money += tmpreward;
				WantedStart.tmprewardc = tmpreward;
				Instantiate(RewardPref, new Vector3(0.5f,0.7f,500), Quaternion.identity);
				missionStarted = false;
				missionSuccess = false;
			}
		}else{
			exitDoor.SetActive(false);
		}
	}
	
	void OnTriggerEnter(Collider otherObj) 
	{
		if (otherObj.tag == "Player" && CamSrc.PlinCar == false && entered == false && GameInit.MissionStarted == false && GameInit.RaceStarted == false && GameInit.Wanted == 0  && missionStarted == false && GameInit.ShowMsg == false && GameInit.decide == 0)
		{
			player = otherObj.gameObject;
			entered = true;
			// Disabling the collider and setting entered stop the prompt from retriggering;
			// retriggerDelay restores both.
			GetComponent<Collider>().enabled = false;
			StartCoroutine(retriggerDelay());
			StartCoroutine(checkyesno());
			// The coroutines just started stall while paused, since WaitForSeconds counts scaled
			// time; they resume once time runs again.
			Time.timeScale = 0;
			GameInit.ShowMsg = true;
			GameInit.MsgTxt = "TRAIN ROBBERY\n\nDefeat all the enemies\non the train\n\n Reward: $500\n\nAccept this mission?";
		}
		if (otherObj.tag == "Player" && CamSrc.PlinCar == false && entered == false && GameInit.MissionStarted == false && GameInit.Wanted > 0)
		{
			GameInit.MsgTxtB = "Lose your Wanted level\nto interact";
			GameInit.ShowMsgB = true;
		}
	}
	
	
	IEnumerator retriggerDelay() {
		yield return new WaitForSeconds(3);
		GetComponent<Collider>().enabled = true;
		entered = false;
	}
	
	IEnumerator checkyesno() {
		yield return new WaitForSeconds(0.2f);
		// A value of 1 means accepted and 2 declined; any other value leaves the choice untouched.
		if(GameInit.decide == 1){
			// The saved position is offset 10 units along x from where the player stood.
			SaveLoadScript.playrposx = player.transform.position.x+10;
			SaveLoadScript.playrposy = player.transform.position.y;
			SaveLoadScript.playrposz = player.transform.position.z;
			SaveLoadScript.playrot = player.transform.rotation.eulerAngles.y;
			player.transform.position = DoorLocation.transform.position;
			player.transform.rotation = Quaternion.Euler(
				player.transform.rotation.eulerAngles.x,
				DoorLocation.transform.rotation.eulerAngles.y,
				player.transform.rotation.eulerAngles.z);
			Instantiate(enemySpawner, enemySpawnerPos, Quaternion.identity);
			exitDoor.SetActive(false);
			CamSrc.lockCtrls = true;
			Instantiate(fadeScreen, Vector3.zero, Quaternion.identity);
			GameInit.decide = 0;
			GameInit.MsgTxtB = "Defeat all the <color=red>enemies</color>\non the train";
			GameInit.ShowMsgB = true;
			StartCoroutine(delayMissionStart());
		}
		if(GameInit.decide == 2){
			GameInit.decide = 0;
		}
	}
	
	/// <summary>
	/// Gives the fade and enemy spawn four seconds before LateUpdate starts checking the enemy
	/// count.
	/// </summary>
	IEnumerator delayMissionStart() {
		yield return new WaitForSeconds(4);
		missionStarted = true;
	}
}
