/*
 * Drives the title screen. Start makes sure the main loop sound is added once, with its volume
 * zeroed when music is off, and hides bill buttons depending on the Billing flags, past purchases
 * and the package name. Clicks open the story on the first play and level select after that, open
 * settings or exit, or queue a bill in pendingPack, which Update shows on a later frame and then
 * clears.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TitleScreenController : GenericInterfaceController
{
	public Text[] labels;

	/// <summary>
	/// -1 means no bill queued; any other value is a bill index waiting for Update.
	/// </summary>
	private int pendingPack = -1;

	public override void Start()
	{
		base.Start();
		if (!this.gameStatus.savedProperties.musicOn)
		{
			// mainSoundOnScene stops the loop being added again on later visits; with music off it
			// is added but its volume is set to zero.
			if (!GameManager.mainSoundOnScene)
			{
				GameManager.mainSoundOnScene = true;
				GameManager.Instance.GetSoundManager().AddLoopSound(GameManager.mainSoundHolder, GameManager.Instance.GetMainSound().name, false, true);
				GameManager.mainSoundHolder.audio.volume = 0f;
			}
		}
		else if (!GameManager.mainSoundOnScene)
		{
			GameManager.mainSoundOnScene = true;
			GameManager.Instance.GetSoundManager().AddLoopSound(GameManager.mainSoundHolder, GameManager.Instance.GetMainSound().name, true, true);
		}
		if (Billing.YOUKU)
		{
			GameObject.Find("TeHui").SetActive(false);
			GameObject.Find("XianShi").SetActive(false);
		}
		else if (Billing.CMCC || Billing.UNICOM)
		{
			// Buying either TE_HUI or XIAN_SHI hides its own button and TuHao as well, when TuHao
			// is found.
			if (this.gameStatus.savedProperties.billBuyed[Billing.TE_HUI] > 0)
			{
				GameObject.Find("TeHui").SetActive(false);
				GameObject tuHao = GameObject.Find("TuHao");
				if (tuHao != null)
				{
					tuHao.SetActive(false);
				}
			}
			if (this.gameStatus.savedProperties.billBuyed[Billing.XIAN_SHI] > 0)
			{
				GameObject.Find("XianShi").SetActive(false);
				GameObject tuHao = GameObject.Find("TuHao");
				if (tuHao != null)
				{
					tuHao.SetActive(false);
				}
			}
			if (this.gameStatus.savedProperties.youBa.Equals(string.Concat(new object[]
			{
				DateTime.Now.Year,
				string.Empty,
				DateTime.Now.Month,
				string.Empty,
				DateTime.Now.Day
			})))
			{
				GameObject youBa = GameObject.Find("YouBa");
				if (youBa != null)
				{
					youBa.SetActive(false);
				}
			}
			// UNICOM always hides TuHao; this Find has no null check, so the object must exist in
			// the scene.
			if (Billing.UNICOM)
			{
				GameObject.Find("TuHao").SetActive(false);
			}
			// With uopen set, a COIN5000 payment starts on each title visit until one has been
			// bought.
			if (Billing.uopen && this.gameStatus.savedProperties.billBuyed[Billing.COIN5000] <= 0)
			{
				GameObject.Find("ScriptsHolder").GetComponent<Billing>().pay(Billing.COIN5000);
			}
			string packageName = Billing.getPackageName();
			// A non-null package name not ending in egame hides AboutGames; a null name or one
			// ending in egame hides TuHao instead.
			if (packageName != null && !packageName.EndsWith("egame"))
			{
				GameObject aboutGames = GameObject.Find("AboutGames_TitleScreen");
				if (aboutGames != null)
				{
					aboutGames.SetActive(false);
				}
			}
			else
			{
				GameObject.Find("TuHao").SetActive(false);
			}
		}
	}

	private void Update()
	{
		// Until textManager is set, both the play label and any queued bill wait.
		if (this.textManager == null)
		{
			return;
		}
		this.labels[0].text = this.textManager.GetText("play");
		if (this.pendingPack != -1)
		{
			GameObject.Find("ScriptsHolder").GetComponent<Billing>().showBillC(this.pendingPack);
			this.pendingPack = -1;
		}
	}

	public override void PerformClickActions(GameObject button)
	{
		if (button.name == AllButtons.PlayButton_TitleScreen.ToString())
		{
			// The story plays only on the first play, and the flag is saved before the scene
			// loads.
			if (!this.gameStatus.savedProperties.storyWasShowed)
			{
				this.gameStatus.savedProperties.storyWasShowed = true;
				this.gameStatus.SaveGameStatus();
				this.LoadNewScene(SceneNames.Story, true, LoadingDirection.TopToBottom, LoadingGraphics.LoadingPrefab.ToString());
			}
			else
			{
				this.LoadNewScene(SceneNames.LevelSelect, true, LoadingDirection.TopToBottom, LoadingGraphics.LoadingPrefab.ToString());
			}
		}
		if (button.name == AllButtons.BackButton_TitleScreen.ToString() || button.name == "ScriptsHolder")
		{
			// Back or a ScriptsHolder click hands exit to Billing in CMCC or UNICOM mode and shows
			// the exit popup otherwise.
			if (Billing.CMCC || Billing.UNICOM)
			{
				GameObject.Find("ScriptsHolder").GetComponent<Billing>().exit();
			}
			else
			{
				this.LoadPopup(PopupNames.ExitConfirmation_Popup);
			}
		}
		if (button.name == AllButtons.SettingsButton_TitleScreen.ToString())
		{
			this.LoadPopup(PopupNames.Settings_Popup);
		}
		if (button.name == AllButtons.AchievementsButton_TitleScreen.ToString())
		{
		}
		if (button.name == AllButtons.TwitterButton_TitleScreen.ToString())
		{
		}
		if (button.name == AllButtons.FacebookButton_TitleScreen.ToString())
		{
		}
		if (button.name == AllButtons.MoreGames_TitleScreen.ToString())
		{
			GameObject.Find("ScriptsHolder").GetComponent<Billing>().moreGame();
		}
		// The pack buttons only queue a bill index; Update shows it on a later frame.
		if (button.name.Equals("TeHui"))
		{
			this.pendingPack = Billing.TE_HUI;
		}
		if (button.name.Equals("XianShi"))
		{
			this.pendingPack = Billing.XIAN_SHI;
		}
		if (button.name.Equals("ManJi"))
		{
			this.pendingPack = Billing.MAN_JI;
		}
		if (button.name.Equals("YouBa"))
		{
			this.pendingPack = Billing.YOU_BA;
		}
		if (button.name.Equals("TuHao"))
		{
			this.pendingPack = Billing.TU_HAO;
		}
		if (button.name.Equals("AboutGames_TitleScreen"))
		{
			UnityEngine.Object.Instantiate(Resources.Load("BillingC/AboutCanvas"));
		}
	}
}
