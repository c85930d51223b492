using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class PastaTests : GameTest
{
    readonly ITestOutputHelper output;
    public PastaTests(ITestOutputHelper o) { output = o; }

    [Fact]
    public void Explore()
    {
        for (int seed = 1; seed < 200; seed++)
        {
            EngineHost.Reset(); Scenes.Register();
            Boot();
            PlayerPrefs.SetInt("TutorialDone", 1);
            GameManagerScript.currentLevel = 61; GameManagerScript.categoryNum = 3;
            UnityEngine.Random.InitState(seed);
            EngineHost.LoadScene(5);
            EngineHost.Run(4f);
            var cs = Find<CustomersManager>().CurrentlyAvailableCustomers;
            output.WriteLine(seed + ": " + string.Join(" | ", cs.Select(c => c.isOnSeat + ":" + string.Join(",", c.ordersList))) + " limit " + PlayerPrefs.GetInt("PastaRecipeLimit"));
        }
    }
    [Fact]
    public void Timing()
    {
        Boot();
        PlayerPrefs.SetInt("TutorialDone", 1);
        PlayerPrefs.SetInt("PastaGarlicBread", 2);
        GameManagerScript.currentLevel = 70; GameManagerScript.categoryNum = 3;
        EngineHost.LoadScene(5);
        EngineHost.Frame();
        var oven = Find<GarlicBreadManagerScript>();
        EngineHost.Tap(EngineHost.Find("WhiteSauceItem"));
        var sauce = Find<SauceCooked>();
        var glass = EngineHost.Find("Juice1").GetComponent<BurgerJuicesGpScript>();
        for (int i = 0; i < 1500; i++) {
            bool a = oven.shake1.activeSelf, b = oven.shake2.activeSelf, c = oven.shake3.activeSelf, s = sauce.isCooked, bu = sauce.isBurn, g = glass.juiceReadyForServe;
            EngineHost.Frame();
            if (a != oven.shake1.activeSelf || b != oven.shake2.activeSelf || c != oven.shake3.activeSelf || s != sauce.isCooked || bu != sauce.isBurn || g != glass.juiceReadyForServe)
              output.WriteLine(Time.time + " " + oven.shake1.activeSelf + oven.shake2.activeSelf + oven.shake3.activeSelf + " cooked " + sauce.isCooked + " burn " + sauce.isBurn + " glass " + glass.juiceReadyForServe + " " + oven.ShakesCount + oven.ShakeTimerStart);
        }
    }
}
