/*
 * Plays the pasta kitchen through EngineHost taps and timed runs. Kitchen reseeds Random before
 * opening scene 5, so the seed decides the customers' orders. The Plates, Stove and Sauces getters
 * look objects up by name on each use, so they follow whichever scene is loaded. SaucedPasta
 * builds recipe 1, which other tests top, serve, bin or tap over UI. Upgrade keys and the levels
 * played decide which stations, toppings and timings exist, and those unlocks must stay saved.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The pasta kitchen (scene 5), and the rules it rests on.
public class PastaTests : GameTest
{
    static GameManagerScript Kitchen(int level, int seed = 7)
    {
        UnityEngine.Random.InitState(seed);
        return OpenKitchen(3, level);
    }

    /// <summary>
    /// Uses activeInHierarchy, so an item under an inactive parent counts as off.
    /// </summary>
    static bool On(string name) { return Go(name).activeInHierarchy; }
    static PastaManagerScript Plates { get { return Go("WhitePastaPlates").GetComponent<PastaManagerScript>(); } }
    static SauceManagerScript Stove { get { return Go("WhiteSauceStove").GetComponent<SauceManagerScript>(); } }
    /// <summary>
    /// Only children carrying SauceCooked count, in child order.
    /// </summary>
    static SauceCooked[] Sauces { get { return Enumerable.Range(0, Stove.transform.childCount).Select(i => Stove.transform.GetChild(i).GetComponent<SauceCooked>()).Where(s => s != null).ToArray(); } }

    // A plate with a cooked white sauce on it (recipe 1).
    static ReadyPastaScript SaucedPasta()
    {
        // Puts down a plate and a sauce pan first; 5.6 seconds cooks the sauce, and tapping the
        // newest sauce moves it onto the newest plate.
        EngineHost.Tap(Go("WhitePastaItem"));
        EngineHost.Tap(Go("WhiteSauceItem"));
        EngineHost.Run(5.6f);
        EngineHost.Tap(Sauces.Last().gameObject);
        return Plates.AllReadyBunItems.Last();
    }

    [Fact]
    public void WhiteSaucePastaWithCheeseAndOliveIsServedAndGarlicBreadBakesInAChain()
    {
        Boot();
        // Upgrade step 2 lets the oven fill three garlic bread slots.
        PlayerPrefs.SetInt("PastaGarlicBread", 2);
        GameManagerScript gm = Kitchen(70, 3);
        ReadyPastaScript pasta = SaucedPasta();
        // Toppings change the recipe id: sauced pasta is 1, cheese makes it 5 and olives make it
        // 7, the order that seed 3 gives the first customer.
        Assert.Equal(1, pasta.recipID);
        Assert.True(pasta.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(0, Stove.sauceCount);
        EngineHost.Tap(Go("CheeseTopping"));
        Assert.Equal(5, pasta.recipID);
        EngineHost.Tap(Go("Olives"));
        Assert.Equal(7, pasta.recipID);
        Assert.Equal(7, gm._customersManager.CurrentlyAvailableCustomers[0].ordersList.Single());

        EngineHost.Tap(pasta.gameObject);
        Assert.Equal(27, GameManagerScript.coinsInLevels);
        Assert.Equal("27", gm._UIControllerScript.TopBarCoinsText.text);
        Assert.Equal(1, gm.serveDishesInLevels);
        Assert.Equal(0, Plates.pastaCount);
        Assert.False(Plates.PastaSlotBool[0]);

        GarlicBreadManagerScript oven = Find<GarlicBreadManagerScript>();
        // At level 70 the oven bakes the first bread by 3 seconds and each next one 8.5 seconds
        // later; its timer stops once all three slots are full.
        EngineHost.Run(3f);
        Assert.True(oven.shake1.activeSelf && !oven.shake2.activeSelf && oven.ShakeTimerStart);
        EngineHost.Run(8.5f);
        Assert.True(oven.shake2.activeSelf && !oven.shake3.activeSelf);
        EngineHost.Run(8.5f);
        Assert.True(oven.shake3.activeSelf && oven.shake3.GetComponent<GarlicBreadGPScript>().shakeReadyForServe);
        Assert.Equal(3, oven.ShakesCount);
        Assert.False(oven.ShakeTimerStart);
    }

    // Taps on a served pasta before it is gone serve no second order and bin nothing.
    [Fact]
    public void ServedPastaTakesNoMoreTapsBeforeItIsGone()
    {
        Boot();
        GameManagerScript gm = Kitchen(70, 3);
        ReadyPastaScript pasta = SaucedPasta();
        CustomerControll customer = gm._customersManager.CurrentlyAvailableCustomers[0];
        // Two identical orders, so any extra tap that were taken would find a second match.
        customer.ordersList = new List<int> { 1, 1 };
        customer.orderIndex = new List<int> { 0, 1 };
        for (int i = 0; i < 3; i++) EngineHost.Tap(pasta.gameObject);
        Assert.Equal(1, gm.serveDishesInLevels);
        Assert.Single(customer.ordersList);
        Assert.Equal(0, Plates.pastaCount);
        Assert.False(gm.dustBin.activeSelf);
    }

    // Plates, stoves, cola glasses and garlic bread follow the saved upgrade step.
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    public void UpgradeStepSetsLimitsSpritesAndCookingTime(int step)
    {
        Boot();
        // Each key gets the same step, so one number picks the plate, stove, pasta, tomato, cola
        // and bread upgrades.
        foreach (string key in new[] { "WhitePastaPlates", "WhiteSauceStoves", "WhitePasta", "PastaTomatoTopping", "PastaJuiceMachine", "PastaGarlicBread" })
            PlayerPrefs.SetInt(key, step);
        Kitchen(70);
        PastaGPItemsUnlock unlock = Find<PastaGPItemsUnlock>();
        // Sprite names end in step - 1, so step 2 expects the suffix 1; at step 0 no sprite is set
        // and the ?. chain gives null.
        string sprite = step == 0 ? null : (step - 1).ToString();
        Assert.Equal(sprite, unlock.WhitePastaImage.sprite?.name.Replace("WhitePastaSprites", ""));
        Assert.Equal(sprite, unlock.TomatoImage.sprite?.name.Replace("TomatoSprite", ""));
        Assert.Equal(sprite, unlock.ColaMachine.sprite?.name.Replace("ColaMachineSprites", ""));
        Assert.Equal(sprite, unlock.GarlicBread3.sprite?.name.Replace("GarlicSprites", ""));
        Assert.Equal(step >= 1, On("Plate2") && On("Pan2") && On("Juice2"));
        Assert.Equal(step == 2, On("Plate3") && On("Pan3") && On("Juice3"));
        Assert.Equal(step == 0, On("PlateLock1"));
        Assert.Equal(step < 2, On("PlateLock2") && On("StoveLock2"));

        // Four rounds ask for more than any step offers, so only step + 1 plates and pans fill,
        // from slot 0 up.
        for (int i = 0; i < 4; i++)
        {
            EngineHost.Tap(Go("WhitePastaItem"));
            EngineHost.Tap(Go("WhiteSauceItem"));
        }
        Assert.Equal(step + 1, Plates.pastaCount);
        Assert.Equal(step + 1, Stove.sauceCount);
        Assert.Equal(Enumerable.Range(0, 3).Select(i => i <= step), Plates.PastaSlotBool);
        // At 3.6 seconds only the step 2 sauce is cooked; 26 seconds later the oven holds step + 1
        // breads.
        EngineHost.Run(3.6f);
        Assert.Equal(step == 2, Sauces[0].isCooked);

        EngineHost.Run(26f);
        Assert.Equal(step + 1, Find<GarlicBreadManagerScript>().ShakesCount);
    }

    [Theory]
    [InlineData(62, 2)]
    [InlineData(63, 3)]
    [InlineData(66, 4)]
    [InlineData(68, 5)]
    [InlineData(70, 8)]
    public void UnlocksRaiseRecipeLimitAndStaySaved(int level, int limit)
    {
        Boot();
        // The given level is played first and then 61; the limit and the unlocked items must still
        // show at 61, so they come from what was saved.
        foreach (int played in new[] { level, 61 })
        {
            Kitchen(played);
            Assert.Equal(limit, PlayerPrefs.GetInt("PastaRecipeLimit"));
            // Red pasta from 63, tomato from 66, cheese from 68, olives and garlic bread from 70;
            // the recipe limit reads 2, 3, 4, 5 and 8 for levels 62, 63, 66, 68 and 70.
            Assert.Equal(level >= 63, On("RedPastaItem") && On("RedPastaPlates") && On("RedSauceItem") && On("RedSauceStove"));
            Assert.Equal(level >= 66, On("TomatoTopping"));
            Assert.Equal(level >= 68, On("CheeseTopping"));
            Assert.Equal(level >= 70, On("Olives") && On("GarlicBread") && Find<GarlicBreadManagerScript>().ShakeTimerStart);
        }
    }

    // Level 69 forbids burnt food: a burnt sauce fails it and is binned by a double tap; the
    // burn proofer keeps the sauce from burning there and on other levels.
    [Theory]
    [InlineData(69, false)]
    [InlineData(69, true)]
    [InlineData(70, true)]
    public void SauceBurnsOnNoBurnLevelUnlessBurnProofed(int level, bool proofer)
    {
        Boot();
        SelectionScript.burnProoferBool = proofer;
        GameManagerScript gm = Kitchen(level);
        Assert.Equal(proofer, Find<PastaGPItemsUnlock>().WhiteSaucePans[0].sprite.name == "burnProofWhiteSaucePansSprites");
        EngineHost.Tap(Go("WhiteSauceItem"));
        SauceCooked sauce = Sauces[0];
        // Without the proofer, 26.5 seconds cooks and burns the sauce; level 69 then shows the
        // fail hint at once and the failed popup within one more second.
        EngineHost.Run(26.5f);
        Assert.True(sauce.isCooked);
        Assert.Equal(!proofer, sauce.isBurn);
        Assert.Equal(!proofer, gm.failHint.activeSelf);
        Assert.Equal(proofer, sauce.transform.GetChild(0).name == "FillingParent" && !sauce.transform.GetChild(0).gameObject.activeSelf);
        EngineHost.Run(1f);
        Assert.Equal(!proofer, gm._UIControllerScript.levelFailedPopup.activeSelf);
        if (proofer) return;

        // Two taps 0.1 seconds apart make a double tap: the dust bin shows, the stove slot is
        // freed and the sauce is destroyed on the next frame.
        EngineHost.Tap(sauce.gameObject);
        EngineHost.Run(0.1f);
        EngineHost.Tap(sauce.gameObject);
        Assert.True(gm.dustBin.activeSelf);
        Assert.Equal(0, Stove.sauceCount);
        Assert.False(Stove.sauceSlotBool[0]);
        EngineHost.Frame();
        Assert.Empty(Sauces);
    }

    // Level 68 forbids throwing food: a single tap keeps the pasta, a double tap bins it and fails.
    [Fact]
    public void DoubleTapBinsPastaAndFailsNoThrowLevel()
    {
        Boot();
        GameManagerScript gm = Kitchen(68, 4); // no customer orders recipe 1
        ReadyPastaScript pasta = SaucedPasta();
        // Taps 0.4 seconds apart are two single taps and keep the pasta; taps 0.1 seconds apart
        // make a double tap that bins it, and level 68 fails within 1.5 seconds.
        EngineHost.Tap(pasta.gameObject);
        EngineHost.Run(0.4f);
        EngineHost.Tap(pasta.gameObject);
        Assert.Equal(1, Plates.pastaCount);
        EngineHost.Run(0.1f);
        EngineHost.Tap(pasta.gameObject);
        Assert.True(gm.dustBin.activeSelf);
        Assert.Equal(0, Plates.pastaCount);
        Assert.False(Plates.PastaSlotBool[0]);
        Assert.Empty(Plates.AllReadyBunItems);
        EngineHost.Run(1.5f);
        Assert.True(gm._UIControllerScript.levelFailedPopup.activeSelf);
    }

    // Cola (2) and garlic bread (8) served: the glass refills, the oven bakes the freed slot again.
    [Fact]
    public void ColaAndGarlicBreadRefillAfterServe()
    {
        Boot();
        // Seed 85 puts these two orders first within 9 seconds; serving both pays 19 coins.
        GameManagerScript gm = Kitchen(70, 85);
        BurgerJuicesGpScript glass = Go("Juice1").GetComponent<BurgerJuicesGpScript>();
        GarlicBreadManagerScript oven = Find<GarlicBreadManagerScript>();
        EngineHost.Run(9f);
        Assert.Equal(new[] { 2, 8 }, gm._customersManager.CurrentlyAvailableCustomers.Take(2).Select(c => c.ordersList.Single()));
        Assert.Equal("ColaFull0", glass.GetComponent<SpriteRenderer>().sprite.name);
        EngineHost.Tap(glass.gameObject);
        EngineHost.Tap(oven.shake1);
        Assert.Equal(19, GameManagerScript.coinsInLevels);
        Assert.Equal("EmptyGlass", glass.GetComponent<SpriteRenderer>().sprite.name);
        Assert.False(glass.juiceReadyForServe);
        Assert.True(oven.ShakeTimerStart);
        Assert.Equal(0, oven.ShakesCount);
        // After 8.5 seconds the glass is refilled and the oven has baked slot 1 again.
        EngineHost.Run(8.5f);
        Assert.True(glass.juiceReadyForServe);
        Assert.Equal("ColaFull0", glass.GetComponent<SpriteRenderer>().sprite.name);
        Assert.True(oven.shake1.activeSelf && oven.shake1.GetComponent<GarlicBreadGPScript>().shakeReadyForServe);
    }

    [Fact]
    public void TapsOverUIAreIgnored()
    {
        Boot();
        // The two upgrades give a second plate and pan for the plain pasta and the second sauce.
        PlayerPrefs.SetInt("WhitePastaPlates", 2);
        PlayerPrefs.SetInt("WhiteSauceStoves", 2);
        Kitchen(70, 3);
        ReadyPastaScript sauced = SaucedPasta();
        EngineHost.Tap(Go("WhitePastaItem"));
        EngineHost.Tap(Go("WhiteSauceItem"));
        EngineHost.Run(5.6f);
        // Each tap is flagged as over UI; afterwards the second sauce is still on the stove, the
        // second plate is unsauced, and the first pasta is still recipe 1, unserved and unclicked.
        foreach (string name in new[] { "WhitePastaItem", "WhiteSauceItem", "WhiteSauceCooked(Clone)", "CheeseTopping", "WhitePasta(Clone)" })
            EngineHost.Tap(Go(name), true);
        Assert.Equal(2, Plates.pastaCount);
        Assert.Equal(1, Stove.sauceCount);
        Assert.False(Plates.AllReadyBunItems[1].isSauceExist);
        Assert.Equal(1, sauced.recipID);
        Assert.False(sauced.isClicked);
        Assert.Equal(0, GameManagerScript.coinsInLevels);
    }
}
