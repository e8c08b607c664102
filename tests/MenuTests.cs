/*
 * Plays the menus as a player would by sending the host text commands: click a named button,
 * optionally with an index; toggle a named toggle; release a key; or run some frames. Each test
 * then checks the result through Global's state, label texts, button alpha, sound state, the log
 * and the saved prefs file. Coin counts are written into Global.myUserData after Start and before
 * the clicks that read them. Each test begins from the fresh game GameTest sets up, so no state
 * carries over between tests.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// Button alpha tells whether a button is shown as available; the tests expect 1 for a bought
	/// map and 0.7 for a bought car.
	/// </summary>
	static float Shown(string button)
	{
		return GameObject.Find(button).GetComponent<Image>().color.a;
	}

	string Saved
	{
		get { return File.ReadAllText(Path.Combine(Data, "PlayerPrefs.json")); }
	}

	[Fact]
	public void ALockedMapIsBoughtWithEnoughCoinsAndNamedOnItsButton()
	{
		Start();
		// 150000 coins against the 100000 price leaves the 50000 asserted after buying.
		Global.myUserData.coin = 150000;
		Global.myUserData.mapList[0].bestDistance = 123;
		Run("click SelectMap 1");
		Assert.Equal("BuyMap", Global.CurrentUI);
		Assert.Equal("Unlock Cost: 100000 Coins", Text("text_10"));

		Run("click ClickMapBuy");

		Assert.Equal(50000, Global.myUserData.coin);
		Map map = Global.myUserData.mapList.Find(m => m.mapID == 1);
		Assert.Equal(400, map.AimNum);
		Assert.Equal(1f, Shown("MapButton1"));
		Assert.Equal("Cliff", Text("text_21"));
		Assert.Contains("\\u0022mapID\\u0022:1", Saved);
		Run("click SelectMap 1");
		Assert.Equal("SelectCar", Global.CurrentUI);
		// Going back and opening map 0 shows that map's best distance on the car page.
		Run("click SelectCar_LeftButton", "click SelectMap 0");
		Assert.Equal("Best:123m", Text("BestSeleCar"));
	}

	[Fact]
	public void ALockedMapShortOfCoinsShowsTheShortfallAndLeadsToTheCoinShop()
	{
		Start();
		// With 40000 coins the buy page shows the shortfall text, and buying opens the coin shop
		// and leaves the coins untouched.
		Global.myUserData.coin = 40000;
		Global.myUserData.mapList[0].bestDistance = 123;
		Run("click SelectMap 3");
		Assert.Equal("Less Than 310000 Gold Coins", Text("text_10"));
		Run("click ClickMapBuy");
		Assert.Equal("BuyCoin", Global.CurrentUI);
		Assert.Equal(40000, Global.myUserData.coin);

		Run("click CoinBack", "click SelectMap 3", "click ClickMapBack");
		Assert.Equal("SelectMap", Global.CurrentUI);
		Assert.Equal("Best:123m", Text("Best_0"));
	}

	[Fact]
	public void ACarToggleSelectsThatCarAndABoughtCarIsDimmedAndSaved()
	{
		Start();
		Global.myUserData.coin = 300000;
		// CarButton2 selects car 3, since buttons count from 0 and car IDs from 1; that car's
		// clone is placed at CarPoint.
		Run("click SelectMap 0", "toggle CarButton2 on");
		Assert.Equal(3, Ui.CarNum);
		Assert.Equal(250000, Ui.CarCoin_3);
		Assert.Equal(3, Global.SelectCarID);
		Assert.Equal(GameObject.Find("CarPoint").transform.position, GameObject.Find("v3(Clone)").transform.position);

		Run("click SelectCar_RightButton");
		Assert.Equal("Unlock Cost: 250000 Coins", Text("text_11"));
		// 300000 minus the 250000 price leaves 50000, and the new car starts with all four parts
		// at level 1.
		Run("click ClickCarBuy");

		Assert.Equal(50000, Global.myUserData.coin);
		Car car = Global.myUserData.carList.Find(c => c.carID == 3);
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { car.Level_0, car.Level_1, car.Level_2, car.Level_3 });
		Assert.Equal(0.7f, Shown("CarButton2"));
		Assert.Contains("\\u0022carID\\u0022:3", Saved);
		Run("click SelectCar_LeftButton", "click SelectMap 0");
		Assert.Equal(0.7f, Shown("CarButton2"));
		Assert.Equal(1f, Shown("CarButton1"));
		Run("click SelectCar_RightButton");
		Assert.Equal("UpgradeCar", Global.CurrentUI);
	}

	[Fact]
	public void ACarShortOfCoinsShowsTheShortfallAndLeadsToTheCoinShop()
	{
		Start();
		Global.myUserData.coin = 1000;
		Run("click SelectMap 0", "toggle CarButton5 on", "click SelectCar_RightButton");
		Assert.Equal("Less Than 999000 Gold Coins", Text("text_11"));
		Run("click ClickCarBuy");
		Assert.Equal("BuyCoin", Global.CurrentUI);
		Assert.Single(Global.myUserData.carList);
		Run("click CoinBack", "click ClickCarBack");
		Assert.Equal("SelectCar", Global.CurrentUI);
	}

	[Fact]
	public void AnUpgradeIsPaidRaisesTheLevelPlaysTheCoinSoundAndIsSaved()
	{
		OpenUpgradePage();
		// Part 0 is at level 1 and costs 1000; paying it from 5000 leaves 4000, and the next cost
		// shown doubles to 2000.
		Global.myUserData.coin = 5000;
		Assert.Equal("Level 1/5", Text("text_1"));
		Assert.Equal("1000", Text("text"));
		Run("click CarUpgrade 1");
		Assert.Equal("Upgrade Cost: 1000 Coins", Text("text_8"));

		Run("click ClickDetermine");

		Assert.Equal(4000, Global.myUserData.coin);
		Assert.Equal(2, Global.myUserData.carList[0].Level_0);
		Assert.Equal("Level 2/5", Text("text_1"));
		Assert.Equal("2000", Text("text"));
		Assert.True(GameObject.Find("coinSound").GetComponent<AudioSource>().isPlaying);
		Assert.Contains("\\u0022Level_0\\u0022:2", Saved);
	}

	[Fact]
	public void AnUpgradeShortOfCoinsLeadsToTheCoinShopAndAMaxedPartShowsMaxLevel()
	{
		OpenUpgradePage();
		// A new game holds 0 coins, so confirming this upgrade opens the coin shop and leaves
		// Level_1 unchanged.
		Run("click CarUpgrade 2");
		Assert.Equal("You need buy more Coins", Text("text_8"));
		Run("click ClickDetermine");
		Assert.Equal("BuyCoin", Global.CurrentUI);
		Assert.Equal(1, Global.myUserData.carList[0].Level_1);

		Global.myUserData.carList[0].Level_3 = 5;
		Global.myUserData.carList[0].Level_0 = 4;
		// Reopening the upgrade page rebuilds it from the edited levels, so Level_0 at 4 costs
		// 8000 and CarUpgrade 4 (Level_3 at 5) shows Max Level.
		Run("click CoinBack", "click UpgradeCar_LeftButton", "click SelectCar_RightButton");
		Assert.Equal("Level 4/5", Text("text_1"));
		Assert.Equal("8000", Text("text"));
		Run("click CarUpgrade 4");
		Assert.Equal("Max Level", Text("text_6"));
		Assert.Equal("Level 5/5", Text("text_7"));
		Assert.Equal("4wd", Text("text_17"));
		Assert.Equal("UpgradeCar", Global.CurrentUI);
	}

	[Fact]
	public void TheCoinShopListsItsOffersAndAnUnpaidPurchaseGivesNoCoins()
	{
		Start();
		Run("click BuyCoinOption 1", "frames 1");
		Assert.Equal("150,000", Text("Coins0"));
		Assert.Equal("$49.99", Text("Price5"));

		// Unpaid, offer 0 fails with a log line while offer 6 logs nothing about coin_6; the
		// frames let the results come back.
		Run("click InApp_BuyGameCoin 0", "click InApp_BuyGameCoin 6", "frames 2");

		Assert.Contains("Product coin_0 purchase Failed", Logged);
		Assert.DoesNotContain(Logged, line => line.Contains("coin_6"));
		Assert.Equal(0, Global.myUserData.coin);
		Run("click CoinBack");
		Assert.Equal("SelectMap", Global.CurrentUI);
	}

	[Fact]
	public void APaidPurchaseCreditsItsCoinsOnBothBillingPaths()
	{
		Start();
		// Paid purchases succeed: offer 2 credits 750000, then coin_1 through the Android manager
		// adds 300000, reaching 1050000.
		BillingStandIn.Paid = true;
		Run("click BuyCoinOption 1", "frames 1", "click InApp_BuyGameCoin 2", "frames 2");
		Assert.Equal(750000, Global.myUserData.coin);

		AndroidInAppPurchaseManager.instance.purchase("coin_1");
		Run("frames 3");
		Assert.Equal(1050000, Global.myUserData.coin);
		Assert.Contains("\\u0022coin\\u0022:1050000", Saved);
	}

	[Fact]
	public void AnUnpaidPurchaseOnTheAndroidPathShowsADialogAndGivesNoCoins()
	{
		Start();
		// Two frames let InAppManager finish initializing before the Android purchase.
		Run("frames 2");
		Assert.True(InAppManager.isInited);
		AndroidInAppPurchaseManager.instance.purchase("coin_1");
		Run("frames 3");
		Assert.Contains(Logged, line => line.StartsWith("[dialog] Product Purchase Failed"));
		Assert.Equal(0, Global.myUserData.coin);
	}

	[Fact]
	public void SettingsAreSavedAtOnceShownAgainAndSilenceTheMusic()
	{
		Start();
		Assert.True(GameObject.Find("GameMusic").GetComponent<AudioSource>().isPlaying);
		// Turning Music and Sound on silences them, stops the game music and saves both flags as
		// 0.
		Run("click SystemSettings", "toggle Music on", "toggle Sound on");
		Assert.False(GameObject.Find("GameMusic").GetComponent<AudioSource>().isPlaying);
		Assert.Contains("\\u0022MusicPlay\\u0022:0", Saved);
		Assert.Contains("\\u0022SoundPlay\\u0022:0", Saved);

		// Setting isOn from code calls no handler, so reopening settings restores the toggle from
		// the saved value.
		GameObject.Find("Sound").GetComponent<Toggle>().isOn = false;
		Run("click BackButton", "click SystemSettings");
		Assert.True(GameObject.Find("Sound").GetComponent<Toggle>().isOn);
		Run("click BackSettings");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void TheBackKeyWalksBackFromTheUpgradePageAndThenQuits()
	{
		OpenUpgradePage();
		// Each Escape steps back one page, and only from SelectMap does it request a quit.
		Run("release Escape");
		Assert.Equal("SelectCar", Global.CurrentUI);
		Run("release Escape");
		Assert.Equal("SelectMap", Global.CurrentUI);
		Assert.False(Engine.QuitRequested);
		Run("release Escape");
		Assert.True(Engine.QuitRequested);
	}
}
