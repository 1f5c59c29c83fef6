// The host's scenes and prefabs, as Unity would load them: the objects named as the game's scripts find them,
// with their public fields wired. Art is left blank. Tests build their scenes with these builders.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		// Maps each scene name to its builder. The names must match SceneNames, because
		// AssetLoader.LoadNewScene loads a scene by its member name.
		Host.AddScene("TitleScreen", Scenes.TitleScreen);
		Host.AddScene("Shop", Scenes.Shop);
		Host.AddScene("Garage", Scenes.Garage);
		Host.AddScene("Game", Scenes.Game);
		// Both billing prefabs share one layout and differ only in the root object's name.
		Host.AddPrefab("BillingC/BillingCanvas", () => Scenes.BillingCanvas("BillingCanvas"));
		Host.AddPrefab("BillingC/YouKuBillingCanvas", () => Scenes.BillingCanvas("YouKuBillingCanvas"));
		Host.AddPrefab("BillingC/QuShangDian", () => new GameObject("QuShangDian"));
		Host.AddPrefab("BillingC/AboutCanvas", () => new GameObject("AboutCanvas"));
		// Button objects take AllButtons names because the popups compare the clicked object's
		// name with those members.
		Scenes.AddPopup<ExitConfirmationPopup>(PopupNames.ExitConfirmation_Popup, false, (p, c) =>
		{
			p.infoText = Scenes.Label("Info", c);
			p.yesLabel = Scenes.AddButton("Yes_ExitPopup", c);
			p.noLabel = Scenes.AddButton("No_ExitPopup", c);
		});
		Scenes.AddPopup<SettingsPopup>(PopupNames.Settings_Popup, false, (p, c) =>
		{
			p.musicLabel = Scenes.AddButton("Music_SettingsPopup", c);
			p.closeLabel = Scenes.AddButton("Close_SettingsPopup", c);
		});
		Scenes.AddPopup<BuyConfirmationPopup>(PopupNames.BuyConfirmationPopup, false, (p, c) =>
		{
			p.infoText = Scenes.Label("Info", c);
			p.okLabel = Scenes.AddButton("OkButton_BuyConfirmation", c);
		});
		Scenes.AddPopup<InGameGameCompletedPopUp>(PopupNames.GameCompleted_Popup, false, (p, c) =>
		{
			p.infoText = Scenes.Label("Info", c);
			p.menuLabel = Scenes.AddButton("MenuButton_GameCompletedPopup", c);
		});
		// With the vignette flag true, these fields are wired to objects under the inner Panel
		// instead of the popup root.
		Scenes.AddPopup<InGameLevelCompletedPopUp>(PopupNames.LevelCompleted_Popup, true, (p, c) =>
		{
			p.missionLabel = Scenes.Label("Mission", c);
			p.limit1 = Scenes.Label("Limit1", c);
			p.limit2 = Scenes.Label("Limit2", c);
			p.limit3 = Scenes.Label("Limit3", c);
			p.timeLabel = Scenes.Label("Time", c);
			p.coinsThisLevelLabel = Scenes.Label("CoinsThisLevel", c);
			p.gasLabel = Scenes.Label("Gas", c);
			p.coinsDetailsLabel = Scenes.Label("CoinsDetails", c);
			p.totalCoinsLabel = Scenes.Label("TotalCoins", c);
			// The stars are kept in order, Star1 to Star3.
			p.starsGo = new GameObject[] { Scenes.Make("Star1", c), Scenes.Make("Star2", c), Scenes.Make("Star3", c) };
			p.nextLevelLabel = Scenes.AddButton("LevelSelect_LevelCompletedPopup", c);
			// ButtonOf steps from a label to its parent, so it must be given a label made by
			// AddButton.
			p.nextLevelButton = Scenes.ButtonOf(p.nextLevelLabel);
			p.menuLabel = Scenes.AddButton("Garage_LevelCompletedPopup", c);
		});
		Scenes.AddPopup<InGameLevelFailedPopup>(PopupNames.LevelFailed_Popup, true, (p, c) =>
		{
			p.missionFailed = Scenes.Label("MissionFailed", c);
			p.informationalText = Scenes.Label("Info", c);
			// The two arrays line up by index: 0 is retry and 1 is the main menu.
			p.buttonsLabels = new Text[] { Scenes.AddButton("RetryButton_LevelFailed", c), Scenes.AddButton("MainMenuButton_LevelFailed", c) };
			p.buttons = new Button[] { Scenes.ButtonOf(p.buttonsLabels[0]), Scenes.ButtonOf(p.buttonsLabels[1]) };
		});
		Scenes.AddPopup<InGameMenuPopup>(PopupNames.InGameMenu_Popup, false, (p, c) =>
		{
			p.resumeLabel = Scenes.AddButton("Resume_PausePopUp", c);
			p.restartLabel = Scenes.AddButton("Restart_PausePopUp", c);
			p.restartButton = Scenes.ButtonOf(p.restartLabel);
			p.menuLabel = Scenes.AddButton("Menu_PausePopUp", c);
		});
		Scenes.AddPopup<NoGasGaragePopup>(PopupNames.NoGas_Popup, false, (p, c) =>
		{
			p.infoText = Scenes.Label("Info", c);
			p.okLabel = Scenes.AddButton("OkButton_NoGasGarage_Popup", c);
			p.refill = Scenes.AddButton("Refill_NoGasGarage_Popup", c);
		});
	}

	/// <summary>
	/// What every scene holds: the GameManager, the ScriptsHolder with Billing and its pay canvas, the UI camera
	/// and the canvas, which it returns.
	/// </summary>
	private static Transform Common()
	{
		// This comes first in every scene. In a later scene this GameManager's Awake finds
		// Instance already set and destroys the new object.
		new GameObject("GameManager").AddComponent<GameManager>();
		GameObject holder = new GameObject("ScriptsHolder");
		holder.AddComponent<Billing>();
		PayCanvas pay = holder.AddComponent<PayCanvas>();
		pay.panel = Scenes.Make("PayCanvas", holder.transform);
		pay.info = Scenes.Label("PayInfo", pay.panel.transform);
		// Confirm and cancel are wired as listeners on the panel's buttons.
		Scenes.ButtonOf(Scenes.AddButton("PayConfirm", pay.panel.transform)).onClick.AddListener(pay.confirm);
		Scenes.ButtonOf(Scenes.AddButton("PayCancel", pay.panel.transform)).onClick.AddListener(pay.cancel);
		// The panel starts hidden until PayCanvas.setPayCanvasShow turns it on.
		pay.panel.SetActive(false);
		GameObject camera = new GameObject("UICamera");
		camera.AddComponent<Camera>();
		// CameraManager's Awake publishes this camera in a static field, which
		// GenericInterfaceController.Start passes to the input manager.
		camera.AddComponent<CameraManager>();
		// The object must be named "Canvas" because GameManager.GetCanvas finds it by that name,
		// and AssetLoader parents each popup to it.
		GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
		((RectTransform)canvas.transform).offsetMax = new Vector2(Screen.width, Screen.height);
		return canvas.transform;
	}

	private static void TitleScreen()
	{
		GameObject title = Scenes.Make("TitleScreen", Scenes.Common());
		// GenericInterfaceController reads GetComponent<CanvasGroup>() to toggle input, so an
		// object built on it needs this component.
		title.AddComponent<CanvasGroup>();
		TitleScreenController controller = title.AddComponent<TitleScreenController>();
		// Only the play label goes into labels. The other buttons below are created as clickable
		// objects only.
		controller.labels = new Text[] { Scenes.AddButton("PlayButton_TitleScreen", title.transform) };
		foreach (string name in new string[] { "BackButton_TitleScreen", "SettingsButton_TitleScreen", "AchievementsButton_TitleScreen", "TwitterButton_TitleScreen", "FacebookButton_TitleScreen", "MoreGames_TitleScreen", "AboutGames_TitleScreen", "TeHui", "XianShi", "ManJi", "YouBa", "TuHao" })
		{
			Scenes.AddButton(name, title.transform);
		}
		new GameObject("DeviceChecking").AddComponent<DeviceChecking>();
	}

	private static void Shop()
	{
		GameObject shop = Scenes.Make("Shop", Scenes.Common());
		shop.AddComponent<CanvasGroup>();
		shop.AddComponent<InApps>();
		OtherFreeStuff free = shop.AddComponent<OtherFreeStuff>();
		free.followUrl = "https://example.com/follow";
		free.likeUrl = "https://example.com/like";
		free.tweetUrl = "https://example.com/tweet";
		ShopController controller = shop.AddComponent<ShopController>();
		controller.restore = Scenes.AddButton("RestorePurchases_Shop", shop.transform);
		controller.ads = Scenes.Label("RemoveAds", shop.transform);
		for (int i = 1; i <= 6; i++)
		{
			// Buttons 1 to 4 take coin names and 5 to 6 take world names. For example, i = 3 gives
			// "gunrider.coins3" and i = 5 gives "gunrider.world5". The icon and the two labels
			// hang under the button object.
			Transform product = Scenes.ButtonOf(Scenes.AddButton(i <= 4 ? "gunrider.coins" + i : "gunrider.world" + i, shop.transform)).transform;
			Scenes.Make("Icon" + i, product);
			Scenes.Label("Coins" + i, product);
			Scenes.Label("Price" + i, product);
		}
		foreach (string name in new string[] { "YouBa", "Free0", "Free1", "Free2", "Free3", "Free4", "Back_Banner", "RefillBtn_Banner", "RefillPlus_Banner" })
		{
			Scenes.AddButton(name, shop.transform);
		}
	}

	private static void Garage()
	{
		// The canvas that Common returns is not used here, because the garage controller sits on
		// its own root object.
		Scenes.Common();
		new GameObject("Garage").AddComponent<GarageController>();
	}

	private static void Game()
	{
		Scenes.Common();
		// LevelController's Awake stores this object as Instance, and GenericCar.Dead opens the
		// failed popup over it.
		LevelController level = new GameObject("Level").AddComponent<LevelController>();
		level.countdown = Scenes.Make("Countdown", level.transform).AddComponent<Countdown>();
		// The countdown stays hidden until LevelController's CountDown coroutine turns it on.
		level.countdown.gameObject.SetActive(false);
		for (int i = 0; i < 3; i++)
		{
			// The cars are named MainCar0, MainCar1 and MainCar2.
			new GameObject("MainCar" + i).AddComponent<GenericCar>();
		}
	}

	private static GameObject BillingCanvas(string name)
	{
		GameObject canvas = new GameObject(name);
		BillingController controller = canvas.AddComponent<BillingController>();
		// There are twelve offers, one per product id, the same count as
		// SavedProperties.billBuyed. show(ind) turns on only offers[ind].
		controller.offers = new GameObject[12];
		for (int i = 0; i < controller.offers.Length; i++)
		{
			controller.offers[i] = Scenes.Label("Offer" + i, canvas.transform, "offer: product " + i).gameObject;
		}
		// Buy passes the shown product's index to Billing, and close destroys this canvas.
		Scenes.ButtonOf(Scenes.AddButton("BuyButton", canvas.transform)).onClick.AddListener(controller.buy);
		Scenes.ButtonOf(Scenes.AddButton("CloseButton", canvas.transform)).onClick.AddListener(controller.close);
		return canvas;
	}

	/// <summary>
	/// A popup prefab; with a vignette, its content goes on the inner panel.
	/// </summary>
	private static void AddPopup<T>(PopupNames name, bool vignette, Action<T, Transform> wire) where T : GenericPopup, new()
	{
		// The factory builds a fresh popup object each time it is called.
		Host.AddPrefab("Popups/" + name, () =>
		{
			// The root gets a RectTransform and a CanvasGroup.
			GameObject popup = new GameObject(name.ToString(), typeof(RectTransform));
			popup.AddComponent<CanvasGroup>();
			Transform content = popup.transform;
			if (vignette)
			{
				// A vignette popup gets an Image on the root and on a Vignette child, and its
				// content goes on a Panel with its own RectTransform.
				popup.AddComponent<Image>();
				Scenes.Make("Vignette", popup.transform).AddComponent<Image>();
				content = Scenes.Make("Panel", popup.transform, typeof(RectTransform)).transform;
			}
			// The wire callback receives the new popup component and the transform where its
			// content belongs.
			wire(popup.AddComponent<T>(), content);
			return popup;
		});
	}

	/// <summary>
	/// Any extra component types are added when the object is created, before it is parented.
	/// </summary>
	private static GameObject Make(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		go.transform.SetParent(parent);
		return go;
	}

	private static Text Label(string name, Transform parent, string text = "")
	{
		// The label text defaults to empty, and Program does not print an empty text.
		Text label = Scenes.Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// A button with a label under it; gives the label.
	/// </summary>
	private static Text AddButton(string name, Transform parent)
	{
		// The button object carries the name that click handlers compare. Its label child is named
		// that name plus "Label".
		GameObject button = Scenes.Make(name, parent);
		button.AddComponent<Button>();
		return Scenes.Label(name + "Label", button.transform);
	}

	private static Button ButtonOf(Text label)
	{
		return label.transform.parent.GetComponent<Button>();
	}
}
