/*
 * Checks the title screen: which offer packs show per billing channel, package name and purchases,
 * the looping background music and the music setting, and the first-run story. It also covers
 * Back, which goes to the billing exit on the default channel and to an exit popup elsewhere, the
 * more-games link and an unpaid offer-pack purchase. Restart seeds save data and Start runs setup
 * callbacks before the scene loads.
 */
using UnityEngine;
using Xunit;

public class TitleScreenTests : GameTest
{
	[Fact]
	public void CmccWithTeHuiBoughtHidesTeHuiAndTuHaoAndLoopsTheMusic()
	{
		// A bought special pack hides both its own button and TuHao, while the limited pack stays.
		this.Restart("TitleScreen", s => s.billBuyed[Billing.TE_HUI] = 1);
		Assert.False(Shown("TeHui"));
		Assert.False(Shown("TuHao"));
		Assert.True(Shown("XianShi"));
		AudioSource music = GameManager.mainSoundHolder.audio;
		Assert.Equal(GameManager.Instance.GetMainSound().name, music.clip.name);
		Assert.True(music.isPlaying && music.loop);
		Assert.Equal(1f, music.volume);
		// Texts lists labels in scene order, and Play comes first.
		Assert.Equal("Play", Texts.Split('|')[0]);
	}

	[Fact]
	public void MusicOffLoopsAtZeroVolume()
	{
		// With music off the track keeps looping and only the volume drops to 0.
		this.Restart("TitleScreen", s => s.musicOn = false);
		Assert.True(GameManager.mainSoundHolder.audio.isPlaying);
		Assert.Equal(0f, GameManager.mainSoundHolder.audio.volume);
	}

	[Fact]
	public void PacksShownPerChannelAndPurchases()
	{
		this.Restart("TitleScreen", s => s.youBa = Today);
		Assert.False(Shown("YouBa"));
		Assert.True(Shown("TeHui") && Shown("XianShi") && Shown("TuHao"));
		this.Start("TitleScreen", this.Youku);
		Assert.False(Shown("TeHui") || Shown("XianShi"));
		this.Start("TitleScreen", () => Host.providerCode = 3);
		// Provider code 3 selects the other carrier, where TuHao is hidden.
		Assert.True(Billing.UNICOM && !Billing.CMCC);
		Assert.False(Shown("TuHao"));
	}

	[Fact]
	public void PackageNameDecidesBetweenAboutAndTuHao()
	{
		this.Start("TitleScreen");
		Assert.False(Shown("AboutGames_TitleScreen"));
		Assert.True(Shown("TuHao"));
		// A package name containing egame shows the About button in place of TuHao.
		this.Start("TitleScreen", () => Host.packageName = "com.example.egame");
		Assert.True(Shown("AboutGames_TitleScreen"));
		Assert.False(Shown("TuHao"));
		this.Click("AboutGames_TitleScreen");
		Assert.True(Shown("AboutCanvas"));
	}

	[Fact]
	public void PlayShowsTheStoryOnceThenLevelSelect()
	{
		this.Start("TitleScreen");
		this.Click("PlayButton_TitleScreen");
		Assert.Equal("Story", Application.loadedLevelName);
		// The story flag is saved on the first Play, so the next start skips to the level select.
		Assert.True(this.OnDisk.storyWasShowed);
		this.Start("TitleScreen");
		this.Click("PlayButton_TitleScreen");
		Assert.Equal("LevelSelect", Application.loadedLevelName);
	}

	[Fact]
	public void ProgressIsThereAfterARestart()
	{
		this.Restart("TitleScreen", s => s.coins = 1234);
		Assert.Equal(1234, this.Saved.coins);
	}

	[Fact]
	public void BackOnACarrierCallsTheBillingExit()
	{
		this.Start("TitleScreen");
		this.Back();
		Assert.True(Logged("billing SDK: exit"));
		Assert.False(Shown("ExitConfirmation_Popup"));
	}

	[Fact]
	public void BackElsewhereAsksToExit()
	{
		this.Start("TitleScreen", this.Youku);
		this.Back();
		Assert.Contains("Do you really want to quit?", Texts);
		// While the exit popup is open, the title buttons are blocked.
		Assert.False(Clickable("PlayButton_TitleScreen"));
		this.Click("No_ExitPopup");
		Assert.False(Shown("ExitConfirmation_Popup"));
		// Back toggles the popup, so two presses leave it closed and Play works again.
		this.Back();
		this.Back();
		Assert.False(Shown("ExitConfirmation_Popup"));
		this.Click("PlayButton_TitleScreen");
		Assert.Equal("Story", Application.loadedLevelName);
		this.Start("TitleScreen", this.Youku);
		this.Back();
		this.Click("Yes_ExitPopup");
		Assert.True(Host.quit);
	}

	[Fact]
	public void SettingsTurnTheMusicOffAndOnAndClose()
	{
		this.Start("TitleScreen");
		this.Click("SettingsButton_TitleScreen");
		this.Click("Music_SettingsPopup");
		Assert.False(this.OnDisk.musicOn);
		Assert.Equal(0f, GameManager.mainSoundHolder.audio.volume);
		Assert.Contains("Music: off", Texts);
		this.Click("Music_SettingsPopup");
		Assert.True(this.OnDisk.musicOn);
		Assert.Equal(1f, GameManager.mainSoundHolder.audio.volume);
		this.Click("Close_SettingsPopup");
		Assert.False(Shown("Settings_Popup"));
		Assert.True(Clickable("PlayButton_TitleScreen"));
	}

	[Fact]
	public void MoreGamesGoesToTheChannel()
	{
		this.Start("TitleScreen");
		this.Click("MoreGames_TitleScreen");
		Assert.True(Logged("billing SDK: moreGame"));
		this.Start("TitleScreen", this.Youku);
		this.Click("MoreGames_TitleScreen");
		Assert.True(Logged("Application.OpenURL http://wan.youku.com/"));
	}

	[Fact]
	public void AnOfferPackOpensItsBillAndPaysNothingUnpaid()
	{
		this.Start("TitleScreen");
		Host.Click("TeHui");
		// The pack is clicked straight through the host, and its bill canvas appears only after
		// two frames, showing Offer6 only.
		this.Frames(2);
		Assert.True(Shown("Offer6") && !Shown("Offer7"));
		this.Click("BuyButton");
		Assert.Contains("Buy product 6?", Texts);
		this.Click("PayConfirm");
		Assert.True(Logged("billing SDK: pay 6, unpaid"));
		Assert.False(Shown("PayCanvas"));
		// An unpaid result grants nothing: no coins, no purchase count, and the TeHui button
		// stays.
		Assert.Equal(0, this.Saved.coins);
		Assert.Equal(0, this.Saved.billBuyed[Billing.TE_HUI]);
		Assert.True(Shown("TeHui"));
		this.Click("CloseButton");
		Assert.False(Shown("BillingCanvas"));
	}
}
