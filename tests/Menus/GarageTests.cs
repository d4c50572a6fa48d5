/*
 * Exercises the garage, stage and level menu scripts by building them with the MenuScene helpers,
 * tapping them and checking what they leave behind: saved preferences,
 * Application.loadedLevelName, which objects are active, and the lines recorded in Host.printed.
 * Within a test, earlier taps set the state that later taps read. For example, a purchase through
 * BuyCars or BuyLevels changes what the gate scripts do on the next tap. Several tests reset
 * loadedLevelName or clear Host.printed between taps, so that only the last tap's effect is
 * asserted.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class GarageTests : MenuScene
{
	static Right CarScreen ()
	{
		// CarsArray gets 18 slots with slot 0 active and the icon popup open, so the first tap on
		// Right moves from model 0 to model 1 and closes the popup.
		return Made<Right>(r =>
		{
			r.CarListtClass.CarsArray = Slots(18);
			r.CarListtClass.CarsArray[0].SetActive(true);
			r.PoPUP_Icons.SetActive(true);
		});
	}

	/// <summary>The stages screen as it loads, with its selector tapped on to the stage.</summary>
	static LoadGameLevel StageScreen (int stage)
	{
		// Each tap on RightStage moves the saved Stage on by one, as the stage selector test shows
		// (one tap gives 1). The LoadGameLevel made here is therefore tapped with Stage equal to
		// the stage argument.
		RightStage right = Made<RightStage>();
		LoadGameLevel play = Made<LoadGameLevel>();
		for (int tap = 0; tap < stage; tap++)
			Tap(right);
		return play;
	}

	[Fact]
	public void CarBrowserStepsToTheNextModelAndArrowPagesTheGroups ()
	{
		Speak(2);
		Right right = CarScreen();
		// The arrow starts on group 1 with CarsPart1 shown, so one tap should page to group 2 and
		// bring up the back arrow.
		RightArrow arrow = Made<RightArrow>(a =>
		{
			a.CarsPart = 1;
			a.CarsPart1.SetActive(true);
		});

		Tap(right);
		Tap(arrow);

		Assert.Equal(1, Saved("Car"));
		Assert.False(right.CarListtClass.CarsArray[0].activeSelf);
		Assert.True(right.CarListtClass.CarsArray[1].activeSelf);
		Assert.Equal("Toyota Land Cruiser 3 Door 2013", right.Carinfo.text);
		Assert.False(right.PoPUP_Icons.activeSelf);
		Assert.True(right.FreeMedalsEN.activeSelf);
		Assert.Equal(2, Saved("i"));
		Assert.False(arrow.CarsPart1.activeSelf);
		Assert.True(arrow.CarsPart2.activeSelf && arrow.ArrowBack.activeSelf);
	}

	[Fact]
	public void RightAtTheLastModelKeepsItAndOnlyTheArabicBranchPlaysTheEndSound ()
	{
		Assert.Equal(new[] { "sound: ButtonClickEnd" }, SoundsOfTheTapPastTheLastModel(1));
		Assert.Empty(SoundsOfTheTapPastTheLastModel(2));
	}

	static string[] SoundsOfTheTapPastTheLastModel (int lang)
	{
		Speak(lang);
		Right right = CarScreen();
		// Seventeen taps walk from model 0 to model 17, the last of the 18 slots. The printed
		// lines are then cleared and the popup reopened, so the assertions see only what the 18th
		// tap does: Car stays 17 and the popup still closes.
		for (int tap = 0; tap < 17; tap++)
			Tap(right);
		Host.printed.Clear();
		right.PoPUP_Icons.SetActive(true);

		Tap(right);

		Assert.Equal(17, PlayerPrefs.GetInt("Car"));
		Assert.True(right.CarListtClass.CarsArray[17].activeSelf);
		Assert.False(right.PoPUP_Icons.activeSelf);
		return Host.printed.Where(line => line.StartsWith("sound")).ToArray();
	}

	[Fact]
	public void AFreeGarageCarGoesToUsernameWithAnAd ()
	{
		// Car number 1 is a free car, so the tap goes straight on to Username without any
		// purchase.
		CarsTouch tile = Made<CarsTouch>(t =>
		{
			t.CarsNumber = 1;
			t.Scene.SetActive(true);
		});

		Tap(tile);

		Assert.Equal(1, Saved("Cars"));
		Assert.Equal("Username", Application.loadedLevelName);
		Assert.True(tile.Loading.activeSelf);
		Assert.False(tile.Scene.activeSelf);
		Assert.Contains("ad shown", Host.printed);
	}

	[Fact]
	public void GarageGateOffersTheMarketThenTheBasketAndBuyCarsSpendsAndMarks ()
	{
		Speak(2);
		CarsTouch tile = Made<CarsTouch>(t => t.CarsNumber = 2);
		// With nothing earned yet, the tap offers the market and loads no level. After Earn(2),
		// the same tile offers the basket instead.
		Tap(tile);
		Assert.True(tile.MarketIconEN.activeSelf);
		Assert.False(tile.Basket.activeSelf);
		Assert.StartsWith(":( You dont have enough money", tile.TextInfo.text);
		Assert.Equal(0, Saved("Come"));
		Assert.Equal("", Application.loadedLevelName);

		Earn(2);
		Tap(tile);
		Assert.True(tile.Basket.activeSelf);
		Assert.False(tile.MarketIconEN.activeSelf);
		Assert.Equal("Do you want buy it click on basket", tile.TextInfo.text);

		Tap(Made<BuyCars>());
		Assert.Equal(7500, Saved("_D_ollers"));
		Assert.Equal(424037021, Saved("IsCar3_Buy"));
		Assert.Equal("Username", Application.loadedLevelName);

		// Back on MotorsCars, tapping the bought car loads Username again while the balance stays
		// at 7500, so the car is not charged a second time.
		Application.loadedLevelName = "MotorsCars";
		Tap(tile);
		Assert.Equal("Username", Application.loadedLevelName);
		Assert.Equal(7500, Balance());
	}

	[Fact]
	public void CarGateLetsFreeAndBoughtCarsOnAndPricesTheOthers ()
	{
		Speak(2);
		Earn(2);
		Tap(Made<CarsTouch>(t => t.CarsNumber = 2));
		Tap(Made<BuyCars>());
		Application.loadedLevelName = "MotorsCars";
		Right right = CarScreen();
		LoadLevelStage gate = Made<LoadLevelStage>();

		Tap(gate);
		Assert.Equal("StagesMenu", Application.loadedLevelName);
		Assert.True(gate.loading.activeSelf);

		// The level name is reset before each gate tap so that only a new load shows. Two taps put
		// the browser on model 2, which the gate prices; a third reaches model 3, whose IsCar3_Buy
		// flag the purchase above set, and the gate lets it on.
		Application.loadedLevelName = "MotorsCars";
		Tap(right);
		Tap(right);
		Tap(gate);
		Assert.Equal("MotorsCars", Application.loadedLevelName);
		Assert.True(gate.PopupIcons.activeSelf && gate.MarketIconEN.activeSelf && gate.CloseMarket.activeSelf);
		Assert.StartsWith(":( You dont have enough medals", gate.TextInfo.text);

		Tap(right);
		Tap(gate);
		Assert.Equal("StagesMenu", Application.loadedLevelName);
	}

	[Fact]
	public void StageSelectorPlaysTheStageAndSendsItsMessagesAndCloseButtonsHidePopups ()
	{
		Speak(2);
		RightStage right = Made<RightStage>(r =>
		{
			r.StagesListClass.StageArray[0].SetActive(true);
			r.Pop_UP.SetActive(true);
		});
		ControlPlaySetting receiver = Made<ControlPlaySetting>();
		// The receiver and all three message names point at ControlPlaySetting's PlayGame, so the
		// tap's messages land on a script that exists.
		LoadGameLevel play = Made<LoadGameLevel>(p =>
		{
			p.Reciver = receiver.gameObject;
			p.MethodName = p.MethodName1 = p.MethodName2 = "PlayGame";
		});
		CloseIcons closePopup = Made<CloseIcons>(c => c.PopupIcons.SetActive(true));
		CloseIcon closeIcon = Made<CloseIcon>(c => c.CloseIcone.SetActive(true));

		Tap(right);
		Assert.Equal(1, Saved("Stage"));
		Assert.False(right.StagesListClass.StageArray[0].activeSelf);
		Assert.True(right.StagesListClass.StageArray[1].activeSelf);
		Assert.Equal("Easy Sand dune", right.Stageinfo.text);
		Assert.False(right.Pop_UP.activeSelf);

		Tap(play);
		Assert.Equal(3, Count("ad loaded"));
		Assert.Equal("EsyMod", Application.loadedLevelName);
		Assert.True(play.loading.activeSelf);

		Tap(closePopup);
		Tap(closeIcon);
		Assert.False(closePopup.PopupIcons.activeSelf || closeIcon.CloseIcone.activeSelf);
	}

	[Fact]
	public void RightStageAtTheLastStageKeepsItAndPlaysTheEndSound ()
	{
		Speak(2);
		RightStage right = Made<RightStage>();
		// Four taps reach stage 4, the last of five. The printed lines are cleared so that the end
		// sound is the only output of the fifth tap.
		for (int tap = 0; tap < 4; tap++)
			Tap(right);
		Host.printed.Clear();

		Tap(right);

		Assert.Equal(4, PlayerPrefs.GetInt("Stage"));
		Assert.True(right.StagesListClass.StageArray[4].activeSelf);
		Assert.Equal("Rain desert 20,000 medals", right.Stageinfo.text);
		Assert.Equal(new[] { "sound: ButtonClickEnd" }, Host.printed);
	}

	[Fact]
	public void StageGateOffersTheMarketThenTheBasketAndBuyLevelsSpendsAndUnlocks ()
	{
		Speak(1);
		// With Stage at 2 and no funds, the tap shows the market with its Arabic icon and loads
		// nothing.
		LoadGameLevel play = StageScreen(2);
		Tap(play);
		Assert.True(play.PopupIcons.activeSelf && play.MarketIconAR.activeSelf && play.CloseMarket.activeSelf);
		Assert.False(play.Basket.activeSelf);
		Assert.Equal(0, Saved("Come"));
		Assert.Equal("", Application.loadedLevelName);

		// After the code is redeemed through InputTextControl, the stage screen is built again and
		// its tap offers the basket, and BuyLevels then spends and unlocks.
		Redeem(Made<InputTextControl>(), Answer, Code1);
		play = StageScreen(2);
		BuyLevels buy = Made<BuyLevels>();
		Tap(play);
		Assert.True(play.Basket.activeSelf && play.BasketClose.activeSelf);
		Assert.False(play.MarketIconAR.activeSelf);

		Tap(buy);
		Assert.Equal(100000, Saved("_D_ollers"));
		Assert.Equal(424037021, Saved("IsStage3_Buy"));
		Assert.Equal("NormalNfood", Application.loadedLevelName);

		// Tapping the bought stage again loads NormalNfood with the balance unchanged at 100000.
		Application.loadedLevelName = "StagesMenu";
		Tap(play);
		Assert.Equal("NormalNfood", Application.loadedLevelName);
		Assert.Equal(100000, Balance());
	}

	[Fact]
	public void FinishingALevelOpensTheNextOnTheLevelScreenAndNoFurther ()
	{
		Application.loadedLevelName = "1";
		Tap(Made<NextLevelScripts>());
		Assert.Equal(2, Saved("LevelNumber"));
		Assert.Equal("2", Application.loadedLevelName);

		// The Scene object is made first because PayLevels hides it when a level opens, as the
		// fresh-install test asserts.
		Thing("Scene");
		PayLevels two = Made<PayLevels>(p => p.PayLevel_Numbers = 2, "2");
		PayLevels three = Made<PayLevels>(p => p.PayLevel_Numbers = 3, "3");
		Application.loadedLevelName = "LevelsMun";
		Tap(three);
		Assert.Contains("sound: ButtonClickUnavailabel", Host.printed);
		Assert.Equal("LevelsMun", Application.loadedLevelName);
		Tap(two);
		Assert.Equal("Openlevel", two.guiTexture.texture.name);
		Assert.Equal("2", Application.loadedLevelName);
	}

	[Fact]
	public void OnAFreshInstallOnlyLevelOneOpens ()
	{
		GameObject scene = Thing("Scene");
		PayLevels one = Made<PayLevels>(p => p.PayLevel_Numbers = 1, "1");
		PayLevels two = Made<PayLevels>(p => p.PayLevel_Numbers = 2, "2");

		Tap(two);
		Assert.Equal(new[] { "sound: ButtonClickUnavailabel" }, Host.printed);
		Assert.Equal("", Application.loadedLevelName);

		Tap(one);
		Assert.Equal("1", Application.loadedLevelName);
		Assert.True(one.Loading.activeSelf);
		Assert.False(scene.activeSelf);
	}

	[Fact]
	public void ReplayingAnEarlierLevelKeepsTheHighestProgress ()
	{
		NextLevelScripts next = Made<NextLevelScripts>();
		// Finishing levels 1, 2 and 3 raises LevelNumber to 4. Finishing 1 again loads level 2 but
		// leaves the saved 4 in place.
		foreach (string level in new[] { "1", "2", "3", "1" })
		{
			Application.loadedLevelName = level;
			Tap(next);
		}

		Assert.Equal(4, PlayerPrefs.GetInt("LevelNumber"));
		Assert.Equal("2", Application.loadedLevelName);
	}

	[Fact]
	public void EachRimButtonSavesItsNumberAndShowsOnlyItsBoard ()
	{
		JndChange boards = Made<JndChange>();
		Component[] rims = { Made<FirstJnd>(), Made<secondJnd>(), Made<ThirdJnd>(), Made<Forthjnd>(), Made<FiveJnd>(), Made<SixJnd>() };

		for (int n = 1; n <= 6; n++)
		{
			Tap(rims[n - 1]);
			Assert.Equal(n, PlayerPrefs.GetInt("jnd"));
			// Assert.Single returns the only active board, and that board must be board n-1, so
			// each rim button shows its own board and hides the other five.
			Assert.Equal(boards.JndArray[n - 1], Assert.Single(boards.JndArray, board => board.activeSelf));
		}
	}
}
