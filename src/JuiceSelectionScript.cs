/*
 * Runs one juice glass that refills on a timer and is served by clicking it. startJuiceFilling
 * starts JuiceTimer, which fills the radial image, marks the glass ready and slides it to moveTo.
 * OnMouseDown then passes the order to CustomersManager, resets the glass and restarts the timer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class JuiceSelectionScript : MonoBehaviour {
	public bool juiceReadyForServe;
	public CustomersManager _customerManager;
	public TutorialScript _tutorialScript;
	public int JuiceRecipeNum;
	public float totalCookingTime = 7f;
	public float increaseRateCooking = 0.01f;
	public Vector3 InitialPosition;
	public Vector3 moveTo;
	public GameObject juiceAnim;
	private GameManagerScript _gameManager;
	public GameObject timerParent;
	public Image fill_Image;
	public float fillAmountRateCooking;
	public Sprite EmptyGlass;
	public Sprite[] JuiceFull;
	// Use this for initialization
	void Start () {

		_gameManager = FindObjectOfType <GameManagerScript> ();
		if (PlayerPrefs.GetInt ("JuiceMachine") == 1) {
			totalCookingTime = 5;
		}
		else if (PlayerPrefs.GetInt ("JuiceMachine") == 2) {
			totalCookingTime = 3;
		}

		if (PlayerPrefs.GetInt ("TutorialDone") == 0) {
			totalCookingTime = 5f;
		}

		// This is the wait between fill steps, and the 0.01 step gives 100 steps. A machine level
		// of 2 therefore gives 3 s at 0.03 s per step, and until the tutorial is done the total is
		// always 5 s.
		fillAmountRateCooking = totalCookingTime / 100;
	}

	public void startJuiceFilling () {
		timerParent.SetActive (true);
		StartCoroutine ("JuiceTimer");
	}
	void OnMouseDown(){
		if (!_gameManager.IsPointerOverUIObject () && juiceReadyForServe) {
			if (PlayerPrefs.GetInt ("TutorialDone") == 0) {
				if (_tutorialScript.tutorialCount == 6 && _customerManager.OrderMatching (JuiceRecipeNum, juiceAnim.gameObject)) {
					_tutorialScript.ParentDisable ();
					StartCoroutine ("resetPositionAnim");
					transform.localPosition = InitialPosition;
					juiceReadyForServe = false;
					GetComponent <SpriteRenderer> ().sprite = EmptyGlass;
					timerParent.SetActive (true);
					// Stopping by name first keeps a single JuiceTimer running, and iTween.Stop
					// halts the glass's move tween before the refill starts.
					StopCoroutine ("JuiceTimer");
					iTween.Stop (gameObject);
					StartCoroutine ("JuiceTimer");
				}
			}
			else if(_customerManager.OrderMatching(JuiceRecipeNum,juiceAnim.gameObject)){
				transform.localPosition = InitialPosition;
				StartCoroutine ("resetPositionAnim");
				juiceReadyForServe = false;
				GetComponent <SpriteRenderer> ().sprite = EmptyGlass;
				timerParent.SetActive (true);
				StopCoroutine ("JuiceTimer");
				iTween.Stop (gameObject);
				StartCoroutine ("JuiceTimer");
			}
		}
	}
	IEnumerator resetPositionAnim(){
		// The position is captured before the 0.25 s wait and restored after hiding, so juiceAnim
		// starts from the same spot next time.
		Vector3 currentPosition = juiceAnim.transform.localPosition;
		yield return new WaitForSeconds (0.25f);
		iTween.Stop (juiceAnim);
		juiceAnim.SetActive (false);
		juiceAnim.transform.localPosition = currentPosition;

	
	
	}
	IEnumerator JuiceTimer(){
		float value = 0f;
				yield return new WaitForSeconds (0.2f);

		while (value < 1f) {
			yield return new WaitForSeconds (fillAmountRateCooking);
			// While timerPopupBarRun is false the waits continue but the bar does not advance,
			// which pauses the fill.
			if (GameManagerScript.timerPopupBarRun) {
				value += increaseRateCooking;
				fill_Image.fillAmount = value;
			}
		}
		fill_Image.fillAmount = 0;
		juiceReadyForServe = true;
		// The full sprite is chosen from the saved Juice index each time the glass fills.
		GetComponent <SpriteRenderer> ().sprite = JuiceFull [PlayerPrefs.GetInt ("Juice")];
		timerParent.SetActive (false);
		yield return new WaitForSeconds (0.1f);

		iTween.MoveTo (this.gameObject, iTween.Hash ("time", 0.3f, "position", moveTo, "easeType", iTween.EaseType.linear, "islocal", true));

		StopCoroutine ("JuiceTimer");
	}
}
