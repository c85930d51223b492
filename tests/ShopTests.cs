/*
 * Covers the upgrade shop reached from a level's goal popup: Shop opens the selection scene, picks
 * a kitchen and level, presses upgrade and runs one frame so the entries set themselves up.
 * Entries are found by object name, and the same name is the preference key that holds the entry's
 * purchase step. The tests call the entry handlers directly and then read the saved step, the
 * total coins and the price and gains each entry shows.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : SelectionTest
{
    // Opens the upgrade shop of the kitchen from the goal popup; the entries start on the next frame.
    static SelectionScript Shop(int kitchen, int level)
    {
        SelectionScript sel = Open();
        sel.levelSelectPopup(kitchen);
        sel.levelStart(level);
        sel.upgradeButton();
        EngineHost.Frame();
        return sel;
    }

    /// <summary>
    /// EngineHost.Find searches by object name; the entry's saved step is 0, 1 or 2.
    /// </summary>
    static ItemsPurchasedScript Entry(string key) { return EngineHost.Find(key).GetComponent<ItemsPurchasedScript>(); }
    static string Txt(GameObject go) { return go.GetComponent<Text>().text; }

    [Fact]
    public void UpgradeEntryShowsPriceAndGainsAndIsBoughtTwiceWithCoins()
    {
        // 1000 coins cover the 500 first step but then fall 50 short of the 550 second step.
        PlayerPrefs.SetInt("totalCoins", 1000);
        SelectionScript sel = Shop(1, 1);
        ItemsPurchasedScript steak = Entry("Steak");
        Assert.True(On(sel.storePopup) && On(steak.unlockItems) && !On(steak.lockItems));
        Assert.Equal(new[] { "500", "2", "4" }, new[] { Txt(steak.NeededCoins), steak.currentCoinsText.text, steak.upgradeCoinsText.text });

        // With enough coins the popup shows the upgrade button and hides find.
        steak.PurchasingPopupActive();
        Assert.True(On(sel.purchasedPanel1) && On(steak.ItemPanel) && steak.upgradeButton.activeSelf && !steak.findButton.activeSelf);
        // Buying saves step 1, takes 500 coins, sets the price to 550, moves the gains from 2 to 4
        // on to 4 to 6, and swaps in the upgraded sprite.
        steak.ItemsPurchased();
        EngineHost.Run(0.5f);
        Assert.False(On(steak.ItemPanel) || On(sel.purchasedPanel1));
        Assert.Equal(1, PlayerPrefs.GetInt("Steak"));
        Assert.Equal(500, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal(new[] { "500", "550", "4", "6" }, new[] { sel.totalCoins.text, Txt(steak.NeededCoins), steak.currentCoinsText.text, steak.upgradeCoinsText.text });
        Assert.Same(steak.ItemsSprite, steak.itemObject.sprite);

        // At 500 coins against a 550 price the popup names the 50 missing and offers find instead;
        // buying then changes nothing.
        steak.PurchasingPopupActive();
        Assert.Equal("Need 50 more coins", Txt(steak.moreCoinsText));
        Assert.True(steak.findButton.activeSelf && On(steak.moreCoinsText) && !steak.upgradeButton.activeSelf);
        steak.ItemsPurchased();
        Assert.Equal(500, PlayerPrefs.GetInt("totalCoins"));
        // FindButton closes the store, the purchase panel and the entry popup within 0.8 s.
        steak.FindButton();
        EngineHost.Run(0.8f);
        Assert.False(On(sel.storePanel) || On(sel.purchasedPanel1) || On(steak.ItemPanel));

        // 600 coins pay for step 2 and leave 50; the entry then shows fully purchased and its
        // button stops responding.
        PlayerPrefs.SetInt("totalCoins", 600);
        sel.upgradeButton();
        EngineHost.Frame();
        steak.PurchasingPopupActive();
        steak.ItemsPurchased();
        Assert.Equal(2, PlayerPrefs.GetInt("Steak"));
        Assert.Equal(50, PlayerPrefs.GetInt("totalCoins"));
        Assert.True(steak.FullPurcahsed.activeSelf && !steak.NeededCoins.activeSelf && !steak.GetComponent<Button>().interactable);
    }

    // A saved step is restored: step 1 shows the second price and gains (coins or timer), step 2
    // shows the entry fully purchased.
    [Fact]
    public void SavedStepsRestorePriceGainsAndFullPurchase()
    {
        // The shop reads these saved steps on its first frame; the juice machine's gains are timer
        // values, 10 to 7, not coins.
        PlayerPrefs.SetInt("JuiceMachine", 1);
        PlayerPrefs.SetInt("Cucumber", 1);
        PlayerPrefs.SetInt("Steak", 2);
        Shop(1, 7);
        ItemsPurchasedScript juice = Entry("JuiceMachine"), cucumber = Entry("Cucumber"), steak = Entry("Steak");
        Assert.Equal(new[] { "550", "10", "7" }, new[] { Txt(juice.NeededCoins), juice.currentTimerText.text, juice.upgradeTimerText.text });
        Assert.Equal(new[] { "550", "4", "6" }, new[] { Txt(cucumber.NeededCoins), cucumber.currentCoinsText.text, cucumber.upgradeCoinsText.text });
        Assert.Same(cucumber.ItemsSprite, cucumber.itemObject.sprite);
        Assert.True(steak.FullPurcahsed.activeSelf && !steak.NeededCoins.activeSelf && !steak.GetComponent<Button>().interactable);
        Assert.Same(steak.ItemsSprite, steak.itemObject.sprite);
    }

    // An entry is locked below its level unless its lock key is saved; a locked one says which
    // level to complete, an open one opens its kitchen's purchase popup.
    [Fact]
    public void EntryBelowItsLevelIsLockedUnlessItsKeyIsSaved()
    {
        // At level 39 the kitchen-2 tomato topping, with no saved key, is locked and names level
        // 39 as the one to complete.
        PlayerPrefs.SetInt("PastaLockItem2", 1);
        SelectionScript sel = Shop(2, 39);
        ItemsPurchasedScript tomato = Entry("BurgerTomatoTopping");
        Assert.True(On(sel.storePopup2) && On(tomato.lockItems) && !On(tomato.unlockItems));
        tomato.PurchasingPopupActive();
        EngineHost.Run(0.4f);
        Assert.Equal("Complete Level 39 to unlock", tomato.LockText.text);
        Assert.True(On(sel.LockPopup) && !On(tomato.ItemPanel));
        sel.LockPopupClose();
        EngineHost.Run(0.5f);
        Assert.False(On(sel.LockPanel));

        // An open entry opens its own kitchen's purchase panel, here panel 2.
        Entry("BurgerPatty").PurchasingPopupActive();
        Assert.True(On(sel.purchasedPanel2) && On(Entry("BurgerPatty").ItemPanel));
        sel.purchasePopupClose();
        sel.CloseStoreButton();
        EngineHost.Run(0.5f);
        // In kitchen 3's store the pasta tomato topping, which matches the saved lock key, is
        // open, while WhitePasta stays locked.
        sel.levelSelectPopup(3);
        sel.upgradeButton();
        EngineHost.Frame();
        Assert.True(On(sel.storePopup3) && On(Entry("PastaTomatoTopping").unlockItems));
        Assert.True(On(Entry("WhitePasta").lockItems));
    }
}
