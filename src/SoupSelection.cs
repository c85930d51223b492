/*
 * Cooks soup in the pot: a click starts SoupTimer, which fills the bar, then shows the finished
 * pot sprite and the serving bowl. isCookingSoup stays false until ServingSoupScript sets it back
 * after serving, so only one batch runs at a time.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SoupSelection : MonoBehaviour {
	public GameObject soupBowl;
	public SpriteRenderer potSoup;
	public Sprite potSoupSprite;

	GameManagerScript _gameManager;

	public float totalCookingTime = 10f;
	public float increaseRateCooking = 0.01f;
	public float fillAmountRateCooking;

	public Image fill_Image;
	public bool isCookingSoup = true;
	public TutorialScript _tutorialScript;

	void Start () {
		_gameManager = FindObjectOfType<GameManagerScript> ();
		// Seconds between bar steps in SoupTimer: the default 10 gives 0.1 s per step, and 100
		// steps of 0.01 take about 10 s of unpaused time.
		fillAmountRateCooking = totalCookingTime / 100f;
	}

	IEnumerator SoupTimer() {
		float value = 0f;
		yield return new WaitForSeconds (0.2f);
		potSoup.gameObject.GetComponent<Animator> ().enabled = true;
		while (value < 1f) {
			yield return new WaitForSeconds (fillAmountRateCooking);
			if (GameManagerScript.timerPopupBarRun) {
				value += increaseRateCooking;
				fill_Image.fillAmount = value;
			}
		}
		fill_Image.fillAmount = 0f; 
		StopCoroutine ("SoupTimer");
		potSoup.gameObject.GetComponent<Animator> ().enabled = false;
		potSoup.sprite = potSoupSprite;
		soupBowl.SetActive (true);
		StartCoroutine (bubbleAnim (soupBowl.gameObject));
		transform.GetChild (0).gameObject.SetActive (false);
	}

	#region UserInput
	void OnMouseDown () {
		if (!_gameManager.IsPointerOverUIObject ()) {
			if (PlayerPrefs.GetInt ("TutorialDone") == 0) {
				// In the tutorial the pot only responds at step 7.
				if (isCookingSoup && _tutorialScript.tutorialCount == 7) {
					_tutorialScript.ParentDisable ();

					isCookingSoup = false;
					StartCoroutine ("SoupTimer");
					// Child 0 is shown while cooking and hidden again when the timer ends.
					transform.GetChild (0).gameObject.SetActive (true);
					StartCoroutine (bubbleAnim (gameObject));
				}
			} else {
				if (isCookingSoup) {
					isCookingSoup = false;
					StartCoroutine ("SoupTimer");
					transform.GetChild (0).gameObject.SetActive (true);
					StartCoroutine (bubbleAnim (gameObject));
				}
			}
		}
	}
	#endregion
	IEnumerator bubbleAnim(GameObject obj){
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3 (1.1f, 1.1f, 1f), "easeType", iTween.EaseType.linear,"ignoretimescale",true));
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.02f, "scale", new Vector3 (1f, 1f, 1f), "easeType", iTween.EaseType.linear,"ignoretimescale",true));
	}
}
