using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Pasta()
    {
        throw new NotImplementedException("GameplayPasta");
    }
}
