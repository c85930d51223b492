// Starts the game as a player would: the engine's part registers the scenes and runs the frames,
// calls the handlers the buttons would call, and prints what the scripts did at each step.
using System;
using UnityEngine;

public static class Program
{
    public static int Main()
    {
        // Registers the six scene builders under indices 0 to 5 before the first load, so every
        // later load, whether from here or from the scripts, has a builder to run.
        Scenes.Register();
        EngineHost.LoadScene(0);
        // One frame runs on the splash scene before the seeded prefs are read back and printed.
        EngineHost.Frame();
        Console.WriteLine("Splash: first start seeded PastaRecipeLimit " + PlayerPrefs.GetInt("PastaRecipeLimit")
            + ", Music " + MyUtils.GetBool("Music") + ", Sound " + MyUtils.GetBool("Sound")
            + ", boosts " + PlayerPrefs.GetInt("AddCustomersBoost") + " of each");

        // The splash scene has to move on to index 1 (MainMenu) by itself; RunUntil throws if that
        // takes more than 5 seconds of frame time.
        RunUntil(() => Application.loadedLevel == 1, 5f);
        SMS_MainmenuManager menu = UnityEngine.Object.FindObjectOfType<SMS_MainmenuManager>();
        EngineHost.Frame();
        Console.WriteLine("MainMenu loaded after " + Time.time.ToString("0.0") + " s: timer popup " + Shown(menu.TimerPopup));
        // Calls the handler the OK button would call, then runs half a second of frames so that
        // delayed effects show before the printout.
        menu.OkPress();
        EngineHost.Run(0.5f);
        Console.WriteLine("OK pressed: timer popup " + Shown(menu.TimerPopup) + ", OkPress saved " + PlayerPrefs.GetInt("OkPress"));

        menu.PlayButtonMethod();
        Console.WriteLine("Play pressed: loading screen " + Shown(menu.loadingScreen));
        RunUntil(() => Application.loadedLevel == 2, 5f);
        SelectionScript selection = UnityEngine.Object.FindObjectOfType<SelectionScript>();
        EngineHost.Frame();
        // LevelsButtons[0] and [1] are Level1 and Level2 on the first kitchen's page, because
        // Scenes.Selection fills indices 0 to 89 in order, 30 to a kitchen.
        Console.WriteLine("SelectionScene loaded: level 1 " + (selection.LevelsButtons[0].GetComponent<UnityEngine.UI.Button>().interactable ? "open" : "locked")
            + ", level 2 " + (selection.LevelsButtons[1].GetComponent<UnityEngine.UI.Button>().interactable ? "open" : "locked")
            + ", coins " + selection.totalCoins.text);

        // Argument 1 is the barbecue kitchen, whose level page is Categroy1.
        selection.levelSelectPopup(1);
        EngineHost.Run(0.5f);
        Console.WriteLine("Barbecue kitchen chosen: its 30 levels " + Shown(selection.Categroy1));
        selection.levelStart(1);
        EngineHost.Run(0.5f);
        Console.WriteLine("Level " + selection.TasklevelText.text + " task popup: " + selection.TaskCoinsInText.text
            + ", " + selection.TaskCustomersText.text + " customers");

        selection.startButton();
        RunUntil(() => Application.loadedLevel == 3, 5f);
        EngineHost.Frame();
        UIControllerScript ui = UnityEngine.Object.FindObjectOfType<UIControllerScript>();
        Console.WriteLine("BarBQGameplay loaded: top bar coins " + ui.TopBarCoinsText.text + " " + ui.TopBarCoinsTotalText.text
            + ", customers " + ui.TopBarCustomersText.text);

        CustomersManager customers = UnityEngine.Object.FindObjectOfType<CustomersManager>();
        TutorialScript tutorial = UnityEngine.Object.FindObjectOfType<TutorialScript>();
        // Count is checked first, so index 0 is read only once a customer exists; then the loop
        // waits for that customer to be seated.
        RunUntil(() => customers.CurrentlyAvailableCustomers.Count > 0 && customers.CurrentlyAvailableCustomers[0].isOnSeat, 5f);
        CustomerControll customer = customers.CurrentlyAvailableCustomers[0];
        Console.WriteLine("First customer seated at seat " + customer.mySeat + ", orders recipe " + string.Join(", ", customer.ordersList)
            + "; customers left " + ui.TopBarCustomersText.text
            + "; tutorial step " + tutorial.tutorialCount + ", cucumber topping " + Shown(tutorial.CucumberTopping));
        return 0;
    }

    /// <summary>
    /// Uses activeInHierarchy, so an object whose own flag is on still reports hidden while any
    /// parent is inactive.
    /// </summary>
    static string Shown(GameObject go)
    {
        return go.activeInHierarchy ? "shown" : "hidden";
    }

    // Runs frames until the condition holds; a chain that stalls fails at once.
    static void RunUntil(Func<bool> done, float seconds)
    {
        // t counts frame time, not wall time. The condition is tested before each frame, so no
        // frame runs if it already holds. Otherwise frames run until it holds, or until t passes
        // the limit.
        for (float t = 0; !done(); t += EngineHost.FrameTime)
        {
            // The message names the scene that was loaded when the chain stopped advancing.
            if (t > seconds) throw new InvalidOperationException("The start chain stalled at " + Application.loadedLevelName);
            EngineHost.Frame();
        }
    }
}
