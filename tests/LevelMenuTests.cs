/*
 * Checks the in-level menus by calling UIControllerScript's button handlers directly and running
 * the engine clock. Pausing freezes the level timer, customer patience and juice filling. Retry,
 * home and next reload scenes after set delays, and the burn proofer and purchase popups open and
 * close with their animations. Where one test covers several handlers, they are looked up by name
 * through reflection.
 */
using UnityEngine;
using Xunit;

// The in-level menus, through UIControllerScript's button handlers.
public class LevelMenuTests : LevelTest
{
    [Fact]
    public void PauseStopsTheTimersAndResumeRestartsThem()
    {
        // Level 5 starts at 76, so 3.01 seconds in the timer shows 73 and stays there through five
        // paused seconds.
        Open(5);
        EngineHost.Run(3.01f);
        CustomerControll c = cm.CurrentlyAvailableCustomers[0];
        UnityEngine.UI.Image juice = gm.Juice1.GetComponent<JuiceSelectionScript>().fill_Image;
        ui.PausePopupOpen();
        float patience = c.currentCustomerPatience, fill = juice.fillAmount;
        EngineHost.Run(5);
        Assert.True(ui.pausePopup.activeSelf && ui.TransBG.activeSelf);
        Assert.Equal(new object[] { "73", patience, fill }, new object[] { ui.TopBarTimerText.text, c.currentCustomerPatience, juice.fillAmount });
        // Closing animates out within 0.4 seconds; one second after closing the timer shows 72,
        // and patience and fill move again.
        ui.ClosePausePopup();
        EngineHost.Run(0.4f);
        Assert.False(ui.pausePopup.activeSelf || ui.TransBG.activeSelf);
        EngineHost.Run(0.6f);
        Assert.Equal("72", ui.TopBarTimerText.text);
        Assert.True(c.currentCustomerPatience < patience - 0.9f && juice.fillAmount > fill + 0.1f);
    }

    [Fact]
    public void RetryReloadsTheLevelWithCoinsReset()
    {
        Open(1);
        // Serves until some coins are earned, so their reset on retry is visible.
        RunUntil(() => GameManagerScript.coinsInLevels > 0, true);
        ui.retryButton();
        // Within 0.04 seconds scene 3, the category 1 kitchen, is reloaded: the old manager is
        // destroyed, coins and handled customers are zero, and the level's 4 customers are set
        // again.
        EngineHost.Run(0.04f);
        GameManagerScript again = Find<GameManagerScript>();
        Assert.True(gm == null && again != null && Application.loadedLevel == 3);
        Assert.Equal(new[] { 0, 0, 4 }, new[] { GameManagerScript.coinsInLevels, again.customerHandle, again.customersCount });
        Assert.Equal("0", again._UIControllerScript.TopBarCoinsText.text);
        Assert.False(GameManagerScript.PauseGameplay);
    }

    [Theory]
    [InlineData("homeButton")]
    [InlineData("nextTapButton")]
    public void HomeAndNextReturnToSelectionMarkedAsFromPlay(string button)
    {
        Open(1);
        SelectionScript.burnProoferBool = true;
        GameManagerScript.coinsInLevels = 9;
        // Both handlers show the loading screen at once, keep scene 3 for 1.98 seconds and load
        // the selection scene by 2.02, clearing the in-level burn proofer and coins.
        typeof(UIControllerScript).GetMethod(button).Invoke(ui, null);
        Assert.True(ui.loadingScreen.activeSelf && !ui.par1.activeSelf);
        EngineHost.Run(1.98f);
        Assert.Equal(3, Application.loadedLevel);
        EngineHost.Run(0.04f);
        Assert.Equal("SelectionScene", Application.loadedLevelName);
        Assert.True(SelectionScript.startFromGameplay && GameManagerScript.PauseGameplay);
        Assert.False(SelectionScript.burnProoferBool);
        Assert.Equal(0, GameManagerScript.coinsInLevels);
    }

