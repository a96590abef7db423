/*
 * Plays every job of the game end to end through helpers inherited from HostTest. Launch, ToMenu
 * or FirstFlight bring the game to a starting point. Play runs script steps (tap, wait, hold and
 * lift, drag and release, tilt, enter, exit, hit) and returns what was logged meanwhile, and Find,
 * Active, Text, Get and Position read objects by name. Saved values go through PlayerPrefs and
 * Constants, and statics such as UIController.SelectedLevel are read straight after the steps that
 * set them. Many asserts search the log for lines printed along the way, such as "url:", "ads:"
 * and "audio:".
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of the game, played through the host as a player would.</summary>
public class JobTests : HostTest
{
	/// <summary>
	/// A first launch must skip the menu: with a fresh temp file for saved values, Play goes
	/// straight to Level1 of mission 1 and the control setting reads buttons. Engine.Reset then
	/// clears the running game, but the same file is launched again, so the values saved on the
	/// first run now send Play to MainMenu.
	/// </summary>
	[Fact]
	public void SplashSendsTheFirstLaunchToPlayAndLaterOnesToTheMenu()
	{
		string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Launch(file);
		Assert.Equal("buttons", Constants.GetVehicleControl());
		Play("tap Play");
		Assert.Equal("GamePlay", Engine.ActiveScene);
		Assert.Equal(1, UIController.SelectedMissionMode);
		Assert.True(Active("Level1"));

		Engine.Reset();
		Launch(file);
		Play("tap Play");
		// The file is deleted before the last assert, so a failing check there still leaves no
		// temp file behind.
		File.Delete(file);
		Assert.Equal("MainMenu", Engine.ActiveScene);
	}

	/// <summary>
	/// Setting FirstTime to 1 before Play takes the later-launch path to the menu. There the saved
	/// 250 cash and 40 score must show and the menu music must be playing.
	/// </summary>
	[Fact]
	public void MenuShowsCashAndScoreAndOpensItsPanels()
	{
		Launch();
		PlayerPrefs.SetInt("FirstTime", 1);
		Constants.AddTotalCash(250);
		Constants.AddTotalScore(40);
		Play("tap Play");
		Assert.Equal("250", Text("TotalCash"));
		Assert.Equal("40", Text("TotalScore"));
		AudioSource music = Get<SoundController>("SoundController").musicSource;
		Assert.True(music.isPlaying && music.clip.name == "menuMusic");

		Play("tap MoreGame");
		Assert.True(Active("MoreGames"));
		Play("tap CloseMoreGames");
		Assert.False(Active("MoreGames"));
		// These three taps are checked only through the log: the store address built from
		// Application.identifier and the ad hooks for the exit and settings screens.
		string log = Play("tap RateUs", "tap Exit", "tap Settings");
		Assert.Contains("url: https://play.google.com/store/apps/details?id=" + Application.identifier, log);
		Assert.Contains("ads: OnExitScreen", log);
		Assert.Contains("ads: OnSettingsScreen", log);

		// While FreeCash is open, OpenStore must not open the store. One Close then leaves no
		// FreeCash(Clone), so the second FreeCash tap made no second copy.
		Play("tap FreeCash", "tap FreeCash", "tap OpenStore");
		Assert.Null(Find("Store(Clone)"));
		Play("tap Close");
		Assert.Null(Find("FreeCash(Clone)"));
		Play("tap OpenStore");
		Assert.True(Active("Store(Clone)"));
	}

	/// <summary>
	/// UnlockedLevels_Mission2 at 3 leaves Lock3 hidden and Lock4 shown. After the 1 s wait the
	/// mission panel has slid to x = -1000. The locked Level4 must not open vehicle selection,
	/// while Level3 does and records mission 2, level 3.
	/// </summary>
	[Fact]
	public void MissionModeShowsLocksAndAnUnlockedLevelOpensVehicles()
	{
		ToMenu();
		PlayerPrefs.SetInt("UnlockedLevels_Mission2", 3);
		Play("tap Mission2", "wait 1");
		Assert.Equal(-1000, Find("MissionModes").transform.localPosition.x, 1);
		Assert.False(Active("Lock3"));
		Assert.True(Active("Lock4"));

		Play("tap Level4");
		Assert.False(Active("VehicleSelection"));
		Play("tap Level3");
		Assert.True(Active("VehicleSelection"));
		Assert.Equal(2, UIController.SelectedMissionMode);
		Assert.Equal(3, UIController.SelectedLevel);
	}

	/// <summary>
	/// Vehicle_2 marks vehicle 2 as owned, but vehicle 1 is not. One Right from vehicle 0 shows
	/// vehicle 1 with the centre lock, a Buy button, the price 1.99$ and a Continue that only logs
	/// that it is not interactable.
	/// </summary>
	[Fact]
	public void VehicleSelectionShowsLocksPricesColoursAndStartsThePlay()
	{
		ToMenu();
		PlayerPrefs.SetInt("Vehicle_2", 1);
		Play("tap Mission1", "tap Level1", "tap VehiclesBack");
		Assert.False(Active("VehicleSelection"));
		Assert.True(Active("MenuCamera"));

		string log = Play("tap Level1", "tap Right", "wait 4");
		Assert.True(Active("Vehicle1") && Active("Stats1") && Active("CenterLock") && Active("Buy"));
		Assert.False(Active("Vehicle0"));
		Assert.Equal("1.99$", Text("Price"));
		Assert.Contains("Continue is not interactable", Play("tap Continue"));
		Assert.Contains("ads: HideBanner", log);
		// The 4 s wait on the selection screen must log no "couldn't be called" line.
		Assert.DoesNotContain("couldn't be called", log);

		// Names run one above the indices: vehicle 2 with colour 1 puts Heli3Color2 on Body2 and
		// stores colour 1.
		Play("tap Pick2", "tap Color1");
		Assert.True(Active("Vehicle2"));
		Assert.False(Active("CenterLock"));
		Assert.Equal("Heli3Color2", Get<MeshRenderer>("Body2").material.name);
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedVehicleColor"));

		Play("tap Continue");
		Assert.Equal("GamePlay", Engine.ActiveScene);
		Assert.True(Active("Heli2"));
	}

	/// <summary>
	/// With paid set, the purchases complete. The three gold packs bring the balance to 2300, and
	/// RemoveAds is stored as the string "true". Buy on vehicle 1 then stores Vehicle_1 = 1, hides
	/// Buy and enables Continue.
	/// </summary>
	[Fact]
	public void PaidPurchasesCreditGoldRemoveAdsAndUnlockTheVehicle()
	{
		ToMenu();
		AdsManager.Instance.paid = true;
		Play("tap OpenStore", "tap Pack1", "tap Pack2", "tap Pack3", "tap Back", "tap RemoveAds");
		Assert.Equal(2300, Constants.GetTotalCash());
		Assert.Equal("true", PlayerPrefs.GetString("RemoveAds"));

		Play("tap Mission1", "tap Level1", "tap Right", "tap Buy");
		Assert.Equal(1, PlayerPrefs.GetInt("Vehicle_1"));
		Assert.True(Get<Button>("Continue").interactable);
		Assert.False(Active("Buy"));
	}

	/// <summary>
	/// After 0.2 s the menu store is still rising toward y = 0 (somewhere between -799 and -1), and
	/// by 1.2 s it rests at 0. Back destroys this clone. In play, the pause menu's Store is a scene
	/// object, so Back only hides it and Find still sees it.
	/// </summary>
	[Fact]
	public void StoreSlidesInAndBackClosesIt()
	{
		ToMenu();
		Play("tap OpenStore", "wait 0.2");
		float y = Find("Store(Clone)").transform.localPosition.y;
		Assert.InRange(y, -799, -1);
		Play("wait 1");
		Assert.Equal(0, Find("Store(Clone)").transform.localPosition.y, 3);
		Play("tap Back");
		Assert.Null(Find("Store(Clone)"));

		Play("tap Mission1", "tap Level1", "tap Continue", "tap Pause", "tap OpenStore");
		Assert.True(Active("Store"));
		Play("tap Back");
		Assert.False(Active("Store"));
		Assert.NotNull(Find("Store"));
	}

	/// <summary>
	/// The chosen Level2 and vehicle 2 must carry into the play scene: only Heli2 and Level2 are
	/// active and the camera follows Heli2. The scenery uses zero-based index 1: Sky2, the second
	/// light colour, intensity 0.5, and the Ground2 and Tree2 textures.
	/// </summary>
	[Fact]
	public void PlaySceneSetsUpTheChosenVehicleLevelAndScenery()
	{
		ToMenu();
		PlayerPrefs.SetInt("Vehicle_2", 1);
		PlayerPrefs.SetInt("UnlockedLevels_Mission1", 2);
		Play("tap Mission1", "tap Level2", "tap Pick2", "tap Continue");
		Assert.True(Active("Heli2"));
		Assert.False(Active("Heli0"));
		Assert.Same(Find("Heli2").transform, Get<FollowTargetCamera>("MainCamera").Target);
		Assert.True(Active("Level2"));
		Assert.False(Active("Level1"));
		Assert.Equal("Sky2", Get<Skybox>("MainCamera").material.name);
		LevelManager manager = Get<LevelManager>("LevelManager");
		Assert.Equal(manager.lightColorList[1], Get<Light>("Light").color);
		Assert.Equal(0.5f, Get<Light>("Light").intensity);
		Assert.Equal("Ground2", manager.ground_mat.mainTexture.name);
		Assert.Equal("Tree2", manager.tree_mat.mainTexture.name);
	}

	/// <summary>
	/// The level clock starts at 100, so after 10 s it reads 90. Waiting 95 s more runs it 5 s past
	/// zero. The single "i am game over" match shows the game-over path fired once, not once per
	/// frame after.
	/// </summary>
	[Fact]
	public void LevelTimerCountsDownAndEndsTheGameOnce()
	{
		FirstFlight();
		Play("wait 10");
		Assert.Equal("Time Left:90", Text("TimeLeft"));
		Assert.True(Active("Task1"));
		Assert.False(Active("Task2"));

		string log = Play("wait 95");
		Assert.True(Active("GameOver"));
		Assert.Single(Regex.Matches(log, "i am game over"));
	}

	/// <summary>
	/// Holding Up for 3 s must lift the helicopter off the ground. The main rotor must then turn at
	/// 80 times the engine force, the tail rotor at 40 times, and the sound pitch at a fortieth,
	/// all to three decimals.
	/// </summary>
	[Fact]
	public void FlightControlsDriveRotorsLiftTurnAndTheCameraFollows()
	{
		FirstFlight();
		HelicopterController heli = Get<HelicopterController>("Heli0");
		Play("hold Up", "wait 3", "lift Up");
		Assert.False(heli.IsOnGround);
		Assert.Equal(heli.EngineForce * 80, heli.MainRotorController.RotarSpeed, 3);
		Assert.Equal(heli.EngineForce * 40, heli.SubRotorController.RotarSpeed, 3);
		Assert.Equal(heli.EngineForce / 40, heli.HelicopterSound.pitch, 3);
		Assert.True(Position("Heli0").y > 1);
		float force = heli.EngineForce;
		// Forward must move the helicopter along +z, and Down must lower the engine force below
		// its value after the climb.
		Play("hold Forward", "wait 1", "lift Forward");
		Assert.True(Position("Heli0").z > 1);
		Play("hold Down", "wait 0.5", "lift Down");
		Assert.True(heli.EngineForce < force);

		// A right turn must leave a yaw between 1 and 180 degrees, with the camera still within 3
		// units of the helicopter.
		Play("hold RightTurn", "wait 1", "lift RightTurn");
		Assert.InRange(Find("Heli0").transform.eulerAngles.y, 1, 180);
		Assert.True((Position("MainCamera") - Position("Heli0")).magnitude < 3);

		// Switching to joystick mid-flight through the pause settings and dragging 20 upward must
		// give a positive hMove.y.
		Play("tap Pause", "tap Settings", "tap Joystick", "tap Resume", "wait 1", "drag 0 20", "wait 0.3", "release");
		Assert.Equal(ControlMode.joystick, heli.controlMode);
		Assert.True(heli.hMove.y > 0);

		// In tilt mode with the tilt set to 0 0, hMove.y comes out as 1. So over one more second
		// the helicopter must cover more than 0.5 units across the ground.
		Play("tap Pause", "tap Settings", "tap Tilt", "tap Resume", "tilt 0 0", "wait 1");
		Assert.Equal(ControlMode.tilt, heli.controlMode);
		Assert.Equal(1, heli.hMove.y);
		Vector3 before = Position("Heli0");
		Play("wait 1");
		Vector3 moved = Position("Heli0") - before;
		Assert.True(new Vector3(moved.x, 0, moved.z).magnitude > 0.5f);

		// With EffectiveHeight raised to 100, another second of Up must still gain height.
		heli.EffectiveHeight = 100;
		float height = Position("Heli0").y;
		Play("hold Up", "wait 1", "lift Up");
		Assert.True(Position("Heli0").y > height);
	}

	/// <summary>
	/// Launch with no file is a first launch, so Play goes straight into flight with the control
	/// pop-up. Picking Tilt closes it, saves "tilt" and sets the helicopter's mode. A Replay must
	/// not show the pop-up again and must keep tilt, and a later Joystick choice from the pause
	/// settings is saved and applied the same way.
	/// </summary>
	[Fact]
	public void ControlSettingsAreSavedAppliedAndThePopUpShowsOncePerInstall()
	{
		Launch();
		Play("tap Play");
		Assert.True(Active("ControlSettings(Clone)"));
		Play("tap Tilt");
		Assert.False(Active("ControlSettings(Clone)"));
		Assert.Equal("tilt", Constants.GetVehicleControl());
		Assert.Equal(ControlMode.tilt, Get<HelicopterController>("Heli0").controlMode);

		Play("tap Pause", "tap Replay");
		Assert.Null(Find("ControlSettings(Clone)"));
		Assert.Equal(ControlMode.tilt, Get<HelicopterController>("Heli0").controlMode);
		Play("tap Pause", "tap Settings", "tap Joystick", "tap Resume");
		Assert.Equal("joystick", Constants.GetVehicleControl());
		Assert.Equal(ControlMode.joystick, Get<HelicopterController>("Heli0").controlMode);
	}

	/// <summary>
	/// Staying in the paint ring fills the progress bar: one second in, the fill sits between 0.3
	/// and 0.9. By two seconds the task timer shows and the helicopter is held kinematic. By three,
	/// the cutscene camera and soldier show, the fade has been called exactly once, task 1 is
	/// logged as done, and Task2 has replaced Task1. Eight seconds later the soldier is gone and
	/// the final-destination panel shows.
	/// </summary>
	[Fact]
	public void StayingInThePaintRingRunsTheCutsceneAndMovesOn()
	{
		FirstFlight();
		string log = Play("enter Heli0 YellowRing_Paint", "wait 1");
		Assert.True(Active("ProgressBar"));
		Assert.InRange(Get<Image>("ProgressFill").fillAmount, 0.3f, 0.9f);
		log += Play("wait 1");
		Assert.True(Active("TaskTimer"));
		Assert.True(Get<Rigidbody>("Heli0").isKinematic);
		log += Play("wait 1");
		Assert.True(Active("Camera_IstPoint") && Active("Soldier_IN"));
		Assert.Single(Regex.Matches(log, "fade in calling"));
		Assert.Contains("task done 1", log);
		Assert.True(Active("Task2"));
		Assert.True(Get<Image>("Fader").color.a > 0);
		Assert.False(Active("Task1"));
		Play("wait 8");
		Assert.False(Active("Soldier_IN"));
		Assert.True(Active("FinalDestinationPanel"));
	}

	/// <summary>
	/// The lifter ring holds the helicopter kinematic and hides the controls while the task timer
	/// runs. Within 10 s control is handed back, Task2 replaces Task1, the ring is destroyed and
	/// the greeting sound plays.
	/// </summary>
	[Fact]
	public void LifterRingHoldsThePlayerUntilTheTaskTimerRunsOut()
	{
		FirstFlight();
		Play("enter Heli0 YellowRing_Lifter");
		Assert.True(Active("TaskTimer"));
		Assert.True(Get<Rigidbody>("Heli0").isKinematic);
		Assert.False(Active("Controls"));

		string log = Play("wait 10");
		Assert.False(Active("TaskTimer"));
		Assert.False(Get<Rigidbody>("Heli0").isKinematic);
		Assert.True(Active("Controls"));
		Assert.True(Active("Task2"));
		Assert.False(Active("Task1"));
		Assert.Null(Find("YellowRing_Lifter"));
		Assert.Contains("audio: greetingSound", log);
	}

	/// <summary>
	/// The lifter task is finished first, so RingTask is entered with Task2 current. Entering hides
	/// RingMarker at once, and after 2.1 s RingCrowd and Task2 are hidden too.
	/// </summary>
	[Fact]
	public void DwellingInTheRingTaskHidesTheListedObjectsAndTaskTwo()
	{
		FirstFlight();
		Play("enter Heli0 YellowRing_Lifter", "wait 10", "enter Heli0 RingTask");
		Assert.False(Active("RingMarker"));
		Play("wait 2.1");
		Assert.False(Active("RingCrowd"));
		Assert.False(Active("Task2"));
	}

	/// <summary>
	/// The star's particles spawn at (10, 15, 40) and its holder is destroyed, the level star count
	/// reads 2, and the two pointers bring RingCrossingCounter to 2. After 2 s the circle shows the
	/// soldiers, hides the controls and is itself destroyed.
	/// </summary>
	[Fact]
	public void PickupsCountStarsAndRingsAndTheCircleShowsTheSoldiers()
	{
		FirstFlight();
		string log = Play("enter Heli0 Star", "enter Heli0 GreenPointer1", "enter Heli0 GreenPointer2");
		Assert.Equal(new Vector3(10, 15, 40), Position("StarParticles(Clone)"));
		Assert.Null(Find("StarHolder"));
		Assert.Equal(2, UIController.LevelStar);
		Assert.True(UIManager.isStarCollect);
		Assert.Equal(2, UIManager.RingCrossingCounter);
		Assert.Null(Find("GreenPointer1"));
		Assert.Contains("audio: starsSound", log);
		Assert.Contains("audio: greenRingSound", log);

		Play("enter Heli0 Circle", "wait 2");
		Assert.True(Active("ArmyMan1") && Active("ArmyMan2"));
		Assert.False(Active("Controls"));
		Assert.Null(Find("Circle"));
	}

	/// <summary>
	/// The hurdle is hit while inside PaintGate. The crash must show the blast, hide the sound
	/// object and not end the game yet. After leaving the gate and waiting 2 s, GameOver shows, and
	/// one more second pauses all audio.
	/// </summary>
	[Fact]
	public void HittingAHurdleBlowsUpAndEndsTheGameAfterTwoSeconds()
	{
		FirstFlight();
		string log = Play("enter Heli0 PaintGate", "hit Heli0 Hurdle");
		Assert.True(Active("Blast") && Active("Crashed"));
		Assert.False(Active("Sounds"));
		Assert.Contains("audio: carCrashSound", log);
		Assert.False(Active("GameOver"));
		Play("exit Heli0 PaintGate", "wait 2");
		Assert.True(Active("GameOver"));
		Play("wait 1");
		Assert.True(AudioListener.pause);
	}

	/// <summary>
	/// With the star and both pointers collected, the bonuses read 100 for the level, 50 for the
	/// star and 10 for the rings. Their sum, 100 + 50 + 10 = 160, becomes the total score. Level 1
	/// then records 3 stars and unlocks level 2, and Next returns to the menu.
	/// </summary>
	[Fact]
	public void FinalDestinationCompletesTheLevelWithBonusesAndUnlocks()
	{
		FirstFlight();
		Play("enter Heli0 Star", "enter Heli0 GreenPointer1", "enter Heli0 GreenPointer2", "enter Heli0 FinalDestination", "wait 2");
		Assert.True(Active("Soldier_Out") && Active("Camera_LastPoint"));
		Play("wait 6");
		Assert.True(Active("LevelComplete"));
		Assert.Equal(new[] { "100", "50", "10", "160" }, new[] { Text("LevelBonus"), Text("StarBonus"), Text("RingBonus"), Text("TotalBonus") });
		Assert.Equal(160, Constants.GetTotalScore());
		Assert.Equal(3, LevelSelection.GetTotalStarsInEachLevel(1));
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels_Mission1"));
		Play("tap Next");
		Assert.Equal("MainMenu", Engine.ActiveScene);
	}

	/// <summary>
	/// Pausing freezes the clock text for the next 2 s, with timeScale 0, audio paused at volume 0,
	/// and the main camera off. Settings and the store open from the pause menu, and Resume
	/// restores everything.
	/// </summary>
	[Fact]
	public void PauseMutesAndFreezesAndItsButtonsWork()
	{
		FirstFlight();
		Play("wait 1", "tap Pause");
		string shown = Text("TimeLeft");
		Play("wait 2");
		Assert.Equal(shown, Text("TimeLeft"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.Equal(0, AudioListener.volume);
		Assert.False(Active("MainCamera"));
		Play("tap Settings");
		Assert.True(Active("ControlSettings"));
		Play("tap Buttons", "tap OpenStore");
		Assert.True(Active("Store"));
		Play("tap Back", "tap Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.True(Active("MainCamera"));
		Assert.False(Active("PauseMenu"));

		// Replay after 5 more seconds must log the replay ad hook and restart the clock at 100.
		Assert.Contains("ads: OnReplayButton", Play("wait 5", "tap Pause", "tap Replay", "wait 0.1"));
		Assert.Equal("Time Left:100", Text("TimeLeft"));
		Play("tap Pause", "tap Home");
		Assert.Equal("MainMenu", Engine.ActiveScene);
	}

	/// <summary>
	/// The generic pop-up is filled and shown by hand. Closing it destroys it and leads to
	/// GameOver, logging the fail ad hook and leaving timeScale at 1. The menu's FreeCash pop-up
	/// takes the four-argument InitPopUp and closes the same way.
	/// </summary>
	[Fact]
	public void GameOverAndThePopUpsShowTheirTextsAndClose()
	{
		FirstFlight();
		GenericPopUp generic = Get<GenericPopUp>("GenericPopUp");
		generic.InitPopUp("Oops", "Out of fuel", "OK");
		generic.gameObject.SetActive(true);
		Assert.Equal("Out of fuel", Text("PopUpMessage"));
		string log = Play("wait 0.1", "tap PopUpBack", "wait 0.1");
		Assert.Null(Find("GenericPopUp"));
		Assert.True(Active("GameOver"));
		Assert.Contains("ads: OnGameFail", log);
		Assert.Equal(1, Time.timeScale);

		Play("tap Home", "tap FreeCash");
		Find("FreeCash(Clone)").GetComponent<PopUp>().InitPopUp("Gift", "Free gold", "Take", "none");
		Assert.Equal("Free gold", Text("Message"));
		Play("tap Close");
		Assert.Null(Find("FreeCash(Clone)"));
	}

	/// <summary>
	/// Clearing level 1 makes it the open lucky level: its text reads "on Level: 1", the button is
	/// usable, the hand shows and the locker image is off. Claiming awards 100, 150 or 200 gold,
	/// named in the message, and the balance must equal the award. After Collect the next lucky
	/// level is 3, the button is disabled, and luckyLevelStatus0 stores 1.
	/// </summary>
	[Fact]
	public void LuckyLevelClearUnlocksTheBonusAndMovesToTheNextLuckyLevel()
	{
		FirstFlight();
		Play("enter Heli0 FinalDestination", "wait 8");
		Assert.Equal("on Level: 1", Text("BonusText"));
		Assert.True(Get<Button>("BonusBtn").interactable);
		Assert.True(Active("Hand"));
		Assert.False(Get<Image>("Locker").enabled);

		Play("tap BonusBtn");
		int gold = Constants.GetTotalCash();
		Assert.Contains(gold, new[] { 100, 150, 200 });
		Assert.Equal("You have been awarded with " + gold + " Gold", Text("BonusMessage"));
		Play("tap Collect");
		Assert.Equal("On Level: 3", Text("BonusText"));
		Assert.False(Get<Button>("BonusBtn").interactable);
		Assert.Equal(1, PlayerPrefs.GetInt("luckyLevelStatus0"));
		Play("tap OpenStore");
		Assert.True(Active("Store"));
	}

	/// <summary>
	/// 0.8 s after the circle the fader is fully black (alpha at least 1, red 0). After the later
	/// final-destination cutscene it has faded back to clear.
	/// </summary>
	[Fact]
	public void FaderFadesInToBlackAndOutToClear()
	{
		FirstFlight();
		Play("enter Heli0 Circle", "wait 0.8");
		Image fader = Get<Image>("Fader");
		Assert.True(fader.color.a >= 1);
		Assert.Equal(0, fader.color.r);
		Play("wait 0.85", "enter Heli0 FinalDestination", "wait 6");
		Assert.True(fader.color.a <= 0);
	}

	/// <summary>
	/// The car stopped inside the trigger must stay put 1.9 s after the exit and be moving by 2.4
	/// s. In the second round the player exits and re-enters 1 s later, and the restart is not
	/// carried out: 2.5 s after that exit the car still has not moved.
	/// </summary>
	[Fact]
	public void TrafficStopsWhileThePlayerIsInItsTriggerAndGoesOnTwoSecondsAfter()
	{
		FirstFlight();
		Play("enter Heli0 TrafficTrigger", "wait 0.5");
		float x = Position("TrafficCar").x;
		Play("wait 1", "exit Heli0 TrafficTrigger", "wait 1.9");
		Assert.Equal(x, Position("TrafficCar").x);
		Play("wait 0.5");
		Assert.True(Position("TrafficCar").x > x);

		Play("enter Heli0 TrafficTrigger", "exit Heli0 TrafficTrigger", "wait 1", "enter Heli0 TrafficTrigger");
		x = Position("TrafficCar").x;
		Play("wait 1.5");
		Assert.Equal(x, Position("TrafficCar").x);
	}

	/// <summary>
	/// The traffic car wears a TrafficColor material. Its wheel rotation tween runs after 1 s and
	/// has stopped by 5.5 s.
	/// </summary>
	[Fact]
	public void TrafficCarColourAndWheelsStickersAndTurntable()
	{
		FirstFlight();
		Assert.StartsWith("TrafficColor", Get<MeshRenderer>("TrafficCar").material.name);
		TweenRotation wheel = Get<TweenRotation>("Wheel1");
		Play("wait 1");
		Assert.True(wheel.enabled && wheel.factor > 0);
		Play("wait 4.5");
		Assert.False(wheel.enabled);

		// Button names run one below the material names: Sticker1 puts Sticker2 on the decal, and
		// Color2 puts Heli1Color3 on vehicle 0. Dragging 30 to the right lowers the turntable's
		// yaw by 15 to 30 degrees.
		Play("tap Pause", "tap Home", "tap Mission1", "tap Level1", "tap Sticker1", "tap Color2");
		Assert.Equal("Sticker2", Get<MeshRenderer>("Decal").material.name);
		Assert.Equal("Heli1Color3", Get<MeshRenderer>("Body0").material.name);
		float before = Find("Turntable").transform.eulerAngles.y;
		Play("drag 30 0", "wait 0.5", "release");
		Assert.InRange(before - Find("Turntable").transform.eulerAngles.y, 15, 30);
	}

	/// <summary>
	/// Music and sound set to 1 count as off. The menu music never starts, no "audio:" line is
	/// logged through selection and flight, and the helicopter's own sound is muted.
	/// </summary>
	[Fact]
	public void MusicAndSoundOffSilenceTheGame()
	{
		Launch();
		PlayerPrefs.SetInt("FirstTime", 1);
		PlayerPrefs.SetInt("Vehicle_0", 1);
		Constants.setMusic(1);
		Constants.setSound(1);
		string log = Play("tap Play", "tap Mission1", "tap Level1");
		Assert.False(Get<SoundController>("SoundController").musicSource.isPlaying);
		log += Play("tap Continue", "tap Buttons");
		Assert.DoesNotContain("audio:", log);
		Assert.True(Get<HelicopterController>("Heli0").HelicopterSound.mute);
	}

	/// <summary>
	/// This test runs without Launch, where the control setting reads tilt, while a fresh launch in
	/// the first test leaves buttons. Cash goes 100 + 50 - 40 = 110, and consuming 500 then gives 0
	/// rather than -390. Score adds plainly: 30 + 30 = 60.
	/// </summary>
	[Fact]
	public void SavedCashScoreAndControlDefault()
	{
		Assert.Equal("tilt", Constants.GetVehicleControl());
		Constants.AddTotalCash(100);
		Constants.AddTotalCash(50);
		Constants.ConsumeTotalCash(40);
		Assert.Equal(110, Constants.GetTotalCash());
		Constants.ConsumeTotalCash(500);
		Assert.Equal(0, Constants.GetTotalCash());
		Constants.AddTotalScore(30);
		Constants.AddTotalScore(30);
		Assert.Equal(60, Constants.GetTotalScore());
	}
}
