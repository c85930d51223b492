/*
 * Keeps the slot tables for meat on the stove and on the ready tray and creates the pieces that
 * fill them. meatInstantiate places a raw piece in the first free stove slot. readyMeatInstantiate
 * frees a stove slot and places the cooked version in the first free tray slot, recording it in
 * AllReadyItems so addTopping can find it. MeatCookedScript and MeatReadyScript also lower these
 * counters and slot flags directly when pieces are discarded or served.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MeatManager : MonoBehaviour {

	public Vector3[] points;
	public Vector3[] readyItemsPoints;
	public GameObject[] meatPrefab;
	public GameObject[] readyMeatPrefab;
	public GameObject readyMeatItemsParent;

	public int meatCount;
	public int readyMeatCount;

	public int totalSlots;
	public bool[] meatSlotBool;
	public bool[] readyMeatSlotBool;
	public List<MeatReadyScript> AllReadyItems = new List<MeatReadyScript>();

	void Start () {
	}

	public void meatInstantiate (int itemNum) {
		// itemNum is 1-based. If every slot is taken, the piece is still created but gets no slot,
		// position or count.
		GameObject meatObj = Instantiate(meatPrefab[itemNum - 1]);
		meatObj.transform.SetParent(transform, false);	// (obj, false) instead of (obj.transform, true) to avoid scale issues due to multiple scenes.
		MeatCookedScript meat = meatObj.GetComponent<MeatCookedScript>();
		for(int i = 0; i < totalSlots; i++){
			if(meatSlotBool[i] == false){
				meatSlotBool[i] = true;
				meatObj.transform.localPosition = points[i];
				meat.PositionNum = i;
				meatCount++;
				break;
			}
		}
	}

	public void readyMeatInstantiate (int itemNum, int pos_index, int recipe_Num) {
		meatCount -= 1;
		meatSlotBool [pos_index] = false;

		GameObject meatObj = Instantiate(readyMeatPrefab[itemNum-1]);
		meatObj.transform.SetParent(readyMeatItemsParent.transform, false);	// (obj, false) instead of (obj.transform, true) to avoid scale issues due to multiple scenes.
		MeatReadyScript meat = meatObj.GetComponent<MeatReadyScript>();
		meat.SetItems (recipe_Num, this);
		AllReadyItems.Add (meat); 
		// This loop also runs to totalSlots, so readyMeatSlotBool and readyItemsPoints need at
		// least that many entries.
		for(int i = 0; i < totalSlots; i++){
			if(readyMeatSlotBool[i] == false){
				readyMeatSlotBool[i] = true;
				meatObj.transform.localPosition = readyItemsPoints[i];
				meat.Index_Num = i;
				readyMeatCount++;
				// Each further tray item is drawn smaller: the first at 0.9, the second 0.8, the
				// third 0.7.
				meatObj.transform.localScale = Vector3.one * (1 - ( 0.1f * readyMeatCount));
				StartCoroutine (bubbleAnim (meatObj.gameObject));
				break;
			}
		}
	}

	public void addTopping (int Topping_type, int recipeId) {
		// Only the first untopped item whose recipe equals Topping_type is changed, taking
		// recipeId as its new recipe.
		for (int i = 0; i < AllReadyItems.Count; i++) {
			if (AllReadyItems [i].toppingBool == false) {
				if (AllReadyItems [i].recipe_item == Topping_type) {
					StartCoroutine (bubbleAnim (AllReadyItems [i].gameObject));
					AllReadyItems [i].recipe_item = recipeId;
					AllReadyItems [i].ADDToppingShow ();
					break;
				}
			}
		}
	}
	#region Animation
	/// <summary>
	/// The bounce is relative to the scale at the start, so shrunk tray items return to their own
	/// size.
	/// </summary>
	IEnumerator bubbleAnim (GameObject obj) {
		Vector3 currentScale = obj.transform.localScale;
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3 (currentScale.x + 0.1f, currentScale.y + 0.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.02f, "scale", new Vector3 (currentScale.x, currentScale.y, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
	}
	#endregion
}
