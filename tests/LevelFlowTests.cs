/*
 * Drives kitchen levels to their ends and checks what is saved. LevelTest opens a level into
 * static fields and then runs frames until a condition holds, optionally serving every seated
 * customer's first order before each frame. That way tests reach completion, out of customers, out
 * of time or failure without station taps. Other tests set the counters and goals directly and
 * call checkLevelInfo to see which popup opens and what reaches PlayerPrefs.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// A kitchen after the tutorial at a level, its first frame run; dishes served as a station's tap does.
public abstract class LevelTest : GameTest
{
    protected static GameManagerScript gm;
    protected static CustomersManager cm;
    protected static UIControllerScript ui;

    protected static void Open(int level, int category = 1)
    {
        gm = OpenKitchen(category, level);
        cm = gm._customersManager;
        ui = gm._UIControllerScript;
    }

    /// <summary>
    /// Ends only once no customer in the list is seated, so OrderMatching must take a served
    /// customer off its seat; each pass serves the first order with a throwaway dish.
    /// </summary>
    protected static void ServeSeated()
    {
        for (CustomerControll c; (c = cm.CurrentlyAvailableCustomers.Find(x => x.isOnSeat)) != null;)
            cm.OrderMatching(c.ordersList[0], new GameObject("dish"));
    }

    /// <summary>
    /// Runs at most 10000 frames and never fails on its own, so the asserts after it catch a
    /// condition that was never reached.
    /// </summary>
    protected static void RunUntil(Func<bool> done, bool serve = false)
    {
        for (int f = 0; f < 10000 && !done(); f++)
        {
            if (serve) ServeSeated();
            EngineHost.Frame();
        }
    }
}

public class LevelFlowTests : LevelTest
{
    [Fact]
    public void AllCustomersServedCompletesTheLevelWithSpoonsUnlockStarsAndCoinsSaved()
    {
        Open(1);
        PlayerPrefs.SetInt("totalCoins", 100);
        int spoons = PlayerPrefs.GetInt("totalSpoons");
        RunUntil(() => ui.levelCompletePopup.activeSelf, true);
        // Level 1 ends with four customers handled and none left, one spoon, level 2 unlocked and
        // 3 stars.
        Assert.Equal(new[] { 4, 0 }, new[] { gm.customerHandle, gm.LeaveCustomersCount });
        Assert.Equal(spoons + 1, PlayerPrefs.GetInt("totalSpoons"));
        Assert.Equal(new[] { 1, 1, 0 }, PlayerPrefsX.GetIntArray("UnlockLevelsPrefArray").Take(3));
        Assert.Equal(3, PlayerPrefsX.GetIntArray("StarsArray")[0]);
        Assert.Equal(100 + GameManagerScript.coinsInLevels, PlayerPrefs.GetInt("totalCoins"));
        Assert.Equal(gm.CoinsWithOutTip + gm.CoinTips, GameManagerScript.coinsInLevels);
        Assert.Equal(new[] { "4", gm.CoinsWithOutTip.ToString(), gm.CoinTips.ToString() },
            new[] { ui.customerCountTextCompletePop.text, ui.coinsEarnedCompletePop.text, ui.TipsTextCompletePop.text });
        Assert.True(GameManagerScript.PauseGameplay);
    }

    [Fact]
    public void CustomersGoneWithGoalsMissedOpenOutOfCustomersAndItsCloseFails()
    {
        Open(1);
        // Left unserved, all four go: customerServe counts them while LeaveCustomersCount stays 0.
        RunUntil(() => ui.OutOfCustomersPanel.activeSelf);
        Assert.Equal(new[] { 0, 4 }, new[] { gm.LeaveCustomersCount, gm.customerServe });
        Assert.True(ui.OutOfCustomersPopup.activeSelf && GameManagerScript.PauseGameplay);
        ui.closeBtnCustomersPopup();
        // The failed popup appears between 0.5 and 0.6 seconds after closing, with nothing
        // unlocked or starred.
        EngineHost.Run(0.5f);
        Assert.False(ui.OutOfCustomersPanel.activeSelf || ui.levelFailedPopup.activeSelf);
        EngineHost.Run(0.1f);
        Assert.True(ui.levelFailedPopup.activeSelf && !ui.levelCompletePopup.activeSelf);
        Assert.Equal(new[] { 0, 0 }, new[] { GameManagerScript.UnlockLevelsArray[1], GameManagerScript.StarsArray[0] });
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TimedLevelEndsWhenItsTimerReachesZero(bool goalsMet)
    {
        // Level 5 starts at 76 seconds; 52 coins and five dishes meet its goals in the true case.
        Open(5);
        Assert.Equal("76", ui.TopBarTimerText.text);
        if (goalsMet) { GameManagerScript.coinsInLevels = 52; gm.serveDishesInLevels = 5; }
        // With 0.99 seconds left the display still shows 1; one more second shows 0 and opens
        // exactly one outcome.
        EngineHost.Run(75.01f);
        Assert.Equal("1", ui.TopBarTimerText.text);
        Assert.False(ui.OutOfTimerPanel.activeSelf || ui.levelCompletePopup.activeSelf);
        EngineHost.Run(1);
        Assert.Equal("0", ui.TopBarTimerText.text);
        Assert.Equal(!goalsMet, ui.OutOfTimerPanel.activeSelf);
        Assert.Equal(goalsMet, ui.levelCompletePopup.activeSelf);
        // Seated customers are destroyed within five seconds; Unity's overloaded == makes
        // destroyed components compare equal to null.
        CustomerControll[] seated = cm.CurrentlyAvailableCustomers.ToArray();
        EngineHost.Run(5);
        Assert.True(seated.Length > 0 && seated.All(c => c == null));
    }

    [Fact]
    public void LosingACustomerOnADontLoseLevelFailsItOnce()
    {
        Open(7);
        // Level 7 fails on its first lost customer and puts the fail hint on that customer.
        RunUntil(() => gm.LoseCustomersCount > 0);
        CustomerControll lost = cm.CurrentlyAvailableCustomers[0];
        Assert.True(gm.failHint.activeSelf);
        Assert.Equal(lost.transform.position, gm.failHint.transform.position);
        // A later burnt-food failure leaves the hint where it was; the failed popup opens between
        // 0.98 and 1.02 seconds and stops customer time.
        gm.BurnFoodLevelFailed(Vector3.zero);
        EngineHost.Run(0.98f);
        Assert.False(ui.levelFailedPopup.activeSelf);
        EngineHost.Run(0.04f);
        Assert.True(ui.levelFailedPopup.activeSelf && GameManagerScript.stopCustomerTime);
        Assert.Equal(lost.transform.position, gm.failHint.transform.position);
        gm.checkLevelInfo();
        Assert.False(ui.OutOfCustomersPanel.activeSelf);
    }

    [Theory]
    [InlineData(1, 20, 0, 0, true)]
    [InlineData(1, 19, 9, 9, false)]
    [InlineData(2, 28, 3, 0, true)]
    [InlineData(2, 99, 2, 9, false)]
    [InlineData(3, 36, 0, 2, true)]
    [InlineData(3, 99, 9, 1, false)]
    public void GoalsOfMinusOneAreIgnoredAndEveryOtherMustBeReached(int level, int coins, int dishes, int likes, bool met)
    {
        // Rows bracket the goals: level 1 passes at 20 coins with no dishes or likes and fails at
        // 19; level 2 fails at 2 dishes despite 99 coins; level 3 fails at 1 like. Only goals in
        // use show a top bar counter.
        Open(level);
        GameManagerScript.coinsInLevels = coins;
        gm.serveDishesInLevels = dishes;
        gm.LikesCustomersInLevels = likes;
        Assert.Equal(new[] { true, level == 2, level == 3 }, new[] { ui.TopBarCoinsObject.activeSelf, ui.TopBarServeDishesObject.activeSelf, ui.TopBarLikesCustomersObject.activeSelf });
        gm.checkLevelInfo();
        Assert.Equal(met, ui.levelCompletePopup.activeSelf);
        Assert.Equal(!met, ui.OutOfCustomersPanel.activeSelf);
    }

    // Stars: served customers' average rounded, at least 1, the best kept; spoons by level; the
    // next level unlocked below 90.
    [Theory]
    [InlineData(10, 0, 0, 0, 1, 1)]
    [InlineData(11, 5, 2, 0, 3, 2)]
    [InlineData(30, 4, 3, 0, 1, 3)]
    [InlineData(31, 0, 2, 0, 1, 0)]
    [InlineData(89, 4, 2, 3, 3, 0)]
    [InlineData(90, 3, 2, 0, 2, 0)]
    public void LevelCompleteSavesRoundedStarsSpoonsByLevelAndUnlocksUpToNinety(int level, int earned, int served, int before, int stars, int spoons)
    {
        // 30 levels per kitchen: level 31 gives 30 / 30 + 1 = 2, and level 90 gives 89 / 30 + 1 =
        // 3.
        Open(level, (level - 1) / 30 + 1);
        GameManagerScript.StarsArray[level - 1] = before;
        int spoonsBefore = PlayerPrefs.GetInt("totalSpoons");
        // Stars are totalEarnedStars / customerHandle: 5 / 2 saves 3, 3 / 2 saves 2, 4 / 3 saves
        // 1, nothing earned still saves 1, and level 89 keeps its earlier 3 over 4 / 2 = 2.
        cm.totalEarnedStars = earned;
        gm.customerHandle = served;
        GameManagerScript.coinsInLevels = 999;
        gm.serveDishesInLevels = gm.LikesCustomersInLevels = 99;
        gm.checkLevelInfo();
        Assert.Equal(stars, PlayerPrefsX.GetIntArray("StarsArray")[level - 1]);
        Assert.Equal(spoons, PlayerPrefs.GetInt("totalSpoons") - spoonsBefore);
        int[] unlocked = PlayerPrefsX.GetIntArray("UnlockLevelsPrefArray");
        // Below 90 one more entry is set; at 90 only the first entry from setup remains.
        Assert.Equal(level < 90 ? 2 : 1, unlocked.Sum());
        if (level < 90) Assert.Equal(1, unlocked[level]);
    }
}
