/*
 * Tests the market and its rewards. A coin-pack purchase is refused, and the bundle browser's back
 * arrow is stepped through. Free-medal rewards are paid once each, and coupon codes are checked
 * against a served answer. The internet check runs through a local HTTP proxy. Balances are read
 * from saved data where a flush matters, and from the live preferences otherwise.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class ShopTests : MenuScene
{
	[Fact]
	public void UnpaidCoinPackLeavesTheBalanceAndLeftMedStepsBackToTheEndSound ()
	{
		Speak(2);
		// Follow pays 1000 here, and the refused pack must leave that balance unchanged.
		Earn(1);
		SelectMedals pack = Made<SelectMedals>(s => s.ItemBuy = 1);
		LeftMed left = Made<LeftMed>(l => l.MedalsListClass.MedallsArray[2].SetActive(true));

		Tap(pack);
		Assert.Contains("purchase of coinpack1 refused: unpaid", Host.printed);
		Assert.Contains("popup: Loading - pls wait...", Host.printed);
		Assert.Equal(1000, Balance());
		Assert.True(pack.EnBackground.activeSelf);

		// The bundle the market's forward arrow left shown.
		PlayerPrefs.SetInt("Medals", 2);
		// With bundle 2 showing, the left arrow hides slot 2, shows slot 1 and names that bundle.
		// A second tap then saves 0.
		Tap(left);
		Assert.False(left.MedalsListClass.MedallsArray[2].activeSelf);
		Assert.True(left.MedalsListClass.MedallsArray[1].activeSelf);
		Assert.Equal("Bag of bundle 100,000 Medals", left.Medinfo.text);
		Tap(left);
		Assert.Equal(0, Saved("Medals"));
		Host.printed.Clear();
		// At bundle 0 the arrow only plays its end sound, so the cleared log holds that one line.
		Tap(left);
		Assert.Equal(new[] { "sound: ButtonClickEnd" }, Host.printed);
	}

	[Fact]
	public void FollowOnAFreshInstallPaysAThousandAndOpensThePage ()
	{
		Earn(1);

		Assert.Equal(1000, Saved("_D_ollers"));
		Assert.True(PlayerPrefs.Saved().ContainsKey("Follow"));
		Assert.Equal(1, Count("URL opened: "));
	}

	[Fact]
	public void EachFreeMedalRewardIsPaidOnceWhileItsPageOrShareSheetOpensEveryTime ()
	{
		// Each reward is paid once: 10000 for subscribe plus 1000 each for follow and share gives
		// 12000. Follow and subscribe open a page on both presses (4 pages), and share opens the
		// share sheet twice.
		Earn(2, 3, 1, 2, 3, 1);

		Assert.Equal(12000, Saved("_D_ollers"));
		Assert.Equal(4, Count("URL opened: "));
		Assert.Equal(2, Count("share sheet: "));
	}

	[Fact]
	public void FirstCouponOnAFreshInstallPaysAndGoesToTheMarket ()
	{
		Speak(1);
		InputTextControl box = Made<InputTextControl>();

		Redeem(box, Answer, Code1);

		// There is no earlier balance, so the 145,000 coupon is the whole saved balance.
		Assert.Equal(145000, Saved("_D_ollers"));
		Assert.Equal("Market", Application.loadedLevelName);
	}

	[Fact]
	public void CouponsPayOnlyTheirFirstUseAndAnswerWrongCodesAndAnEmptyServer ()
	{
		Speak(1);
		Earn(1);
		InputTextControl box = Made<InputTextControl>();

		Redeem(box, Answer, Code1);
		Assert.Equal(146000, Saved("_D_ollers"));
		Assert.Equal("Market", Application.loadedLevelName);
		Redeem(box, Answer, Code2);
		// Code 2 pays 30,000, taking the balance from 146,000 to 176,000.
		Assert.Equal(176000, Saved("_D_ollers"));

		// Setting a level name other than Market lets the repeated codes show that they neither
		// pay nor navigate.
		Application.loadedLevelName = "Coupon";
		Redeem(box, Answer, Code1);
		Redeem(box, Answer, Code2);
		Assert.Equal(176000, Balance());
		Assert.Equal("Coupon", Application.loadedLevelName);

		// This code differs from Code1 only in its last character, so it is not a prefix of the
		// answer and the result label reads "No".
		Redeem(box, Answer, "DUNE7XK2QPX");
		Assert.Equal("No", box.GuiTextCouponResult.text);
		// An empty server answer shows "ERORR" and pays nothing.
		Redeem(box, "", Code1);
		Assert.Equal("ERORR", box.GuiTextCouponResult.text);
		Assert.Equal(176000, Balance());
	}

	[Fact]
	public void InternetCheckHidesTheInterfaceWithoutAnAnswerAndShowsItsLanguageWithOne ()
	{
		IWebProxy direct = WebRequest.DefaultWebProxy;
		// Port 0 lets the OS choose a free port, which is read back from LocalEndpoint.
		TcpListener proxy = new TcpListener(IPAddress.Loopback, 0);
		proxy.Start();
		string address = "http://127.0.0.1:" + ((IPEndPoint) proxy.LocalEndpoint).Port;
		try
		{
			Speak(1);
			// The first check goes through a proxy this test never serves, so no answer comes
			// back.
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:1");
			Chkintnet offline = Made<Chkintnet>(c => c.interfaceF.SetActive(true));
			Host.Frame();
			Assert.Equal("No connection ", offline.Internet.text);
			Assert.False(offline.interfaceF.activeSelf);

			WebRequest.DefaultWebProxy = new WebProxy(address);
			// Serve answers a single request on a pool thread with a page holding the schema.org
			// WebPage marker. The second check must accept that page and show the Arabic
			// interface, because Arabic was chosen.
			Task.Run(() => Serve(proxy, "<html itemscope itemtype=\"http://schema.org/WebPage\">"));
			Chkintnet online = Made<Chkintnet>(c => c.guitextInternet.SetActive(true));
			Host.Frame();
			Assert.True(online.interfaceF.activeSelf && online.AR.activeSelf);
			Assert.False(online.guitextInternet.activeSelf || online.EN.activeSelf);
		}
		finally
		{
			// DefaultWebProxy is process-wide, so it is restored and the listener stopped even
			// when an assert fails.
			WebRequest.DefaultWebProxy = direct;
			proxy.Stop();
		}
	}

	/// <summary>Answers one request with the page.</summary>
	static void Serve (TcpListener proxy, string page)
	{
		using TcpClient client = proxy.AcceptTcpClient();
		NetworkStream stream = client.GetStream();
		StreamReader request = new StreamReader(stream);
		// Header lines are read until the blank line that ends them, or null at end of stream, so
		// the response goes out only after the whole request has arrived.
		while (!string.IsNullOrEmpty(request.ReadLine()))
		{
		}
		// Content-Length uses the string length. That matches the byte count because ASCII writes
		// one byte per character.
		stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + page.Length + "\r\nConnection: close\r\n\r\n" + page));
	}
}
