using UnityEngine;
using Xunit;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

public class LanguageTests : SceneTest
{
	[Fact]
	public void LangBarTapSavesArabicAndSwapsItsArrows ()
	{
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
}
