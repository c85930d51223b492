/*
 * Runs one sausage on the grill from placement to cooked and then burnt, reusing one fill Image as
 * the cooking bar and then the burning bar. Start picks the cooking time and raw sprite from the
 * PlayerPrefs value under prefKey and starts cookingTimer, which chains into BurningTimer unless
 * the burn-proofer flag is set. A tap on a cooked, unburnt sausage passes it to
 * SausageManagerScript.readyBunCheck. A tap on a burnt one arms a double tap in Update that frees
 * its slot and destroys it. Both timers stop advancing while GameManagerScript.timerPopupBarRun is
 * false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SausageCookedScript : MonoBehaviour {

	public SausageManagerScript _sausageManager;
	public GameManagerScript _gameManager;

	public bool isCooked;
	public bool isBurn;
	public float totalCookingTime = 7f;
	public float increaseRateCooking = 0.01f;
	public float fillAmountRateCooking;
	public float totalBurningTime = 40f;
	public float increaseRateBurning = 0.01f;
	public float fillAmountRateBurning;
	public Image fill_Image;
	public Sprite[] BurningSprites;
	public Sprite[] sausageSprites;
	public Sprite[] CookedSprties;
	public Sprite burningBar;
	IEnumerator cookingCoroutine;
	IEnumerator burningCoroutine;

	public int recipe_num;
	public int PositionNum;
	public GameObject cookingParticles;
	public GameObject burningParticles;

	///Tapping
	public bool tapping;
	public float tapTime = 0.3f;
	public float LastTap;
	public bool isClicked;
	public string prefKey;
	/// <summary>
	/// Set by SausageManagerScript to the same slot as PositionNum; readyBunCheck frees the slot
	/// through this field, while the trash path uses PositionNum.
	/// </summary>
	public int arrayIndex;
	public bool isCheck = true;

	void Start () {

		_sausageManager = GetComponentInParent<SausageManagerScript> ();
		_gameManager = FindObjectOfType<GameManagerScript> ();
		// Value 1 gives a 5 s cook with sprite element 0, value 2 a 3 s cook with element 1; other
		// values keep the inspector time, 7 s by default, and the current sprite.
		if (PlayerPrefs.GetInt (prefKey) == 1) {
			totalCookingTime = 5f;
			GetComponent<SpriteRenderer> ().sprite = sausageSprites [0];
		} else if (PlayerPrefs.GetInt (prefKey) == 2) {
			totalCookingTime = 3f;
			GetComponent<SpriteRenderer> ().sprite = sausageSprites [1];
		}
		fillAmountRateCooking = totalCookingTime / 100f;
		// With the default 40 s, each burning step waits 0.4 s, so 100 steps of 0.01 take about 40
		// s.
		fillAmountRateBurning = totalBurningTime / 100f;
		cookingCoroutine = cookingTimer ();
		StartCoroutine (cookingCoroutine);
	}

	// Update is called once per frame
	void Update () {
		/// Double Tap Event
		if (Input.GetMouseButtonDown (0) && isBurn && isClicked) {
			// The first left press anywhere on screen opens the tap window and records its time.
			if (!tapping) {
				tapping = true;
				LastTap = Time.time;
				StartCoroutine (SingleTap ());
			} else if ((Time.time - LastTap) < tapTime) {
				Debug.Log ("DoubleTap");
				_gameManager.dustBinAnim (transform.position);
				isClicked = false;
				// Count and slot are released together so the selector limit reopens and the slot
				// can be reused.
				_sausageManager.sausageCount--;
				_sausageManager.sausageSlotBool [PositionNum] = false;
				Destroy (gameObject);
				tapping = false;
			}


		}
	}

	IEnumerator SingleTap(){
		yield return new WaitForSeconds (tapTime);
		if (tapping) {
			Debug.Log ("SingleTap");
			tapping = false;
			// With no second press in time, the sausage must be tapped again to re-arm.
			isClicked = false;
		}
	}

	IEnumerator cookingTimer(){
		yield return new WaitForSeconds (0.1f);
		cookingParticles.SetActive (true);
		float t = 0f;

		while (t < 1f) {
			if (GameManagerScript.timerPopupBarRun) {
				// With totalCookingTime 5, t grows by deltaTime/5 in each frame where the flag is
				// set, reaching 1 after about 5 s of running time.
				t += Time.deltaTime * (1f / totalCookingTime);
				fill_Image.fillAmount = t;
			}
			yield return 0;
		}
		fill_Image.fillAmount = 0f;
		fill_Image.sprite = burningBar;
		StopCoroutine (cookingCoroutine);
		cookingParticles.SetActive (false);
		isCooked = true;

		// Uses the stored value itself (1 or 2) as the index, unlike Start's 0 and 1.
		GetComponent<SpriteRenderer> ().sprite = CookedSprties [PlayerPrefs.GetInt(prefKey)];

		//Start Burning  particels and also burning timer
		if (!SelectionScript.burnProoferBool) {
			burningCoroutine = BurningTimer ();
			StartCoroutine (burningCoroutine);
		} else {
			// Under the burn-proofer, isBurn never becomes true and the first child is hidden.
			transform.GetChild (0).gameObject.SetActive (false);
		}
			

	}


	IEnumerator BurningTimer(){
		float value = 0;
		yield return new WaitForSeconds (0f);
		while (value < 1) {
			// The wait continues while the flag is off; only the fill pauses.
			yield return new WaitForSeconds (fillAmountRateBurning);
			if (GameManagerScript.timerPopupBarRun) {
				value += increaseRateBurning;
				fill_Image.fillAmount = value;
			}
		}
		StopCoroutine (burningCoroutine);
		burningParticles.SetActive (true);
		isBurn = true;
		GetComponent<SpriteRenderer> ().sprite = BurningSprites [PlayerPrefs.GetInt (prefKey)];

		// An entry other than -1 for the one-based current level makes burning fail the level.
		if (GameManagerScript.DontBurnFood [GameManagerScript.currentLevel - 1] != -1) {
			_gameManager.BurnFoodLevelFailed (transform.position);
		} 

		Destroy (transform.GetChild (0).gameObject);
	}

	/// <summary>
	/// Cooked sausages go to a bun; burnt or uncooked ones bounce, and burnt ones arm the double tap.
	/// </summary>
	void OnMouseDown(){
		if (!_gameManager.IsPointerOverUIObject()) {
			if (isCheck) {
				if (isCooked && !isBurn) {
					_sausageManager.readyBunCheck (this.gameObject);
				} else {
					// Only burnt sausages arm the double tap; uncooked ones only bounce.
					isClicked = isBurn;
					isCheck = false;
					StartCoroutine (bubbleAnim (this.gameObject));
				}
			}
		}
	}



	IEnumerator bubbleAnim(GameObject obj){

		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, 
			"scale", new Vector3 (1.1f, 1.1f, 1f), 
			"easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.02f, 
			"scale", new Vector3 (1.0f, 1.0f, 1f), 
			"easeType", iTween.EaseType.linear, "ignoretimescale", true));
		// Re-enables taps as the 0.02 s shrink starts.
		isCheck = true;
	}
}
