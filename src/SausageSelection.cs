/*
 * Tapping this selector places a new sausage through SausageManagerScript, plays the cooking sound
 * and bounces the selector, when the grill limit allows it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SausageSelection : MonoBehaviour {

	public SausageManagerScript _sausageManager;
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
		// The stored value limits how many sausages may sit at once: value 0 allows one, value 1
		// passes at counts 0 and 1 for two, and value 2 passes up to count 2 for three; the count
		// check caps it at three.
		if (_sausageManager.sausageCount < 3 && PlayerPrefs.GetInt (prefKey) >= _sausageManager.sausageCount) {
			_soundController.playCookingSound ();
			_sausageManager.sausgeInstantiate ();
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
