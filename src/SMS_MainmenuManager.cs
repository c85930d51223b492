/*
 * Drives the main menu. On start it calls FlurryAnalyticsCheck.StartFlurry, pulses the play
 * button, hides the remove-ads button once ads are removed, shows a one-time timer popup and
 * starts menu music. The button methods share btnGO, which must be set before ButtonClickAnimE
 * starts because the coroutine reads it. Play stops the pulse, shows the loading screen and an ad,
 * then loads the selection scene asynchronously; rate and more-games open their pages one second
 * later. Remove-ads is a store purchase whose success sets AdsController.NO_ADS.
 */
using UnityEngine;
using System.Collections;

public class SMS_MainmenuManager : MonoBehaviour, IGSSInAppPurchases
{
	private SoundController _soundController;
	public GameObject playBtnGO;
	public GameObject moreGameBtnGO;
	public GameObject rateUsBtnGO;
	public GameObject removeAdGO;
	public GameObject TimerPanel;
	public GameObject TimerPopup;
	private GameObject btnGO;
	public GameObject loadingScreen;
	/// <summary>
	/// Cleared by PlayButtonMethod so the PopAnimE loop ends at its next check.
	/// </summary>
	bool isAnim = true;

	void Start ()
	{
		FlurryAnalyticsCheck.StartFlurry (Application.loadedLevelName);
		FlurryAnalyticsCheck.StartFlurry ("GameplayTime");
		_soundController = FindObjectOfType<SoundController> ();
		// Started by name so that StopCoroutine("PopAnimE") in PlayButtonMethod can stop it.
		StartCoroutine ("PopAnimE");
		if (PlayerPrefs.GetInt (AdsController.NO_ADS) == 1) {
			removeAdGO.SetActive (false);
		}
		// The timer popup shows only while both OkPress and ShowADD are still 0; OkPress() stores
		// 1, so it is not shown again on later visits.
		if (PlayerPrefs.GetInt ("OkPress") == 0 && PlayerPrefs.GetInt ("ShowADD") == 0) {
			TimerPanel.SetActive (true);
			StartCoroutine (PopupAnimForward (TimerPopup));
		}
		AdsController._adsController.MAIN_MENU ();
		if (_soundController != null) {
			_soundController.PlayBgMusic ();
		}
	}

