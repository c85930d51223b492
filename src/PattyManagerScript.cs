using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Owns three grill slots; pattySlotBool and points must hold at least three entries.
/// </summary>
public class PattyManagerScript : MonoBehaviour {


	///manage the burger bun items
	public BunManagerScript _pattyBunManager;
	public Vector3[] points;
	public int pattyCount;
	public GameObject pattyPref;
	public bool[] pattySlotBool;


	void Start () {
		
	}

	/// instantiate the selection items and place it rounded the gameObject
	public void pattyInstantiate(){


		// If all three slots are taken, the new piece stays at the prefab position without a slot
		// and the count does not rise.
		GameObject pattyObj = Instantiate (pattyPref);
		pattyObj.transform.SetParent (transform, false);

		PattyCookedScript patty = pattyObj.GetComponent<PattyCookedScript> ();

		for (int i = 0; i < 3; i++) {
			if (pattySlotBool [i] == false) {
				pattySlotBool [i] = true;
				pattyObj.transform.localPosition = points [i];
				patty.PositionNum = i;
				patty.arrayIndex = i;
				pattyCount++;
				break;
			}
		}
	}


	/// Here we are finding the free slots to add the items and after assgning items we mark it false for futher instantiate
	public void readyBunCheck(GameObject obj){
		
		if (_pattyBunManager.AllReadyBunItems.Count > 0) {
			
			for (int i = 0; i < _pattyBunManager.AllReadyBunItems.Count; i++) {
				if (_pattyBunManager.AllReadyBunItems [i].isPattyExist == false) {
					_pattyBunManager.AllReadyBunItems [i].isPattyExist = true;
					_pattyBunManager.AllReadyBunItems[i].transform.GetChild (2).gameObject.SetActive (true);
					// Recipe 1 marks the bun as a patty burger for order matching.
					_pattyBunManager.AllReadyBunItems [i].recipID = 1;
					int index = obj.GetComponent<PattyCookedScript> ().arrayIndex;
					pattySlotBool [index] = false;
					pattyCount -= 1;
					Destroy (obj.gameObject);
					break;
				}
			}

		}
	}


}
