/*
 * Drives the barbecue kitchen through the GameTest helpers: each test seeds the random generator,
 * opens kitchen category 1 at a level with chosen saved upgrades, then taps stations and advances
 * simulated time before checking script fields, sprites and which objects are active. Kitchen
 * stores the steak stove's MeatManager in a static field, so it must run before a test reads
 * steakStove. The tests cover serving and pay, extra taps on served or unordered dishes, grill and
 * tray capacity with cook times, burning and the burn proofer, the juice glass cycle, level
 * unlocks and taps made over the UI.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BarbecueTests : GameTest
{
    static MeatManager steakStove;

    // The barbecue kitchen after the tutorial, at the given level.
    static void Kitchen(int level, int seed = 7)
    {
        // The tests that assert a customer's order rely on this seed; seed 3 at level 7 gives a
        // first customer ordering recipe 5.
        Random.InitState(seed);
        OpenKitchen(1, level);
        EngineHost.Frame();
        steakStove = EngineHost.Find("SteakStove").GetComponent<MeatManager>();
    }

    // A cooked steak taken to the tray and topped with cucumber (recipe 5).
    static GameObject SteakWithCucumber()
    {
        Tap("SteakSelection");
        // 5.2 s is the 5 s cook time of an unupgraded stove, as the capacity theory shows, plus a
        // small margin.
        EngineHost.Run(5.2f);
        // Tapping the cooked steak puts it on the tray as a ReadySteak, and the cucumber tap then
        // tops it.
        Tap("Steak(Clone)");
        Tap("Cucumber");
        return EngineHost.Find("ReadySteak(Clone)");
    }

    [Fact]
    public void SteakWithCucumberServedToItsCustomerPaysCoinsWithTipAndFreesTheTray()
    {
        Kitchen(7, 3);
        CustomerControll customer = Find<CustomersManager>().CurrentlyAvailableCustomers[0];
        Assert.Equal(new[] { 5 }, customer.ordersList);
        MeatReadyScript dish = SteakWithCucumber().GetComponent<MeatReadyScript>();
        Assert.Equal(1, steakStove.readyMeatCount);
        Assert.Equal(5, dish.recipe_item);
        EngineHost.Tap(dish.gameObject);
        Assert.Equal("17", Find<UIControllerScript>().TopBarCoinsText.text);
        Assert.Equal(1, Find<GameManagerScript>().serveDishesInLevels);
        // Serving frees tray slot 0 at once, while the dish object itself is only gone 0.5 s
        // later.
        Assert.False(steakStove.readyMeatSlotBool[0]);
        Assert.Equal(0, steakStove.readyMeatCount);
        EngineHost.Run(0.5f);
        Assert.Null(EngineHost.Find("ReadySteak(Clone)"));
    }

    [Fact]
    public void UpgradedIngredientsRaiseADishsCoinsByTwoAStep()
    {
        PlayerPrefs.SetInt("Steak", 2);
        PlayerPrefs.SetInt("Cucumber", 1);
        Kitchen(7, 3);
        EngineHost.Tap(SteakWithCucumber());
        GameManagerScript gameManager = Find<GameManagerScript>();
        // Worked: base 14, steak at level 2 adds 2 × 2 = 4, cucumber at level 1 adds 2 × 1 = 2, so
        // 20 before the tip of 5, and the counter shows 25.
        Assert.Equal(14 + 2 * 2 + 2 * 1, gameManager.CoinsWithOutTip);
        Assert.Equal(5, gameManager.CoinTips);
        Assert.Equal("25", Find<UIControllerScript>().TopBarCoinsText.text);
    }

    // Taps on a served dish before it is gone serve no second order and bin nothing.
    [Fact]
    public void ServedDishTakesNoMoreTapsBeforeItIsGone()
    {
        Kitchen(7, 3);
        CustomerControll customer = Find<CustomersManager>().CurrentlyAvailableCustomers[0];
        // Two identical orders give a repeated tap a matching order it could serve; orderIndex
        // gets one entry per order alongside.
        customer.ordersList = new List<int> { 5, 5 };
        customer.orderIndex = new List<int> { 0, 1 };
        GameObject dish = SteakWithCucumber();
        for (int i = 0; i < 3; i++) EngineHost.Tap(dish);
        Assert.Equal(1, Find<GameManagerScript>().serveDishesInLevels);
        Assert.Single(customer.ordersList);
        Assert.Equal(0, steakStove.readyMeatCount);
        // The hidden dustbin shows that none of the extra taps binned the dish.
        Assert.False(Find<GameManagerScript>().dustBin.activeSelf);
    }

    [Theory]
    [InlineData(0, 5f)]
    [InlineData(1, 3f)]
    [InlineData(2, 2f)]
    public void GrillAndTrayTakeOneMorePieceAndStoveCooksFasterPerUpgradeStep(int step, float cookTime)
    {
        // Stove and tray share the same upgrade step, so both hold step + 1 pieces; at step 1 the
        // grill takes 2 of the 4 taps.
        PlayerPrefs.SetInt("SteaksStove", step);
        PlayerPrefs.SetInt("SteaksDishes", step);
        Kitchen(1);
        for (int i = 0; i < 4; i++) Tap("SteakSelection");
        Assert.Equal(step + 1, steakStove.meatCount);
        // Just before cookTime the steak is raw; at cookTime + 0.1 s (−0.2 then +0.3) it must be
        // cooked: 5 s at step 0, 3 s at step 1, 2 s at step 2.
        EngineHost.Run(cookTime - 0.2f);
        Assert.False(EngineHost.Find("Steak(Clone)").GetComponent<MeatCookedScript>().isCooked);
        EngineHost.Run(0.3f);
        // Each tap moves one cooked piece to the tray, emptying the grill.
        for (int i = 0; i <= step; i++) Tap("Steak(Clone)");
        Assert.Equal(step + 1, steakStove.readyMeatCount);
        Assert.Equal(0, steakStove.meatCount);

        // A full tray leaves the next cooked pieces on the grill.
        for (int i = 0; i < 4; i++) Tap("SteakSelection");
        EngineHost.Run(cookTime + 0.2f);
        // The tray is already full, so this tap leaves the piece on the grill and both counts stay
        // at step + 1.
        Tap("Steak(Clone)");
        Assert.Equal(step + 1, steakStove.readyMeatCount);
        Assert.Equal(step + 1, steakStove.meatCount);
    }

    [Fact]
    public void CookedMeatBurnsAfterFortySecondsAndOnlyADoubleTapBinsIt()
    {
        Kitchen(1);
        Tap("SteakSelection");
        MeatCookedScript steak = EngineHost.Find("Steak(Clone)").GetComponent<MeatCookedScript>();
        // 44.2 s: about 5 s to cook and 39 s more still leave the steak unburnt; 1.5 s later, at
        // 45.7 s, it has burnt, so burning comes near 40 s after cooking.
        EngineHost.Run(5.2f + 39f);
        Assert.False(steak.isBurn);
        EngineHost.Run(1.5f);
        Assert.True(steak.isBurn && steak.burningParticles.activeSelf);
        Assert.Same(steak.Burned, steak.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(2, steak.transform.childCount);

        // A tap and an empty tap 0.4 s later leave the steak; tapping it again with no time
        // passing bins it, and it is gone after the next frame.
        EngineHost.Tap(steak.gameObject);
        EngineHost.Run(0.4f);
        EngineHost.Tap(null);
        EngineHost.Frame();
        Assert.False(steak == null);
        EngineHost.Tap(steak.gameObject);
        EngineHost.Tap(null);
        EngineHost.Frame();
        Assert.True(steak == null);
        // Binning also frees grill slot 0 and shows the dustbin.
        Assert.Equal(0, steakStove.meatCount);
        Assert.False(steakStove.meatSlotBool[0]);
        Assert.True(Find<GameManagerScript>().dustBin.activeSelf);
    }

    // Level 9 forbids burnt food: a burnt steak fails it.
    [Fact]
    public void BurntMeatFailsANoBurnLevel()
    {
        Kitchen(9);
        Tap("SteakSelection");
        // 45.7 s is the same point past burning as in the previous test; on this level the burn
        // shows the fail hint.
        EngineHost.Run(5.2f + 40.5f);
        Assert.True(EngineHost.Find("Steak(Clone)").GetComponent<MeatCookedScript>().isBurn);
        Assert.True(Find<GameManagerScript>().failHint.activeSelf);
        // The failure popup follows the hint within a second.
        EngineHost.Run(1f);
        Assert.True(Find<UIControllerScript>().levelFailedPopup.activeSelf);
    }

    [Fact]
    public void BurnProoferKeepsCookedMeatFromBurning()
    {
        // The flag is static and is set before Kitchen so the steak starts out proofed.
        SelectionScript.burnProoferBool = true;
        Kitchen(1);
        Tap("SteakSelection");
        MeatCookedScript steak = EngineHost.Find("Steak(Clone)").GetComponent<MeatCookedScript>();
        // 60 s is well past the roughly 45 s at which an unproofed steak burns.
        EngineHost.Run(60f);
        Assert.True(steak.isCooked);
        Assert.False(steak.isBurn || steak.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void DishNobodyOrderedIsSelectedByATapAndBinnedByADoubleTap()
    {
        Kitchen(7, 3);
        Tap("SteakSelection");
        EngineHost.Run(5.2f);
        Tap("Steak(Clone)");
        GameObject dish = EngineHost.Find("ReadySteak(Clone)");
        // A single tap on a dish nobody ordered only selects it; half a second on, it is still
        // there.
        EngineHost.Tap(dish);
        EngineHost.Run(0.5f);
        Assert.False(dish == null);
        // The next tap, followed at once by an empty tap, bins it, freeing tray slot 0 and the
        // ready-item list without earning any coins.
        EngineHost.Tap(dish);
        EngineHost.Tap(null);
        EngineHost.Frame();
        Assert.True(dish == null);
        Assert.Equal(0, steakStove.readyMeatCount);
        Assert.False(steakStove.readyMeatSlotBool[0]);
        Assert.Empty(steakStove.AllReadyItems);
        Assert.Equal(0, GameManagerScript.coinsInLevels);
    }

    [Fact]
    public void JuiceGlassFillsServesItsOrderAndRefills()
    {
        // Juice machine at level 1; with seed 7 at level 1 the first customer orders recipe 3,
        // which the glass serves.
        PlayerPrefs.SetInt("JuiceMachine", 1);
        Kitchen(1);
        JuiceSelectionScript glass = Find<GameManagerScript>().Juice1.GetComponent<JuiceSelectionScript>();
        Assert.Equal(new[] { 3 }, Find<CustomersManager>().CurrentlyAvailableCustomers[0].ordersList);
        // At 5 s the glass is still filling, so a tap pays nothing; by 7 s it is full and has
        // moved to moveTo.
        EngineHost.Run(5f);
        EngineHost.Tap(glass.gameObject);
        Assert.Equal(0, GameManagerScript.coinsInLevels);
        EngineHost.Run(2f);
        Assert.True(glass.juiceReadyForServe);
        Assert.Equal(glass.moveTo, glass.transform.localPosition);
        Assert.Same(glass.JuiceFull[0], glass.GetComponent<SpriteRenderer>().sprite);

        EngineHost.Tap(glass.gameObject);
        // Serving pays 7 coins, empties the glass and shows its refill timer; the refill finishes
        // within 6.4 s.
        Assert.Equal(7, GameManagerScript.coinsInLevels);
        Assert.False(glass.juiceReadyForServe);
        Assert.Same(glass.EmptyGlass, glass.GetComponent<SpriteRenderer>().sprite);
        Assert.True(glass.timerParent.activeSelf);
        EngineHost.Run(6.4f);
        Assert.True(glass.juiceReadyForServe);
    }

    // Served one frame after it fills, before its move, or while it moves to the serving spot.
    [Theory]
    [InlineData(1)]
    [InlineData(10)]
    public void JuiceServedJustAfterItFillsStaysBackAndRefills(int frames)
    {
        PlayerPrefs.SetInt("JuiceMachine", 1);
        Kitchen(1);
        JuiceSelectionScript glass = Find<GameManagerScript>().Juice1.GetComponent<JuiceSelectionScript>();
        while (!glass.juiceReadyForServe) EngineHost.Frame();
        for (int i = 1; i < frames; i++) EngineHost.Frame();
        EngineHost.Tap(glass.gameObject);
        Assert.Equal(7, GameManagerScript.coinsInLevels);
        EngineHost.Run(0.5f);
        // Served before or during its move, the glass must be back at InitialPosition within 0.5 s
        // instead of staying at the serving spot.
        Assert.Equal(glass.InitialPosition, glass.transform.localPosition);
        EngineHost.Run(6.4f);
        Assert.True(glass.juiceReadyForServe);
    }

    [Fact]
    public void ItemsUnlockByLevelStayUnlockedAndUpgradesSwapSpritesAndLocks()
    {
        PlayerPrefs.SetInt("Cucumber", 2);
        PlayerPrefs.SetInt("JuiceMachine", 1);
        PlayerPrefs.SetInt("SteaksDishes", 1);
        PlayerPrefs.SetInt("SteaksStove", 2);
        Kitchen(15);
        BarBQItemsUnlock unlock = Find<BarBQItemsUnlock>();
        Assert.True(unlock.cucumber.activeSelf && unlock.onion.activeSelf && unlock.HotDog.activeSelf && unlock.Prown.activeSelf && unlock.mangoJuice2.activeSelf);
        Assert.False(unlock.musturd.activeSelf || unlock.lemon.activeSelf || unlock.kiwiJuice3.activeSelf);
        Assert.True(unlock.mangoJuice2.GetComponent<JuiceSelectionScript>().timerParent.activeSelf);
        // Saved level 2 for cucumber shows sprite index 1, and juice machine level 1 shows index
        // 0, one below the saved level.
        Assert.Same(unlock.CucumberSprite[1], unlock.CucumberImage.sprite);
        Assert.Same(unlock.juiceMachineSprites[0], unlock.juiceMachine.sprite);
        Assert.Same(unlock.juiceMachineFrontSprites[0], unlock.juiceMachineFront.sprite);
        // Tray level 1 opens its first lock and first dish; fish, never upgraded, keeps both
        // locks; the stove at level 2 has both locks open.
        Assert.True(unlock.SteakDishesLock2.activeSelf && !unlock.SteakDishesLock1.activeSelf && !unlock.SteakDishes2.activeSelf && unlock.SteakDishes1.activeSelf);
        Assert.True(unlock.FishDishesLock1.activeSelf && unlock.FishDishesLock2.activeSelf && !unlock.FishDishes1.activeSelf);
        Assert.False(unlock.SteakStoveLock1.activeSelf || unlock.SteakStoveLock2.activeSelf);
        Assert.True(unlock.FishStoveLock1.activeSelf && unlock.FishStoveLock2.activeSelf);
        // Unlocks are saved per item: LockItem5 reads 1 and LockItem6 still reads 0.
        Assert.Equal(1, PlayerPrefs.GetInt("LockItem5"));
        Assert.Equal(0, PlayerPrefs.GetInt("LockItem6"));

        // Reloading at level 1 shows that items unlocked earlier stay unlocked at a level that
        // would not unlock them.
        GameManagerScript.currentLevel = 1;
        EngineHost.LoadScene(3);
        EngineHost.Frame();
        unlock = Find<BarBQItemsUnlock>();
        Assert.True(unlock.cucumber.activeSelf && unlock.mangoJuice2.activeSelf);
        Assert.False(unlock.musturd.activeSelf);
    }

    [Fact]
    public void TapsOverTheUIReachNoStation()
    {
        Kitchen(1);
        // The true argument makes the tap land over the UI, so no steak starts.
        EngineHost.Tap(EngineHost.Find("SteakSelection"), true);
        Assert.Null(EngineHost.Find("Steak(Clone)"));
        Tap("SteakSelection");
        EngineHost.Run(5.2f);
        EngineHost.Tap(EngineHost.Find("Steak(Clone)"), true);
        Assert.Equal(0, steakStove.readyMeatCount);
        // Unlike the grill, the soup station still reacts to a tap made over the UI.
        EngineHost.Tap(EngineHost.Find("Soup"), true);
        Assert.True(Find<SoupSelection>().isCookingSoup);
    }
}
