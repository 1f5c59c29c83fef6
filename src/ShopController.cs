/*
 * Runs the shop screen. Start finds the InApps, OtherFreeStuff and Billing components, sets texts,
 * and hides or relabels product buttons depending on which Billing flag is set and what the save
 * already unlocked or bought. Buttons named with the gunrider. prefix pay for a product chosen
 * from the name's last digit, Free buttons start a free-reward action, and FreeActionReward adds
 * coins, saves and opens BuyConfirmationPopup through the static instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ShopController : GenericInterfaceController
{
	public enum FreeStuff
	{
		fbShare,
		like,
		tweet,
		follow,
		videoAd
	}

	/// <summary>
	/// Scene the back button returns to; only read here.
	/// </summary>
	public static SceneNames lastScreen = SceneNames.TitleScreen;

	/// <summary>
	/// Coins for each FreeStuff value, indexed by its enum number.
	/// </summary>
	private static int[] freeRewards = new int[]
	{
		300,
		300,
		300,
		300,
		300
	};

	public Text restore;

	public Text ads;

	/// <summary>
	/// Set in Start; FreeActionReward needs it, since it refreshes buttons on it and opens the
	/// popup over its object.
	/// </summary>
	public static ShopController instance;

	private InApps inApps;

	private OtherFreeStuff otherFreeStuff;

	private Billing bill;

	public override void Start()
	{
		base.Start();
		this.Initialize();
		this.inApps = base.gameObject.GetComponent<InApps>();
		if (!this.inApps)
		{
			Debug.LogError("inapps");
		}
		this.otherFreeStuff = base.gameObject.GetComponent<OtherFreeStuff>();
		this.RefreshFreeButtons();
		ShopController.instance = this;
		this.restore.text = this.textManager.GetText("restore");
		this.ads.text = this.textManager.GetText("removeAds");
		this.bill = GameObject.Find("ScriptsHolder").GetComponent<Billing>();
		if (Billing.YOUKU)
		{
			GameObject.Find("YouBa").SetActive(false);
			GameObject.Find("Icon3").SetActive(false);
			GameObject.Find("Coins3").GetComponent<Text>().text = "油霸礼包";
			GameObject.Find("Price3").GetComponent<Text>().text = "6元";
			GameObject.Find("Icon4").SetActive(false);
			GameObject.Find("Coins4").GetComponent<Text>().text = "解锁所有地图\n和\n战车";
			GameObject.Find("Price4").GetComponent<Text>().text = "398元";
			GameObject.Find("Coins1").GetComponent<Text>().text = "100金币";
			GameObject.Find("Coins2").GetComponent<Text>().text = "300金币";
			GameObject.Find("Price5").GetComponent<Text>().text = "198元";
			GameObject.Find("Price6").GetComponent<Text>().text = "98元";
			// The YOUKU bill push runs at most once while the static onceShopPushed flag stays
			// set, and only when neither world is unlocked.
			if (Billing.youKuPush && !Billing.onceShopPushed)
			{
				Billing.onceShopPushed = true;
				if (!this.gameStatus.savedProperties.world2Unlocked && !this.gameStatus.savedProperties.world3Unlocked)
				{
					this.bill.showBillC(Billing.CHANGWAN_X);
				}
			}
			// With both worlds unlocked, coins4 and both world buttons are hidden; otherwise each
			// unlocked world hides only its own button.
			if (this.gameStatus.savedProperties.world2Unlocked && this.gameStatus.savedProperties.world3Unlocked)
			{
				GameObject.Find("gunrider.coins4").SetActive(false);
				GameObject.Find("gunrider.world5").SetActive(false);
				GameObject.Find("gunrider.world6").SetActive(false);
			}
			else
			{
				if (this.gameStatus.savedProperties.world2Unlocked)
				{
					GameObject.Find("gunrider.world5").SetActive(false);
				}
				if (this.gameStatus.savedProperties.world3Unlocked)
				{
					GameObject.Find("gunrider.world6").SetActive(false);
				}
			}
		}
		else if (Billing.CMCC || Billing.UNICOM)
		{
			// In CMCC or UNICOM mode a world button hides once its bill has been bought or its
			// world is unlocked.
			if (this.gameStatus.savedProperties.billBuyed[Billing.TE_HUI] > 0 || this.gameStatus.savedProperties.world2Unlocked)
			{
				GameObject.Find("gunrider.world5").SetActive(false);
			}
			if (this.gameStatus.savedProperties.billBuyed[Billing.XIAN_SHI] > 0 || this.gameStatus.savedProperties.world3Unlocked)
			{
				GameObject.Find("gunrider.world6").SetActive(false);
			}
		}
		// youBa holds a year-month-day string with no padding; when it matches today the YouBa
		// button is hidden for the day.
		if (this.gameStatus.savedProperties.youBa.Equals(string.Concat(new object[]
		{
			DateTime.Now.Year,
			string.Empty,
			DateTime.Now.Month,
			string.Empty,
			DateTime.Now.Day
		})))
		{
			GameObject youBaButton = GameObject.Find("YouBa");
			if (youBaButton != null)
			{
				youBaButton.SetActive(false);
			}
		}
	}

	private void Initialize()
	{
	}

	private void EnableButtons(GameObject go)
	{
		base.EnableButtons();
	}

	public override void PerformClickActions(GameObject button)
	{
		if (button.name.StartsWith("gunrider."))
		{
			Debug.Log("aaaaa");
			Debug.Log("buy " + button.name);
			// The product number is the name's last character, 1-based: gunrider.world5 gives 5. A
			// last character that is not a digit makes int.Parse throw.
			int productNumber = int.Parse(button.name.Substring(button.name.Length - 1, 1));
			if (Billing.YOUKU)
			{
				// YOUKU maps product numbers 1 to 6 to bill indices through this table, so 3 pays
				// index 5; the other billing modes pay productNumber - 1 directly.
				int[] youKuProducts = new int[]
				{
					0,
					1,
					5,
					4,
					2,
					3
				};
				this.bill.pay(youKuProducts[productNumber - 1]);
			}
			else if (Billing.CMCC || Billing.UNICOM)
			{
				Billing.debug = "PerformClickActions? =";
				this.bill.pay(productNumber - 1);
			}
		}
		if (button.name.StartsWith("Free"))
		{
			// The text after Free is the FreeStuff enum number, so Free2 is tweet.
			this.DoFreeAction((ShopController.FreeStuff)int.Parse(button.name.Substring(4)));
		}
		if (button.name == AllButtons.RestorePurchases_Shop.ToString())
		{
			Debug.Log("restore buy");
		}
		// A ScriptsHolder click acts like the back button.
		if (button.name == AllButtons.Back_Banner.ToString() || button.name == "ScriptsHolder")
		{
			this.LoadNewScene(ShopController.lastScreen, true, LoadingDirection.BottomToTop, LoadingGraphics.LoadingPrefab.ToString());
		}
		if (button.name == AllButtons.RefillBtn_Banner.ToString() || button.name == AllButtons.RefillPlus_Banner.ToString())
		{
			GasManager.Refill();
		}
		if (button.name.Equals("YouBa"))
		{
			GameObject.Find("ScriptsHolder").GetComponent<Billing>().showBillC(Billing.YOU_BA);
		}
	}

	private void DoFreeAction(ShopController.FreeStuff currentFreeAction)
	{
		// Only fbShare passes OtherFreeStuff's waiting time on before posting; follow, like and
		// tweet call OtherFreeStuff directly, and videoAd only logs.
		if (currentFreeAction == ShopController.FreeStuff.fbShare)
		{
			FacebookPost.waitingTime = this.otherFreeStuff.waitingTime;
			FacebookPost.PostIt();
		}
		else if (currentFreeAction == ShopController.FreeStuff.follow)
		{
			this.otherFreeStuff.FollowUs();
		}
		else if (currentFreeAction == ShopController.FreeStuff.like)
		{
			this.otherFreeStuff.LikeUs();
		}
		else if (currentFreeAction == ShopController.FreeStuff.tweet)
		{
			this.otherFreeStuff.TweetIt();
		}
		else if (currentFreeAction == ShopController.FreeStuff.videoAd)
		{
			Debug.Log("video ad");
		}
		else
		{
			Debug.Log("something else!!!!!!!!!!!!!" + currentFreeAction);
		}
	}

	/// <summary>
	/// Entry point for the fbShare reward, paid through FreeActionReward.
	/// </summary>
	public static void UserHasShared()
	{
		Debug.Log("complete");
		ShopController.FreeActionReward(ShopController.FreeStuff.fbShare);
	}

	/// <summary>
	/// Adds the reward and saves at once, then shows the amount in BuyConfirmationPopup;
	/// unlockedWorld is left as it was, so it decides which text that popup uses.
	/// </summary>
	public static void FreeActionReward(ShopController.FreeStuff action)
	{
		GameStatus gameStatus = GameManager.Instance.GetGameStatus();
		gameStatus.savedProperties.coins += ShopController.freeRewards[(int)action];
		gameStatus.SaveGameStatus();
		ShopController.instance.RefreshFreeButtons();
		BuyConfirmationPopup.prize = ShopController.freeRewards[(int)action].ToString();
		GameManager.Instance.GetAssetLoader().LoadPopup(PopupNames.BuyConfirmationPopup, ShopController.instance.gameObject);
	}

	private void RefreshFreeButtons()
	{
	}
}
