/*
 * Tests menu navigation: buttons load their scenes, and link buttons open one page per press. The
 * music button switches the theme objects, and every balance screen shows the saved balance. A
 * touch that ends on a button after beginning elsewhere is ignored. Scripts come from Made, so
 * their unset object fields are filled before they wake.
 */
using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class NavigationTests : MenuScene
{
	[Fact]
	public void MenuButtonsLoadTheirScenes ()
	{
		ControlPlaySetting play = Made<ControlPlaySetting>();
		// PlayGame is called through Host.Invoke rather than a tap. It must load MotorsCars, show
		// the loading object and load an ad.
		Host.Invoke(play, "PlayGame", null);
		Assert.Equal("MotorsCars", Application.loadedLevelName);
		Assert.True(play.Loading.activeSelf);
		Assert.Contains("ad loaded", Host.printed);

		Thing("Scene");
		LevelsMunLeft tab = Made<LevelsMunLeft>(t => t.LeftMun = 2);
		Tap(tab);
		Assert.True(tab.Raw2.activeSelf && tab.TimeLevles.activeSelf && tab.LeftMunEN.activeSelf);
		(Component, string)[] buttons =
		{
			(Made<BackScript>(), "MainMeun"), (Made<SettingGo>(), "Setting"), (Made<BackSetting>(), "Lang"),
			(Made<Credit>(), "Thanks"), (Made<GoMarket>(), "Market"), (Made<NextScene>(), "LevelsMun"),
			(Made<FreeMedalsTouch>(), "FreeMedals"), (Made<FreeLevelsSelectors>(), "Twon"),
			(Made<LevelsMunLeft>(t => t.LeftMun = 3), "MakeYourCars"),
		};
		// The assert runs after every tap, so a button that loads nothing leaves the previous
		// level in place and fails.
		foreach ((Component button, string level) in buttons)
		{
			Tap(button);
			Assert.Equal(level, Application.loadedLevelName);
		}

		Made<QuitOnEscapeOrBack>();
		// The held escape key is read during the next frame, which prints the quit.
		Host.Hold("escape");
		Host.Frame();
		Assert.Contains("application quit", Host.printed);
	}

	[Fact]
	public void LinkButtonsOpenTheirPagesOnce ()
	{
		OpenInstgram pictures = Made<OpenInstgram>();
		Tap(Made<MyGames>());
		Tap(Made<OpenTwitter>());
		Tap(pictures);
		Host.Invoke(pictures, "OpenYouTube", null);

		// Four presses give four pages: MyGames, Twitter, Instagram and YouTube each open a single
		// http URL.
		Assert.Equal(4, Count("URL opened: http"));
	}

	[Fact]
	public void MusicButtonStartsOnItsSavedSpriteAndClicksSwitchTheThemeMusicOffAndOnAgain ()
	{
		GameObject themeA = Thing("ThemeMusicA");
		GameObject themeB = Thing("ThemeMusicB");
		// MusicON_OFF is set to 1 before waking, so the first frame shows the ON sprite and hides
		// OFF.
		MusicControlOF_ON music = Made<MusicControlOF_ON>(m => m.MusicON_OFF = 1);
		Host.Frame();
		Assert.True(music.MusicON.activeSelf);
		Assert.False(music.MusicOFF.activeSelf);

		// The first click turns both theme objects off and stores 2. The second click turns them
		// back on and stores 1.
		music.gameObject.SendMessage("OnMouseDown", null);
		Assert.False(themeA.activeSelf || themeB.activeSelf);
		Assert.Equal(2, music.MusicON_OFF);

		music.gameObject.SendMessage("OnMouseDown", null);
		Assert.True(themeA.activeSelf && themeB.activeSelf);
		Assert.True(music.MusicOFF.activeSelf);
		Assert.Equal(1, music.MusicON_OFF);
	}

	[Fact]
	public void ScreensShowTheSavedBalanceAndTheGarageFallsBackToCarZero ()
	{
		// English is chosen, the follow reward pays 1000 and car 7 is picked, so every screen
		// below must show "1000".
		Speak(2);
		Earn(1);
		Tap(Made<CarsTouch>(t => t.CarsNumber = 7));

		CarSceneReciver cars = Made<CarSceneReciver>();
		GarageReciver garage = Made<GarageReciver>();
		LevelMeunReciver levels = Made<LevelMeunReciver>();
		MotorsCarsReciver motors = Made<MotorsCarsReciver>();
		MarketSceneReciver market = Made<MarketSceneReciver>();
		Host.Frame();

		GUIText[] shown = { cars._D_ollers_Display, garage.Money, levels._D_ollers_Display, motors.Money, market._D_ollers_Display };
		Assert.All(shown, label => Assert.Equal("1000", label.text));
		Assert.Equal(7, PlayerPrefs.GetInt("Cars"));
		// Cars was saved as 7, yet slot 0 of the garage's list is the one shown.
		Assert.True(garage.CarListtClass.CarsArray[0].activeSelf);
		Assert.True(market.InterFaceEnglish.activeSelf && cars.FreeMedalEN.activeSelf);
		Assert.False(market.InterfaceArabic.activeSelf);
	}

	[Fact]
	public void AReleaseThatDidNotBeginOnTheButtonDoesNothing ()
	{
		Speak(2);
		Earn(2);
		SettingGo setting = Made<SettingGo>();
		LangBar arabic = Made<LangBar>(bar => bar.Lang = 1);
		Right right = Made<Right>(r => r.CarListtClass.CarsArray = Slots(18));
		CarsTouch tile = Made<CarsTouch>(t => t.CarsNumber = 2);
		BuyCars buy = Made<BuyCars>();
		// A real tap on the tile shows its basket, which proves the tile reacts before the slides
		// are tried.
		Tap(tile);
		Assert.True(tile.Basket.activeSelf);

		foreach (Component button in new Component[] { setting, arabic, right, buy })
			Slide(button);

		// Slide ends a second finger on each button while the first finger is held elsewhere. No
		// slide may load a level, change the language, move the car list or buy a car.
		Assert.Equal("", Application.loadedLevelName);
		Assert.Equal(2, Saved("Lang"));
		Assert.Equal(0, PlayerPrefs.GetInt("Car"));
		// 10000 is the subscribe reward from Earn(2), still saved and untouched by the Buy slide.
		Assert.Equal(10000, Saved("_D_ollers"));
		Assert.False(PlayerPrefs.HasKey("IsCar3_Buy"));
	}
}
