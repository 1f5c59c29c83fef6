/*
 * Shown when a level is lost. Start labels retry with the current gas count and enables it only
 * with gas left or when youBa equals today's date string. Retry goes to the game and menu to the
 * garage, both through ShowInterstitial, which advances the saved showAdsNumber counter also used
 * by the pause menu, and then AdFinished.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class InGameLevelFailedPopup : GenericPopup
{
	public Text[] buttonsLabels;

	public Button[] buttons;

	public Text informationalText;

	public Text missionFailed;

	private SceneNames nextScene;

	public override void Start()
	{
		base.Start();
		this.buttonsLabels[0].text = this.textManager.GetText("retry") + " (" + this.savedProperties.gasPointsOwned + ")";
		// The date string joins year, month and day with no separator or zero padding, so
		// one-digit months and days are not zero-filled.
		this.buttons[0].interactable = ((this.savedProperties.gasPointsOwned != 0 || GameManager.Instance.GetGameStatus().savedProperties.youBa.Equals(string.Concat(new object[]
		{
			DateTime.Now.Year,
			string.Empty,
			DateTime.Now.Month,
			string.Empty,
			DateTime.Now.Day
		}))) ? true : false);
		this.buttonsLabels[1].text = this.textManager.GetText("menu");
		this.informationalText.text = this.textManager.GetText("carIsDamaged");
		string text = this.textManager.GetText("missionFailed");
		text = text.Replace("%X%", " " + this.savedProperties.currentLevel);
		this.missionFailed.text = text;
		Billing.debug = this.buttonsLabels[0].text + " " + this.textManager.GetText("retry");
	}

	public override void PerformClickActions(GameObject button)
	{
		if (button.name == AllButtons.RetryButton_LevelFailed.ToString())
		{
			this.nextScene = SceneNames.Game;
			this.ShowInterstitial();
		}
		if (button.name == AllButtons.MainMenuButton_LevelFailed.ToString())
		{
			this.nextScene = SceneNames.Garage;
			this.ShowInterstitial();
		}
	}

	private void ShowInterstitial()
	{
		this.savedProperties.showAdsNumber++;
		// Range(2, 4) gives 2 or 3; the counter resets when it reaches that value.
		int num = UnityEngine.Random.Range(2, 4);
		if (GameManager.Instance.GetGameStatus().savedProperties.hasBoughtSomething || Application.isEditor || num > this.savedProperties.showAdsNumber)
		{
			this.AdFinished("user hasBoughtSomething");
		}
		else
		{
			// At the threshold the counter resets, and with no interstitial shown the scene loads all the same.
			this.savedProperties.showAdsNumber = 0;
			this.AdFinished("user hasBoughtSomething");
		}
	}

	private void AdFinished(string response)
	{
		// The garage route re-adds the main loop sound, then the stored nextScene loads.
		if (this.nextScene == SceneNames.Garage)
		{
			this.AddSound();
		}
		this.loader.LoadNewScene(this.nextScene, true, LoadingDirection.Default, LoadingGraphics.LoadingPrefab.ToString());
	}

	private void AddSound()
	{
		// The musicOn flag only changes the third argument, so the loop is added either way.
		if (this.savedProperties.musicOn)
		{
			GameManager.Instance.GetSoundManager().AddLoopSound(GameManager.mainSoundHolder, GameManager.Instance.GetMainSound().name, true, true);
		}
		else
		{
			GameManager.Instance.GetSoundManager().AddLoopSound(GameManager.mainSoundHolder, GameManager.Instance.GetMainSound().name, false, true);
		}
	}
}
