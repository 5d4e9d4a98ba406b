/*
 * Each test starts from the same reset: stored settings are cleared, every shared static, held
 * input and ad flag is put back, and the scene is rebuilt. Then Program.Run plays the commands.
 * The checks read positions, static fields, stored ints, or how many times a line such as
 * "Instantiate X(Clone)" or "AudioSource.Play" was printed. Tests run one at a time because the
 * statics and the redirected console are shared.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each feature played through the start's own scene and commands, from an empty store.</summary>
public class GameTests
{
	/// <summary>
	/// Collects everything printed after the scene is rebuilt. Play and Count read it as a whole.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		// Clears both the file and the cached dictionary, so settings saved by an earlier test
		// aren't read.
		PlayerPrefs.DeleteAll();
		SaveLoadScript.noads = 0;
		SaveLoadScript.musicenable = 1;
		GameInit.MissionStarted = GameInit.RaceStarted = GameInit.inSaloon = GameInit.ShowMsg = false;
		GameInit.decide = GameInit.Wanted = GameInit.Money = GameInit.spawnedEnemies = BtnShoot.stratk = 0;
		Time.timeScale = 1;
		Advertisement.isInitialized = false;
		// Input keeps held values in a static dictionary, so a key left pressed by another test
		// would carry over.
		foreach (string input in new[] { "Horizontal", "Vertical", "Jump" })
			Input.Hold(input, 0);
		Program.Build();
		// The output is redirected after Build, so the "Destroy" lines for the previous scene's
		// objects aren't counted.
		Console.SetOut(output);
	}

	string Play(params string[] lines)
	{
		foreach (string line in lines)
			Program.Run(line);
		return output.ToString();
	}

	static Vector3 At(string name) => Program.scene[name].transform.position;

	/// <summary>
	/// Splitting on the text gives one more piece than it has occurrences. For example, "a X b X"
	/// splits into 3 pieces, which means 2 occurrences.
	/// </summary>
	int Count(string text) => output.ToString().Split(text).Length - 1;

	[Fact]
	public void WalkingGoesAlongTheFacingAndAJumpLands()
	{
		// One step first lets every script's Start run before the forward axis is held.
		Play("wait 0.02", "axis Vertical 1", "wait 1");
		Assert.Equal(6, At("Player").z, 1);
		Play("turn Player 90", "wait 1");
		Assert.Equal(6, At("Player").x, 1);
		// The jump is held for 5 steps, then released.
		Play("axis Vertical 0", "button Jump 1", "wait 0.1", "button Jump 0");
		Assert.True(At("Player").y > 0.5f);
		Play("wait 1");
		Assert.Equal(0, At("Player").y);
	}

	[Fact]
	public void NoSteeringInTheAir()
	{
		// The jump is held for one step before forward is pressed. Fifteen airborne steps must
		// leave z at 0.
		Play("wait 0.02", "button Jump 1", "wait 0.02", "button Jump 0", "axis Vertical 1", "wait 0.3");
		Assert.Equal(0, At("Player").z);
	}

	[Fact]
	public void NewGameWritesTheStartingStatsAsWholeNumbers()
	{
		// The stored value must be the whole number 12, not rounded up to 13.
		SaveLoadScript.playrot = 12.7f;
		Play("wait 0.02");
		Assert.True(SaveLoadScript.newGame);
		Assert.Equal(0, PlayerPrefs.GetInt("plmney"));
		Assert.Equal(1, PlayerPrefs.GetInt("guna"));
		Assert.Equal(1997997997, PlayerPrefs.GetInt("gunammoa"));
		Assert.Equal(1, PlayerPrefs.GetInt("actmission"));
		Assert.Equal(12, PlayerPrefs.GetInt("playrot"));
	}

	[Fact]
	public void ContinueLoadsTheStatsAndGmaudioSilencesTheMusic()
	{
		PlayerPrefs.SetInt("plmney", 1234);
		PlayerPrefs.SetInt("actmission", 3);
		PlayerPrefs.SetInt("gmaudio", 0);
		Play("wait 0.5");
		Assert.False(SaveLoadScript.newGame);
		Assert.Equal(1234, SaveLoadScript.plmney);
		Assert.Equal(3, SaveLoadScript.actmission);
		Assert.Equal(0, Count("AudioSource.Play"));
	}

	[Fact]
	public void AnAdShowsOnceAtStartButNotWithNoads()
	{
		Play("wait 2");
		Assert.Equal(1, Count("Advertisement.Show"));
		PlayerPrefs.SetInt("noads", 1);
		// Rebuilding keeps the stored noads, but Advertisement is static, so it is reset by hand.
		// The count staying at 1 means the new scene showed nothing.
		Program.Build();
		Advertisement.isInitialized = false;
		Play("wait 2");
		Assert.Equal(1, Count("Advertisement.Show"));
	}

	[Fact]
	public void NoadsIsReadOnlyWhenASaveExists()
	{
		// Only noads is stored and no save exists, so the ad still shows once.
		PlayerPrefs.SetInt("noads", 1);
		Play("wait 0.5");
		Assert.Equal(1, Count("Advertisement.Show"));
	}

	[Fact]
	public void MusicFollowsTheGameStateWithoutRestartingATrack()
	{
		// Each "wait 0.1" is 5 steps. The last track is bmgSaloon because inSaloon is still true
		// when the race ends.
		Play("wait 0.1", "set GameInit.inSaloon true", "wait 0.1", "set GameInit.MissionStarted true", "wait 0.1",
			"set GameInit.MissionStarted false", "set GameInit.RaceStarted true", "wait 0.1", "set GameInit.RaceStarted false", "wait 0.1");
		Assert.Equal("bmgMain bmgSaloon bmgMission bmgRace bmgSaloon",
			string.Join(" ", output.ToString().Split("AudioSource.Play ", StringSplitOptions.TrimEntries)[1..]));
	}

	[Fact]
	public void TrainRobberyPaysOnceWhenTheEnemiesAreGone()
	{
		Play("wait 0.1", "enter Train");
		Assert.Contains("TRAIN ROBBERY", GameInit.MsgTxt);
		// Time.timeScale of 0 makes deltaTime 0, and the stub loop skips FixedUpdate while it
		// stays 0.
		Assert.Equal(0, Time.timeScale);
		Play("set GameInit.decide 1", "set Time.timeScale 1", "wait 0.3");
		Assert.Equal(200, At("Player").x);
		Assert.True(CamSrc.lockCtrls);
		Assert.Equal(1, Count("Instantiate EnemySpawner(Clone)"));
		Play("wait 4");
		Assert.True(TrainManager.missionStarted);
		Assert.EndsWith("bmgMission", output.ToString().TrimEnd());
		Play("set GameInit.spawnedEnemies 2", "wait 0.02");
		Assert.False(Program.scene["ExitDoor"].activeSelf);
		Play("set GameInit.spawnedEnemies 0", "set TrainManager.missionSuccess true", "wait 1");
		Assert.True(Program.scene["ExitDoor"].activeSelf);
		Assert.Equal(500, GameInit.Money);
		Assert.Equal(1, Count("Instantiate Reward(Clone)"));
		// The flag's yaw follows the camera's: 90 here, within two decimals.
		Play("turn Main Camera 90", "wait 0.02");
		Assert.Equal(90, Program.scene["Flag"].transform.rotation.eulerAngles.y, 2);
	}

	[Fact]
	public void TrainRefusesWhileWanted()
	{
		Play("set GameInit.Wanted 1", "enter Train");
		Assert.Equal("Lose your Wanted level\nto interact", GameInit.MsgTxtB);
		Assert.False(GameInit.ShowMsg);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ADeclinedMissionMovesNobodyAndThePromptWaitsThreeSeconds()
	{
		// After declining, a new "enter" 2.5 s later shows no prompt. At 3.1 s, in the next step,
		// it does.
		Play("enter Train", "set GameInit.decide 2", "set Time.timeScale 1", "set GameInit.ShowMsg false", "wait 2.5", "enter Train");
		Assert.Equal(0, GameInit.decide);
		Assert.Equal(0, At("Player").x);
		Assert.False(GameInit.ShowMsg);
		Play("wait 0.6", "enter Train");
		Assert.True(GameInit.ShowMsg);
	}

	[Fact]
	public void TreasureChestOpensWithShootAndPaysOnce()
	{
		Play("enter Chest", "stay Chest");
		Assert.StartsWith("Press 'Shoot'", GameInit.MsgTxtB);
		Assert.Equal(0, GameInit.Money);
		Play("set BtnShoot.stratk 1", "stay Chest", "stay Chest");
		Assert.Equal(100, GameInit.Money);
		Assert.Equal("Got $100", GameInit.MsgTxtB);
		Assert.Equal(1, Count("Instantiate OpenChest(Clone)"));
		// The stub removes the chest from the engine's list at once, but Program.scene still holds
		// it, so its script can be called directly.
		Assert.Null(GameObject.Find("Chest"));
		// The engine destroys at the frame's end, so a second player collider may still call in.
		Program.scene["Chest"].GetComponent<TreChestScript>().OnTriggerStay(Program.scene["Player"].GetComponent<Collider>());
		Assert.Equal(100, GameInit.Money);
	}

	[Fact]
	public void BillboardTreeFacesAwayFromTheCameraView()
	{
		Play("turn Main Camera 90", "wait 0.02");
		// A camera yaw of 90 gives the tree a yaw of 270, which is 180 degrees further round.
		Assert.Equal(270, Program.scene["Tree"].transform.rotation.eulerAngles.y, 2);
	}
}
