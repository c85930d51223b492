/*
 * Clicking this topping, unless the pointer is over UI, asks the pasta manager to add its
 * toppingType and toppingNum.
 */
using UnityEngine;

public class FoodGP1Topping : MonoBehaviour {
	
	public PastaManagerScript _pastaManagerScript;

    public GameManagerScript _gameManager;

	public int toppingType;
	public int toppingNum;
	// Use this for initialization
	void Start () {

	}
	
	void OnMouseDown(){

        if (!_gameManager.IsPointerOverUIObject())
        {
            _pastaManagerScript.addTopping(toppingType, toppingNum);
        }
		}
}
