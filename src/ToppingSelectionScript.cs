/*
 * Button that adds its topping to the first ready item whose recipe is ToppingType, replacing that
 * recipe with RecipeID; in the tutorial it works only at step 4.
 */
using UnityEngine;

public class ToppingSelectionScript : MonoBehaviour {
	public MeatManager _meatManager;
	public int ToppingType;
	public int RecipeID;
	public TutorialScript _tutorialScript;
	GameManagerScript _gameManager;

	void Start () {
		_gameManager = FindObjectOfType<GameManagerScript> ();
	}

	void OnMouseDown () {
		if (!_gameManager.IsPointerOverUIObject ()) {
			if (PlayerPrefs.GetInt ("TutorialDone") == 0) {
				if (_tutorialScript.tutorialCount == 4) {
					_tutorialScript.ParentDisable ();
					_meatManager.addTopping (ToppingType, RecipeID);
				}
			}
			else
				_meatManager.addTopping (ToppingType, RecipeID);
		}
	}
}
