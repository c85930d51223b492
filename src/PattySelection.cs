/*
 * Tapping this selector places a new patty through PattyManagerScript, plays the cooking sound and
 * bounces the selector, when the grill limit allows it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PattySelection : MonoBehaviour {

	public PattyManagerScript _pattyManager;
	GameManagerScript _gameManager;
	SoundController _soundController;
	public string prefKey;
	// Use this for initialization
	void Start () {
		_soundController = FindObjectOfType<SoundController> ();
		_gameManager = FindObjectOfType<GameManagerScript> ();
	}


	void OnMouseDown(){

		if (!_gameManager.IsPointerOverUIObject()) {
			itemAdd ();
		}
	}

	public void itemAdd(){
		// The stored value caps how many patties may sit at once: value 1 passes at counts 0 and
		// 1, allowing two; value 2 passes at 0, 1 and 2, allowing three; the count check never
		// allows more than three.
		if (_pattyManager.pattyCount < 3 && PlayerPrefs.GetInt (prefKey) >= _pattyManager.pattyCount) {
			_soundController.playCookingSound ();
			_pattyManager.pattyInstantiate ();
			StartCoroutine (bubbleAnim (this.gameObject));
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
	}
}