	IEnumerator PopupAnimForward (GameObject obj)
	{
		obj.SetActive (true);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.2f, "scale", new Vector3 (1.1f, 1.1f, 1.0f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3 (1f, 1f, 1.0f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
	}

	IEnumerator PopupAnimReverse (GameObject obj)
	{
		
		_soundController.PlayButtonTap1Sound ();
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3 (1.1f, 1.1f, 1.0f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.3f, "scale", new Vector3 (0, 0, 1.0f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds (0.3f);
		iTween.Stop (obj);
		obj.SetActive (false);
	}

	IEnumerator delayPanelOff (GameObject panel)
	{
		yield return new WaitForSeconds (0.32f);
		panel.SetActive (false);
	}

	public void OkPress ()
	{
		PlayerPrefs.SetInt ("OkPress", 1);
		StartCoroutine (PopupAnimReverse (TimerPopup));
		StartCoroutine (delayPanelOff (TimerPanel));
	}

	public void PlayButtonMethod ()
	{
		Exit.stopAtLoading = true;
		btnGO = playBtnGO;
		isAnim = false;
		// The pulse can be stopped partway through, so the scale is set back to one before the
		// click animation.
		StopCoroutine ("PopAnimE");
		playBtnGO.transform.localScale = Vector3.one;
		
		StartCoroutine (ButtonClickAnimE ());
		StartCoroutine (PlayE ());
		loadingScreen.SetActive (true);
		if (_soundController != null) {
			_soundController.PlayButtonTap1Sound ();
		}
	}

	public void RateUsButtonMethod ()
	{
		btnGO = rateUsBtnGO;
		StartCoroutine (ButtonClickAnimE ());
		// Delayed by one second through Invoke, so the click animation and tap sound play before
		// the page opens; the string must match the RateUs method name.
		Invoke ("RateUs", 1);
		_soundController.PlayButtonTap2Sound ();
	}

	public void MoreGamesButtonMethod ()
	{
		btnGO = moreGameBtnGO;
		StartCoroutine (ButtonClickAnimE ());
		Invoke ("MoreGames", 1);
		if (_soundController != null) {
			_soundController.PlayButtonTap2Sound ();
		}
	}

	public void PrivacyClicked ()
	{
		_soundController.PlayButtonTap2Sound ();
		StartCoroutine ("PrivacyClickedDelay");
	}

	/// <summary>
	/// Waits 0.3 s after the tap sound before opening the privacy page.
	/// </summary>
	IEnumerator PrivacyClickedDelay ()
	{
		yield return new WaitForSeconds (0.3f);
		Application.OpenURL ("http://www.kidsgamestudio.example/privacy.html");
	}

	/// <summary>
	/// Waits 2 s, then each round pulses the play button twice, to 1.3 and back at about 0.13 s per
	/// step, and rests 2 s; a cleared isAnim ends the loop at the next round.
	/// </summary>
	IEnumerator PopAnimE ()
	{
		yield return new WaitForSeconds (1);
		yield return new WaitForSeconds (1);
		while (isAnim) {
			iTween.ScaleTo (playBtnGO.gameObject, iTween.Hash ("scale", new Vector3 (1.3f, 1.3f, 1.3f), "time", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.13f);	
      
			iTween.ScaleTo (playBtnGO.gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.13f);	
      
			iTween.ScaleTo (playBtnGO.gameObject, iTween.Hash ("scale", new Vector3 (1.3f, 1.3f, 1.3f), "time", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (0.13f);	
      
			iTween.ScaleTo (playBtnGO.gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear));
			yield return new WaitForSeconds (2);	
		}
	}

	IEnumerator ButtonClickAnimE ()
	{
		iTween.ScaleTo (btnGO.gameObject, iTween.Hash ("scale", new Vector3 (1.3f, 1.3f, 1.3f), "time", 0.15f, "islocal", true));
		yield return new WaitForSeconds (0.14f);	
    
		iTween.ScaleTo (btnGO.gameObject, iTween.Hash ("scale", new Vector3 (1f, 1f, 1f), "time", 0.15f, "islocal", true));
	}


	/// <summary>
	/// Waits 1 s, shows the ad, waits another 1 s, then yields each frame until SelectionScene
	/// finishes loading before ending the analytics session.
	/// </summary>
	IEnumerator PlayE ()
	{
		yield return new WaitForSeconds (1f);	
		AdsController._adsController.SHOW_CHARTBOOST ();
		yield return new WaitForSeconds (1f);
		
		AsyncOperation async = Application.LoadLevelAsync ("SelectionScene");
		while (!async.isDone) {
			yield return null;	
		}	

		FlurryAnalyticsCheck.EndSessionFlurry ();
	}
	//Button Tap Methods::
  
	void MoreGames ()
	{
		Application.OpenURL (
			"https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
	}

	void RateUs ()
	{

		Application.OpenURL (
			AdNetworkID_Android.RateApp_URL);
	}

	//RemoveAds
	public void RemoveAds ()
	{
		PELDERIXInAppPurchases.PurchaseItem ("com.bravavo.resort.juice.bar.bbq.stand.foodchef.kitchengame.cookingchef.remove", this);
	}
	//In App methods
	public void PurchaseSuccessful (string SKU)
	{
		// Only the remove-ads ID has an effect: it stores NO_ADS = 1, which Start also checks to
		// keep the button hidden on later loads.
		print ("Successfull Inapp Purchase" + SKU);	
		if (SKU == "com.bravavo.resort.juice.bar.bbq.stand.foodchef.kitchengame.cookingchef.remove") {
			PlayerPrefs.SetInt (AdsController.NO_ADS, 1);
			removeAdGO.SetActive (false);
		} 

	}

	public void PurchaseFailed (string sku)
	{
		Debug.Log ("Purchase Cancelled with SKU::" + sku);
	}

}
