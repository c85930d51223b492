/*
 * Acts as the button that puts a new raw piece of meat on the stove through
 * MeatManager.meatInstantiate, with a cooking sound and a bounce. In the tutorial only meatType 1
 * responds, and only at step 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MeatSelection : MonoBehaviour {

	public MeatManager _meatManager;
	[SerializeField]
	private GameManagerScript _gameManager;
	[SerializeField]
	private TutorialScript _tutorialScript;

	public int selectedItem;
	public int meatType;
	SoundController _soundController;

	public string prefKey;

	void Start () {
		_soundController = FindObjectOfType<SoundController> ();
		_gameManager = FindObjectOfType<GameManagerScript> ();
		_tutorialScript = FindObjectOfType<TutorialScript> ();
	}

	#region UserInput
	void OnMouseDown () {
		if (!_gameManager.IsPointerOverUIObject ()) {
			if (PlayerPrefs.GetInt ("TutorialDone") == 0) {
				if (meatType == 1) {
					if (_tutorialScript.tutorialCount == 1) {
						_tutorialScript.ParentDisable ();
						itemAdd ();
					}
				} else if (meatType == 2) {
					if (PlayerPrefs.GetInt ("TutorialDone") == 1) {
						itemAdd ();
					}
				}
			} else {
				itemAdd ();
			}
		}
	}

	public void itemAdd () {
		// Adds a piece only if fewer than 3 are cooking and the prefKey value is at least that
		// count: 0 allows 1 piece, 1 allows 2, and 2 or more allows 3.
		if (_meatManager.meatCount < 3 && PlayerPrefs.GetInt (prefKey) >= _meatManager.meatCount) {
			_soundController.playCookingSound ();
			_meatManager.meatInstantiate (selectedItem);
			StartCoroutine (bubbleAnim (gameObject));
		}
	}
	#endregion
	IEnumerator bubbleAnim(GameObject obj){
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3 (1.1f, 1.1f, 1f), "easeType", iTween.EaseType.linear,"ignoretimescale",true));
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.02f, "scale", new Vector3 (1f, 1f, 1f), "easeType", iTween.EaseType.linear,"ignoretimescale",true));
	}
}
