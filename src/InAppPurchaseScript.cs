/*
 * Runs the shop popup. Three tab methods switch between the coin, boost and spoon pages. Six buy
 * methods start store purchases through PELDERIXInAppPurchases, and PurchaseSuccessful credits
 * coins or spoons in PlayerPrefs and refreshes the labels. Boosts are paid for with spoons rather
 * than money: each boost method spends spoons and adds three uses, or opens the spoon purchase
 * popup when the balance is short. PlayerPrefs is the shared state, and each label is rewritten
 * from the stored value after a change, so the display follows what was saved.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class InAppPurchaseScript : MonoBehaviour, IGSSInAppPurchases
{
	public Text TotalCoinsText;
	public Text TotalSpoonsText;

	public Text TimerBoostCount;
	public Text CustomerBoostCount;
	public Text BurnProoferBoostCount;
	public Text candyBoostCount;
	public SelectionScript _selectionScript;
	public GameObject coinButton;
	public GameObject boostButton;
	public GameObject spoonButton;
	public GameObject CoinsInApp;
	public GameObject BoostInApp;
	public GameObject SpoonInApp;
	public Image popupImage;
	public Sprite coinSprite;
	public Sprite boostSprite;
	public Sprite spoonSprite;

	public GameObject SpoonPurchasePanel;
	public GameObject SpoonPurchasePopup;

	// Use this for initialization
	void Start ()
	{
		// Fills the spoon and boost labels from PlayerPrefs; a key that was never written reads as
		// 0, so a new player sees zeros.
		TotalSpoonsText.text = PlayerPrefs.GetInt ("totalSpoons").ToString ();
		TimerBoostCount.text = PlayerPrefs.GetInt ("AddTimerBoost").ToString ();
		CustomerBoostCount.text = PlayerPrefs.GetInt ("AddCustomersBoost").ToString ();
		BurnProoferBoostCount.text = PlayerPrefs.GetInt ("AddBurnProofBoost").ToString ();
		candyBoostCount.text = PlayerPrefs.GetInt ("AddCandyBoost").ToString ();
	}

	/// <summary>
	/// Each tab method shows its own page, hides its own tab button and shows the other two, so the
	/// open tab can't be picked again; the popup image takes that tab's sprite.
	/// </summary>
	public void coinBtn ()
	{
		popupImage.sprite = coinSprite;
		coinButton.SetActive (false);
		boostButton.SetActive (true);
		spoonButton.SetActive (true);
		CoinsInApp.SetActive (true);
		BoostInApp.SetActive (false);
		SpoonInApp.SetActive (false);
	}

	public void boostBtn ()
	{
		popupImage.sprite = boostSprite;
		boostButton.SetActive (false);
		coinButton.SetActive (true);
		spoonButton.SetActive (true);
		BoostInApp.SetActive (true);
		CoinsInApp.SetActive (false);
		SpoonInApp.SetActive (false);
	}

	public void spoonBtn ()
	{
		popupImage.sprite = spoonSprite;
		spoonButton.SetActive (false);
		coinButton.SetActive (true);
		boostButton.SetActive (true);
		SpoonInApp.SetActive (true);
		CoinsInApp.SetActive (false);
		BoostInApp.SetActive (false);
	}

	//buyer coins

	public void coin1Clicked ()//1000 coins
	{			
		Debug.Log ("Inapp 1000");
		// No coins are added here; the credit happens in PurchaseSuccessful, which matches on this
		// exact ID string.
		PELDERIXInAppPurchases.PurchaseItem ("com.bravavo.resort.juice.bar.bbq.stand.foodchef.kitchengame.cookingchef.1000coins", this);
	}

	public void coin2Clicked ()// 2500 coins
	{			
		Debug.Log ("Inapp 2500");
		PELDERIXInAppPurchases.PurchaseItem ("com.bravavo.resort.juice.bar.bbq.stand.foodchef.kitchengame.cookingchef.2500coins", this);
	}

	public void coin3Clicked ()// 5000 coins
	{			
		Debug.Log ("Inapp 3000");
		PELDERIXInAppPurchases.PurchaseItem ("com.bravavo.resort.juice.bar.bbq.stand.foodchef.kitchengame.cookingchef.5000coins", this);
	}

	//get spoons 

	public void spoon1Clicked ()
	{
		// This ID must match the spoon branch in PurchaseSuccessful character for character, or a
		// completed purchase falls through every branch and credits nothing.
		PELDERIXInAppPurchases.PurchaseItem ("com.bravavo.resort.juice.bar.bbq.stand.foodchef.kitchengame.cookingchef.50spoons", this);
	}

	public void spoon2Clicked ()
	{
		PELDERIXInAppPurchases.PurchaseItem ("com.bravavo.resort.juice.bar.bbq.stand.foodchef.kitchengame.cookingchef.300spoons", this);
	}

	public void spoon3Clicked ()
	{
		PELDERIXInAppPurchases.PurchaseItem ("com.bravavo.resort.juice.bar.bbq.stand.foodchef.kitchengame.cookingchef.650spoons", this);
	}


	/// <summary>
	/// Matches the SKU against the six product IDs, adds that pack's amount to the stored total,
	/// rewrites the label and closes the shop via _selectionScript; for example, 200 coins plus the
	/// 2500 pack saves 2700. An SKU that matches none of them changes nothing and leaves the popup
	/// open.
	/// </summary>
	public void PurchaseSuccessful (string SKU)
	{
		print ("Successfull Inapp Purchase" + SKU);	
		if (SKU == "com.bravavo.resort.juice.bar.bbq.stand.foodchef.kitchengame.cookingchef.1000coins") {
			int i1 = PlayerPrefs.GetInt ("totalCoins");
			PlayerPrefs.SetInt ("totalCoins", (i1 + 1000));	
			TotalCoinsText.text = PlayerPrefs.GetInt ("totalCoins").ToString ();
			_selectionScript.closeInAppPopup ();
		} else if (SKU == "com.bravavo.resort.juice.bar.bbq.stand.foodchef.kitchengame.cookingchef.2500coins") {
			int i1 = PlayerPrefs.GetInt ("totalCoins");
			PlayerPrefs.SetInt ("totalCoins", (i1 + 2500));	
			TotalCoinsText.text = PlayerPrefs.GetInt ("totalCoins").ToString ();
			_selectionScript.closeInAppPopup ();
		} else if (SKU == "com.bravavo.resort.juice.bar.bbq.stand.foodchef.kitchengame.cookingchef.5000coins") {
			int i1 = PlayerPrefs.GetInt ("totalCoins");
			PlayerPrefs.SetInt ("totalCoins", (i1 + 5000));	
			TotalCoinsText.text = PlayerPrefs.GetInt ("totalCoins").ToString ();
			_selectionScript.closeInAppPopup ();
		} else if (SKU == "com.bravavo.resort.juice.bar.bbq.stand.foodchef.kitchengame.cookingchef.50spoons") {
			int i1 = PlayerPrefs.GetInt ("totalSpoons");
			PlayerPrefs.SetInt ("totalSpoons", i1 + 50);	
			TotalSpoonsText.text = PlayerPrefs.GetInt ("totalSpoons").ToString ();
			_selectionScript.closeInAppPopup ();
		} else if (SKU == "com.bravavo.resort.juice.bar.bbq.stand.foodchef.kitchengame.cookingchef.300spoons") {
			int i1 = PlayerPrefs.GetInt ("totalSpoons");
			PlayerPrefs.SetInt ("totalSpoons", i1 + 300);	
			TotalSpoonsText.text = PlayerPrefs.GetInt ("totalSpoons").ToString ();
			_selectionScript.closeInAppPopup ();
		} else if (SKU == "com.bravavo.resort.juice.bar.bbq.stand.foodchef.kitchengame.cookingchef.650spoons") {
			int i1 = PlayerPrefs.GetInt ("totalSpoons");
			PlayerPrefs.SetInt ("totalSpoons", i1 + 650);	
			TotalSpoonsText.text = PlayerPrefs.GetInt ("totalSpoons").ToString ();
			_selectionScript.closeInAppPopup ();
		} 
	}

	/// <summary>
	/// Only logs; no balance or UI changes, so the popup stays as it was.
	/// </summary>
	public void PurchaseFailed (string sku)
	{
		Debug.Log ("Purchase Cancelled with SKU::" + sku);
	}

	/// <summary>
	/// Costs 100 spoons for 3 timer boosts: with 120 spoons the balance drops to 20 and the count
	/// rises by 3. Below 100 nothing is spent and the spoon purchase popup opens instead.
	/// </summary>
	public void timeBoostPurchasedBtn ()
	{
		if (PlayerPrefs.GetInt ("totalSpoons") >= 100) {
			PlayerPrefs.SetInt ("totalSpoons", (PlayerPrefs.GetInt ("totalSpoons") - 100));
			PlayerPrefs.SetInt ("AddTimerBoost", (PlayerPrefs.GetInt ("AddTimerBoost") + 3));
			TimerBoostCount.text = PlayerPrefs.GetInt ("AddTimerBoost").ToString ();
		} else {
			Debug.Log ("Purchased Spoons");
			SpoonPurchasePopupActive ();
		}

	}

	/// <summary>
	/// Same 100-spoon price and +3 as the timer boost, stored under AddCustomersBoost.
	/// </summary>
	public void customerBoostPurchasedBtn ()
	{
		if (PlayerPrefs.GetInt ("totalSpoons") >= 100) {
			PlayerPrefs.SetInt ("totalSpoons", (PlayerPrefs.GetInt ("totalSpoons") - 100));

			PlayerPrefs.SetInt ("AddCustomersBoost", (PlayerPrefs.GetInt ("AddCustomersBoost") + 3));
			CustomerBoostCount.text = PlayerPrefs.GetInt ("AddCustomersBoost").ToString ();
		} else {
			Debug.Log ("Purchased Spoons");
			SpoonPurchasePopupActive ();
		}
	}

	public void burnProoferBoostPurchasedBtn ()
	{
		if (PlayerPrefs.GetInt ("totalSpoons") >= 50) {
			PlayerPrefs.SetInt ("totalSpoons", (PlayerPrefs.GetInt ("totalSpoons") - 50));

			PlayerPrefs.SetInt ("AddBurnProofBoost", (PlayerPrefs.GetInt ("AddBurnProofBoost") + 3));
			BurnProoferBoostCount.text = PlayerPrefs.GetInt ("AddBurnProofBoost").ToString ();
		} else {
			Debug.Log ("Purchased Spoons");
			SpoonPurchasePopupActive ();
		}
	}

	/// <summary>
	/// 38 spoons for 3 uses; with exactly 38 the check passes and the balance reaches 0, while with
	/// 37 the popup opens.
	/// </summary>
	public void candyBoostPurchasedBtn ()
	{
		if (PlayerPrefs.GetInt ("totalSpoons") >= 38) {
			PlayerPrefs.SetInt ("totalSpoons", (PlayerPrefs.GetInt ("totalSpoons") - 38));
			PlayerPrefs.SetInt ("AddCandyBoost", (PlayerPrefs.GetInt ("AddCandyBoost") + 3));
			candyBoostCount.text = PlayerPrefs.GetInt ("AddCandyBoost").ToString ();
		} else {
			Debug.Log ("Purchased Spoons");
			SpoonPurchasePopupActive ();
		}
	}

	/// <summary>
	/// Turns on the panel first, then grows the popup in with PopupAnimForward.
	/// </summary>
	public void SpoonPurchasePopupActive ()
	{
		SpoonPurchasePanel.SetActive (true);
		StartCoroutine (PopupAnimForward (SpoonPurchasePopup));
	}

	/// <summary>
	/// Starts the shrink and the panel shutdown together; the panel goes off after 0.32 s, while
	/// the popup's reverse animation runs 0.1 + 0.3 = 0.4 s.
	/// </summary>
	public void SpoonPurcahsePopupClose ()
	{
		StartCoroutine (PopupAnimReverse (SpoonPurchasePopup));
		StartCoroutine (delayPanelOff (SpoonPurchasePanel));
	}

	IEnumerator delayPanelOff (GameObject panel)
	{
		yield return new WaitForSeconds (0.32f);
		panel.SetActive (false);
	}

	/// <summary>
	/// Activates the object, overshoots to 1.1 scale over 0.2 s, then settles to 1 over 0.1 s;
	/// ignoretimescale lets the tweens play while Time.timeScale is 0.
	/// </summary>
	IEnumerator PopupAnimForward (GameObject obj)
	{
		obj.SetActive (true);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.2f, "scale", new Vector3 (1.1f, 1.1f, 1.0f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3 (1f, 1f, 1.0f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
	}

	/// <summary>
	/// Bounces up to 1.1 for 0.1 s, shrinks to zero over 0.3 s, then stops the tweens before
	/// deactivating. The popup is left at zero scale, and the next PopupAnimForward grows it from
	/// there.
	/// </summary>
	IEnumerator PopupAnimReverse (GameObject obj)
	{
		
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3 (1.1f, 1.1f, 1.0f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.3f, "scale", new Vector3 (0, 0, 1.0f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds (0.3f);
		iTween.Stop (obj);
		obj.SetActive (false);
	}
}
