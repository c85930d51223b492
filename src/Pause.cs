using UnityEngine;

/// <summary>
/// Holds the flag set when the in-level pause popup is opened.
/// </summary>
public class Pause : MonoBehaviour {

	public static bool pauseClicked;

}
