/*
 * Checks the shop screen on the default billing channel and on the alternative channel set up by
 * this.Youku. It covers which products each channel hides after purchases, which product id a
 * button pays, the free actions that give coins after a delay, the back navigation and refill.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
	[Fact]
	public void StartHidesWhatIsBoughtPerChannel()
	{
		this.Restart("Shop", s => { s.world2Unlocked = true; s.billBuyed[Billing.XIAN_SHI] = 1; s.youBa = Today; });
		// An unlocked world 2, a bought limited pack and a youBa date of today hide these buttons
		// on the default channel.
		Assert.False(Shown("gunrider.world5") || Shown("gunrider.world6") || Shown("YouBa"));
		Assert.True(Shown("gunrider.coins4"));
		this.Start("Shop", this.Youku);
		// The alternative channel hides the youBa and icon entries and keeps world6, and the
		// Coins3 label shows that channel's pack name.
		Assert.False(Shown("YouBa") || Shown("Icon3") || Shown("Icon4") || Shown("gunrider.world5"));
		Assert.True(Shown("gunrider.coins4") && Shown("gunrider.world6"));
		Assert.Equal("油霸礼包", GameObject.Find("Coins3").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Contains("Restore purchases", Texts);
	}

	[Theory]
	[InlineData(1, "gunrider.coins3", 2)]
	[InlineData(0, "gunrider.coins3", 5)]
	public void ProductButtonsPayTheChannelsProduct(int providerCode, string button, int product)
	{
		this.Start("Shop", providerCode == 0 ? this.Youku : null);
		// The same button maps to different product ids per channel: 2 on provider 1 and 5 on
		// provider 0.
		this.Click(button);
		Assert.Contains("Buy product " + product + "?", Texts);
		this.Click("PayConfirm");
		Assert.True(Logged("billing SDK: pay " + product + ", unpaid"));
	}

	[Theory]
	[InlineData("Free1")]
	[InlineData("Free0")]
	public void AFreeActionGivesItsCoinsAfterTheWait(string button)
	{
		this.Start("Shop");
		this.Click(button);
		Assert.True(Logged("Application.OpenURL"));
		// The coins are not given on the click itself; they arrive within 120 frames and then
		// Free2 becomes clickable.
		Assert.Equal(0, this.Saved.coins);
		this.Frames(120);
		Assert.Equal(300, this.OnDisk.coins);
		Assert.Contains("You got 300 coins!", Texts);
		this.Click("OkButton_BuyConfirmation");
		Assert.False(Shown("BuyConfirmationPopup"));
		Assert.True(Clickable("Free2"));
	}

	[Fact]
	public void BackGoesToTheLastScreen()
	{
		this.Start("Shop");
		this.Back();
		Assert.Equal("TitleScreen", Application.loadedLevelName);
		// The back target comes from ShopController.lastScreen, which the setup callback sets
		// before the scene starts; left alone, it leads to the title screen.
		this.Start("Shop", () => ShopController.lastScreen = SceneNames.Garage);
		this.Click("Back_Banner");
		Assert.Equal("Garage", Application.loadedLevelName);
	}

	[Fact]
	public void RefillFillsTheTank()
	{
		this.Restart("Shop", s => s.gasPointsOwned = 1);
		this.Click("RefillPlus_Banner");
		Assert.Equal(5, this.OnDisk.gasPointsOwned);
	}

	[Fact]
	public void YouBaOpensItsBill()
	{
		this.Start("Shop");
		this.Click("YouBa");
		Assert.True(Shown("Offer8"));
	}
}
