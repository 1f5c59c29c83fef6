using UnityEngine;
using Xunit;

public class BillingTests : GameTest
{
	private static Billing Billing
	{
		get { return GameObject.Find("ScriptsHolder").GetComponent<Billing>(); }
	}

	private void PaidFor(int product)
	{
		// Host.Reset clears paid on every Start, so only this helper makes a payment succeed.
		AndroidJavaObject.paid = true;
		BillingTests.Billing.payAndroid(product);
		// The frame reruns OnGUI, so Host.guiLabels shows the buttons drawn after the purchase.
		this.Frames(1);
	}

	// YOUKU's products: 0 and 1 coins, 2 and 3 a world, 4 both worlds and 4000 coins.
	[Theory]
	[InlineData(false, "Shop", 0, 500, false, false, null)]
	[InlineData(false, "Shop", 3, 5000, false, false, null)]
	[InlineData(false, "Shop", 4, 0, true, false, "gunrider.world5")]
	[InlineData(false, "Shop", 5, 0, false, true, "gunrider.world6")]
	[InlineData(false, "TitleScreen", 6, 2500, true, false, "TeHui")]
	[InlineData(false, "TitleScreen", 7, 4500, false, true, "XianShi")]
	[InlineData(false, "TitleScreen", 11, 0, true, true, "TuHao")]
	[InlineData(true, "Shop", 0, 100, false, false, null)]
	[InlineData(true, "Shop", 1, 300, false, false, null)]
	[InlineData(true, "Shop", 2, 0, true, false, "gunrider.world5")]
	[InlineData(true, "Shop", 3, 0, false, true, "gunrider.world6")]
	[InlineData(true, "Shop", 4, 4000, true, true, "gunrider.coins4")]
	public void ProductsGrantTheirPackCountAndSave(bool youku, string scene, int product, int coins, bool world2, bool world3, string hidden)
	{
		this.Start(scene, youku ? this.Youku : null);
		this.PaidFor(product);
		// Read through a new GameStatus rather than from GameManager, so the asserts check what
		// was saved, not only what is held in memory.
		SavedProperties saved = this.OnDisk;
		Assert.Equal(coins, saved.coins);
		Assert.Equal(world2, saved.world2Unlocked);
		Assert.Equal(world3, saved.world3Unlocked);
		// billBuyed counts purchases per product: one payment gives 1.
		Assert.Equal(1, saved.billBuyed[product]);
		// hidden names an offer that must be gone after buying; null checks nothing.
		Assert.True(hidden == null || !Shown(hidden));
	}

	[Fact]
	public void YouBaManJiAndFuHuoGrantTheirPacks()
	{
		this.Start("TitleScreen");
		this.PaidFor(Billing.YOU_BA);
		Assert.Equal(Today, this.OnDisk.youBa);
		Assert.False(Shown("YouBa"));
		this.Start("Garage");
		this.PaidFor(Billing.MAN_JI);
		Assert.Equal(new int[] { 5, 5, 5 }, this.OnDisk.carUpgrades[0]);
		this.Start("Game");
		// Paused stands in for a failed run; the revive must unpause it and restore health from 0
		// to 100.
		LevelController.paused = true;
		GameObject.Find("MainCar0").GetComponent<GenericCar>().health = 0f;
		this.PaidFor(Billing.FU_HUO);
		Assert.Equal(100f, GameObject.Find("MainCar0").GetComponent<GenericCar>().health);
		Assert.False(LevelController.paused);
	}

	[Fact]
	public void YoukuYouBaIsProductFive()
	{
		this.Start("Shop", this.Youku);
		Assert.Equal(5, Billing.YOU_BA);
		this.PaidFor(5);
		Assert.Equal(Today, this.OnDisk.youBa);
		// YOUKU's YouBa gives the date only, no coins.
		Assert.Equal(0, this.Saved.coins);
	}

	[Fact]
	public void AFailedPaymentGrantsNothingAndAFailedReviveFailsTheLevel()
	{
		this.Start("Game");
		// paid is false here, so the SDK answers unpaid.
		BillingTests.Billing.payAndroid(Billing.FU_HUO);
		// A second of frames gives the failure popup time to appear.
		this.Frames(60);
		Assert.Equal(0, this.Saved.billBuyed[Billing.FU_HUO]);
		Assert.True(Shown("LevelFailed_Popup"));
		Assert.True(LevelController.paused);
		BillingTests.Billing.payAndroid(Billing.COIN5000);
		Assert.Equal(0, this.Saved.coins);
		// Nothing bought, so no save file may have been written.
		Assert.False(System.IO.File.Exists(System.IO.Path.Combine(Application.persistentDataPath, "savedProperties.json")));
	}

	[Fact]
	public void SetShowAdHidesTheAd()
	{
		this.Start("TitleScreen");
		BillingTests.Billing.setShowAD(false);
		Assert.False(this.Saved.showAD);
		Assert.True(Logged("billing SDK: hideAD"));
	}

	[Fact]
	public void YoukuRemoveAdsButtonOpensTheShopOfferUntilSomethingIsBought()
	{
		this.Start("TitleScreen", this.Youku);
		Assert.Contains("去掉广告", Host.guiLabels);
		this.Click("去掉广告");
		Assert.True(Shown("QuShangDian"));
		this.PaidFor(Billing.COIN_100);
		Assert.DoesNotContain("去掉广告", Host.guiLabels);
	}

	[Fact]
	public void StoragePathComesFromAndroid()
	{
		Assert.Equal(System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile), Billing.GetStoragePath());
	}
}