    [Fact]
    public void InLevelBurnProoferSpendsOneChargeOnce()
    {
        Open(1);
        PlayerPrefs.SetInt("BurnProofUnlock", 1);
        PlayerPrefs.SetInt("AddBurnProofBoost", 2);
        ui.PausePopupOpen();
        // With two charges, both the lock and child 2, which shows only at zero charges, are
        // hidden.
        Assert.True(ui.burnProofer.activeSelf && !ui.burnProoferLock.activeSelf && !ui.burnProofer.transform.GetChild(2).gameObject.activeSelf);
        Assert.Equal("2", ui.burnProoferCountText.text);
        ui.burnProoferClick();
        // The second click changes nothing: one charge is spent, child 1 replaces child 0, and no
        // purchase panel opens.
        ui.burnProoferClick();
        Assert.Equal(1, PlayerPrefs.GetInt("AddBurnProofBoost"));
        Assert.Equal("1", ui.burnProoferCountText.text);
        Assert.True(SelectionScript.burnProoferBool && ui.burnProofer.transform.GetChild(1).gameObject.activeSelf);
        Assert.False(ui.burnProofer.transform.GetChild(0).gameObject.activeSelf || ui.BurnProofPurchasePanel.activeSelf);
    }

    [Fact]
    public void BoostAndPurchasePopupsOpenAndClose()
    {
        Open(1);
        PlayerPrefs.SetInt("BurnProofUnlock", 1);
        PlayerPrefs.SetInt("AddBurnProofBoost", 0);
        PlayerPrefs.SetInt("totalSpoons", 7);
        ui.PausePopupOpen();
        Assert.True(ui.burnProofer.transform.GetChild(2).gameObject.activeSelf);
        // Level 45 gets an unlock hint and level 31 gets Coming Soon; BoostUnLockPopupActive needs
        // a level, so the loop skips invoking it and relies on the call with 31 having left its
        // popup open.
        ui.BoostUnLockPopupActive(45);
        Assert.Equal("Complete Level 45 to unlock", ui.BoostUnlockText.text);
        ui.BoostUnLockPopupActive(31);
        Assert.Equal("Coming Soon", ui.BoostUnlockText.text);
        foreach (var (open, close, box) in new[] {
            ("burnProoferClick", "purchaseBurnProofPopupClose", "BurnProofPurchase"), ("BoostUnLockPopupActive", "BoostLockPopupClose", "BoostUnLock"),
            ("purchaseBurnProofInAppPopupOpen", "purchaseBurnProofInAppPopupClose", "BurnSpoonInApp"), ("OutOfCandyPopupOpen", "OutOfCandyPopupClose", "OutOfCandy"),
            ("purchaseCustomersInAppPopupOpen", "purchaseCustomersInAppPopupClose", "CustomersInApp"),
            ("purchaseTimerInAppPopupOpen", "purchaseTimerInAppPopupClose", "TimerInApp"), ("purchaseCandyInAppPopupOpen", "purchaseCandyInAppPopupClose", "CandyInApp") })
        {
            // Each box names a Panel field and a Popup field; the popup must be at full scale
            // after 0.32 seconds, and both must be hidden 0.42 seconds after closing.
            GameObject panel = (GameObject)typeof(UIControllerScript).GetField(box + "Panel").GetValue(ui);
            GameObject popup = (GameObject)typeof(UIControllerScript).GetField(box + "Popup").GetValue(ui);
            // At zero charges burnProoferClick opens the purchase popup instead of arming the
            // proofer, as the last assert confirms.
            if (open != "BoostUnLockPopupActive") typeof(UIControllerScript).GetMethod(open).Invoke(ui, null);
            EngineHost.Run(0.32f);
            Assert.True(panel.activeSelf && popup.activeSelf && popup.transform.localScale.Equals(Vector3.one), box);
            typeof(UIControllerScript).GetMethod(close).Invoke(ui, null);
            EngineHost.Run(0.42f);
            Assert.False(panel.activeSelf || popup.activeSelf, box);
        }
        Assert.Equal("7", ui.AvailableSpoonsBurnProofer.text);
        Assert.False(SelectionScript.burnProoferBool);
    }
}
