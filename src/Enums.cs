/*
 * Holds the names and tables the game shares. Enum member names are also used as strings: scenes
 * load by SceneNames, popup prefabs by PopupNames paths, click handlers compare against AllButtons
 * names, and achievements report by AchievementName. Enums holds the coin reward and star
 * time-limit tables.
 */
using UnityEngine;

/// <summary>
/// Each member must equal a button object's name, because handlers compare button.name with the
/// member's ToString.
/// </summary>
public enum AllButtons
{
	PlayButton_TitleScreen,
	BackButton_TitleScreen,
	SettingsButton_TitleScreen,
	AchievementsButton_TitleScreen,
	TwitterButton_TitleScreen,
	FacebookButton_TitleScreen,
	MoreGames_TitleScreen,
	RestorePurchases_Shop,
	Back_Banner,
	RefillBtn_Banner,
	RefillPlus_Banner,
	OkButton_BuyConfirmation,
	Yes_ExitPopup,
	No_ExitPopup,
	Music_SettingsPopup,
	Close_SettingsPopup,
	MenuButton_GameCompletedPopup,
	LevelSelect_LevelCompletedPopup,
	Garage_LevelCompletedPopup,
	Continue_LevelCompletedPopup,
	RetryButton_LevelFailed,
	MainMenuButton_LevelFailed,
	Menu_PausePopUp,
	Resume_PausePopUp,
	Restart_PausePopUp,
	OkButton_NoGasGarage_Popup,
	Refill_NoGasGarage_Popup
}

/// <summary>
/// Each member name is passed to Application.LoadLevel, so it must name a scene.
/// </summary>
public enum SceneNames
{
	TitleScreen,
	Story,
	LevelSelect,
	Garage,
	Game
}

/// <summary>
/// Each name is the popup prefab's path under Resources/Popups.
/// </summary>
public enum PopupNames
{
	ExitConfirmation_Popup,
	Settings_Popup,
	BuyConfirmationPopup,
	GameCompleted_Popup,
	LevelCompleted_Popup,
	LevelFailed_Popup,
	InGameMenu_Popup,
	NoGas_Popup
}

public enum LoadingDirection
{
	Default,
	TopToBottom,
	BottomToTop
}

public enum LoadingGraphics
{
	LoadingPrefab
}

public enum MoveTween
{
	MoveTo
}

/// <summary>
/// AchievementManager sends the member's name as the achievement id.
/// </summary>
public enum AchievementName
{
	Finish5Levels,
	FinishOneLevelWithFullLife,
	FinishOneLevelWithFullShield
}

/// <summary>
/// The argument is the interface that was under the closed popup.
/// </summary>
public delegate void PopupWasClosed(GameObject lastInterface);

public class Enums
{
	/// <summary>
	/// Coins per car for 0, 1, 2 and 3 stars; column 4 is the bonus for a replay.
	/// </summary>
	public static int[,] coinsPerLevel = new int[,]
	{
		{ 0, 50, 100, 150, 20 },
		{ 0, 100, 200, 300, 40 },
		{ 0, 150, 300, 450, 60 }
	};

	/// <summary>
	/// Seconds to beat on each level for 3, 2 and 1 stars; column 0 is the tightest.
	/// </summary>
	public static int[,] starsLimits = new int[,]
	{
		{ 40, 50, 60 }, { 42, 52, 64 }, { 44, 55, 68 }, { 46, 58, 72 }, { 48, 61, 76 },
		{ 50, 64, 80 }, { 52, 67, 84 }, { 54, 70, 88 }, { 56, 73, 92 }, { 60, 78, 100 },
		{ 50, 62, 75 }, { 52, 65, 79 }, { 54, 68, 83 }, { 56, 71, 87 }, { 58, 74, 91 },
		{ 60, 77, 95 }, { 62, 80, 99 }, { 64, 83, 103 }, { 66, 86, 107 }, { 70, 90, 115 },
		{ 60, 75, 90 }, { 62, 78, 94 }, { 64, 81, 98 }, { 66, 84, 102 }, { 68, 87, 106 },
		{ 70, 90, 110 }, { 72, 93, 114 }, { 74, 96, 118 }, { 76, 99, 122 }, { 80, 105, 130 }
	};
}
