/*
 * Awards and shows the result of a finished level. Start first runs ManageLevelData, which reads
 * the static time fields set before the popup loads, works out stars, coins and one gas point,
 * moves currentLevel on and saves. ShowInterfaceInfo then reads the updated save, which is why it
 * indexes with currentLevel - 1 and - 2. The click handler sends the player to level select or the
 * garage, and after each tenth level a continue path advances currentCar and shows the
 * game-completed popup once currentLevel passes 30.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class InGameLevelCompletedPopUp : GenericPopup
{
	public Button nextLevelButton;

	public Text nextLevelLabel;

	public Text menuLabel;

	public Text missionLabel;

	public Text limit1;

	public Text limit2;

	public Text limit3;

	public Text timeLabel;

	public Text coinsThisLevelLabel;

	public Text gasLabel;

	public Text coinsDetailsLabel;

	public Text totalCoinsLabel;

	public GameObject[] starsGo;

	public static string formatedTime;

	/// <summary>
	/// Seconds taken on the level, compared with the starsLimits row in GetNumberOfStars; it is
	/// only read here.
	/// </summary>
	public static int secondsThiLevel;

	public static string timeString;

	public static int coinsThisLevel;

	/// <summary>
	/// Best star count for the level after this run, never below 1; starsOwned is the count that
	/// was saved before it.
	/// </summary>
	public static int finalStars;

	public static int starsOwned;

	/// <summary>
	/// True when the level had been cleared before, so the coins pay only the star difference plus
	/// a bonus.
	/// </summary>
	public static bool replayed;

	private SceneNames nextScene;

	/// <summary>
	/// Set by RewardWithGas and cleared by ShowInterfaceInfo once the gas label has been chosen.
	/// </summary>
	private static bool gasRecieved;

	public override void Start()
	{
		base.Start();
		InGameLevelCompletedPopUp.ManageLevelData();
		this.ShowInterfaceInfo();
	}

	public static void ManageLevelData()
	{
		InGameLevelCompletedPopUp.replayed = false;
		InGameLevelCompletedPopUp.gasRecieved = false;
		SavedProperties savedProperties = GameManager.Instance.GetGameStatus().savedProperties;
		// currentLevel is 1-based, so the level just played sits at index currentLevel - 1.
		InGameLevelCompletedPopUp.starsOwned = savedProperties.starsOnEachLevel[savedProperties.currentLevel - 1];
		int numberOfStars = InGameLevelCompletedPopUp.GetNumberOfStars(savedProperties.currentLevel - 1);
		// Keeps the better of the old and new counts, and a cleared level records at least 1 star
		// even when the time beat no limit.
		InGameLevelCompletedPopUp.finalStars = Mathf.Max(numberOfStars, InGameLevelCompletedPopUp.starsOwned);
		if (InGameLevelCompletedPopUp.finalStars < 1)
		{
			InGameLevelCompletedPopUp.finalStars = 1;
		}
		savedProperties.starsOnEachLevel[savedProperties.currentLevel - 1] = (byte)InGameLevelCompletedPopUp.finalStars;
		InGameLevelCompletedPopUp.coinsThisLevel = 0;
		// A first clear is the level right after levelsDone. Example: levelsDone 4 and
		// currentLevel 5 become levelsDone 5 and currentLevel 6, paying coins for finalStars.
		if (savedProperties.levelsDone == savedProperties.currentLevel - 1)
		{
			savedProperties.levelsDone++;
			savedProperties.currentLevel = savedProperties.levelsDone + 1;
			InGameLevelCompletedPopUp.coinsThisLevel = Enums.coinsPerLevel[savedProperties.currentCar, InGameLevelCompletedPopUp.finalStars];
		}
		else
		{
			// A replay pays the gain between star tiers plus column 4 of coinsPerLevel. Example
			// with 1 star owned and 3 earned: -coins[car,1] + coins[car,3] + coins[car,4].
			InGameLevelCompletedPopUp.replayed = true;
			InGameLevelCompletedPopUp.coinsThisLevel = -Enums.coinsPerLevel[savedProperties.currentCar, InGameLevelCompletedPopUp.starsOwned];
			InGameLevelCompletedPopUp.coinsThisLevel += Enums.coinsPerLevel[savedProperties.currentCar, InGameLevelCompletedPopUp.finalStars];
			InGameLevelCompletedPopUp.coinsThisLevel += Enums.coinsPerLevel[savedProperties.currentCar, 4];
			// Both branches leave currentLevel one past the level just played, which
			// ShowInterfaceInfo relies on.
			savedProperties.currentLevel++;
		}
		savedProperties.coins += InGameLevelCompletedPopUp.coinsThisLevel;
		InGameLevelCompletedPopUp.RewardWithGas();
		// The five-level achievement is only submitted on a first clear that brings levelsDone to
		// exactly 5.
		if (!InGameLevelCompletedPopUp.replayed && savedProperties.levelsDone == 5)
		{
			GameManager.Instance.GetAchievementManager().SumbitAchievement(AchievementName.Finish5Levels);
		}
		// Health and shield count as full at 99 or more.
		if (savedProperties.health >= 99f)
		{
			GameManager.Instance.GetAchievementManager().SumbitAchievement(AchievementName.FinishOneLevelWithFullLife);
		}
		if (savedProperties.shield >= 99f)
		{
			GameManager.Instance.GetAchievementManager().SumbitAchievement(AchievementName.FinishOneLevelWithFullShield);
		}
		// One save after stars, coins, level and gas have all changed.
		GameManager.Instance.GetGameStatus().SaveGameStatus();
	}

	private void ShowInterfaceInfo()
	{
		string text = this.textManager.GetText("missionCompleted");
		text = text.Replace("%X%", " " + (this.savedProperties.currentLevel - 1));
		this.missionLabel.text = text;
		// starsLimits rows are 0-based, so after the level moved on the played row is currentLevel
		// - 2; limit1 shows column 2 and limit3 column 0.
		this.limit1.text = "< " + InGameLevelCompletedPopUp.GetFormatedTime(Enums.starsLimits[this.savedProperties.currentLevel - 2, 2]);
		this.limit2.text = "< " + InGameLevelCompletedPopUp.GetFormatedTime(Enums.starsLimits[this.savedProperties.currentLevel - 2, 1]);
		this.limit3.text = "< " + InGameLevelCompletedPopUp.GetFormatedTime(Enums.starsLimits[this.savedProperties.currentLevel - 2, 0]);
		this.timeLabel.text = InGameLevelCompletedPopUp.formatedTime;
		this.coinsThisLevelLabel.text = InGameLevelCompletedPopUp.coinsThisLevel.ToString();
		// The gas line shows only when RewardWithGas ran in ManageLevelData; the flag is cleared
		// next so it doesn't carry into a later popup.
		this.gasLabel.text = ((!InGameLevelCompletedPopUp.gasRecieved) ? string.Empty : this.textManager.GetText("plus1gas"));
		InGameLevelCompletedPopUp.gasRecieved = false;
		this.coinsDetailsLabel.text = this.textManager.GetText("coins");
		this.totalCoinsLabel.text = this.textManager.GetText("totalCoins") + ": " + this.savedProperties.coins.ToString();
		this.nextLevelLabel.text = this.textManager.GetText("continue");
		this.menuLabel.text = this.textManager.GetText("Garage_Scene");
		// After every tenth level (10, 20, 30) the next-level button is hidden and the menu
		// button's object is renamed to Continue_LevelCompletedPopup, so its clicks take the
		// continue branch below.
		if ((this.savedProperties.currentLevel - 1) % 10 == 0)
		{
			this.nextLevelButton.gameObject.SetActive(false);
			this.menuLabel.text = this.textManager.GetText("continue");
			this.menuLabel.transform.parent.name = AllButtons.Continue_LevelCompletedPopup.ToString();
		}
		this.AnimateStars();
	}

	public override void PerformClickActions(GameObject button)
	{
		if (button.name == AllButtons.LevelSelect_LevelCompletedPopup.ToString())
		{
			// On a tenth level the car index moves on, capped at 2.
			if ((this.savedProperties.currentLevel - 1) % 10 == 0)
			{
				this.savedProperties.currentCar++;
				this.savedProperties.currentCar = Math.Min(2, this.savedProperties.currentCar);
			}
			this.nextScene = SceneNames.LevelSelect;
			this.ShowInterstitial();
		}
		if (button.name == AllButtons.Garage_LevelCompletedPopup.ToString())
		{
			this.nextScene = SceneNames.Garage;
			this.ShowInterstitial();
		}
		if (button.name == AllButtons.Continue_LevelCompletedPopup.ToString())
		{
			// Re-adds the main loop sound and moves to the next car, capped at 2, before choosing
			// between the end of the game and level select.
			this.AddSound();
			Debug.Log(this.savedProperties.currentLevel);
			this.savedProperties.currentCar++;
			if (this.savedProperties.currentCar > 2)
			{
				this.savedProperties.currentCar = 2;
			}
			// Past level 30 the level is pulled back to 30 and the game-completed popup opens
			// instead of a scene load.
			if (this.savedProperties.currentLevel > 30)
			{
				this.savedProperties.currentLevel = 30;
				this.loader.LoadPopup(PopupNames.GameCompleted_Popup, base.gameObject);
			}
			else
			{
				this.savedProperties.currentCar = Math.Min(2, this.savedProperties.currentCar);
				this.loader.LoadNewScene(SceneNames.LevelSelect, true, LoadingDirection.Default, LoadingGraphics.LoadingPrefab.ToString());
			}
		}
	}

	/// <summary>
	/// Logs when nothing has been bought, then always goes straight to AdFinished, so the scene
	/// loads with no ad step.
	/// </summary>
	private void ShowInterstitial()
	{
		if (!GameManager.Instance.GetGameStatus().savedProperties.hasBoughtSomething)
		{
			Debug.Log("get sth about ad, if is null init it");
		}
		this.AdFinished("user hasBoughtSomething");
	}

	private void AdFinished(string response)
	{
		// Only the garage route re-adds the main loop sound before loading.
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

	/// <summary>
	/// Stars below starsOwned appear at once, each newly earned star up to finalStars scales in
	/// from zero with iTween, and the rest are hidden. Example: owned 1, final 3 shows star 0,
	/// animates star 1 after 1.2 s and star 2 after 1.5 s.
	/// </summary>
	private void AnimateStars()
	{
		int newStars = 0;
		for (int i = 0; i < 3; i++)
		{
			if (i < InGameLevelCompletedPopUp.starsOwned)
			{
				this.starsGo[i].transform.localScale = Vector3.one;
			}
			else if (i + 1 <= InGameLevelCompletedPopUp.finalStars)
			{
				this.starsGo[i].transform.localScale = Vector3.zero;
				Hashtable hashtable = new Hashtable();
				hashtable.Add("time", 0.7f);
				hashtable.Add("scale", Vector3.one);
				hashtable.Add("delay", 1.2f + 0.3f * newStars++);
				iTween.ScaleTo(this.starsGo[i], hashtable);
			}
			else
			{
				this.starsGo[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Adds one gas point, capped at GasManager.maxGasPoints, and flags it for the result label.
	/// </summary>
	private static void RewardWithGas()
	{
		GameManager.Instance.GetGameStatus().savedProperties.gasPointsOwned++;
		GameManager.Instance.GetGameStatus().savedProperties.gasPointsOwned = Mathf.Min(GameManager.Instance.GetGameStatus().savedProperties.gasPointsOwned, GasManager.maxGasPoints);
		InGameLevelCompletedPopUp.gasRecieved = true;
	}

	/// <summary>
	/// Counts the limits in the 0-based row that secondsThiLevel is strictly under, giving 0 to 3;
	/// a time equal to a limit earns nothing for it.
	/// </summary>
	private static int GetNumberOfStars(int level)
	{
		int result = 0;
		if (InGameLevelCompletedPopUp.secondsThiLevel < Enums.starsLimits[level, 2])
		{
			result++;
		}
		if (InGameLevelCompletedPopUp.secondsThiLevel < Enums.starsLimits[level, 1])
		{
			result++;
		}
		if (InGameLevelCompletedPopUp.secondsThiLevel < Enums.starsLimits[level, 0])
		{
			result++;
		}
		return result;
	}

	/// <summary>
	/// Uses only the Minutes and Seconds parts, so hours drop out: 3725 seconds shows as 02:05, and
	/// fractions of a second are cut off.
	/// </summary>
	public static string GetFormatedTime(float timeInSeconds)
	{
		TimeSpan timeSpan = TimeSpan.FromSeconds(timeInSeconds);
		return string.Format("{0:D2}:{1:D2}", timeSpan.Minutes, timeSpan.Seconds);
	}
}
