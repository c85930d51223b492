/*
 * Animates three loading dots in an endless loop: they switch on one by one 0.2 s apart, the full
 * row stays lit for 0.2 s, then all switch off for 0.2 s, giving a 0.8 s cycle.
 */
using UnityEngine;
using System.Collections;

public class LoadingDotAnim : MonoBehaviour
{
	public GameObject GO1;
	public GameObject GO2;
	public GameObject GO3;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine (LoadingE ());
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	IEnumerator LoadingE ()
	{
		while (true) {
			GO1.SetActive (true);	
			yield return new WaitForSeconds (0.2f);	
			GO2.SetActive (true);	
			yield return new WaitForSeconds (0.2f);	
			GO3.SetActive (true);	
			yield return new WaitForSeconds (0.2f);	

			GO1.SetActive (false);	
			GO2.SetActive (false);	
			GO3.SetActive (false);	
			yield return new WaitForSeconds (0.2f);	
		}
	}
}
