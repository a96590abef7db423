// The game's three scenes, built as the Unity editor holds them: objects, components, field wiring and
// button events. Art and sound are blank placeholders with names.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Each builder runs later, inside Engine.Load, not here; the order of adding gives the scene
	/// indices 0, 1 and 2 shown in the section headers.
	/// </summary>
	public static void Register()
	{
		Engine.AddScene("Splash", Splash);
		Engine.AddScene("MainMenu", MainMenu);
		Engine.AddScene("GamePlay", GamePlay);
	}

	// ---- building blocks ----
	static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null)
	{
		// Parenting keeps the child's local position, since worldPositionStays is false; a tag is
		// set only when one is given, and deactivation comes last.
		GameObject go = new GameObject(name);
		if (tag != null) go.tag = tag;
		if (parent != null) go.transform.SetParent(parent.transform, false);
		if (!active) go.SetActive(false);
		return go;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Obj(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static Button Btn(string name, GameObject parent, params UnityAction[] onClick)
	{
		// Listeners are added in the order given; with none, the button exists but does nothing
		// when tapped.
		Button button = Obj(name, parent).AddComponent<Button>();
		foreach (UnityAction call in onClick) button.onClick.AddListener(call);
		return button;
	}

	static void Hold(string name, GameObject parent, UnityAction down, UnityAction up)
	{
		EventTrigger trigger = Obj(name, parent).AddComponent<EventTrigger>();
		trigger.pointerDown.AddListener(down);
		trigger.pointerUp.AddListener(up);
	}

	static GameObject Touchable(string name, GameObject parent, string tag = null, bool active = true)
	{
		// The argument order differs from Obj: tag comes before active. The Collider is what
		// Program's enter, exit and hit commands require of both objects.
		GameObject go = Obj(name, parent, active, tag);
		go.AddComponent<Collider>();
		return go;
	}

	static T[] Blanks<T>(string name, int count) where T : UnityEngine.Object, new()
	{
		T[] list = new T[count];
		// Numbering starts at 1: Blanks<Material>("Sky", 3) gives Sky1, Sky2 and Sky3.
		for (int i = 0; i < count; i++) list[i] = new T { name = name + (i + 1) };
		return list;
	}

	static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// Builds a store panel. The same builder serves the menu's prefab, the purchase popup's store
	/// and the in-game store, each with its own Store component.
	/// </summary>
	static Store StoreUI(string name, GameObject parent, bool active)
	{
		GameObject panel = Obj(name, parent, active);
		Store store = panel.AddComponent<Store>();
		store.tweenPos = panel.AddComponent<TweenPosition>();
		// The slide starts 800 units below and takes half a second; its end point is left at the
		// tween's default.
		store.tweenPos.from = new Vector3(0, -800, 0);
		store.tweenPos.duration = 0.5f;
		store.goldPrices = new Text[3];
		for (int i = 0; i < 3; i++)
		{
			// Each lambda captures this per-iteration string rather than i, whose single loop
			// variable would read 3 by the time a button is tapped.
			string pack = "gp_" + (i + 1);
			// PriceVales is read right after AddComponent, while the scene is still being built
			// and before Store's Awake runs, so it must already hold three entries; an entry of 4
			// would show as 4.99$.
			store.goldPrices[i] = Label("GoldPrice" + (i + 1), panel, store.PriceVales[i] + ".99$");
			Btn("Pack" + (i + 1), panel, () => store.CurrencyPack(pack));
		}
		Btn("Back", panel, store.BackBtnClicked);
		return store;
	}

	// ---- Splash (0) ----
	static void Splash()
	{
		GameObject sound = Obj("SoundController");
		SoundController controller = sound.AddComponent<SoundController>();
		controller.musicSource = sound.AddComponent<AudioSource>();
		controller.soundSource = sound.AddComponent<AudioSource>();
		// Every public AudioClip field of SoundController gets a blank clip named after the field,
		// such as menuMusic, so a clip field added later is filled with no change here.
		foreach (var field in typeof(SoundController).GetFields())
			if (field.FieldType == typeof(AudioClip)) field.SetValue(controller, Clip(field.Name));

		Obj("AdsManager").AddComponent<AdsManager>();

		GameObject splash = Obj("Splash");
		SplashUI splashUI = splash.AddComponent<SplashUI>();
		splashUI.hideObj = new GameObject[0];
		splashUI.Loading_txt = Label("Loading", splash);
		Btn("Play", splash, splashUI.SceneChange);
	}

	// ---- MainMenu (1) ----
	static void MainMenu()
	{
		GameObject menu = Obj("MainMenu");
		UIController ui = menu.AddComponent<UIController>();
		ui.MainCanvas = menu;
		ui.totalCash = Label("TotalCash", menu);
		ui.totalScore = Label("TotalScore", menu);

		// Built as a root and then marked a prefab, so the whole store panel leaves the live
		// objects: it gets no messages and Find cannot reach it, while copies made from it are
		// live.
		GameObject store = StoreUI("Store", null, true).gameObject;
		// MarkPrefab takes only the subtree present at the time of the call, so every child has to
		// be built before it.
		Engine.MarkPrefab(store);
		ui.storeUI = store;

		GameObject freeCash = Obj("FreeCash");
		PopUp popUp = freeCash.AddComponent<PopUp>();
		popUp.title_txt = Label("Title", freeCash, "Free Cash");
		popUp.msg_txt = Label("Message", freeCash, "Watch a video to get free gold");
		popUp.btn_txt = Label("ButtonText", freeCash, "Watch");
		Btn("Close", freeCash, popUp.BackBtn);
		Engine.MarkPrefab(freeCash);
		ui.freeCash = freeCash;

		// Starts hidden under the menu root, so Program reports it as hidden until something shows
		// it; its close button is hidden with it.
		ui.moreGames = Obj("MoreGames", menu, false);
		Btn("CloseMoreGames", ui.moreGames, ui.closemoregames);

		GameObject missions = Obj("MissionModes", menu);
		TweenPosition slide = missions.AddComponent<TweenPosition>();
		slide.from = new Vector3(-1000, 0, 0);
		slide.factor = 1;
		// The slide tween starts switched off at x -1000, so it stays still until code enables it.
		slide.enabled = false;
		ui.missionModeAnim = new[] { slide };
		for (int i = 1; i <= 3; i++)
		{
			// Copied on each pass so that the three buttons pass 1, 2 and 3; capturing i would
			// pass 4 to all of them.
			int mode = i;
			Btn("Mission" + i, missions, () => ui.PressedMissionMode(mode));
		}

		Btn("MoreGame", menu, ui.MoreGameBtnClicked);
		Btn("FreeCash", menu, ui.FreeCashBtnClicked);
		Btn("OpenStore", menu, ui.StoreBtnClicked);
		Btn("RemoveAds", menu, ui.removeads);
		Btn("Exit", menu, ui.ExitBtnClicked);
		Btn("Settings", menu, ui.SettingBtnClicked);
		Btn("DailyBonus", menu, ui.DailyBonusBtnClicked);
		Btn("RateUs", menu, ui.Rateus);
		// Passes 0 to PlayTweenAnim; missionModeAnim holds only the one tween.
		Btn("LevelsBack", menu, () => ui.PlayTweenAnim(0));

		GameObject camera = Obj("MenuCamera");

		GameObject levels = Obj("LevelSelection");
		LevelSelection levelSelection = levels.AddComponent<LevelSelection>();
		// Buttons Level1 to LevelN pass their 1-based number, while the lock for level i sits at
		// index i - 1.
		levelSelection.levelLocks = new GameObject[LevelSelection.LevelsInMission];
		for (int i = 1; i <= LevelSelection.LevelsInMission; i++)
		{
			int level = i;
			Btn("Level" + i, levels, () => levelSelection.PressedLevel(level));
			levelSelection.levelLocks[i - 1] = Obj("Lock" + i, levels);
		}

		GameObject loading = Obj("Loading", null, false);

		// One hidden root serves as UIController.Vehicle, as LevelSelection's vehicleSelection_UI,
		// and as the selection's own vehicleSelection_UI and vehicle fields.
		GameObject vehicles = Obj("VehicleSelection", null, false);
		VehicleSelection selection = vehicles.AddComponent<VehicleSelection>();
		ui.Vehicle = vehicles;
		levelSelection.vehicleSelection_UI = vehicles;
		selection.vehicleSelection_UI = vehicles;
		selection.vehicle = vehicles;
		selection.main = menu;
		selection.mainCam = camera;
		selection.loadingPanel = loading;
		GameObject turntable = Obj("Turntable", vehicles);
		turntable.AddComponent<CharacterRotation>().target = turntable.transform;
		// The four per-vehicle arrays share one index, 0 to 3, which is the same index the Pick
		// buttons pass.
		selection.vehicleList = new GameObject[4];
		selection.vehicleBodyList = new GameObject[4];
		selection.vehicle_LowerLockList = new GameObject[4];
		selection.StatsList = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			int index = i;
			selection.vehicleList[i] = Obj("Vehicle" + i, turntable);
			selection.vehicleBodyList[i] = Obj("Body" + i, selection.vehicleList[i]);
			selection.vehicleBodyList[i].AddComponent<MeshRenderer>().material = new Material { name = "Body" + i + "Paint" };
			selection.vehicle_LowerLockList[i] = Obj("LowerLock" + i, vehicles);
			selection.StatsList[i] = Obj("Stats" + i, vehicles);
			Btn("Pick" + i, vehicles, () => selection.vehicleBuyBtnClicked(index));
		}
		// Three blank colours per list, Heli1Color1 to Heli1Color3 and so on; the Color buttons
		// pass 0 to 2.
		selection.vehicleMaterialList_1 = Blanks<Material>("Heli1Color", 3);
		selection.vehicleMaterialList_2 = Blanks<Material>("Heli2Color", 3);
		selection.vehicleMaterialList_3 = Blanks<Material>("Heli3Color", 3);
		for (int i = 0; i < 3; i++)
		{
			int color = i;
			Btn("Color" + i, vehicles, () => selection.ColorClicked(color));
		}
		// Only the first vehicle gets stickers: one decal renderer and two materials, Sticker1 and
		// Sticker2, chosen by buttons that pass 0 and 1.
		Stickers stickers = selection.vehicleList[0].AddComponent<Stickers>();
		stickers.stickersList = new[] { Obj("Decal", selection.vehicleList[0]).AddComponent<MeshRenderer>() };
		stickers.matList = Blanks<Material>("Sticker", 2);
		for (int i = 0; i < 2; i++)
		{
			int sticker = i;
			Btn("Sticker" + i, vehicles, () => stickers.StickersTexturesChange(sticker));
		}
		selection.vehicle_CenterLock = Obj("CenterLock", vehicles);
		selection.continueBtn = Btn("Continue", vehicles, selection.ContinueBtnClicked).gameObject;
		// The method group binds to the parameterless vehicleBuyBtnClicked, since a button
		// listener takes no arguments, while the Pick buttons call the form that takes an index.
		selection.buyBtn = Btn("Buy", vehicles, selection.vehicleBuyBtnClicked).gameObject;
		selection.vehicleBuy_txt = Label("Price", vehicles);
		Btn("Left", vehicles, () => selection.ArrowBtnClicked("Left"));
		Btn("Right", vehicles, () => selection.ArrowBtnClicked("Right"));
		Btn("VehiclesBack", vehicles, selection.BackBtnClicked);
		Btn("UnlimitedEnergy", vehicles, selection.UnlimitedEnergyClicked);
		selection.carsPanel = Obj("CarsPanel", vehicles);
		selection.MsgPopUp = Obj("MsgPopUp", vehicles, false);
		Btn("MsgBack", selection.MsgPopUp, selection.BackBtnPopUp);

		GameObject purchase = Obj("PurchasePopUp", null, false);
		PurchasingPopUp purchasing = purchase.AddComponent<PurchasingPopUp>();
		purchasing.msg = Label("PurchaseMessage", purchase);
		purchasing.title = Label("PurchaseTitle", purchase);
		purchasing.noBtn = Btn("No", purchase, purchasing.NoBtnClicked).gameObject;
		purchasing.yesBtn = Btn("Yes", purchase, purchasing.YesBtnClicked).gameObject;
		purchasing.backBtn = Btn("WarningBack", purchase, purchasing.BackBtnClicked).gameObject;
		purchasing.storeBtn = Btn("GoToStore", purchase, purchasing.StoreBtnClicked).gameObject;
		// A second store, built hidden and not marked a prefab, so it stays a live object of this
		// scene.
		purchasing.storePop = StoreUI("VehicleStore", null, false).gameObject;
		selection.purchasingPopUp = purchase;
	}

	// ---- GamePlay (2) ----
	static void GamePlay()
	{
		GameObject managerObj = Obj("LevelManager");
		LevelManager manager = managerObj.AddComponent<LevelManager>();

		GameObject ui = Obj("UI");
		UIManager uiManager = ui.AddComponent<UIManager>();
		uiManager.canvas = ui;
		Text timeLeft = Label("TimeLeft", ui);
		// One hidden progress bar with an empty fill is shared by the PlayerControllers of all
		// four helicopters.
		GameObject progressBar = Obj("ProgressBar", ui, false);
		Image progressFill = Obj("ProgressFill", progressBar).AddComponent<Image>();
		progressFill.fillAmount = 0;

		GameObject starParticles = Obj("StarParticles");
		Engine.MarkPrefab(starParticles);
		GameObject ringCrowd = Obj("RingCrowd");

		manager.CarsList = new GameObject[4];
		// Four hidden helicopters tagged Player; each owns its rotors, Blast, Arrow and Model, but
		// all share the progress bar, the star particles and RingCrowd.
		for (int i = 0; i < 4; i++)
		{
			GameObject heli = Touchable("Heli" + i, null, "Player", false);
			manager.CarsList[i] = heli;
			Rigidbody body = heli.AddComponent<Rigidbody>();
			HelicopterController controller = heli.AddComponent<HelicopterController>();
			controller.HelicopterModel = body;
			controller.HelicopterSound = heli.AddComponent<AudioSource>();
			controller.MainRotorController = Obj("MainRotor", heli).AddComponent<HeliRotorController>();
			controller.SubRotorController = Obj("TailRotor", heli).AddComponent<HeliRotorController>();
			controller.EffectiveHeight = 30;
			controller.gyroX = 0.2f;
			controller.gyroY = 0.2f;
			PlayerController player = heli.AddComponent<PlayerController>();
			player.progressbarchild = progressFill;
			player.progressbarparent = progressBar;
			player.blast = Obj("Blast", heli, false);
			player.arrowPointer = Obj("Arrow", heli);
			player.starParticlesEffect = starParticles;
			ArmyManCharacter army = heli.AddComponent<ArmyManCharacter>();
			army.ListToHidePlaySceneAnim = new[] { ringCrowd };
			army.modelObjectsList = new[] { Obj("Model", heli) };
		}

		// Thirty levels, with level n at index n - 1, all given the one TimeLeft label.
		manager.LevelList = new GameObject[30];
		for (int n = 1; n <= 30; n++) manager.LevelList[n - 1] = LevelObject(n, timeLeft);

		manager.skyList = Blanks<Material>("Sky", 19);
		manager.lightColorList = new Color[19];
		// Light colours fade from (1, 1, 0.5) at index 0 to (0.1, 0.46, 0.86) at index 18, one for
		// each sky.
		for (int i = 0; i < 19; i++) manager.lightColorList[i] = new Color(1 - i * 0.05f, 1 - i * 0.03f, 0.5f + i * 0.02f);
		manager.mountain = Blanks<Texture>("Mountain", 3);
		manager.ground = Blanks<Texture>("Ground", 3);
		manager.tree = Blanks<Texture>("Tree", 3);
		manager.mountain_mat = new Material { name = "MountainMaterial" };
		manager.ground_mat = new Material { name = "GroundMaterial" };
		manager.tree_mat = new Material { name = "TreeMaterial" };

		GameObject mainCamera = Obj("MainCamera");
		FollowTargetCamera follow = mainCamera.AddComponent<FollowTargetCamera>();
		manager.mainCamSkybox = mainCamera.AddComponent<Skybox>();
		manager.directionalLight = Obj("Light").AddComponent<Light>();
		// Kept at the root with the exact name Ground, which is the name Engine.Ground looks up to
		// send landing collisions.
		Touchable("Ground", null);
		Obj("Sounds").AddComponent<AudioSource>();
		GameObject fader = Obj("Fader");
		ScreenFaderSB screenFader = fader.AddComponent<ScreenFaderSB>();
		screenFader.FaderImage = fader.AddComponent<Image>();
		screenFader.FaderImage.color = new Color(0, 0, 0, 0);

		uiManager.mainCam = mainCamera;
		uiManager.gameOver = Obj("GameOver", ui, false);
		// GameOverUI is passed as a BaseUI, so it gets the shared Replay and Home buttons.
		ResultButtons(uiManager.gameOver.AddComponent<GameOverUI>());

		GameObject complete = Obj("LevelComplete", ui, false);
		uiManager.levelComplete = complete;
		LevelCompleteUI completeUI = complete.AddComponent<LevelCompleteUI>();
		completeUI.levelBonus_lbl = Label("LevelBonus", complete);
		completeUI.starCollectBonus_lbl = Label("StarBonus", complete);
		completeUI.ringBonus_lbl = Label("RingBonus", complete);
		completeUI.totalBonus_lbl = Label("TotalBonus", complete);
		completeUI.doubleBonusBtn = Obj("DoubleBonus", complete);
		completeUI.scoreCounter_Clip = Clip("ScoreCounter");
		Btn("Next", complete, completeUI.NextPressed);
		GameObject lucky = Obj("LuckyBonus", complete);
		GameStatePanel bonus = lucky.AddComponent<GameStatePanel>();
		bonus.isLevelClearState = true;
		// The lucky bonus is set for the level-clear state, with levels 1, 3 and 5 listed as
		// lucky.
		bonus.luckyLevels = new[] { 1, 3, 5 };
		bonus.CoinSound = Clip("Coin");
		bonus.ref_BonusText = Label("BonusText", lucky);
		bonus.ref_bonusMsg = Label("BonusMessage", lucky);
		// Two listeners, bonusClick and then showRewardPOP. The button starts not interactable, so
		// tap BonusBtn is refused until code enables it.
		bonus.ref_Bonus_btn = Btn("BonusBtn", lucky, bonus.bonusClick, bonus.showRewardPOP);
		bonus.ref_Bonus_btn.interactable = false;
		bonus.ref_congratsPanel = Obj("Congrats", lucky, false);
		Btn("Collect", bonus.ref_congratsPanel, bonus.disableCongratsPanel);
		bonus.ref_Locker = Obj("Locker", lucky).AddComponent<Image>();
		bonus.ref_inventory = Obj("Inventory", lucky).AddComponent<Image>();
		bonus.ref_inventorySprites = Blanks<Sprite>("Reward", 4);
		bonus.ref_HandPointing = Obj("Hand", lucky, false);
		// Names such as OpenStore and Settings recur in this scene; Program's commands take an
		// active match first, so the panel that is showing decides which one is reached.
		Btn("OpenStore", lucky, bonus.openStore);

		uiManager.pause = Obj("PauseMenu", ui, false);
		BaseUI pauseUI = uiManager.pause.AddComponent<BaseUI>();
		ResultButtons(pauseUI);
		Btn("Resume", uiManager.pause, pauseUI.Resume);
		Btn("Settings", uiManager.pause, pauseUI.VehicleSettingsClicked);
		Btn("OpenStore", uiManager.pause, pauseUI.StoreBtnClicked);
		Btn("Pause", ui, uiManager.GamePause);

		uiManager.controlSettings = Obj("ControlSettings", ui, false);
		VehicleSettings settings = uiManager.controlSettings.AddComponent<VehicleSettings>();
		Btn("Tilt", uiManager.controlSettings, () => settings.ControlSelection("tilt"));
		Btn("Buttons", uiManager.controlSettings, () => settings.ControlSelection("buttons"));
		Btn("Joystick", uiManager.controlSettings, () => settings.ControlSelection("joystick"));

		uiManager.taskTimerPanel = Obj("TaskTimer", ui, false);
		uiManager.gameTotalTask_txt = Label("TotalTask", ui);
		uiManager.eachTaskTimer_txt = Label("TaskTime", ui);

		GameObject controls = Obj("Controls", ui);
		uiManager.VehicleControlsPanel = controls;
		Obj("Joystick", controls).AddComponent<ETCJoystick>();
		// Each hold control pairs a FollowTargetCamera pointer-down method with its pointer-up
		// partner; the method names are kept as they stand.
		Hold("Up", controls, follow.speedup_pointerdown, follow.speedup_pointerup);
		Hold("Down", controls, follow.speeddown_pointerdown, follow.speeddown_pointerup);
		Hold("Forward", controls, follow.Forward_move_pointerdown, follow.Forward_move_pointerdoUp);
		Hold("Backward", controls, follow.Backward_move_pointerdown, follow.Backward_move_pointerdoUp);
		Hold("RightTurn", controls, follow.Right_move_pointerdown, follow.Right_move_pointerdoUp);
		Hold("LeftTurn", controls, follow.Left_move_pointerdown, follow.Left_move_pointerdoUp);

		GameObject description = Obj("TaskDescription", ui);
		uiManager.taskDesPanel = description.AddComponent<TweenPosition>();
		uiManager.taskDesPanel.from = new Vector3(0, 600, 0);
		uiManager.taskDesPanel.enabled = false;
		// Kept switched off at 600 units above, and reset to its start before use.
		uiManager.taskDesPanel.ResetToBeginning();
		uiManager.msgTaskDoing = Label("TaskMessage", description);

		uiManager.crashedImg = Obj("Crashed", ui, false);
		uiManager.crashPopUp = Obj("CrashPopUp", ui, false);
		CrashPopUP crash = uiManager.crashPopUp.AddComponent<CrashPopUP>();
		crash.msg = Label("CrashMessage", uiManager.crashPopUp, "You crashed! Watch a video to fly on");
		Btn("WatchVideo", uiManager.crashPopUp, crash.WatchVideoToContinue);
		Btn("CrashBack", uiManager.crashPopUp, crash.BackBtn);

		// A third store, a hidden child of the UI, live rather than an asset.
		uiManager.storeUI = StoreUI("Store", ui, false).gameObject;
		uiManager.vehiclesBtn = Obj("VehiclesBtn", ui);

		// The generic popup is a hidden root; its back button is the only control kept in a field.
		GameObject generic = Obj("GenericPopUp", null, false);
		GenericPopUp genericPopUp = generic.AddComponent<GenericPopUp>();
		genericPopUp.title = Label("PopUpTitle", generic);
		genericPopUp.msg = Label("PopUpMessage", generic);
		genericPopUp.btnText = Label("PopUpButtonText", generic);
		Btn("PopUpButton", generic, genericPopUp.ButtonCLicked);
		genericPopUp.backBtn = Btn("PopUpBack", generic, genericPopUp.BackButtonCLicked).gameObject;
	}

	static void ResultButtons(BaseUI panel)
	{
		// Replay and Home are children of the panel itself, so they show and hide with it.
		Btn("Replay", panel.gameObject, panel.Replay);
		Btn("Home", panel.gameObject, panel.Home);
	}

	static GameObject LevelObject(int n, Text timeLeft)
	{
		// Level 1 names carry no suffix and the others end in _n: level 7 has Task1_7, RingTask_7
		// and FinalDestination_7.
		string suffix = n == 1 ? "" : "_" + n;
		GameObject levelObj = Obj("Level" + n, null, false);
		Level level = levelObj.AddComponent<Level>();
		level.TimeText = timeLeft;
		level.TotalNoTask = 2;
		GameObject task1 = Touchable("Task1" + suffix, levelObj, "TargetTask");
		Obj("Task1Marker" + suffix, task1);
		// YellowRing_Paint takes no suffix, so every level has an object of that name; Program's
		// commands reach the one in an active level first.
		Touchable("YellowRing_Paint", task1);
		GameObject task2 = Obj("Task2" + suffix, levelObj);
		Obj("Task2Marker" + suffix, task2);
		GameObject ring = Touchable("RingTask" + suffix, task2, "RingTask");
		Obj("RingMarker" + suffix, ring);
		level.TaskList = new[] { task1, task2 };
		// The destination panel, soldier points and camera points start hidden under the level.
		level.FinalDestinationPanel = Obj("FinalDestinationPanel" + suffix, levelObj, false);
		level.Soldier_IN = Obj("Soldier_IN" + suffix, levelObj, false);
		level.Camera_IstPoint = Obj("Camera_IstPoint" + suffix, levelObj, false);
		level.Camera_LastPoint = Obj("Camera_LastPoint" + suffix, levelObj, false);
		level.Soldier_Out = Obj("Soldier_Out" + suffix, levelObj, false);
		level.ArmyManAsset = new[] { Obj("ArmyMan1" + suffix, levelObj, false), Obj("ArmyMan2" + suffix, levelObj, false) };
		GameObject final = Touchable("FinalDestination" + suffix, levelObj, "FinalDestination");
		Obj("FinalMarker" + suffix, final);
		// Only level 1 gets the rings, pointers, star, hurdle, gates and traffic car below.
		if (n != 1) return levelObj;

		Touchable("YellowRing_Lifter", levelObj);
		Touchable("YellowRing_Oil", levelObj);
		Touchable("YellowRing_Washing", levelObj);
		Touchable("Circle", levelObj);
		Touchable("GreenPointer1", levelObj, "GreenPointer");
		Touchable("GreenPointer2", levelObj, "GreenPointer");
		GameObject starHolder = Obj("StarHolder", levelObj);
		starHolder.transform.position = new Vector3(10, 15, 40);
		Touchable("Star", starHolder, "Star");
		Touchable("Hurdle", levelObj, "Hurdles");
		Touchable("PaintGate", levelObj, "PaintGate");
		Touchable("WashGate", levelObj, "WashGate");

		GameObject car = Touchable("TrafficCar", levelObj, "TrafficVehicle");
		hoMove mover = car.AddComponent<hoMove>();
		GameObject start = Obj("Waypoint1", levelObj), end = Obj("Waypoint2", levelObj);
		// The second waypoint is 50 units along x; the first is left where Obj puts it.
		end.transform.position = new Vector3(50, 0, 0);
		mover.waypoints = new[] { start.transform, end.transform };
		CarColorChange colors = car.AddComponent<CarColorChange>();
		colors.CarColorList = Blanks<Material>("TrafficColor", 3);
		colors.bodyMesh = car.AddComponent<MeshRenderer>();
		// The traffic car gets three blank body colours, its own renderer and a DisableTime of 5.
		colors.DisableTime = 5;
		colors.tweenRotaionList = new TweenRotation[2];
		for (int i = 0; i < 2; i++)
		{
			TweenRotation wheel = Obj("Wheel" + (i + 1), car).AddComponent<TweenRotation>();
			// 3600 degrees over 10 seconds makes ten full turns, 360 degrees a second.
			wheel.to = new Vector3(3600, 0, 0);
			wheel.duration = 10;
			colors.tweenRotaionList[i] = wheel;
		}
		// The trigger is a child with its own collider and TrafficController, separate from the
		// collider on the car body.
		Touchable("TrafficTrigger", car).AddComponent<TrafficController>();
		return levelObj;
	}
}
