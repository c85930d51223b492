using UnityEngine;

/// <summary>
/// Static wrappers over PlayerPrefs, so no instance is needed.
/// </summary>
public class MyUtils : MonoBehaviour
{
	/// <summary>
	/// Sets the value of the preference identified by key.
	/// </summary>
	public static void SetInt (string key, int value)
	{
		PlayerPrefs.SetInt (key, value);
	}
	/// <summary>
	/// Returns the value corresponding to key in the preference file if it exists. If it doesn't exist, 
	/// it will return 0
	/// </summary>
	public static int GetInt (string key)
	{
		return PlayerPrefs.GetInt (key);
	}
	/// <summary>
	/// Sets the value of the preference identified by key.
	/// </summary>
	public static void SetString (string key, string value)
	{
		PlayerPrefs.SetString (key, value);
	}
	/// <summary>
	/// Returns the value corresponding to key in the preference file if it exists. If it doesn't exist, it will return an empty string.
	/// </summary>
	public static string GetString (string key)
	{
		return PlayerPrefs.GetString (key);
	}
	/// <summary>
	/// Sets the value of the preference identified by key. 
	/// pass true,false instead of 1,0
	/// </summary>
	public static void SetBool (string key, bool value)
	{
		// Stored as 1 or 0 so GetBool and plain GetInt readers agree.
		if (value == true) {
			PlayerPrefs.SetInt (key, 1);
		} else {
			PlayerPrefs.SetInt (key, 0);
		}
	}
	/// <summary>
	/// Returns the value corresponding to key in the preference file if it exists. If it doesn't exist, it will return false.
	/// </summary>
	public static bool GetBool (string key)
	{
		int temp = PlayerPrefs.GetInt (key);
		// Only exactly 1 reads as true; any other stored int, such as 2 or -1, reads false.
		if (temp == 1)
			return true;
		else
			return false;
	}
}
