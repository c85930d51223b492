/*
 * Runs the first-play tutorial as numbered steps held in tutorialCount, where step n shows
 * Texts[n-1] inside parentObject, usually with an arrow and circle hint. startTutorial opens step
 * 1. Each ParentDisable call closes the current hint, advances the count and, for some steps,
 * reopens the next hint after 0.2 seconds through delayparentEnable. Other steps reopen only when
 * juiceFillingDone or burnPopupEnable is called. Closing step 9 stores TutorialDone, so later
 * plays skip the whole sequence.
 */
using UnityEngine;
using System.Collections;

public class TutorialScript : MonoBehaviour {
	
	public GameObject[] Texts;
	public GameObject parentObject;
	public GameObject Circle;
	public GameObject CircleCanvas;
	public GameObject ArrowHint;
	public GameObject CucumberTopping;
	public bool customerBool,CustomerEnable;
	public int tutorialCount;
	public MeatSelection _steakMeatSelection;

	// Use this for initialization
	void Start () {

		// A missing TutorialDone key reads as 0, so the tutorial runs until step 9 is closed.
		if (PlayerPrefs.GetInt ("TutorialDone") == 0) {
		
			StartCoroutine (startTutorial ());
		}
		
	}

	IEnumerator startTutorial(){

		CucumberTopping.SetActive (true);

		yield return new WaitForSeconds (4);

		parentObject.SetActive (true);
		Texts[0].SetActive(true);
		Circle.GetComponent<Animator> ().enabled = true;

		yield return new WaitForSeconds (1);

		// The count reaches 1 only here, and ParentDisable depends on it being at least 1 when it
		// indexes Texts[tutorialCount - 1].
		tutorialCount++;
	}

	public void ParentDisable(){

		// Worked example: with tutorialCount at 1, Texts[0] is hidden, the count becomes 2, and
		// the branch below reopens the bubble for step 2 (Texts[1]).
		Texts[tutorialCount - 1].SetActive(false);

		tutorialCount++;

		ArrowHint.SetActive (false);
		Circle.SetActive (false);
		parentObject.SetActive (false);

		// A result of 6 has no branch here, so that step, like step 9 reached at the end of step
		// 8, opens only through juiceFillingDone or burnPopupEnable.
		if (tutorialCount == 2) {

			StartCoroutine (delayparentEnable());

		}
		else if (tutorialCount == 4) {

			StartCoroutine (delayparentEnable());
			
		}

		else if (tutorialCount == 5) {

			StartCoroutine (delayparentEnable());
			
		}

		else if (tutorialCount == 7) {
			
			StartCoroutine (delayparentEnable());
			
		}

		else if (tutorialCount == 8) {
			
			StartCoroutine (delayparentEnable());
			
		}

		else if (tutorialCount == 10) {
			
			PlayerPrefs.SetInt ("TutorialDone", 1);
			customerBool = false;
		
		}

	}

	public void juiceFillingDone(){

		StartCoroutine (delayHint());

	}

	IEnumerator delayHint(){

		// WaitForSeconds counts scaled game time, so the 7-second hint delay stretches if
		// Time.timeScale is lowered.
		yield return new WaitForSeconds(7f);

		StartCoroutine (delayparentEnable());


	}

	public void burnPopupEnable(){
	
		StartCoroutine (delayparentEnable ());

	}

	IEnumerator delayparentEnable(){

		yield return new WaitForSeconds(0.2f);

		// Shows the text for the current count; each branch below then moves the bubble to a fixed
		// local position for that step.
		Texts[tutorialCount - 1].SetActive(true);
		parentObject.SetActive (true);
		
		if (tutorialCount == 2) {
			
			parentObject.transform.localPosition = new Vector3(-0.57f,1.1f,0);
			// Step 2 advances by itself: after 5 seconds it swaps Texts[1] for Texts[2] and moves
			// the count to 3 without a ParentDisable call.
			yield return new WaitForSeconds(5);

			Texts[tutorialCount - 1].SetActive(false);
			Texts[tutorialCount].SetActive(true);
			ArrowHint.SetActive (true);
			Circle.SetActive (true);
			tutorialCount++;
			
		}
		
		else if (tutorialCount == 4) {
			
			parentObject.transform.localPosition = new Vector3(-5.34f,0.13f,0);
			ArrowHint.SetActive (true);
			Circle.SetActive (true);
			
		}
		
		else if (tutorialCount == 5) {
			
			parentObject.transform.localPosition = new Vector3(-2.25f,1.09f,0);
			ArrowHint.SetActive (true);
			Circle.SetActive (true);
			
		}

		else if (tutorialCount == 6) {
			
			parentObject.transform.localPosition = new Vector3(-6.35f,1.34f,0);
			ArrowHint.SetActive (true);
			Circle.SetActive (true);
			
		}
		
		else if (tutorialCount == 7) {
			
			parentObject.transform.localPosition = new Vector3(-7.34f,-0.17f,0);
			ArrowHint.SetActive (true);
			Circle.SetActive (true);
			
		}
		
		else if (tutorialCount == 8) {
			
			parentObject.transform.localPosition = new Vector3(-3.4f,1.25f,0);
			CircleCanvas.SetActive(true);

			// Step 8 also closes by itself after 3 seconds: it removes the cucumber topping and
			// circle canvas, moves the count to 9, then has the steak selection add an item.
			yield return new WaitForSeconds(3);

			CucumberTopping.SetActive(false);
			CircleCanvas.SetActive(false);
			parentObject.SetActive(false);
			Texts[tutorialCount - 1].SetActive(false);
			tutorialCount++;

			_steakMeatSelection.itemAdd();

		}
		
		else if (tutorialCount == 9) {
			
			parentObject.transform.localPosition = new Vector3(-0.57f,1.1f,0);
			ArrowHint.SetActive (true);
			Circle.SetActive (true);
			
		}
	}
}
