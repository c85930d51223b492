/*
 * On the first launch, seeds saved preferences with starting settings and boost counts, then loads
 * the scene at build index 1 after 3.5 seconds.
 */
using UnityEngine;


public class SplashManager : MonoBehaviour
{
		
	// Use this for initialization
	void Start ()
	{
		// PlayerPrefs returns 0 for a missing key, so this block runs only until playFirst has
		// been stored.
		if (PlayerPrefs.GetInt ("playFirst") == 0) 
		{
			PlayerPrefs.SetInt ("playFirst", 1);
			PlayerPrefs.SetInt ("PastaRecipeLimit", 2);
			MyUtils.SetBool ("Music", true ); // Music
			MyUtils.SetBool ("Sound", true ); // Sound
			PlayerPrefs.SetInt ("AddCustomersBoost", 3);
			PlayerPrefs.SetInt ("AddTimerBoost", 3);
			PlayerPrefs.SetInt ("AddBurnProofBoost", 3);
			PlayerPrefs.SetInt ("AddCandyBoost", 3);
		}

		Invoke ("loadNextLevel", 3.5f);

	}

	void loadNextLevel ()
	{
		Application.LoadLevel (1);
	}
}
