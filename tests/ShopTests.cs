/*
 * Exercises the shop scene: its tabs and their tint, the saved counts shown on open, the five
 * upgrade rows bought level by level, bullets bought with laddus, and store purchases that fail or
 * complete. State is set through prefs lines, then Reopen loads the scene again so that its
 * startup reads the new values. Assertions read PlayerPrefs, label texts, which panels are active
 * and the store lines in the log. Each theory row names the button method, the row object and the
 * PlayerPrefs keys that one upgrade uses.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : Play
{
	/// <summary>
	/// Tint a selected tab takes; tabs that are not selected are white.
	/// </summary>
	static readonly Color Picked = new Color(0.9843137f, 0.47058824f, 0.47058824f, 1);

	[Fact]
	public void TabsSwitchAndTheCountsAreTheSavedOnes()
	{
		Start("shopScene");
		Do("prefs totalLadoo 2500", "prefs pranthaCount 7");
		// The prefs are written after the scene has started, so only a reopen shows them in the
		// labels.
		Reopen("shopScene");
		Assert.Equal("2500", Text("laddooCount"));
		Assert.Equal("7", Text("pranthaCount"));
		Assert.True(Shown("upgradePanel"));
		Assert.False(Shown("purchasePanel") || Shown("buyPanel"));

		Do("click shopScript.purchaseClicked");
		Assert.True(Shown("purchasePanel"));
		Assert.False(Shown("upgradePanel") || Shown("buyPanel"));
		Assert.Equal(Picked, Game.Find("purchaseTab").GetComponent<Image>().color);
		Assert.Equal(Color.white, Game.Find("upgradeTab").GetComponent<Image>().color);

		Do("click shopScript.buyClicked");
		Assert.True(Shown("buyPanel"));
		Assert.False(Shown("upgradePanel") || Shown("purchasePanel"));

		Do("click shopScript.upgradeClicked");
		Assert.True(Shown("upgradePanel"));
		Assert.Equal(Color.white, Game.Find("buyTab").GetComponent<Image>().color);
		Do("click shopScript.buyMenu");
		Assert.Equal("GameScene", Scene());
	}

	[Fact]
	public void TheAddButtonOpensTheShopOnThePacks()
	{
		Start("shopScene");
		// With this flag set, the next opening lands on the buy tab instead of upgrades.
		Do("prefs addClicked true");
		Reopen("shopScene");
		Assert.True(Shown("buyPanel"));
		Assert.False(Shown("upgradePanel"));
		Assert.Equal(Picked, Game.Find("buyTab").GetComponent<Image>().color);
	}

	[Theory]
	[InlineData("upgradeScript.lassiBuyClicked", "lassi", "LassiUpgradeLevel", "lassiSpan")]
	[InlineData("upgradeButter.butterBuyClicked", "butter", "ButterUpgradeLevel", "butterSpan")]
	[InlineData("buyLaddoScript.lassiBuyClicked", "ghee", "GheeUpgradeLevel", "gheeSpan")]
	[InlineData("upgradeGurr.guddBuyClicked", "gurr", "GurrUpgradeLevel", "guddSpan")]
	[InlineData("upgradeMilk.milkBuyClicked", "milk", "MilkUpgradeLevel", "milkSpan")]
	public void AnUpgradeIsBoughtLevelByLevelUpToSix(string button, string row, string level, string span)
	{
		Start("shopScene");
		// 1000 is below the first level's price, so the popup shows and neither the laddus nor the
		// level change.
		Do("prefs totalLadoo 1000", "click " + button);
		Assert.True(Shown("notEnoughPopUp"));
		Assert.Equal(1000, PlayerPrefs.GetInt("totalLadoo"));
		Assert.Equal(0, PlayerPrefs.GetInt(level));

		Do("click shopScript.okPopUpClicked", "prefs totalLadoo 60000", "click " + button);
		Assert.False(Shown("notEnoughPopUp"));
		// 60000 less 58500 makes the first level cost 1500. The span starts at 13, and the next
		// price shown is 3500.
		Assert.Equal(58500, PlayerPrefs.GetInt("totalLadoo"));
		Assert.Equal("58500", Text("laddooCount"));
		Assert.Equal(1, PlayerPrefs.GetInt(level));
		Assert.Equal(13, PlayerPrefs.GetInt(span));
		Assert.True(Shown(row + ".bar1"));
		Assert.False(Shown(row + ".bar2"));
		Assert.Equal("3500", Text(row + ".valueText"));

		// Five more clicks reach level 6. The span grows by 5 per level, 13 + 5×5 = 38, and these
		// five levels cost 52500 together, leaving 6000.
		Do("click " + button, "click " + button, "click " + button, "click " + button, "click " + button);
		Assert.Equal(6, PlayerPrefs.GetInt(level));
		Assert.Equal(38, PlayerPrefs.GetInt(span));
		Assert.Equal(6000, PlayerPrefs.GetInt("totalLadoo"));
		Assert.True(Shown(row + ".bar6"));
		Assert.StartsWith("Upgraded", Text(row + ".valueTex2"));

		// At level 6 a click charges nothing and raises no popup, and the maxed text is still
		// there after a reopen.
		Do("click " + button);
		Assert.Equal(6000, PlayerPrefs.GetInt("totalLadoo"));
		Assert.False(Shown("notEnoughPopUp"));
		Reopen("shopScene");
		Assert.StartsWith("Upgraded", Text(row + ".valueText"));
	}

	[Fact]
	public void ABulletCostsAThousandLaddus()
	{
		Start("shopScene");
		// The tabs are switched away and back before buying. The lassi upgrade takes 1500 of the
		// 3000, and one bullet takes the next 1000, leaving 500.
		Do("prefs totalLadoo 3000", "click shopScript.purchaseClicked", "click shopScript.upgradeClicked",
			"click upgradeScript.lassiBuyClicked", "click shopScript.purchaseClicked", "click purchaseScript.lassiBuyClicked");
		Assert.Equal(1, PlayerPrefs.GetInt("bulletsNumber"));
		Assert.Equal(500, PlayerPrefs.GetInt("totalLadoo"));
		Assert.Equal("You have: 1", Text("bulletCountText"));

		// 500 is short of a bullet's 1000, so the popup shows and the counts stay as they were.
		Do("click purchaseScript.lassiBuyClicked");
		Assert.True(Shown("notEnoughPopUp"));
		Assert.Equal(1, PlayerPrefs.GetInt("bulletsNumber"));
		Assert.Equal(500, PlayerPrefs.GetInt("totalLadoo"));
	}

	[Fact]
	public void TheStoreAnswersUnpaidAndTheFailedPopUpShows()
	{
		Start("shopScene");
		Do("click shopScript.buyClicked");
		Assert.False(Shown("purchaseFailedPopUp"));
		// Without a paid answer from the store the purchase fails: the popup shows and no laddus
		// are added.
		Do("click buyLadoo.buyBox");
		Assert.True(Shown("purchaseFailedPopUp"));
		Assert.Equal(0, PlayerPrefs.GetInt("totalLadoo"));
		Do("click buyLadoo.okPopUp");
		Assert.False(Shown("purchaseFailedPopUp"));
	}

	[Theory]
	[InlineData("buyStick", "dorlarel.ladoo.stick", "laddooCount", "500000")]
	[InlineData("buyPlate", "dorlarel.ladoo.plate", "laddooCount", "1200000")]
	[InlineData("buyBox", "dorlarel.ladoo.box", "laddooCount", "2000000")]
	[InlineData("buyTokri", "dorlarel.ladoo.tokri", "laddooCount", "3000000")]
	[InlineData("buyPrantha", "com.prantha", "pranthaCount", "1000")]
	public void ACompletedPurchaseAddsItsPack(string button, string sku, string label, string count)
	{
		Start("shopScene");
		// The failed popup from the unpaid answer is dismissed before the paid receipt arrives.
		Do("click shopScript.buyClicked", "click buyLadoo." + button, "click buyLadoo.okPopUp");
		Assert.Contains("[store] purchase " + sku, Log);
		// The store stand-in never completes a purchase; here the test plays a paid store.
		SmartIAPAgent.OnPurchaseCompleted(new SmartIAPReceipt { sku = sku });
		// One frame runs so that the label shows the added pack before it is read.
		Do("wait 0");
		Assert.Equal(count, Text(label));
		Assert.False(Shown("purchaseFailedPopUp"));
	}
}
