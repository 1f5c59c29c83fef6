/*
 * Drives the in-game popups through the GameTest host: a scene is started or restarted with edited
 * save data, a popup is opened, buttons are clicked and frames are stepped. Each test then checks
 * the shown texts, the reached scene and the save data read back from disk. Level completion gets
 * the most coverage: coins, stars, fuel and progress from the completion time, achievements,
 * moving on to the next car every tenth level, and the end of the game after level thirty.
 */
using UnityEngine;
using Xunit;

public class PopupTests : GameTest
{
	[Fact]
	public void LevelCompletedPaysSavesAndGoesOn()
	{
		this.Start("Game");
		// Opens the completed popup as if level 1 took 45 s.
		this.Popup(PopupNames.LevelCompleted_Popup, 45);
		// Texts joins every shown label with '|': the title, the three star limits, the player's
		// time, the coins earned and the fuel bonus.
		Assert.Contains("Mission 1 completed|< 01:00|< 00:50|< 00:40|00:45|100|+1 fuel", Texts);
		Assert.Equal(100, this.OnDisk.coins);
		Assert.Equal(2, this.OnDisk.starsOnEachLevel[0]);
		// The second star starts at zero height and grows to full size over the next 90 frames; a
		// 45 s time earns no third star.
		Assert.Equal(0f, GameObject.Find("Star2").transform.localScale.y);
		this.Frames(90);
		Assert.Equal(1f, GameObject.Find("Star2").transform.localScale.y);
		Assert.False(Shown("Star3"));
		this.Click("LevelSelect_LevelCompletedPopup");
		Assert.Equal("LevelSelect", Application.loadedLevelName);
	}

	// Level 1 limits are 40, 50 and 60 seconds; car 0 pays 0, 50, 100, 150 for 0 to 3 stars, and 20 on a replay.
	[Theory]
	[InlineData(0, 1, 0, 45, 3, 100, 2, 4)]
	[InlineData(0, 1, 0, 50, 5, 50, 1, 5)]
	[InlineData(0, 1, 0, 100, 5, 50, 1, 5)]
	[InlineData(3, 1, 1, 30, 0, 120, 3, 1)]
	[InlineData(3, 1, 3, 100, 0, 20, 3, 1)]
	public void LevelScoreRules(int levelsDone, int level, int starsOwned, int seconds, int gas, int coins, int stars, int gasAfter)
	{
		this.Start("Game");
		this.Saved.levelsDone = levelsDone;
		this.Saved.currentLevel = level;
		this.Saved.starsOnEachLevel[0] = (byte)starsOwned;
		this.Saved.gasPointsOwned = gas;
		InGameLevelCompletedPopUp.secondsThiLevel = seconds;
		// Sets the time directly and runs the scoring without the popup. In the first row, 45 s
		// beats only the 50 s limit, so 2 stars pay 100 coins and fuel rises from 3 to 4. At
		// exactly 50 s there is 1 star, because the limit must be beaten. A 100 s time still gets
		// 1 star, and full fuel stays at 5. Replays (levelsDone 3) never lower the stored stars.
		InGameLevelCompletedPopUp.ManageLevelData();
		Assert.Equal(coins, this.OnDisk.coins);
		Assert.Equal(stars, this.OnDisk.starsOnEachLevel[0]);
		Assert.Equal(gasAfter, this.OnDisk.gasPointsOwned);
		// Progress only rises when the finished level is the next one not yet done; the current
		// level always moves on to 2.
		Assert.Equal(levelsDone == 0 ? 1 : levelsDone, this.OnDisk.levelsDone);
		Assert.Equal(2, this.OnDisk.currentLevel);
	}

	[Fact]
	public void FifthLevelFullLifeAndShieldReportAchievements()
	{
		// Full health and a shield of 99 are both expected to count as finishing with a full life
		// and a full shield.
		this.Restart("Game", s => { s.levelsDone = 4; s.currentLevel = 5; s.health = 100f; s.shield = 99f; });
		InGameLevelCompletedPopUp.ManageLevelData();
		Assert.True(Logged("Finish5Levels") && Logged("FinishOneLevelWithFullLife") && Logged("FinishOneLevelWithFullShield"));
	}

	[Fact]
	public void EveryTenthLevelContinuesWithTheNextCar()
	{
		this.Restart("Game", s => { s.levelsDone = 9; s.currentLevel = 10; });
		this.Popup(PopupNames.LevelCompleted_Popup, 70);
		// On the tenth level the popup offers only Continue, which moves on to car 1 and then to
		// the level select.
		Assert.False(Shown("LevelSelect_LevelCompletedPopup"));
		this.Click("Continue_LevelCompletedPopup");
		Assert.Equal(1, this.Saved.currentCar);
		Assert.Equal("LevelSelect", Application.loadedLevelName);
	}

