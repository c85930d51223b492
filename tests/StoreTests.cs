/*
 * Exercises the in-app store held by the selection scene: switching tabs, spending spoons on boost
 * charges, and buying coin and spoon packs whose payment result comes from
 * PELDERIXInAppPurchases.TestPaidAnswer. Call invokes a public handler by name through reflection
 * so one theory can cover several buttons; a misspelled name makes GetMethod return null and the
 * call throw.
 */
using UnityEngine;
using Xunit;

public class StoreTests : SelectionTest
{
    static void Call(object script, string handler) { script.GetType().GetMethod(handler).Invoke(script, null); }

    [Fact]
    public void StoreTabsBoostsBoughtWithSpoonsAndCoinPacksPaidOrNot()
    {
        // 120 spoons buy one 100-spoon timer boost and leave 20, too few for the customer boost.
        PlayerPrefs.SetInt("totalSpoons", 120);
        PlayerPrefs.SetInt("totalCoins", 40);
        SelectionScript sel = Open();
        InAppPurchaseScript store = sel._inappPurcahseScript;
        // With nothing saved, each boost shows 3 charges.
        Assert.Equal(new[] { "120", "3", "3", "3", "3" }, new[] { store.TotalSpoonsText.text, store.TimerBoostCount.text,
            store.CustomerBoostCount.text, store.BurnProoferBoostCount.text, store.candyBoostCount.text });

        // The popup opens on the coin tab; the active tab's button is hidden, the others are
        // shown, and the header sprite follows the tab.
        sel.InAppPopup();
        EngineHost.Run(0.4f);
        Assert.True(On(store.CoinsInApp) && !store.coinButton.activeSelf && store.boostButton.activeSelf && store.spoonButton.activeSelf);
        Assert.Same(store.coinSprite, store.popupImage.sprite);
        store.spoonBtn();
        Assert.True(On(store.SpoonInApp) && !On(store.CoinsInApp) && !store.spoonButton.activeSelf && store.coinButton.activeSelf);
        Assert.Same(store.spoonSprite, store.popupImage.sprite);
        store.boostBtn();
        Assert.True(On(store.BoostInApp) && !On(store.SpoonInApp) && !store.boostButton.activeSelf);
        Assert.Same(store.boostSprite, store.popupImage.sprite);

        // A purchase adds 3 charges, 3 to 6.
        store.timeBoostPurchasedBtn();
        Assert.Equal(20, PlayerPrefs.GetInt("totalSpoons"));
        Assert.Equal("6", store.TimerBoostCount.text);
        Assert.Equal(6, PlayerPrefs.GetInt("AddTimerBoost"));
        // 20 spoons are too few, so the charges stay at 3 and the spoon purchase popup opens
        // instead.
        store.customerBoostPurchasedBtn();
        EngineHost.Run(0.4f);
        Assert.Equal(3, PlayerPrefs.GetInt("AddCustomersBoost"));
        Assert.True(On(store.SpoonPurchasePopup));
        store.SpoonPurcahsePopupClose();

        store.coinBtn();
        // With no paid answer set, the pack adds nothing and the in-app popup stays; once the
        // answer returns true, the same pack adds 1000 coins and closes the in-app panel.
        store.coin1Clicked();
        EngineHost.Run(0.5f);
        Assert.Equal(40, PlayerPrefs.GetInt("totalCoins"));
        Assert.True(On(sel.levelInAppPopup));
        Assert.False(On(store.SpoonPurchasePanel));
        PELDERIXInAppPurchases.TestPaidAnswer = sku => true;
        store.coin1Clicked();
        EngineHost.Run(0.5f);
        Assert.Equal(1040, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal("1040", sel.totalCoins.text);
        Assert.False(On(sel.InappPanel));
    }

    // Each boost has its own spoon price: exactly the price buys 3 charges, one spoon less opens
    // the spoon popup and changes nothing.
    [Theory]
    [InlineData("timeBoostPurchasedBtn", "AddTimerBoost", 100)]
    [InlineData("customerBoostPurchasedBtn", "AddCustomersBoost", 100)]
    [InlineData("burnProoferBoostPurchasedBtn", "AddBurnProofBoost", 50)]
    [InlineData("candyBoostPurchasedBtn", "AddCandyBoost", 38)]
    public void BoostCostsItsPriceInSpoons(string handler, string key, int price)
    {
        // One spoon short, the spoon panel opens and neither total changes; at exactly the price
        // the spend leaves 0 and the charges go from 3 to 6.
        PlayerPrefs.SetInt("totalSpoons", price - 1);
        InAppPurchaseScript store = Open()._inappPurcahseScript;
        Call(store, handler);
        Assert.True(store.SpoonPurchasePanel.activeSelf);
        Assert.Equal(price - 1, PlayerPrefs.GetInt("totalSpoons"));
        Assert.Equal(3, PlayerPrefs.GetInt(key));
        PlayerPrefs.SetInt("totalSpoons", price);
        Call(store, handler);
        Assert.Equal(0, PlayerPrefs.GetInt("totalSpoons"));
        Assert.Equal(6, PlayerPrefs.GetInt(key));
    }

    // Each pack, paid, adds its own amount to coins or spoons and shows it.
    [Theory]
    [InlineData("coin2Clicked", "totalCoins", 2500)]
    [InlineData("coin3Clicked", "totalCoins", 5000)]
    [InlineData("spoon1Clicked", "totalSpoons", 50)]
    [InlineData("spoon2Clicked", "totalSpoons", 300)]
    [InlineData("spoon3Clicked", "totalSpoons", 650)]
    public void PaidPackAddsItsAmount(string handler, string key, int amount)
    {
        // A starting balance of 7 tells adding apart from replacing, so spoon1 gives 57, and the
        // matching total text has to show it.
        PlayerPrefs.SetInt(key, 7);
        InAppPurchaseScript store = Open()._inappPurcahseScript;
        PELDERIXInAppPurchases.TestPaidAnswer = sku => true;
        Call(store, handler);
        Assert.Equal(7 + amount, PlayerPrefs.GetInt(key));
        Assert.Equal((7 + amount).ToString(), (key == "totalCoins" ? store.TotalCoinsText : store.TotalSpoonsText).text);
    }
}
