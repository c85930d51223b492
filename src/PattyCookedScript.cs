/*
 * Runs one patty on the grill from placement to cooked and then burnt. It uses one fill Image
 * first as a cooking bar and then as a burning bar. Start picks the cooking time and raw sprite
 * from the PlayerPrefs value under prefKey and launches cookingTimer, which chains into
 * BurningTimer unless the burn-proofer flag is set. A tap on a cooked, unburnt patty hands it to
 * PattyManagerScript.readyBunCheck; a tap on a burnt one arms a double tap in Update that frees
 * its manager slot and destroys it. Both timers stop advancing while
 * GameManagerScript.timerPopupBarRun is false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PattyCookedScript : MonoBehaviour {

	public PattyManagerScript _pattyManager;
	public GameManagerScript _gameManager;

	public bool isCooked;
	public bool isBurn;
	public float totalCookingTime = 5f;
	public float increaseRateCooking = 0.01f;
	public float fillAmountRateCooking;
	public float totalBurningTime = 20f;
	public float increaseRateBurning = 0.01f;
	public float fillAmountRateBurning;
	public Image fill_Image;
	public Sprite[] BurningSprites;
	public Sprite[] pattySprites;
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
	/// <summary>
	/// Window in seconds for the second tap; SingleTap waits this long before disarming.
	/// </summary>
	public float tapTime = 0.3f;
	public float LastTap;
	public bool isClicked;
	public string prefKey;
	/// <summary>
	/// PattyManagerScript sets this to the same slot as PositionNum; readyBunCheck frees the slot
	/// through this field, while the double-tap trash uses PositionNum.
	/// </summary>
	public int arrayIndex;
	public bool isCheck = true;

	void Start () {

		_pattyManager = GetComponentInParent<PattyManagerScript> ();
		_gameManager = FindObjectOfType<GameManagerScript> ();


		// Stored value 1 gives a 5 s cook with sprite element 0, value 2 a 3 s cook with element
		// 1; any other value keeps the inspector cooking time and the current sprite.
		if (PlayerPrefs.GetInt (prefKey) == 1) {
			totalCookingTime = 5f;
			GetComponent<SpriteRenderer> ().sprite = pattySprites [0];
		} else if (PlayerPrefs.GetInt (prefKey) == 2) {
			totalCookingTime = 3f;
			GetComponent<SpriteRenderer> ().sprite = pattySprites [1];
		}

		fillAmountRateCooking = totalCookingTime / 100f;
		// With the default 20 s, each burning step waits 0.2 s, and 100 steps of 0.01 fill the bar
		// in about 20 s.
		fillAmountRateBurning = totalBurningTime / 100f;
		cookingCoroutine = cookingTimer ();
		StartCoroutine (cookingCoroutine);
	}
	
	// Update is called once per frame
	void Update () {
		/// Double Tap Event
		if (Input.GetMouseButtonDown (0) && isBurn && isClicked) {
			// Any left press anywhere on screen counts here, not only one on this patty; the first
			// press opens the tap window.
			if (!tapping) {
				tapping = true;
				LastTap = Time.time;
				StartCoroutine (SingleTap ());
			} else if ((Time.time - LastTap) < tapTime) {
				Debug.Log ("DoubleTap");
				_gameManager.dustBinAnim (transform.position);
				isClicked = false;
				// The count and slot must be released together so the selector's limit reopens and
				// pattyInstantiate can reuse this slot.
				_pattyManager.pattyCount--;
				_pattyManager.pattySlotBool [PositionNum] = false;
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
			// No second tap came in time, so the patty must be tapped again to re-arm the trash.
			isClicked = false;
		}
	}

	IEnumerator cookingTimer(){
		yield return new WaitForSeconds (0.1f);
		cookingParticles.SetActive (true);
		float t = 0f;

		while (t < 1f) {
			if (GameManagerScript.timerPopupBarRun) {
				// Advances only in frames where the flag is set; with totalCookingTime 3, t gains
				// deltaTime/3 per frame and reaches 1 after about 3 s of running time.
				t += Time.deltaTime * (1f / totalCookingTime);
				fill_Image.fillAmount = t;
			}
			yield return 0;
		}
		fill_Image.fillAmount = 0f;
		// The same Image now restarts from zero as the burning bar.
		fill_Image.sprite = burningBar;
		StopCoroutine (cookingCoroutine);
		cookingParticles.SetActive (false);
		isCooked = true;

		// Indexed by the stored value itself (1 or 2), not by value minus one as in Start.
		GetComponent<SpriteRenderer> ().sprite = CookedSprties [PlayerPrefs.GetInt(prefKey)];

		//Start Burning  particels and also burning timer
		if (!SelectionScript.burnProoferBool) {
			burningCoroutine = BurningTimer ();
			StartCoroutine (burningCoroutine);
		} else {
			// With the burn-proofer, no burn timer starts, isBurn stays false and the first child
			// is hidden.
			transform.GetChild (0).gameObject.SetActive (false);
		}


	}


	IEnumerator BurningTimer(){
		float value = 0;
		yield return new WaitForSeconds (0f);
		while (value < 1) {
			// The wait repeats while the flag is off; only the increment pauses.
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

		// currentLevel is treated as one-based; an entry other than -1 makes a burnt patty fail
		// the level.
		if (GameManagerScript.DontBurnFood [GameManagerScript.currentLevel - 1] != -1) {
			_gameManager.BurnFoodLevelFailed (transform.position);
		} 
		Destroy (transform.GetChild (0).gameObject);
	}


	/// <summary>
	/// isCheck blocks new taps until the bounce finishes; a cooked, unburnt piece moves to a bun,
	/// anything else bounces, and a burnt piece arms the double tap.
	/// </summary>
	void OnMouseDown(){
		if (!_gameManager.IsPointerOverUIObject()) {
			if (isCheck) {
				if (isCooked && !isBurn) {
					_pattyManager.readyBunCheck (this.gameObject);
				} else {
					// Only a burnt patty arms the double tap; an uncooked one just bounces.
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
		// Taps are accepted again once the grow phase ends, as the 0.02 s shrink begins.
		isCheck = true;
	}


}
