/*
 * Plays the first barbecue level, scene 3, and follows the tutorial counter as taps on named scene
 * objects and simulated time move it forward. A tap on the wrong choice has no effect, each
 * expected tap moves to the next step, and reaching step 10 saves TutorialDone.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
    [Fact]
    public void FirstPlayOfBarbecueLevelOneRunsStepsOneToTenAndSavesTutorialDone()
    {
        Boot();
        EngineHost.LoadScene(3);
        // After 5.1 s, step 1 is shown and the first customer has ordered dish 5.
        EngineHost.Run(5.1f);
        TutorialScript tutorial = Find<TutorialScript>();
        CustomersManager customers = Find<CustomersManager>();
        Assert.Equal(1, tutorial.tutorialCount);
        Assert.True(tutorial.Texts[0].activeSelf && tutorial.CucumberTopping.activeSelf);
        Assert.Equal(new[] { 5 }, customers.CurrentlyAvailableCustomers[0].ordersList);

        // Tapping the fish, which is not the expected choice, creates no fish; the steak selection
        // is accepted.
        EngineHost.Tap(EngineHost.Find("FishSelection"));
        Assert.Null(EngineHost.Find("Fish(Clone)"));
        EngineHost.Tap(EngineHost.Find("SteakSelection"));
        EngineHost.Run(5.5f);
        Assert.Equal(3, tutorial.tutorialCount);
        EngineHost.Tap(EngineHost.Find("Steak(Clone)"));
        EngineHost.Run(0.3f);
        Assert.Equal(4, tutorial.tutorialCount);
        EngineHost.Tap(EngineHost.Find("Cucumber"));
        EngineHost.Run(0.3f);
        Assert.Equal(5, tutorial.tutorialCount);
        EngineHost.Tap(EngineHost.Find("ReadySteak(Clone)"));
        Assert.Equal(6, tutorial.tutorialCount);
        // Serving the first steak earns 17 coins.
        Assert.Equal(17, GameManagerScript.coinsInLevels);

        // The second customer orders the strawberry juice, which starts filling for step 6.
        EngineHost.Run(7.5f);
        Assert.Equal(new[] { 3 }, customers.CurrentlyAvailableCustomers[0].ordersList);
        Assert.True(tutorial.Texts[5].activeSelf);
        EngineHost.Tap(EngineHost.Find("strawberryJuice1"));
        // Serving the juice adds 7, taking the coins from 17 to 24.
        Assert.Equal(24, GameManagerScript.coinsInLevels);
        EngineHost.Run(0.3f);
        Assert.Equal(7, tutorial.tutorialCount);
        EngineHost.Tap(EngineHost.Find("Soup"));

        // Step 8 places a steak by itself; in step 9 it burns quickly and is thrown away.
        EngineHost.Run(3.5f);
        Assert.Equal(9, tutorial.tutorialCount);
        Assert.False(tutorial.CucumberTopping.activeSelf);
        MeatCookedScript steak = EngineHost.Find("Steak(Clone)").GetComponent<MeatCookedScript>();
        EngineHost.Run(9.5f);
        Assert.True(steak.isBurn && tutorial.Texts[8].activeSelf);
        // Two empty taps move from step 9 to step 10, which saves TutorialDone; after one frame
        // the burnt steak is gone and the dust bin is shown.
        EngineHost.Tap(null);
        EngineHost.Tap(null);
        Assert.Equal(10, tutorial.tutorialCount);
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialDone"));
        EngineHost.Frame();
        Assert.Null(EngineHost.Find("Steak(Clone)"));
        Assert.True(Find<GameManagerScript>().dustBin.activeSelf);
    }
}
