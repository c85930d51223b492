/*
 * Makes a ready bread item servable by click: outside UI it is offered to
 * CustomersManager.OrderMatching under JuiceRecipeNum, and on a match it clears its ready flag and
 * runs resetPositionAnim.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class GarlicBreadGPScript : MonoBehaviour {
	public bool shakeReadyForServe;


	
	private GameManagerScript _gameManager;
	public CustomersManager _customerManager;
	public GarlicBreadManagerScript _garlicManager;

	public int JuiceRecipeNum;
	public GameObject juiceAnim;
	public GameObject BreadAndOvenLight;
	// Use this for initialization
	void Start () {
		_gameManager = FindObjectOfType<GameManagerScript> ();
	}
	
	void OnMouseDown() {
		if (!_gameManager.IsPointerOverUIObject ()) {
			if (shakeReadyForServe) {
				if (_customerManager.OrderMatching (JuiceRecipeNum, juiceAnim.gameObject)) {

					StartCoroutine ("resetPositionAnim");
					shakeReadyForServe = false;
				}

			}
		}

			}

    /// <summary>
    /// Hides the item, lowers ShakesCount and restarts filling. After 0.25 s it stops the flying
    /// copy's tween, hides the copy and puts it back at the position recorded here. Deactivating
    /// this object comes last because that ends the coroutine.
    /// </summary>
    IEnumerator resetPositionAnim(){
        BreadAndOvenLight.SetActive(false);
        Vector3 currentPosition = juiceAnim.transform.localPosition;
		GetComponent<SpriteRenderer> ().enabled = false;
		_garlicManager.ShakesCount -= 1;
		_garlicManager.StartShakesFilling ();
        yield return new WaitForSeconds(0.25f);
        iTween.Stop(juiceAnim);
		juiceAnim.SetActive(false);
		juiceAnim.transform.localPosition = currentPosition;
		GetComponent<SpriteRenderer> ().enabled = true;
		gameObject.SetActive(false);
	}
}
