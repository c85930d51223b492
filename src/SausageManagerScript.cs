using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Owns three sausage grill slots, at the matching points.
/// </summary>
public class SausageManagerScript : MonoBehaviour {

	///manage the burger bun items
	public BunManagerScript _sausageBunManager;
	public Vector3[] points;
	public int sausageCount;
	public GameObject sausagePref;
	public bool[] sausageSlotBool;

	// Use this for initialization
	void Start () {
		
	}


	/// instantiate the selection items and place it rounded the gameObject
	public void sausgeInstantiate(){


		GameObject sausageObj = Instantiate (sausagePref);
		sausageObj.transform.SetParent (transform, false);

		SausageCookedScript sausage = sausageObj.GetComponent<SausageCookedScript> ();

		// When all three slots are full the piece gets no slot and the count is unchanged.
		for (int i = 0; i < 3; i++) {
			if (sausageSlotBool [i] == false) {
				sausageSlotBool [i] = true;
				sausageObj.transform.localPosition = points [i];
				sausage.PositionNum = i;
				sausage.arrayIndex = i;
				sausageCount++;
				break;
			}
		}
	}


	/// Here we are finding the free slots to add the items and after assgning items we mark it false for futher instantiate
	public void readyBunCheck(GameObject obj){
		
		if (_sausageBunManager.AllReadyBunItems.Count > 0) {
			for (int i = 0; i < _sausageBunManager.AllReadyBunItems.Count; i++) {

				if (_sausageBunManager.AllReadyBunItems [i].isPattyExist == false) {
					_sausageBunManager.AllReadyBunItems [i].isPattyExist = true;
					_sausageBunManager.AllReadyBunItems [i].transform.GetChild (2).gameObject.SetActive (true);
					// Recipe 3 marks the bun as holding a sausage.
					_sausageBunManager.AllReadyBunItems [i].recipID = 3;
					int index = obj.GetComponent<SausageCookedScript> ().arrayIndex;
					sausageSlotBool [index] = false;
					sausageCount -= 1;
					Destroy (obj.gameObject);
					break;
				}
			}

		}
	}

	

}
