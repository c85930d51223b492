/*
 * Drives one piece of meat on the stove from raw to cooked to burnt and handles clicks on it.
 * Start picks the cooking time from the stove upgrade and starts cookingTimer. That timer fills
 * the bar and swaps in the cooked sprite, then chains into BurningTimer unless the tutorial step
 * or the burn proofer prevents it. A cooked piece is moved to the ready tray through
 * MeatManager.readyMeatInstantiate. A burnt piece is armed by a click in OnMouseDown and thrown
 * away by a double tap caught in Update, with tutorial state gating most of these actions.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MeatCookedScript : MonoBehaviour {

	[SerializeField]
	public MeatManager _meatManager;
	[SerializeField]
	public GameManagerScript _gameManager;
	[SerializeField]
	private TutorialScript _tutorialScript;

	/// <summary>
	/// Seconds of unpaused time needed to fill the cooking bar; Start may lower it to 3 or 2 for
	/// stove upgrades.
	/// </summary>
	public float totalCookingTime = 5f;
	public float increaseRateCooking = 0.01f;
	public bool isCooked;

	public float totalBurningTime = 40f;
	public float increaseRateBurning = 0.01f;
	public bool isBurn;

	public float fillAmountRateCooking;
	/// <summary>
	/// Seconds waited between burn-bar steps in BurningTimer, set in Start to totalBurningTime /
	/// 100; the default 40 gives 0.4 s per step, and 100 steps of 0.01 take about 40 s.
	/// </summary>
	public float fillAmountRateBurning;

	public Image fill_Image;

	public Sprite BurningBarSpr;
	public Sprite Cooked;
	public Sprite Burned;

	IEnumerator cookingCoroutine;
	IEnumerator burningCoroutine;

	public int meatType;
	public int recipe_num;
	public int PositionNum;

	public GameObject cookingParticles;
	public GameObject burningParticles;

	public bool tapping;
	public float tapTime = 0.3f;
	public float LastTap;
	public bool isClicked;

	/// <summary>
	/// PlayerPrefs key whose value limits how many cooked pieces may wait on the ready tray; see
	/// OnMouseDown.
	/// </summary>
	public string prefKey;

	/// <summary>
	/// Cleared while the bounce animation plays or once the piece has been moved, so clicks in that
	/// window are ignored.
	/// </summary>
	[SerializeField]
	public bool isCheck = true;
	public bool isSteak;
	public bool isFish;

	void Start () {
		_meatManager = GetComponentInParent<MeatManager> ();
		_gameManager = FindObjectOfType<GameManagerScript> ();
		_tutorialScript = FindObjectOfType<TutorialScript> ();

		// Steaks Stove
		if (isSteak) {
			// Stove upgrade level 1 shortens cooking to 3 s and level 2 to 2 s; any other value
			// keeps the inspector time.
			if (PlayerPrefs.GetInt ("SteaksStove") == 1) {
				totalCookingTime = 3f;
			} else if (PlayerPrefs.GetInt ("SteaksStove") == 2) {
				totalCookingTime = 2f;
			}
		}
		// fish Stove
		else if (isFish) {
			if (PlayerPrefs.GetInt ("FishStove") == 1) {
				totalCookingTime = 3f;
			} else if (PlayerPrefs.GetInt ("FishStove") == 2) {
				totalCookingTime = 2f;
			}
		}

		fillAmountRateCooking = totalCookingTime / 100f;
		fillAmountRateBurning = totalBurningTime / 100f;

		// The enumerator is kept in a field so cookingTimer can name it in StopCoroutine.
		cookingCoroutine = cookingTimer ();
		StartCoroutine (cookingCoroutine);
	}

	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			if (isBurn) {
				if (isClicked) {
					//DOUBLE TAP
					if (!tapping) {
						tapping = true;
						LastTap = Time.time;
						StartCoroutine (SingleTap ());
					} else {
						if (Time.time - LastTap < tapTime) {
							Debug.Log ("DoubleTap");
							if (PlayerPrefs.GetInt ("TutorialDone") == 0) {
								// During the tutorial a burnt piece can only be discarded at step
								// 9; freeing the slot and lowering meatCount lets a new piece be
								// placed there.
								if (_tutorialScript.tutorialCount == 9) {
									_tutorialScript.ParentDisable ();
									_gameManager.dustBinAnim (transform.position);
									isClicked = false;
									_meatManager.meatCount -= 1;
									_meatManager.meatSlotBool [PositionNum] = false;
									Destroy (gameObject);
								}
							} else {
								_gameManager.dustBinAnim (transform.position);
								isClicked = false;
								_meatManager.meatCount -= 1;
								_meatManager.meatSlotBool [PositionNum] = false;
								Destroy (gameObject);
							}
							tapping = false;
						}
					}
				}
			}
		}
	}

	IEnumerator SingleTap () {
		yield return new WaitForSeconds (tapTime);
		// Outside the tutorial an expired window also disarms the piece, so it must be clicked
		// again before another double tap; in the tutorial it stays armed.
		if (tapping) {
			Debug.Log ("SingleTap");
			tapping = false;
			if (PlayerPrefs.GetInt ("TutorialDone") == 1) {
				isClicked = false;
			}
		}
	}

	IEnumerator cookingTimer () {
		yield return new WaitForSeconds (0.1f);
		cookingParticles.SetActive (true);
		// t only advances while the timer bar may run, so pauses stretch real time; with
		// totalCookingTime 2, t reaches 1 after 2 s of running frames.
		float t = 0.0f;
		while (t < 1f) {
			if (GameManagerScript.timerPopupBarRun) {
				t += Time.deltaTime * (1f / totalCookingTime);
				fill_Image.fillAmount = t;
			}
			yield return 0;
		}
		// The same fill image is reused as the burning bar, so it is emptied and given the burning
		// sprite.
		fill_Image.fillAmount = 0f;
		fill_Image.sprite = BurningBarSpr;
		StopCoroutine (cookingCoroutine);
		cookingParticles.SetActive (false);
		isCooked = true;
		GetComponent <SpriteRenderer>().sprite = Cooked;

		//BURNING TIMER
		if (PlayerPrefs.GetInt ("TutorialDone") == 0) {
			if (_tutorialScript.tutorialCount == 9) {
				
				fillAmountRateBurning = 0.03f;
				burningCoroutine = BurningTimer ();
				StartCoroutine (burningCoroutine);
			} else
				transform.GetChild (0).gameObject.SetActive (false);
		} else if (PlayerPrefs.GetInt ("TutorialDone") == 1) {
			if (SelectionScript.burnProoferBool == false) {	//BurnProofer Not Enabled.
				
				burningCoroutine = BurningTimer ();
				StartCoroutine (burningCoroutine);
			} else {	//BURNPRoofer Enabled.
				transform.GetChild (0).gameObject.SetActive (false);
			}
		}
	}

	IEnumerator BurningTimer () {
		float value = 0f;
		yield return new WaitForSeconds (0f);
		// Each step waits fillAmountRateBurning seconds and adds increaseRateBurning only while
		// the bar may run, so paused steps pass time but add nothing.
		while (value < 1f) {
			yield return new WaitForSeconds (fillAmountRateBurning);
			if (GameManagerScript.timerPopupBarRun) {
				value += increaseRateBurning;
				fill_Image.fillAmount = value;
			}
		}
		StopCoroutine (burningCoroutine);
		burningParticles.SetActive (true);
		isBurn = true;
		GetComponent <SpriteRenderer> ().sprite = Burned;
		// As with patties, sausages and sauce, a burnt piece fails a level whose DontBurnFood
		// entry is not -1.
		if (GameManagerScript.DontBurnFood [GameManagerScript.currentLevel - 1] != -1) {
			_gameManager.BurnFoodLevelFailed (transform.position);
		}

		// At tutorial step 9 the burn popup appears and the piece is armed at once, so the player
		// can double tap without clicking it first.
		if (PlayerPrefs.GetInt ("TutorialDone") == 0) {
			if (_tutorialScript.tutorialCount == 9) {
				_tutorialScript.burnPopupEnable ();
				isClicked = true;
			}
		}
		// Child 0 is destroyed once burning ends, as it is only hidden in the branches where no
		// burning runs.
		Destroy (transform.GetChild (0).gameObject);
	}
	#region UserInput
	void OnMouseDown () {
		if (!_gameManager.IsPointerOverUIObject ()) {
			if (isCheck) {
				if (PlayerPrefs.GetInt ("TutorialDone") == 0) {
					// COOKING STATE
					if (isCooked && !isBurn) {
						// In the tutorial a cooked piece can only be moved at step 3.
						if (_tutorialScript.tutorialCount == 3) {
							// limit order
							if (_meatManager.readyMeatCount < 3 && PlayerPrefs.GetInt (prefKey) >= _meatManager.readyMeatCount) {
								isCheck = false;
								_tutorialScript.ParentDisable ();
								_meatManager.readyMeatInstantiate (meatType, PositionNum, recipe_num);
								Destroy (gameObject);
							}
						}
					} 
					// BURNING STATE
					else if (isBurn) {
						if (_tutorialScript.tutorialCount == 9) {
							isClicked = true;
						}
					}
				} else {
					// COOKING STAGE
					if (isCooked && !isBurn) {
						// limit order
						if (_meatManager.readyMeatCount < 3 && PlayerPrefs.GetInt (prefKey) >= _meatManager.readyMeatCount) {
							isCheck = false;
							// readyMeatInstantiate frees this stove slot and lowers meatCount
							// itself, so this object only needs to be destroyed.
							_meatManager.readyMeatInstantiate (meatType, PositionNum, recipe_num);
							Destroy (gameObject);
						}
					} 
					// BURNING STAGE
					else {
						// A click on a raw piece only bounces it; on a burnt piece it also arms
						// the double tap handled in Update.
						isClicked = isBurn;
						isCheck = false;
						StartCoroutine (bubbleAnim (gameObject));
					}
				}
			}
		}
	}
	#endregion
	/// <summary>
	/// Scales to 1.1 over 0.1 s and back to 1 over 0.02 s, ignoring time scale, then lets clicks
	/// through again.
	/// </summary>
	IEnumerator bubbleAnim (GameObject obj) {
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3 (1.1f, 1.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.02f, "scale", new Vector3 (1f, 1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		isCheck = true;
	}
}
