/*
 * Runs the splash from a first start and checks the defaults it saves, the switch to scene 1
 * between 3.4 and 3.6 seconds, and that a second splash keeps changed values.
 */
using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
    [Fact]
    public void FirstStartSeedsDefaultsOnceAndOpensMainMenuAfterThreeAndHalfSeconds()
    {
        EngineHost.LoadScene(0);
        EngineHost.Run(3.4f);
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(2, PlayerPrefs.GetInt("PastaRecipeLimit"));
        Assert.True(MyUtils.GetBool("Music") && MyUtils.GetBool("Sound"));
        Assert.Equal(3, PlayerPrefs.GetInt("AddCustomersBoost"));
        Assert.Equal(3, PlayerPrefs.GetInt("AddTimerBoost"));
        Assert.Equal(3, PlayerPrefs.GetInt("AddBurnProofBoost"));
        Assert.Equal(3, PlayerPrefs.GetInt("AddCandyBoost"));
        EngineHost.Run(0.2f);
        Assert.Equal(1, Application.loadedLevel);

        // Changed values must survive a second splash, so seeding the defaults does not overwrite
        // saved ones.
        PlayerPrefs.SetInt("AddCandyBoost", 1);
        MyUtils.SetBool("Music", false);
        EngineHost.LoadScene(0);
        EngineHost.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("AddCandyBoost"));
        Assert.False(MyUtils.GetBool("Music"));
    }
}
