/*
 * Tests for the language choice and what follows from it. A tap on the language bar saves the
 * choice and swaps the bar's arrows. On its first run the main menu picks English and clears an
 * oversized medal balance just once. The market's bundle label is shaped in Arabic, with the
 * chosen digit set. Language 1 is Arabic and 2 is English throughout.
 */
using RTLService;
using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class LanguageTests : MenuScene
{
	[Fact]
	public void LangBarTapSavesArabicAndSwapsItsArrows ()
	{
		// Script alone does not fill the object fields, so both arrows are given by hand. The
		// Arabic arrow starts hidden so that the tap's effect can be seen.
		LangBar bar = Script<LangBar>();
		bar.Lang = 1;
		bar.Aarrow1AR = Thing("Aarrow1AR");
		bar.Aarrow2EN = Thing("Aarrow2EN");
		bar.Aarrow1AR.SetActive(false);
		Wake(bar);

		Tap(bar);

		Assert.Equal(1, PlayerPrefs.GetInt("Lang"));
		Assert.True(bar.Aarrow1AR.activeSelf);
		Assert.False(bar.Aarrow2EN.activeSelf);
	}

	[Fact]
	public void MainMenuDefaultsToEnglishOnFirstRunAndResetsABalanceOverFiveMillionOnce ()
	{
		GameObject music = Thing("MusicTrackA");
		MainMenuLang_Receiver menu = Made<MainMenuLang_Receiver>(m => m.MainMenuAR.SetActive(true));
		ReciverMainMun arrows = Made<ReciverMainMun>();
		// Saved reads the data folder, so the English default must be flushed to disk on first
		// run, not only set in memory.
		Assert.Equal(2, Saved("Lang"));
		Assert.True(menu.MainMenuEN.activeSelf && menu.AR_Icon.activeSelf && arrows.Arrow2.activeSelf);
		Assert.False(menu.MainMenuAR.activeSelf || music.activeSelf || arrows.Arrow1.activeSelf);
		Assert.Contains("billing initialised", Host.printed);

		Speak(1);
		InputTextControl box = Made<InputTextControl>();
		RedeemNewCoupons(box, 0);
		// Thirty-five coupons at 145,000 each come to 5,075,000, just over five million.
		Assert.Equal(5075000, Balance());
		menu = Made<MainMenuLang_Receiver>();
		// The next menu clears that balance and sets "Bad" to 1. The second batch of 35 is then
		// kept, because the mark is already set.
		Assert.Equal(0, Balance());
		Assert.Equal(1, PlayerPrefs.GetInt("Bad"));
		Assert.True(menu.MainMenuAR.activeSelf && menu.EN_Icon.activeSelf);

		RedeemNewCoupons(box, 35);
		Made<MainMenuLang_Receiver>();
		Assert.Equal(5075000, Balance());
	}

	/// <summary>35 new coupons from the server, each used at once: 35 x 145,000 medals.</summary>
	static void RedeemNewCoupons (InputTextControl box, int first)
	{
		for (int n = first; n < first + 35; n++)
		{
			// "D5" pads the number to five digits, e.g. COUPON00035. The server's answer is the
			// code itself, so every code is new.
			string code = "COUPON" + n.ToString("D5");
			Redeem(box, code, code);
		}
	}

	[Fact]
	public void ArabicBundleTextIsShapedInVisualOrderWithTheChosenDigits ()
	{
		Speak(1);
		LeftMed left = Made<LeftMed>();
		Host.Frame();
		// "ميدالية" (medal) shaped and reversed: final teh marbuta first, initial meem last.
		const string word = "\uFE94\uFEF4\uFEDF\uFE8D\uFEAA\uFEF4\uFEE3";
		foreach ((RTL.NumberFormat format, char zero) in new[] { (RTL.NumberFormat.None, '0'), (RTL.NumberFormat.Arabic, '\u0660'), (RTL.NumberFormat.eastern, '\u06F0') })
		{
			left.NumberFormat = format;
			// The bundle the market's forward arrow left shown.
			PlayerPrefs.SetInt("Medals", 1);
			Tap(left);
			// For each format the label must read the word, a space, then "10,000" in that digit
			// set. Adding 1 to zero gives the next digit because each of the three digit sets is
			// contiguous.
			Assert.Equal(word + " " + (char) (zero + 1) + zero + "," + new string(zero, 3), left.Medinfo.text);
		}
	}
}
