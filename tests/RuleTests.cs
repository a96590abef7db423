/*
 * Checks the game's progression, star, level, task, crash, purchase and store rules, either by
 * calling LevelSelection against the static UIController fields or by scripting play through
 * HostTest with text commands such as tap, wait, enter, hit and hold. Progress lives in
 * PlayerPrefs keys, so each test writes the keys it needs before it navigates. Results are read
 * back from PlayerPrefs, from which objects are active, from label text and from the audio lines
 * that Play returns.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : HostTest
{
	[Fact]
	public void UnlocksStopAtTheLastLevelNeverGoDownAndStarsAreKeptPerMission()
	{
		// Unlocking keeps the highest selected level. After level 10 a later call with 3 still
		// leaves 10, and only Mission2's key is written.
		UIController.SelectedMissionMode = 2;
		UIController.SelectedLevel = 10;
		LevelSelection.SetTotalUnlockLevels();
		Assert.Equal(10, PlayerPrefs.GetInt("UnlockedLevels_Mission2"));
		UIController.SelectedLevel = 3;
		LevelSelection.SetTotalUnlockLevels();
		Assert.Equal(10, PlayerPrefs.GetInt("UnlockedLevels_Mission2"));
		Assert.False(PlayerPrefs.HasKey("UnlockedLevels_Mission1"));

		// Stars are stored per mission and level: 2 stars for mission 2 level 3 read back as 2,
		// while mission 1 level 3, never set, reads 0.
		LevelSelection.SetTotalStarsInEachLevel(2);
		Assert.Equal(2, LevelSelection.GetTotalStarsInEachLevel(3));
		UIController.SelectedMissionMode = 1;
		Assert.Equal(0, LevelSelection.GetTotalStarsInEachLevel(3));
	}

	/// <summary>
	/// Rows: a saved 3 is kept, a saved 1 rises to 2, and a run with a death starting from 0 earns
	/// only 1.
	/// </summary>
	[Theory]
	[InlineData(3, false, 3)]
	[InlineData(1, false, 2)]
	[InlineData(0, true, 1)]
	public void SavedStarsOnlyGoUpAndADeathCostsTheNoDeathStar(int saved, bool died, int expected)
	{
		Launch();
		UIController.LevelStar = 4;
		PlayerPrefs.SetInt("Stars_Mission1_Level1", saved);
		Play("tap Play");
		if (died) Play("hit Heli0 Hurdle", "wait 3", "tap Replay");
		Play("enter Heli0 FinalDestination", "wait 8");
		Assert.True(Active("LevelComplete"));
		Assert.Equal(expected, LevelSelection.GetTotalStarsInEachLevel(1));
	}

	/// <summary>
	/// Each mission adds ten to the level number: mission 2 level 3 opens Level13, and mission 3
	/// level 10 opens Level30.
	/// </summary>
	[Theory]
	[InlineData(1, 2, "Level2")]
	[InlineData(2, 3, "Level13")]
	[InlineData(3, 10, "Level30")]
	public void MissionModeAndLevelPickTheLevelOfThePlayScene(int mode, int level, string expected)
	{
		ToMenu();
		PlayerPrefs.SetInt("UnlockedLevels_Mission" + mode, level);
		Play("tap Mission" + mode, "tap Level" + level, "tap Continue");
		Assert.True(Active(expected));
		// The task object carries the same number, taken from the level name after "Level".
		Assert.True(Active("Task1_" + expected.Substring(5)));
	}

	/// <summary>
	/// Starting from Vehicle0, Left wraps to Vehicle3, and Left then Right returns to Vehicle0. The
	/// shown index is saved as SelectedVehicle.
	/// </summary>
	[Theory]
	[InlineData(new[] { "Left" }, "Vehicle3")]
	[InlineData(new[] { "Left", "Right" }, "Vehicle0")]
	public void VehicleArrowsWrapAroundBothWays(string[] arrows, string shown)
	{
		ToMenu();
		Play("tap Mission1", "tap Level1");
		foreach (string arrow in arrows) Play("tap " + arrow);
		Assert.True(Active(shown));
		Assert.Equal(shown.Substring(7), PlayerPrefs.GetInt("SelectedVehicle").ToString());
	}

	[Fact]
	public void TheLastLuckyLevelStaysOnceClaimed()
	{
		ToMenu();
		// With lucky slots 0 and 1 claimed, slot 2 is offered on level 5. Collecting sets its
		// status to 1 and keeps the text on level 5.
		PlayerPrefs.SetInt("luckyLevelStatus0", 1);
		PlayerPrefs.SetInt("luckyLevelStatus1", 1);
		PlayerPrefs.SetInt("UnlockedLevels_Mission1", 5);
		Play("tap Mission1", "tap Level5", "tap Continue", "tap Buttons", "enter Heli0 FinalDestination_5", "wait 8");
		Assert.Equal("on Level: 5", Text("BonusText"));
		Play("tap BonusBtn", "tap Collect");
		Assert.Equal("On Level: 5", Text("BonusText"));
		Assert.Equal(1, PlayerPrefs.GetInt("luckyLevelStatus2"));
	}

	[Fact]
	public void TaskCountingEndsAllTasksAtTotalNoTask()
	{
		// Each yellow ring ends one task. After the second, both task panels hide and the
		// helicopter is no longer kinematic.
		FirstFlight();
		Play("enter Heli0 YellowRing_Lifter", "wait 10");
		Assert.True(Active("Task2"));
		Play("enter Heli0 YellowRing_Oil", "wait 10");
		Assert.False(Active("Task1"));
		Assert.False(Active("Task2"));
		Assert.False(Get<Rigidbody>("Heli0").isKinematic);
	}

	[Fact]
	public void CrashPopUpBackEndsTheGameAndRestoresSound()
	{
		FirstFlight();
		// The crash popup appears between 4.9 and 5.1 seconds after the hit and pauses audio.
		Play("enter Heli0 Hurdle", "wait 4.9");
		Assert.False(Active("CrashPopUp"));
		Play("wait 0.2");
		Assert.True(Active("CrashPopUp"));
		Assert.True(AudioListener.pause);
		// Backing out plays the game-over sound, shows GameOver and unpauses audio at full volume.
		Assert.Contains("audio: gameOverSound", Play("tap CrashBack"));
		Assert.False(Active("CrashPopUp"));
		Assert.True(Active("GameOver"));
		Assert.False(AudioListener.pause);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void WatchingTheVideoLetsThePlayerFlyOn()
	{
		FirstFlight();
		Play("enter Heli0 Hurdle", "wait 5.1", "tap WatchVideo");
		Assert.False(Active("CrashPopUp"));
		Assert.False(Active("Crashed"));
		Assert.True(Active("VehiclesBtn"));
		Assert.Contains("audio: starsSound", Play("enter Heli0 Star"));
		Play("hold Up", "wait 3");
		Assert.True(Position("Heli0").y > 1);
		Assert.False(Active("GameOver"));
	}

	[Fact]
	public void RingTaskDwellMustLastOverTwoSecondsWithoutLeaving()
	{
		FirstFlight();
		Play("enter Heli0 YellowRing_Lifter", "wait 10", "enter Heli0 RingTask", "wait 1.5", "exit Heli0 RingTask");
		Assert.True(Active("RingMarker"));
		Play("enter Heli0 RingTask", "wait 1.5");
		Assert.True(Active("RingCrowd"));
		Assert.True(Active("Task2"));
	}

	[Fact]
	public void PurchasePopUpConfirmsOrWarnsAsItsCallerSetsIt()
	{
		ToMenu();
		Play("tap Mission1", "tap Level1", "tap Right");
		PurchasingPopUp popUp = Get<PurchasingPopUp>("PurchasePopUp");
		// Both flags are set before SetActive so the popup shows them. isPurchase true gives
		// Confirmation with Yes, and false gives Warning with GoToStore.
		popUp.isPurchase = true;
		popUp.PurchasingType = true;
		popUp.gameObject.SetActive(true);
		Assert.Equal("Confirmation", Text("PurchaseTitle"));
		Assert.False(Active("GoToStore"));
		Play("tap Yes");
		Assert.False(Active("PurchasePopUp"));
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle_1"));

		popUp.isPurchase = false;
		popUp.gameObject.SetActive(true);
		Assert.Equal("Warning", Text("PurchaseTitle"));
		Assert.False(Active("Yes"));
		Play("tap GoToStore");
		Assert.True(Active("VehicleStore"));
	}

	[Fact]
	public void UnpaidPurchasesCreditNothing()
	{
		ToMenu();
		// Every paid path is opened without completing a payment, so no cash, ad removal or
		// vehicle is credited.
		Play("tap OpenStore", "tap Pack3", "tap Back", "tap RemoveAds", "tap Mission1", "tap Level1", "tap Right", "tap Buy");
		Assert.Equal(0, Constants.GetTotalCash());
		Assert.False(PlayerPrefs.HasKey("RemoveAds"));
		Assert.Equal(0, PlayerPrefs.GetInt("Vehicle_1"));
		Assert.False(Get<Button>("Continue").interactable);
	}
}
