using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Burger()
    {
        throw new NotImplementedException("BurgerGameplay");
    }
}
