using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh engine, fresh saved settings and the game's statics as at launch.
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        EngineHost.Reset();
        Scenes.Register();
        UnityEngine.Random.InitState(7);
        GameManagerScript.currentLevel = GameManagerScript.categoryNum = 1;
        GameManagerScript.UnlockLevelsArray = new int[90];
        GameManagerScript.UnlockLevelsArray[0] = 1;
        GameManagerScript.StarsArray = new int[90];
        GameManagerScript.coinsInLevels = 0;
        GameManagerScript.PauseGameplay = GameManagerScript.stopCustomerTime = false;
        GameManagerScript.timerPopupBarRun = true;
        SelectionScript.startFromGameplay = SelectionScript.burnProoferBool = SelectionScript.selectionStoreReward = false;
        PELDERIXInAppPurchases.TestPaidAnswer = null;
    }

    // The splash as at a first start: seeds the defaults and leaves the sound controller and the
    // ad service alive across scene loads.
    protected static void Boot()
    {
        EngineHost.LoadScene(0);
        EngineHost.Frame();
    }

    // A kitchen (1 barbecue, 2 burger, 3 pasta) after the tutorial, at a level, its first frame run.
    protected static GameManagerScript OpenKitchen(int category, int level)
    {
        Boot();
        PlayerPrefs.SetInt("TutorialDone", 1);
        GameManagerScript.currentLevel = level;
        GameManagerScript.categoryNum = category;
        EngineHost.LoadScene(2 + category);
        EngineHost.Frame();
        return Find<GameManagerScript>();
    }

    protected static GameObject Go(string name) { return EngineHost.Find(name); }
    protected static void Tap(string name) { EngineHost.Tap(Go(name)); }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    public void Dispose() { EngineHost.Reset(); }
}
