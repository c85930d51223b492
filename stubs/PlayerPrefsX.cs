// Stand-in for the PlayerPrefs array helper (PlayerPrefsX): int arrays kept as comma-separated text in PlayerPrefs.
using System;
using System.Globalization;
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool SetIntArray(string key, int[] values)
    {
        PlayerPrefs.SetString(key, string.Join(",", Array.ConvertAll(values, v => v.ToString(CultureInfo.InvariantCulture))));
        return true;
    }

    /// <summary>The saved array, or an empty one when the key is missing.</summary>
    public static int[] GetIntArray(string key)
    {
        string text = PlayerPrefs.GetString(key);
        if (string.IsNullOrEmpty(text)) return new int[0];
        return Array.ConvertAll(text.Split(','), s => int.Parse(s, CultureInfo.InvariantCulture));
    }
}
