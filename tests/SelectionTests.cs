/*
 * Drives SelectionScene through the test host: each test boots, loads scene 2, runs a frame, then
 * calls the scene's button handlers directly and checks saved preferences, static game state and
 * which UI objects are active. Timed popups get a fraction of a second of simulated time from
 * EngineHost.Run before their state is read. The shared base supplies Open and two small
 * predicates: On tells whether an object is active in the hierarchy, and Live tells whether a
 * button can be clicked. The fixture class reads a level's star count from the first three
 * children of its button.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Opens SelectionScene after the splash, as the main menu's Play does, and runs its first frame.
public abstract class SelectionTest : GameTest
{
    protected static SelectionScript Open()
    {
        // Boot runs before LoadScene; index 2 is SelectionScene, and without the Frame the
        // script's first-frame setup would not yet have run when Find returns it.
        Boot();
        EngineHost.LoadScene(2);
        EngineHost.Frame();
        return Find<SelectionScript>();
    }

    /// <summary>
    /// activeInHierarchy is false whenever a parent is inactive, so On reports what can be seen;
    /// tests read activeSelf instead where only an object's own flag matters, such as arrows and
    /// toggle marks.
    /// </summary>
    protected static bool On(GameObject go) { return go.activeInHierarchy; }
    protected static bool Live(GameObject button) { return button.GetComponent<Button>().interactable; }
}

public class SelectionTests : SelectionTest
{
    /// <summary>
    /// Counts the active objects among children 0 to 2, so a button with two of them active yields
    /// 2; it expects each level button to have at least three children.
    /// </summary>
    static int Stars(GameObject level) { return Enumerable.Range(0, 3).Count(j => level.transform.GetChild(j).gameObject.activeSelf); }

    [Fact]
    public void FirstRunSavesProgressAndLaterRunRestoresIt()
    {
        // On a run with nothing saved, the scene writes the in-memory unlock array and 90 zero
        // stars to preferences, and only the first level can be played.
        SelectionScript sel = Open();
        Assert.Equal(GameManagerScript.UnlockLevelsArray, PlayerPrefsX.GetIntArray("UnlockLevelsPrefArray"));
        Assert.Equal(new int[90], PlayerPrefsX.GetIntArray("StarsArray"));
        Assert.True(Live(sel.LevelsButtons[0]));
        Assert.False(Live(sel.LevelsButtons[1]) || Live(sel.CategoryButton2) || Live(sel.CategoryButton3) || sel.Arrow2.activeSelf);

        // Saves 60 unlocked levels (indices 0 to 59) and clears the in-memory array, so the reload
        // has to restore it from preferences.
        int[] unlocked = new int[90], stars = new int[90];
        for (int i = 0; i < 60; i++) unlocked[i] = 1;
        stars[0] = 3;
        stars[58] = 2;
        PlayerPrefsX.SetIntArray("UnlockLevelsPrefArray", unlocked);
        PlayerPrefsX.SetIntArray("StarsArray", stars);
        GameManagerScript.UnlockLevelsArray = new int[90];
        EngineHost.LoadScene(2);
        EngineHost.Frame();
        sel = Find<SelectionScript>();
        Assert.Equal(unlocked, GameManagerScript.UnlockLevelsArray);
        // Unlocking index 59 makes both later kitchen buttons and their arrows live, while index
        // 60 stays locked.
        Assert.True(Live(sel.LevelsButtons[59]) && Live(sel.CategoryButton2) && Live(sel.CategoryButton3) && sel.Arrow2.activeSelf && sel.Arrow3.activeSelf);
        Assert.False(Live(sel.LevelsButtons[60]));
        // Index 0 saved with 3 stars and index 58 with 2 show that many active star children;
        // index 59 is unlocked but has 0.
        Assert.Equal(new[] { 3, 2, 0 }, new[] { Stars(sel.LevelsButtons[0]), Stars(sel.LevelsButtons[58]), Stars(sel.LevelsButtons[59]) });
    }

    [Fact]
    public void GoalPopupShowsExactlyTheChosenLevelsGoals()
    {
        SelectionScript sel = Open();
        // Kitchen 1 and then level 5 open the goal popup; after 0.4 s it is checked as shown.
        sel.levelSelectPopup(1);
        sel.levelStart(5);
        EngineHost.Run(0.4f);
        Assert.True(On(sel.taskPopup));
        // Level 5's goals are coins, a timer and a dish count; the customer, like and no-burn
        // goals stay hidden.
        Assert.Equal(new[] { "5", "52", "Earn 52 Coins", "76", "5", "Serve 5 Dishes" },
            new[] { sel.TasklevelText.text, sel.TaskGoalCoinsText.text, sel.TaskCoinsInText.text, sel.TaskTimersText.text, sel.TaskServeDishesText.text, sel.TaskServeDishesInText.text });
        Assert.False(On(sel.TaskCustomersObject) || On(sel.TaskLikesCustomersObject) || On(sel.TaskDontBurnFood));

        // Closing and waiting 0.5 s hides the panel, so the next levelStart opens from a closed
        // state.
        sel.closeTaskPopup();
        EngineHost.Run(0.5f);
        Assert.False(On(sel.taskPanel));
        sel.levelStart(9);
        EngineHost.Run(0.4f);
        // Level 9 shows the other goal set: customers, likes and no-burn are shown, while timer,
        // dishes, no-throw and no-lose are hidden.
        Assert.Equal(new[] { "9", "84", "6", "3", "Collect 3 likes from Customers" },
            new[] { sel.TasklevelText.text, sel.TaskGoalCoinsText.text, sel.TaskCustomersText.text, sel.TaskLikesCustomersText.text, sel.TaskLikesCustomersInText.text });
        Assert.True(On(sel.TaskCustomersObject) && On(sel.TaskLikesCustomersObject) && On(sel.TaskDontBurnFood));
        Assert.False(On(sel.TaskTimerObject) || On(sel.TaskServeDishesObject) || On(sel.TaskServeDishesInText.gameObject) || On(sel.TaskDontThrowFood) || On(sel.TaskDontLoseIcon));
    }

    [Fact]
    public void BurnProofToggleTakesAndGivesBackAChargeAndWithNoneOpensTheBoostStore()
    {
        // With the boost unlocked, the goal popup shows the toggle instead of its lock.
        PlayerPrefs.SetInt("BurnProofUnlock", 1);
        SelectionScript sel = Open();
        sel.levelStart(40);
        Assert.True(On(sel.burnProofer) && !On(sel.burnProoferLock));
        // The first click toggles the boost on, shows child 1 and spends a charge, 3 to 2; the
        // second click turns it off and refunds it, back to 3.
        sel.burnProoferClick();
        Assert.True(SelectionScript.burnProoferBool && sel.burnProofer.transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal("2", sel.burnProoferCountText.text);
        Assert.Equal(2, PlayerPrefs.GetInt("AddBurnProofBoost"));
        sel.burnProoferClick();
        Assert.False(SelectionScript.burnProoferBool || sel.burnProofer.transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal("3", sel.burnProoferCountText.text);

        // With zero charges the click does not toggle; after 0.4 s the in-app popup is open on its
        // boost tab, whose own tab button is hidden, and the coin and spoon tabs are hidden.
        PlayerPrefs.SetInt("AddBurnProofBoost", 0);
        sel.burnProoferClick();
        EngineHost.Run(0.4f);
        Assert.False(SelectionScript.burnProoferBool);
        InAppPurchaseScript store = sel._inappPurcahseScript;
        Assert.True(On(sel.levelInAppPopup) && On(store.BoostInApp) && !store.boostButton.activeSelf);
        Assert.False(On(store.CoinsInApp) || On(store.SpoonInApp));
    }

    // The last charge toggles off again, and the upgrade store's way out of the popup gives a
    // toggled charge back.
    [Fact]
    public void LastChargeTogglesOffAndLeavingThePopupGivesItBack()
    {
        PlayerPrefs.SetInt("BurnProofUnlock", 1);
        SelectionScript sel = Open();
        // Setting the count after Open leaves a single charge; on and then off returns it to 1 and
        // opens no store.
        PlayerPrefs.SetInt("AddBurnProofBoost", 1);
        sel.levelStart(40);
        sel.burnProoferClick();
        sel.burnProoferClick();
        Assert.False(SelectionScript.burnProoferBool || On(sel.InappPanel));
        Assert.Equal(1, PlayerPrefs.GetInt("AddBurnProofBoost"));
        // The third click takes the count to 0 with the toggle on; 0.5 s after upgradeButton the
        // toggle is off and the count is back at 1.
        sel.burnProoferClick();
        sel.upgradeButton();
        EngineHost.Run(0.5f);
        Assert.False(SelectionScript.burnProoferBool);
        Assert.Equal(1, PlayerPrefs.GetInt("AddBurnProofBoost"));
    }

    [Theory]
    [InlineData(1, 3)]
    [InlineData(2, 4)]
    [InlineData(3, 5)]
    public void StartOpensTheChosenKitchensScene(int kitchen, int scene)
    {
        // The first level of each kitchen is 30 * kitchen - 29, so kitchen 2 gives 31.
        PlayerPrefs.SetInt("TutorialDone", 1);
        SelectionScript sel = Open();
        sel.levelSelectPopup(kitchen);
        EngineHost.Run(0.4f);
        // Kitchens are numbered from 1, so kitchen - 1 indexes the three page and scroll objects.
        GameObject page = new[] { sel.Categroy1, sel.Categroy2, sel.Categroy3 }[kitchen - 1];
        GameObject scroll = new[] { sel.scrollParent1, sel.scrollParent2, sel.scrollParent3 }[kitchen - 1];
        Assert.True(On(page) && scroll.GetComponent<ScrollRect>().enabled);
        Assert.Equal(kitchen, GameManagerScript.categoryNum);
        sel.levelStart(30 * kitchen - 29);
        // startButton shows the loading screen; at 1.9 s the scene is still index 2, and by 2.1 s
        // the kitchen's scene, kitchen + 2 (3 for kitchen 1), is loaded.
        sel.startButton();
        Assert.True(On(sel.loadingScreen));
        EngineHost.Run(1.9f);
        Assert.Equal(2, Application.loadedLevel);
        EngineHost.Run(0.2f);
        Assert.Equal(scene, Application.loadedLevel);
        Assert.Equal(30 * kitchen - 29, GameManagerScript.currentLevel);
    }

    [Fact]
    public void BackFromPlayAfterEveryThirdLevelOffersRatingUntilRateNow()
    {
        Open();
        // A return from play at level 3, a multiple of 3, on a second load of the scene shows the
        // rating prompt and clears startFromGameplay.
        GameManagerScript.currentLevel = 3;
        SelectionScript.startFromGameplay = true;
        EngineHost.LoadScene(2);
        EngineHost.Frame();
        SelectionScript sel = Find<SelectionScript>();
        Assert.True(On(sel.RatePanel) && On(sel.RatePopup));
        Assert.False(SelectionScript.startFromGameplay);
        // Rate now saves RatePopupActive = 1 and opens the rate URL once; after that, level 6 no
        // longer prompts.
        sel.RateNowButton();
        EngineHost.Run(0.5f);
        Assert.False(On(sel.RatePanel));
        Assert.Equal(1, PlayerPrefs.GetInt("RatePopupActive"));
        Assert.Equal(new[] { AdNetworkID_Android.RateApp_URL }, EngineHost.OpenedURLs);

        GameManagerScript.currentLevel = 6;
        SelectionScript.startFromGameplay = true;
        EngineHost.LoadScene(2);
        EngineHost.Frame();
        Assert.False(On(Find<SelectionScript>().RatePanel));
        // backButton leads to scene index 1 after one frame.
        Find<SelectionScript>().backButton();
        EngineHost.Frame();
        Assert.Equal(1, Application.loadedLevel);
    }

    // The prompt needs both a level that is a multiple of 3 and a return from play; a first run
    // never offers it.
    [Theory]
    [InlineData(4, true, false)]
    [InlineData(3, false, false)]
    [InlineData(3, true, true)]
    public void RatePopupNeedsThirdLevelReturnFromPlayAndALaterRun(int level, bool fromPlay, bool firstRun)
    {
        Boot();
        // With firstRun the extra load is skipped, so the load under test is the scene's first; in
        // every case the flag keeps its value, unlike the prompted case where it is cleared.
        if (!firstRun) { EngineHost.LoadScene(2); EngineHost.Frame(); }
        GameManagerScript.currentLevel = level;
        SelectionScript.startFromGameplay = fromPlay;
        EngineHost.LoadScene(2);
        EngineHost.Frame();
        Assert.False(On(Find<SelectionScript>().RatePanel));
        Assert.Equal(fromPlay, SelectionScript.startFromGameplay);
    }

    // The burn-proof boost unlocks for good at the first goal popup of level 32 or above; once
    // unlocked, no charges left shows its empty mark; closing the popup drops a toggled boost.
    [Fact]
    public void BurnProofUnlocksFromLevel32AndCloseDropsTheChoice()
    {
        SelectionScript sel = Open();
        // Level 31 shows the lock and saves nothing; level 32 shows the toggle and saves
        // BurnProofUnlock = 1.
        sel.levelStart(31);
        Assert.True(On(sel.burnProoferLock) && !On(sel.burnProofer));
        Assert.Equal(0, PlayerPrefs.GetInt("BurnProofUnlock"));
        sel.closeTaskPopup();
        EngineHost.Run(0.5f);
        sel.levelStart(32);
        Assert.True(On(sel.burnProofer) && !On(sel.burnProoferLock));
        Assert.Equal(1, PlayerPrefs.GetInt("BurnProofUnlock"));
        // Toggling on and then closing the popup resets the toggle.
        sel.burnProoferClick();
        sel.closeTaskPopup();
        EngineHost.Run(0.5f);
        Assert.False(SelectionScript.burnProoferBool);

        // With the unlock saved and zero charges, even level 1 shows the toggle, with child 2
        // marking it empty.
        PlayerPrefs.SetInt("AddBurnProofBoost", 0);
        sel.levelStart(1);
        Assert.True(On(sel.burnProofer) && sel.burnProofer.transform.GetChild(2).gameObject.activeSelf);
    }
}
