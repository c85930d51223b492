using UnityEngine;

/// <summary>
/// Holds the flags set while a scene load is under way and while the pause popup is open.
/// </summary>
public class Exit : MonoBehaviour {

	public static bool stopAtLoading, stopExitPopUp;

}
