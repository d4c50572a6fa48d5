/*
 * Tests the race scene's timing and in-game menus. It covers the start countdown holding the car,
 * the race clock's display, tick and time-over panel, and their absence in Twon. It also covers
 * the pause menu and its items, free mode's steering display and reset, and the third camera with
 * its rain and AI counter. Race builds the car, puts it in slot 3 of a CarList, and wires the
 * countdown and clock to both. Go then runs frames until the countdown shows its start text.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class RaceTests : RaceSceneTest
{
	/// <summary>
	/// Set by Race, and read by the tests after Go.
	/// </summary>
	TimerinThebegin countdown;
	TimerScript clock;

	/// <summary>The race scene: the chosen car (slot 3), the start countdown and the race clock.</summary>
	void Race (float seconds)
	{
		Car();
		CarList list = Chosen(3);
		countdown = Script<TimerinThebegin>();
		countdown.HERE = countdown.gameObject;
		countdown.TimeInStart = Text("Countdown");
		countdown.AIcars = Thing("AICars");
		countdown.CarListtClass = list;
		clock = Script<TimerScript>();
		clock.time = seconds;
		clock.TimeInStart = Text("Clock");
		clock.TouchDrive = drive.gameObject;
		clock.TimeOverAR = Hidden("TimeOverAR");
		clock.TimeOverEN = Hidden("TimeOverEN");
		clock.CarListtClass = list;
		clock.ClockTick = new AudioClip { name = "tick" };
		Wake(countdown);
		Wake(clock);
	}

	void Go ()
	{
		// The loop stops after 300 frames, so a countdown that never reaches its text cannot hang
		// the test. The later asserts then fail instead.
		for (int i = 0; i < 300 && countdown.TimeInStart.text != "Goooooo!"; i++)
			Host.Frame();
	}

	[Fact]
	public void CountdownHoldsTheCarThenGoStartsTheClockInWholeMinutesSecondsAndHundredths ()
	{
		// 149.82 s is 2 min 29.82 s.
		Race(149.82f);
		Host.Frame();
		Assert.Equal("5", countdown.TimeInStart.text);
		Assert.True(car.rigidbody.isKinematic);
		Assert.False(countdown.AIcars.activeSelf);

		Go();
		Assert.False(car.rigidbody.isKinematic);
		Assert.True(countdown.AIcars.activeSelf);
		// The clock has already lost 0.02 s when Go shows, so it reads 02:29:80. The next frame
		// takes off another 0.02, giving 02:29:78.
		Assert.Equal("02:29:80", clock.TimeInStart.text);
		Host.Frame();
		Assert.Equal("Goooooo!", countdown.TimeInStart.text);
		// The comparison with null uses Unity's overloaded equality, which is true once the
		// countdown's object has been destroyed.
		Assert.True(countdown == null);
		Assert.Equal("02:29:78", clock.TimeInStart.text);
	}

	[Theory]
	[InlineData(1, "TimeOverAR")]
	[InlineData(2, "TimeOverEN")]
	public void ClockTicksOnceUnderAMinuteAndEndsInTheSavedLanguage (int lang, string shown)
	{
		PlayerPrefs.SetInt("Lang", lang);
		// 60.1 s puts the one-minute mark a few frames after Go.
		Race(60.1f);
		Go();
		Assert.DoesNotContain("sound: tick", Host.printed);
		// Ten more frames take the clock under a minute, where its single tick plays.
		Host.Frames(10);
		Assert.Contains("sound: tick", Host.printed);

		// 3000 frames run the clock out. The tick is still heard only once, the touch drive and
		// car are hidden, and only the panel for the saved language is shown.
		Host.Frames(3000);
		Assert.Single(Host.printed, "sound: tick");
		Assert.False(drive.gameObject.activeSelf);
		Assert.False(car.gameObject.activeSelf);
		Assert.Equal(shown, new[] { clock.TimeOverAR, clock.TimeOverEN }.Single(panel => panel.activeSelf).name);
		// By the end, no "One shot audio" object is left behind.
		Assert.Null(GameObject.Find("One shot audio"));
	}

	[Fact]
	public void TwonHasNeitherCountdownNorClock ()
	{
		// In a level named Twon both scripts are disabled: the car is free at once, the AI is
		// shown and the clock text stays empty.
		Application.loadedLevelName = "Twon";
		Race(150);
		Host.Frames(300);

		Assert.False(countdown.enabled);
		Assert.False(clock.enabled);
		Assert.False(car.rigidbody.isKinematic);
		Assert.True(countdown.AIcars.activeSelf);
		Assert.Equal("", clock.TimeInStart.text);
	}

	MeunScriptInGame Item (int item, GameObject settings)
	{
		MeunScriptInGame button = Script<MeunScriptInGame>();
		button.MeunItem = item;
		button.SettingMeun = settings;
		button.AR = Thing("MenuAR");
		button.EN = Thing("MenuEN");
		Wake(button);
		return button;
	}

	[Fact]
	public void PauseMenuTogglesWithTheLanguagePanelAndFirstItemLeavesForMotorsCars ()
	{
		PauseAndSomeScripts pause = Thing("Pause").AddComponent<PauseAndSomeScripts>();
		pause.Menu = Hidden("Menu");
		pause.MenuAR = Hidden("MenuAR");
		pause.MenueEN = Hidden("MenuEN");
		MeunScriptInGame first = Item(1, pause.Menu);
		// With no Lang saved, the first ShowMenu shows the menu in English. Each later call
		// toggles the menu.
		pause.ShowMenu();
		Assert.True(pause.Menu.activeSelf && pause.MenueEN.activeSelf);
		Assert.False(pause.MenuAR.activeSelf);
		pause.ShowMenu();
		Assert.False(pause.Menu.activeSelf);
		pause.ShowMenu();
		Assert.True(pause.Menu.activeSelf);

		// Item 1 leaves the Photon room and loads MotorsCars.
		Tap(first);
		Assert.Contains("Photon: left the room (offline)", Host.printed);
		Assert.Equal("MotorsCars", Application.loadedLevelName);
	}

	[Fact]
	public void MenuItemsFlushAndLeaveOrChooseTheSteeringAndCloseTheSettingsInTheSavedLanguage ()
	{
		PlayerPrefs.SetInt("Lang", 1);
		GameObject settings = Thing("Settings");
		// Items 1 to 4 share one settings panel, and items[i] has number i + 1.
		MeunScriptInGame[] items = Enumerable.Range(1, 4).Select(i => Item(i, settings)).ToArray();
		// The language objects are set after one frame, and Lang 1 shows AR.
		Host.Frame();
		Assert.True(items[0].AR.activeSelf);
		Assert.False(items[0].EN.activeSelf);

		// Item 4 closes the settings and saves STEER 2. The arrow then steers fully right, which
		// confirms the setting.
		Tap(items[3]);
		Assert.False(settings.activeSelf);
		Assert.Equal(2, PlayerPrefs.Saved()["STEER"].GetInt32());
		Car();
		CarLeftRight right = Control<CarLeftRight>(a => a.CarSteer = 1);
		Host.Touch(0, Centre(right), TouchPhase.Began);
		Host.Frames(2);
		Assert.Equal(1, car.steer);
		settings.SetActive(true);
		// Item 3 saves STEER 1 and closes the settings without loading a level.
		Tap(items[2]);
		Assert.False(settings.activeSelf);
		Assert.Equal(1, PlayerPrefs.Saved()["STEER"].GetInt32());
		Assert.Equal("", Application.loadedLevelName);

		// Item 2 loads the Market, flushes Lang and leaves the room. Single shows that items 3 and
		// 4 did not leave.
		Tap(items[1]);
		Assert.Equal("Market", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.Saved()["Lang"].GetInt32());
		Assert.Single(Host.printed, "Photon: left the room (offline)");
		Tap(items[0]);
		Assert.Equal("MotorsCars", Application.loadedLevelName);
	}

	ReciverController_FreeMod FreeMode (CarList list)
	{
		ReciverController_FreeMod mode = Script<ReciverController_FreeMod>();
		mode.CarListtClass = list;
		mode.TouchDriveManager = drive;
		mode.Steer = Thing("Steer");
		mode.Arrows = Thing("Arrows");
		Wake(mode);
		return mode;
	}

	[Fact]
	public void FreeModeShowsArrowsForSteerTwoAndResetUprightsTheChosenCar ()
	{
		// STEER 2 hides the wheel and shows the arrows.
		PlayerPrefs.SetInt("STEER", 2);
		Car();
		ReciverController_FreeMod mode = FreeMode(Chosen(4));
		Assert.False(mode.Steer.activeSelf);
		Assert.True(mode.Arrows.activeSelf);

		// The car lies on its side, and the reset must return it to the identity rotation.
		car.transform.rotation = Quaternion.Euler(0, 0, 90);
		Tap(drive.ResetButton);
		Assert.Equal(Quaternion.identity, car.transform.rotation);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(0)]
	public void FreeModeShowsTheWheelForOtherSteerSettings (int steer)
	{
		PlayerPrefs.SetInt("STEER", steer);
		Car();
		ReciverController_FreeMod mode = FreeMode(Chosen(0));

		Assert.True(mode.Steer.activeSelf);
		Assert.False(mode.Arrows.activeSelf);
	}

	static GameObject AICar (GameObject spawner, string tag)
	{
		GameObject child = Thing("AICar");
		child.tag = tag;
		child.transform.parent = spawner.transform;
		return child;
	}

	[Fact]
	public void ThirdCameraWatchesTheChosenCarAndRainAndCountersFollow ()
	{
		Car();
		ThirdCameraControl third = Script<ThirdCameraControl>();
		third.CarListtClass = Chosen(2);
		third.camera1 = Thing("ThirdCamera").AddComponent<Camera>();
		// The camera is at (-10,0,0) and the car at (-10,0,-10), so the direction to the car is
		// (0,0,-10). The camera's forward must therefore be (0,0,-1).
		third.transform.position = new Vector3(-10, 0, 0);
		car.transform.position = new Vector3(-10, 0, -10);
		RainPosionOnThirdCanera rain = Script<RainPosionOnThirdCanera>();
		rain.Camera1 = third.camera1.gameObject;
		GameObject spawner = Thing("Spawner");
		for (int i = 0; i < 5; i++)
			AICar(spawner, i < 4 ? "AICar" : "Untagged").SetActive(i != 3);
		spawner.AddComponent<NumberOfChilds>();
		TestDontDestroyOnLoad kept = Script<TestDontDestroyOnLoad>();
		// The scripts are woken only after all their fields are set.
		foreach (Component script in new Component[] { third, rain, kept })
			Wake(script);
		Host.Frames(2);
		AICar(spawner, "AICar");
		Host.Frame();

		Near(new Vector3(0, 0, -1), third.camera1.transform.rotation * new Vector3(0, 0, 1));
		Assert.Equal(third.camera1.transform.position, rain.transform.position);
		Assert.Equal(third.camera1.transform.rotation, rain.transform.rotation);
		Assert.Equal(3, PlayerPrefs.Saved()["NumberOFAIcars"].GetInt32());
		// TestDontDestroyOnLoad must add its own object to Host.keptOnLoad.
		Assert.Contains(kept.gameObject, Host.keptOnLoad);
	}
}
