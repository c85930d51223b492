/*
 * Checks the burger kitchen, category 2, by opening it at a level with chosen saved values and
 * then driving taps and simulated time through the GameTest helpers. Open writes the saved
 * integers before the kitchen opens, Seated waits up to 300 frames for the first customer to sit,
 * Clones counts what a manager has spawned, and PattyBun builds the bun-with-patty dish that the
 * serving tests start from. The tests cover whole orders and their pay, capacity per upgrade,
 * burning and binning on levels that forbid them, the cola cycle, unlocks by level, upgrade art
 * and taps over the UI.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The burger kitchen, and the rules it rests on.
public class BurgerTests : GameTest
{
    static GameManagerScript Open(int level, params (string key, int value)[] saved)
    {
        // Saved values go in before OpenKitchen so the kitchen reads them as it opens.
        foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
        return OpenKitchen(2, level);
    }

    static int Clones(string manager)
    {
        Transform t = Go(manager).transform;
        // Only children whose names end in (Clone) count, so other children of the manager are
        // left out.
        return Enumerable.Range(0, t.childCount).Count(i => t.GetChild(i).name.EndsWith("(Clone)"));
    }

    static CustomerControll Seated()
    {
        CustomersManager customers = Find<CustomersManager>();
        // Gives up after 300 frames; if no customer has come by then, the indexing below throws.
        for (int i = 0; i < 300 && !(customers.CurrentlyAvailableCustomers.Count > 0 && customers.CurrentlyAvailableCustomers[0].isOnSeat); i++) EngineHost.Frame();
        return customers.CurrentlyAvailableCustomers[0];
    }

    // A burger bun with a cooked patty on it (recipe 1).
    static ReadyBunScript PattyBun()
    {
        Tap("BurgerBunStation");
        Tap("PattyStation");
        // 5.3 s lets the patty cook; tapping it puts it on the bun, which gives recipe 1.
        EngineHost.Run(5.3f);
        EngineHost.Tap(Go("Patty(Clone)"));
        return Find<ReadyBunScript>();
    }

    [Fact]
    public void BurgerWithTomatoAndCheeseThenFriesServed()
    {
        UnityEngine.Random.InitState(6);
        GameManagerScript gm = Open(44);
        CustomerControll customer = Seated();
        // Seed 6 at level 44 gives a first customer ordering 8 and 7.
        Assert.Equal(new[] { 8, 7 }, customer.ordersList);

        ReadyBunScript bun = PattyBun();
        Assert.Equal(1, bun.recipID);
        Tap("TomatoTopping");
        Tap("CheeseTopping");
        // Tomato then cheese turn recipe 1 into recipe 7.
        Assert.Equal(7, bun.recipID);
        EngineHost.Tap(bun.gameObject);
        Assert.Equal(22, GameManagerScript.coinsInLevels);
        EngineHost.Run(0.5f);
        BunManagerScript buns = Find<BunManagerScript>();
        // Half a second after serving, the bun is gone and its plate slot is free.
        Assert.True(bun == null && buns.bunCount == 0 && !buns.BunSlotBool[0]);

        FriesSelectionScript fries = Find<FriesSelectionScript>();
        Tap("FriesMachine");
        EngineHost.Run(5.3f);
        Tap("FriesMachine"); // machine level 0 holds one portion
        Assert.False(fries.friesCookingStart);
        Tap("FriesReady1");
        EngineHost.Run(0.5f);
        // The fries add 10 coins, 22 + 10 = 32, and with both orders served the customer counts as
        // handled once.
        Assert.Equal(32, GameManagerScript.coinsInLevels);
        Assert.Equal("32", gm._UIControllerScript.TopBarCoinsText.text);
        Assert.Equal(2, gm.serveDishesInLevels);
        Assert.Equal(1, gm.customerHandle);
        Assert.False(Go("FriesReady1").activeSelf);
        Assert.Equal(0, fries.friesCount);
    }

    // Taps on a served bun before it is gone serve no second order and bin nothing.
    [Fact]
    public void ServedBunTakesNoMoreTapsBeforeItIsGone()
    {
        UnityEngine.Random.InitState(6);
        GameManagerScript gm = Open(44);
        CustomerControll customer = Seated();
        // A second matching order gives the extra taps something they could serve.
        customer.ordersList = new List<int> { 1, 1 };
        ReadyBunScript bun = PattyBun();
        for (int i = 0; i < 3; i++) EngineHost.Tap(bun.gameObject);
        Assert.Equal(1, gm.serveDishesInLevels);
        Assert.Single(customer.ordersList);
        Assert.Equal(0, Find<BunManagerScript>().bunCount);
        Assert.False(gm.dustBin.activeSelf);
    }

    [Fact]
    public void SausageGoesOntoAHotDogBunAndKetchupMakesRecipe4()
    {
        Open(44);
        Tap("HotDogBunStation");
        Tap("SausageStation");
        // 7.3 s lets the sausage cook; tapping it puts it on the hot dog bun as recipe 3, and
        // ketchup makes recipe 4.
        EngineHost.Run(7.3f);
        EngineHost.Tap(Go("Sausage(Clone)"));
        ReadyBunScript bun = Find<ReadyBunScript>();
        Assert.Equal(3, bun.recipID);
        Tap("KetchupTopping");
        Assert.Equal(4, bun.recipID);
        Assert.Equal(0, Find<SausageManagerScript>().sausageCount);
    }

    [Theory]
    [InlineData("BurgerBunStation", "BurgerBunPlates", "BurgerBunPlates", 0, 1)]
    [InlineData("PattyStation", "PattyStoves", "BurgerStoves", 1, 2)]
    [InlineData("SausageStation", "SausageStoves", "HotDogStoves", 2, 3)]
    public void StationsHoldTheirUpgradeLevelPlusOne(string station, string manager, string key, int level, int most)
    {
        // Each row saves an upgrade level under its key; four taps then make at most level + 1
        // items, so BurgerStoves at 1 allows 2 patties.
        Open(44, (key, level));
        for (int i = 0; i < 4; i++) Tap(station);
        Assert.Equal(most, Clones(manager));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void PattyBurnsAndFailsADontBurnLevelUnlessBurnProofed(bool proofed)
    {
        GameManagerScript gm = Open(39);
        // The proofer is switched on through the UI handler before the patty starts.
        if (proofed) gm._UIControllerScript.burnProoferClick();
        Tap("PattyStation");
        // 30 s is long enough to cook the patty and, unproofed, burn it on level 39, where the
        // burn shows the fail hint and popup.
        EngineHost.Run(30);
        PattyCookedScript patty = Find<PattyCookedScript>();
        Assert.True(patty.isCooked);
        Assert.Equal(!proofed, patty.isBurn);
        Assert.Equal(!proofed, gm.failHint.activeSelf);
        Assert.Equal(!proofed, gm._UIControllerScript.levelFailedPopup.activeSelf);
        if (proofed) return;
        EngineHost.Tap(patty.gameObject); // a double tap bins the burnt patty and frees its stove
        EngineHost.Tap(patty.gameObject);
        Assert.True(gm.dustBin.activeSelf);
        PattyManagerScript stoves = Find<PattyManagerScript>();
        Assert.True(patty == null && stoves.pattyCount == 0 && !stoves.pattySlotBool[0]);
    }

    [Fact]
    public void DoubleTapBinsABunAndFailsADontThrowLevel()
    {
        // Level 38 forbids throwing food away: binning a bun shows the dustbin at once and the
        // failure popup within 1.6 s.
        GameManagerScript gm = Open(38);
        Tap("BurgerBunStation");
        ReadyBunScript bun = Find<ReadyBunScript>();
        EngineHost.Tap(bun.gameObject);
        EngineHost.Tap(bun.gameObject);
        Assert.True(gm.dustBin.activeSelf);
        BunManagerScript buns = Find<BunManagerScript>();
        Assert.True(bun == null && buns.bunCount == 0 && !buns.BunSlotBool[0] && buns.AllReadyBunItems.Count == 0);
        EngineHost.Run(1.6f);
        Assert.True(gm._UIControllerScript.levelFailedPopup.activeSelf);
    }

    [Fact]
    public void ColaIsServedOnlyWhenFullThenRefills()
    {
        // Seed 0 at level 31 gives a first order of 2, which the cola serves.
        UnityEngine.Random.InitState(0);
        Open(31);
        Assert.Equal(new[] { 2 }, Seated().ordersList);
        BurgerJuicesGpScript glass = Go("Cola1").GetComponent<BurgerJuicesGpScript>();
        EngineHost.Tap(glass.gameObject); // still filling
        Assert.Equal(0, GameManagerScript.coinsInLevels);
        EngineHost.Run(7.5f);
        Assert.True(glass.juiceReadyForServe);
        EngineHost.Tap(glass.gameObject);
        Assert.Equal(7, GameManagerScript.coinsInLevels);
        Assert.Equal("EmptyGlass", glass.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(glass.timerParent.activeSelf);
        // With frames of 1/50 s, a 0.07 s step rounds up to 4 frames (0.08 s), so 100 steps take 8
        // s and 8.5 s leaves a margin.
        EngineHost.Run(8.5f); // 100 steps of 0.07 s take 4 frames each
        Assert.Equal("ColaFull0", glass.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(glass.juiceReadyForServe);
    }

    /// <summary>
    /// Listed in unlock order, so a count n means the first n entries are shown.
    /// </summary>
    static readonly string[] Unlockables = { "HotDogBunStation", "SausageStation", "HotDogBunPlates", "SausageStoves", "KetchupTopping", "TomatoTopping", "CheeseTopping", "FriesMachine" };
    /// <summary>
    /// Compares the whole pattern at once: the first count items active and all the rest inactive.
    /// </summary>
    static void Shown(int count) { Assert.Equal(Unlockables.Select((n, i) => i < count), Unlockables.Select(n => Go(n).activeSelf)); }

    [Fact]
    public void ItemsUnlockByLevelAndStayUnlocked()
    {
        // Level 32 shows none and 40 the first six; reopening at 31 keeps those six, and 44 shows
        // all eight.
        Open(32);
        Shown(0);
        Open(40);
        Shown(6);
        Open(31);
        Shown(6);
        Open(44);
        Shown(8);
    }

    [Fact]
    public void SavedUpgradesSetPlatesStovesArtAndGlasses()
    {
        SelectionScript.burnProoferBool = true;
        // Burn proofer on, then bun plates at 1, stoves at 2, juice machine at 2, patty at 2 and
        // fries at 1.
        Open(44, ("BurgerBunPlates", 1), ("BurgerStoves", 2), ("BurgerJuiceMachine", 2), ("BurgerPatty", 2), ("BurgerFries", 1));
        // Bun plates at level 1 open the first lock and show a second plate; hot dog plates, never
        // upgraded, keep both locks.
        Assert.Equal(new[] { false, true, true, false }, new[] { "BurgerBunPlatesPlateLock1", "BurgerBunPlatesPlateLock2", "BurgerBunPlatesPlate2", "BurgerBunPlatesPlate3" }.Select(n => Go(n).activeSelf));
        Assert.Equal(new[] { true, true, false, false }, new[] { "HotDogBunPlatesPlateLock1", "HotDogBunPlatesPlateLock2", "HotDogBunPlatesPlate2", "HotDogBunPlatesPlate3" }.Select(n => Go(n).activeSelf));
        string Art(string name) { return Go(name).GetComponent<SpriteRenderer>().sprite?.name; }
        // Station art is indexed one below its saved level: patty 2 gives PattySprite1, fries 1
        // gives FriesSprites0, cola machine 2 gives ColaMachineSprites1.
        Assert.Equal(new[] { "burnProofPattyPan2", "burnProofSausagePan0", "PattySprite1", "FriesSprites0", "ColaMachineSprites1" },
            new[] { Art("PattyStove3"), Art("SausageStove1"), Art("PattyStation"), Art("FriesReady2"), Art("ColaMachine") });
        Tap("PattyStation");
        // With these upgrades the patty is cooked within 3.3 s.
        EngineHost.Run(3.3f);
        Assert.True(Find<PattyCookedScript>().isCooked);
        EngineHost.Run(1.2f); // 100 steps of 0.03 s take 2 frames each
        // With 1/50 s frames each 0.03 s step takes 2 frames (0.04 s), so 100 steps fill the
        // glasses in 4 s, inside the 4.5 s run so far.
        Assert.All(new[] { "Cola1", "Cola2", "Cola3" }, n => Assert.True(Go(n).GetComponent<BurgerJuicesGpScript>().juiceReadyForServe));
    }

    [Theory]
    [InlineData("BurgerBunStation")]
    [InlineData("PattyStation")]
    [InlineData("FriesMachine")]
    public void TapsOverUIAreIgnored(string station)
    {
        Open(44);
        // Busy is true once any of the three stations has started work: a bun, a patty or fries
        // cooking.
        bool Busy() { return Find<ReadyBunScript>() != null || Find<PattyCookedScript>() != null || Find<FriesSelectionScript>().friesCookingStart; }
        // The tap over the UI must start nothing, while the same tap off the UI does.
        EngineHost.Tap(Go(station), true);
        Assert.False(Busy());
        EngineHost.Tap(Go(station));
        Assert.True(Busy());
    }
}
