// Starts the game as a player would: the engine's part registers the scenes and runs the frames.
using System;
using UnityEngine;

public static class Program
{
    public static int Main()
    {
        Scenes.Register();
        EngineHost.LoadScene(0);
        Console.WriteLine("Splash loaded; music " + (MyUtils.GetBool("Music") ? "on" : "off"));
        EngineHost.Run(1f);
        Console.WriteLine("Seeded on first start: PastaRecipeLimit " + PlayerPrefs.GetInt("PastaRecipeLimit")
            + ", Music " + MyUtils.GetBool("Music") + ", Sound " + MyUtils.GetBool("Sound")
            + ", boosts " + PlayerPrefs.GetInt("AddCustomersBoost"));
        return 0;
    }
}
