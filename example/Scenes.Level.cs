using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // The level objects every kitchen shares; returns the level's GameManagerScript.
    public static GameManagerScript Level(int category)
    {
        throw new NotImplementedException("Level");
    }

    static void BarBQ()
    {
        throw new NotImplementedException("BarBQGameplay");
    }
}
