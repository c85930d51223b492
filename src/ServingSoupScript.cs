/*
 * Serves a finished bowl of soup: a click offers SoupRecipeNum to CustomersManager.OrderMatching,
 * and on a match the bowl is hidden and the pot may cook again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ServingSoupScript : MonoBehaviour {
	public SoupSelection _soupSelection;
	public CustomersManager _customerManager;
	public int SoupRecipeNum;
	public bool servingSoupBool = true;
	public GameObject soupAnim;
	GameManagerScript _gameManager;

	void Start () {
		_gameManager = FindObjectOfType<GameManagerScript> ();
	}

	void OnMouseDown () {
		if (!_gameManager.IsPointerOverUIObject ()) {
			if (servingSoupBool) {
				if (_customerManager.OrderMatching (SoupRecipeNum, soupAnim.gameObject)) {
					servingSoupBool = false;
					StartCoroutine("resetPositionAnim");
					_soupSelection.isCookingSoup = true;
					GetComponent<SpriteRenderer> ().enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// Waits 0.25 s, stops and hides soupAnim, puts it back where it was, and restores the bowl;
	/// servingSoupBool blocks repeat serves until then.
	/// </summary>
	IEnumerator resetPositionAnim () {
		Vector3 currentPosition = soupAnim.transform.localPosition;
		yield return new WaitForSeconds (0.25f);
		iTween.Stop (soupAnim);
		soupAnim.SetActive (false);
		soupAnim.transform.localPosition = currentPosition;
		servingSoupBool = true;
		GetComponent<SpriteRenderer> ().enabled = true;
		gameObject.SetActive (false);
	}
}
