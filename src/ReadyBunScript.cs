/*
 * Represents one assembled bun: ingredient managers set its recipID and ingredient flags, and a
 * tap either serves it to a customer or arms a trash double tap. Start picks the bottom and top
 * sprites from the PlayerPrefs value under prefKey. Serving or trashing frees its slot in
 * BunManagerScript, lowers bunCount and removes it from AllReadyBunItems. SetItems must therefore
 * have supplied that manager before either happens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ReadyBunScript : MonoBehaviour {

	GameManagerScript _gameManager;
	CustomersManager _customerManager;

	public int recipID;
	public bool isReady;
	public int Index_Num;
	public BunManagerScript _bunManager;

	///Tapping
	public bool tapping;
	public float tapTime = 0.3f;
	public float LastTap;
	public bool isClicked;
	public string prefKey;

	public bool isPattyExist;
	public bool isTomatoExist;
	public bool isCheeseExist;
	public bool isKetchupExist;

	public Sprite[] topBurgerSprite;
	public Sprite[] downBurgerSprite;
	bool isMatch;

	// Use this for initialization
	void Start () {

		_gameManager = FindObjectOfType<GameManagerScript> ();
		_customerManager = FindObjectOfType<CustomersManager> ();


		Debug.Log ("Ready Bun == prefkey == " + prefKey + " bun prefs == " + PlayerPrefs.GetInt (prefKey));

        // Child 0 holds the bottom half and child 1 the top; values 1 and 2 pick element 0 or 1,
        // and other values leave the sprites unchanged.
        if (PlayerPrefs.GetInt(prefKey) == 1)
        {
            transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = downBurgerSprite[0];
            transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = topBurgerSprite[0];


        }
        else if (PlayerPrefs.GetInt(prefKey) == 2)
        {
            transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = downBurgerSprite[1];
            transform.GetChild(1).GetComponent<SpriteRenderer>().sprite = topBurgerSprite[1];

        }
			
	}

	/// assign the previous class
	public void SetItems(BunManagerScript _manager){
		_bunManager = _manager;
	}

	void Update () {
		/// Double Tap for trash
		if (Input.GetMouseButtonDown (0) && isClicked) {
			// Any left press anywhere counts once the bun is armed, not only a press on the bun.
			if (!tapping) {
				tapping = true;
				StartCoroutine (SingleTap ());
			} else if ((Time.time - LastTap) < tapTime) {
				isClicked = false;
				_gameManager.dustBinAnim (transform.position);
				_bunManager.BunSlotBool [Index_Num] = false;
				_bunManager.bunCount -= 1;
				_bunManager.AllReadyBunItems.Remove (this);
				Destroy (this.gameObject);
				tapping = false;
			}
			// Recorded on every press, so the second press is measured from the first: presses at
			// 2.0 s and 2.2 s give 0.2 < 0.3, which trashes the bun.
			LastTap = Time.time;
		}
	}

	IEnumerator SingleTap(){
		yield return new WaitForSeconds (tapTime);
		if (tapping) {
			tapping = false;
			// No second press arrived within tapTime, so the bun must be tapped again to re-arm.
			isClicked = false;
		}
	}

	void OnMouseDown(){

		if (!_gameManager.IsPointerOverUIObject() && !isMatch) {

			/// it checks order matching and remove from the readybunmanager list
			if (_customerManager.OrderMatching (recipID, this.gameObject)) {
				// Blocks further taps during the 0.4 s destroy delay, while the slot, count and
				// list entry are released at once.
				isMatch = true;
				_bunManager.BunSlotBool [Index_Num] = false;
				_bunManager.bunCount -= 1;
				_bunManager.AllReadyBunItems.Remove (this);
				Destroy (this.gameObject, 0.4f);
			} else {
				// No customer's order matched, so the bun bounces and arms the double tap.
				isClicked = true;
				StartCoroutine (bubbleAnim (this.gameObject));
			}
		}

	}


	IEnumerator bubbleAnim(GameObject obj){

		// Captured so the bounce grows by 0.1 and then returns to this scale.
		Vector3 currentScale = obj.transform.localScale;

		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, 
			"scale", new Vector3 (currentScale.x + 0.1f, currentScale.y + 0.1f, 1f), 
			"easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.02f, 
			"scale", new Vector3 (currentScale.x, currentScale.y, 1f), 
			"easeType", iTween.EaseType.linear, "ignoretimescale", true));
	}


}
