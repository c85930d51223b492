/*
 * Drives one upgradeable shop entry with three saved tiers stored under PrefKey: 0 and 1 can be
 * bought, and 2 means fully bought. Start shows either the lock or the unlock view, reads the tier
 * into coinsIndex and fills the price and stat texts. PurchasingPopupActive opens the purchase
 * panel or a lock message through the shared SelectionScript. ItemsPurchased spends totalCoins,
 * advances the tier and refreshes the same texts. coinsIndex is the shared state that every price
 * and stat lookup indexes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ItemsPurchasedScript : MonoBehaviour
{

	public SelectionScript _selectionScript;

	public bool timeExist ;

	/// <summary>
	/// Indexed by tier, so index 0 is the first upgrade's price and index 1 the second; the stat
	/// arrays below use the same indexing.
	/// </summary>
	public int[] PurchasingCoinsArray = {500,550};

	public Text currentCoinsText;
	public Text upgradeCoinsText;
	public Text currentTimerText;
	public Text upgradeTimerText;

	public string PrefKey;

	public Sprite ItemsSprite;
	public GameObject NeededCoins;
	public GameObject FullPurcahsed;
	public GameObject ItemPanel;
	public GameObject upgradeButton;
	public GameObject moreCoinsText;
	public GameObject findButton;
	public Image itemObject;
	private int coinsIndex;

	public int[] currentCoinsGot = {2,4};
	public int[] upgradeCoinsGot = {4,6};
	public int[] currentTimerGot = {13,10};
	public int[] upgradeTimerGot = {10,7};

	public bool coinExist = true;

	public int unlockAtLevel;

	public GameObject unlockItems, lockItems;
	public Text LockText;
	public string LockPrefKey;
	// Use this for initialization   
	void Start ()
	{
		// LockPrefKey is only read in this class; once it is nonzero the item counts as unlocked
		// whatever the level.
		if (PlayerPrefs.GetInt (LockPrefKey) == 0) {
			if (GameManagerScript.currentLevel >= unlockAtLevel) {
				unlockItems.SetActive (true);
			} else {
				lockItems.SetActive (true);
			}
		} else {
			unlockItems.SetActive (true);

		}
		coinsIndex = PlayerPrefs.GetInt (PrefKey);
		if (coinsIndex == 0) {
			NeededCoins.GetComponent<Text> ().text = PurchasingCoinsArray [coinsIndex] + "";
			if (coinExist) {
				currentCoinsText.text = currentCoinsGot [coinsIndex] + "";
				upgradeCoinsText.text = upgradeCoinsGot [coinsIndex] + "";
			}
			if (timeExist) {
				currentTimerText.text = currentTimerGot [coinsIndex] + "";
				upgradeTimerText.text = upgradeTimerGot [coinsIndex] + "";
			}
		} 
		else if(coinsIndex == 1){
			NeededCoins.GetComponent<Text> ().text = PurchasingCoinsArray [coinsIndex] + "";
			itemObject.sprite = ItemsSprite;
			if (coinExist) {
				currentCoinsText.text = currentCoinsGot [coinsIndex] + "";
				upgradeCoinsText.text = upgradeCoinsGot [coinsIndex] + "";
			}
			if (timeExist) {
				currentTimerText.text = currentTimerGot [coinsIndex] + "";
				upgradeTimerText.text = upgradeTimerGot [coinsIndex] + "";
			}
		}
		else if(coinsIndex == 2){
			// At tier 2 the entry's Button stops taking clicks and the price is replaced by the
			// fully purchased marker.
			GetComponent <Button>().interactable = false;
			itemObject.sprite = ItemsSprite;
			NeededCoins.SetActive (false);
			FullPurcahsed.SetActive (true);
		}
	
	}
	void unlockItemMethod(){
		ItemPanel.SetActive (true);
		int currentValue = PlayerPrefs.GetInt ("totalCoins");
		// Decides which button the panel offers. For example, with a price of 500 and 320 saved
		// coins it shows the find button and the text Need 180 more coins.
		if (currentValue >= PurchasingCoinsArray [coinsIndex]) {
			upgradeButton.SetActive (true);
			findButton.SetActive (false);
			moreCoinsText.SetActive (false);
		} else {
			upgradeButton.SetActive (false);
			findButton.SetActive (true);
			moreCoinsText.SetActive (true);
			moreCoinsText.GetComponent<Text> ().text = "Need " + (PurchasingCoinsArray [coinsIndex] - currentValue) + " more coins";
		}
		_selectionScript.purchasePopup ();
	}
	public void PurchasingPopupActive(){
		if (PlayerPrefs.GetInt (LockPrefKey) == 0) {
			Debug.Log ("key lock == " + PlayerPrefs.GetInt (LockPrefKey) + "unlock value == " + unlockAtLevel);
			if (GameManagerScript.currentLevel >= unlockAtLevel) {
				unlockItemMethod ();

			}
			else{
				// The message names the level before unlockAtLevel, so unlockAtLevel 7 gives
				// Complete Level 6 to unlock.
				LockText.text = "Complete Level "+(unlockAtLevel-1)+" to unlock";
				_selectionScript.LockPopupActive ();
			}
		} else {
			unlockItemMethod ();

		}

	
	}
	public void FindButton(){
		_selectionScript.purchasePopupClose ();
		// ItemPanel is hidden after 0.3 s and the store is closed after 0.35 s, so the panel is
		// gone before closeStoreFromFind runs.
		StartCoroutine (delayItemOff());
		StartCoroutine (delayFindButton ());

	}
	IEnumerator delayFindButton(){
		yield return new WaitForSeconds (0.35f);
		_selectionScript.closeStoreFromFind ();
	}
	public void PurchasingPopupDeActive(){
	_selectionScript.purchasePopupClose ();	
		StartCoroutine (delayItemOff());
	}
	IEnumerator delayItemOff(){
		yield return new WaitForSeconds (0.3f);
		ItemPanel.SetActive (false);
	}
	public void ItemsPurchased(){
		int currentValue = PlayerPrefs.GetInt ("totalCoins");
		// The balance is checked again here rather than trusting the button shown, and the price
		// is deducted and saved before the tier changes. Example: 600 coins at tier 0 leaves 100,
		// saves tier 1 and shows the next price, 550, with the default array.
		if (currentValue >= PurchasingCoinsArray [coinsIndex]) {		
			PlayerPrefs.SetInt ("totalCoins", currentValue - PurchasingCoinsArray [coinsIndex ]);
			_selectionScript.setTotalCoins ();
			PurchasingPopupDeActive ();
			if (coinsIndex < 2) {
				if (coinsIndex == 0) {
					// coinsIndex is advanced before the texts are written, so they show the next
					// tier's price and stats.
					coinsIndex++;
					NeededCoins.GetComponent<Text> ().text = PurchasingCoinsArray [coinsIndex] + "";
					itemObject.sprite = ItemsSprite;
					PlayerPrefs.SetInt (PrefKey, coinsIndex);
					if (coinExist) {
						currentCoinsText.text = currentCoinsGot [coinsIndex] + "";
						upgradeCoinsText.text = upgradeCoinsGot [coinsIndex] + "";
					}
					if (timeExist) {
						currentTimerText.text = currentTimerGot [coinsIndex] + "";
						upgradeTimerText.text = upgradeTimerGot [coinsIndex] + "";
					}
				}
				else if (coinsIndex == 1) {
					coinsIndex++;
					PlayerPrefs.SetInt (PrefKey, coinsIndex);
					NeededCoins.SetActive (false);
					FullPurcahsed.SetActive (true);
					GetComponent <Button>().interactable = false;
				}

			}
		}
	}
}