	[Fact]
	public void AfterLevelThirtyTheGameIsCompleted()
	{
		this.Restart("Game", s => { s.levelsDone = 29; s.currentLevel = 30; s.currentCar = 2; });
		this.Popup(PopupNames.LevelCompleted_Popup, 70);
		this.Click("Continue_LevelCompletedPopup");
		// Level thirty has no next level, so the current level stays at 30 and the completed-game
		// popup appears instead.
		Assert.Equal(30, this.Saved.currentLevel);
		Assert.Contains("Congratulations, you finished every level!", Texts);
		this.Click("MenuButton_GameCompletedPopup");
		Assert.Equal("TitleScreen", Application.loadedLevelName);
	}

	[Fact]
	public void LevelFailedRetryNeedsFuelUnlessYouBaWasBoughtToday()
	{
		this.Restart("Game", s => s.gasPointsOwned = 0);
		this.Popup(PopupNames.LevelFailed_Popup);
		// Retry stays disabled with no fuel, and its label shows the fuel count.
		Assert.False(Clickable("RetryButton_LevelFailed"));
		Assert.Contains("Mission 1 failed|Your car is too damaged to go on.|Retry (0)", Texts);
		// A youBa date of today lets Retry work; the same popup then sends Main Menu to the
		// garage.
		this.Restart("Game", s => { s.youBa = Today; s.showAdsNumber = 2; });
		this.Popup(PopupNames.LevelFailed_Popup);
		this.Click("RetryButton_LevelFailed");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.False(Shown("LevelFailed_Popup"));
		this.Popup(PopupNames.LevelFailed_Popup);
		this.Click("MainMenuButton_LevelFailed");
		Assert.Equal("Garage", Application.loadedLevelName);
	}

	[Fact]
	public void PauseResumeClosesAndResumesTheLevelOnce()
	{
		this.Start("Game");
		Time.timeScale = 0f;
		LevelController.paused = true;
		this.Popup(PopupNames.InGameMenu_Popup);
		this.Click("Resume_PausePopUp");
		Assert.False(Shown("InGameMenu_Popup"));
		Assert.False(LevelController.paused);
		// Resume clears the pause and shows a countdown, which is gone within 180 frames with the
		// time scale back at 1.
		Assert.True(Shown("Countdown"));
		this.Frames(180);
		Assert.False(Shown("Countdown"));
		Assert.Equal(1f, Time.timeScale);
		LevelController.paused = true;
		this.Popup(PopupNames.NoGas_Popup);
		this.Click("OkButton_NoGasGarage_Popup");
		// The no-fuel popup's OK only closes it and leaves the level paused.
		Assert.True(LevelController.paused);
	}

	[Fact]
	public void PauseMenuGoesToTheGarageEveryTimeAndRestartNeedsFuel()
	{
		this.Restart("Game", s => s.gasPointsOwned = 0);
		// Three rounds check that the pause menu opens again and still leads to the garage after
		// each visit.
		for (int i = 0; i < 3; i++)
		{
			this.Popup(PopupNames.InGameMenu_Popup);
			Assert.False(Clickable("Restart_PausePopUp"));
			this.Click("Menu_PausePopUp");
			Assert.Equal("Garage", Application.loadedLevelName);
			Assert.False(Shown("InGameMenu_Popup"));
		}
	}

	[Fact]
	public void NoGasOkClosesAndRefillFills()
	{
		this.Restart("Game", s => s.gasPointsOwned = 0);
		this.Popup(PopupNames.NoGas_Popup);
		this.Click("Refill_NoGasGarage_Popup");
		// Refill brings the tank from 0 to its full 5.
		Assert.Equal(5, this.OnDisk.gasPointsOwned);
		this.Click("OkButton_NoGasGarage_Popup");
		Assert.False(Shown("NoGas_Popup"));
	}

	[Theory]
	[InlineData(false, "300", "You got 300 coins!")]
	[InlineData(true, "World 2", "You unlocked World 2!")]
	public void BuyConfirmationTellsThePrize(bool unlockedWorld, string prize, string text)
	{
		this.Start("Shop");
		// The static fields must be set before the popup opens: a world prize gets the unlock
		// sentence, and anything else is shown as coins.
		BuyConfirmationPopup.unlockedWorld = unlockedWorld;
		BuyConfirmationPopup.prize = prize;
		this.Popup(PopupNames.BuyConfirmationPopup);
		Assert.Contains(text, Texts);
	}
}
