/*
 * Handles a cooked piece on the ready tray. Clicking it offers its recipe to
 * CustomersManager.OrderMatching, and a match frees its tray slot in MeatManager and destroys it
 * after 0.4 s. Outside the tutorial a mismatch arms the piece, and a double tap caught in Update
 * bins it, freeing the same slot data. MeatManager must call SetItems right after creating it, as
 * _meatManager is not looked up in Start.
 */
using System.Collections;
using UnityEngine;

public class MeatReadyScript : MonoBehaviour {

	[SerializeField]
	public MeatManager _meatManager;
	[SerializeField]
	public GameManagerScript _gameManager;
	[SerializeField]
	private TutorialScript _tutorialScript;

	public int Index_Num;
	public int recipe_item;
	public bool toppingBool;

	private CustomersManager _customerManager;

	public bool tapping;
	public float tapTime = 0.3f;
	public float LastTap;
	public bool isClicked;
	public bool isSteak;
	public bool isFish;
	/// <summary>
	/// Set once the piece has been served, so clicks during the 0.4 s before destruction do
	/// nothing.
	/// </summary>
	bool isMatch;

	void Start () {
		_customerManager = FindObjectOfType<CustomersManager> ();
		_gameManager = FindObjectOfType<GameManagerScript> ();
		_tutorialScript = FindObjectOfType<TutorialScript> ();
	}

	void Update() {
		if (Input.GetMouseButtonDown (0)) {
			if (isClicked) {
				/// DOUBLE TAP
				if (!tapping) {
					tapping = true;
					StartCoroutine (SingleTap ());
				} else if (Time.time - LastTap < tapTime) {
					isClicked = false;
					_gameManager.dustBinAnim (transform.position);
					_meatManager.readyMeatSlotBool [Index_Num] = false;
					_meatManager.readyMeatCount -= 1;
					_meatManager.AllReadyItems.Remove (this);
					Destroy (gameObject);
					tapping = false;
				}
				// Updated after the check on every click while armed, so the next click is timed
				// from this one.
				LastTap = Time.time;
			}
		}
	}
	/// <summary>
	/// When the window ends without a second tap, the piece is disarmed and needs another
	/// mismatched click.
	/// </summary>
	IEnumerator SingleTap () {
		yield return new WaitForSeconds (tapTime);
		if (tapping) {
			Debug.Log ("SingleTap == "+name);
			tapping = false;
			isClicked = false;
		}
	}

	public void SetItems (int recipe_num, MeatManager _manager) {
		_meatManager = _manager;
		recipe_item = recipe_num;
	}

	public void ADDToppingShow () {
		transform.GetChild (1).gameObject.SetActive (true);
	}

	#region UserInput
	void OnMouseDown () {
		if (!_gameManager.IsPointerOverUIObject () && !isMatch) {
			if (PlayerPrefs.GetInt ("TutorialDone") == 0) {
				// In the tutorial serving only works at step 5, and a mismatch does not arm a
				// discard.
				if (_tutorialScript.tutorialCount == 5) {
					_tutorialScript.ParentDisable ();
					if (_customerManager.OrderMatching (recipe_item, gameObject)) {
						isMatch = true;
						_meatManager.readyMeatSlotBool [Index_Num] = false;
						_meatManager.readyMeatCount -= 1;
						_meatManager.AllReadyItems.Remove (this);
						Destroy (gameObject, 0.4f);
					}
				}
			} else {
				if (_customerManager.OrderMatching (recipe_item, gameObject)) {
					isMatch = true;
					_meatManager.readyMeatSlotBool [Index_Num] = false;
					_meatManager.readyMeatCount -= 1;
					_meatManager.AllReadyItems.Remove (this);
					Destroy (gameObject, 0.4f);
				} else {
					isClicked = true;
					StartCoroutine (bubbleAnim (gameObject));
				}
			}
		}
	}
	#endregion
	IEnumerator bubbleAnim(GameObject obj){
		Vector3 currentScale = obj.transform.localScale;
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3 (currentScale.x + 0.1f, currentScale.y + 0.1f, 1f), "easeType", iTween.EaseType.linear,"ignoretimescale",true));
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.02f, "scale", new Vector3 (currentScale.x , currentScale.y , 1f), "easeType", iTween.EaseType.linear,"ignoretimescale",true));
	}
}
