/*
 * Drives the in-level top bar and every gameplay popup. Start reads the current level's entries
 * from GameManagerScript's static tables, decides which goals appear and seeds the game manager's
 * counters; gameplay code then calls the set methods to refresh them. Popups open with a
 * grow-then-settle scale tween and close with a bounce-then-shrink tween, usually paired with
 * delayPanelOff to hide the backing panel. Pause, end-of-level and scene-leaving handlers share
 * the static PauseGameplay, stopCustomerTime and timerPopupBarRun flags with the game manager,
 * while boost counts and spoons live in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

public class UIControllerScript : MonoBehaviour {

	public Text TopBarCoinsText;
	public Text TopBarCoinsTotalText;
	public Text TopBarCustomersText;
	public Text TopBarTimerText;
	public Text TopBarServeDishesText;
	public Text TotalTopBarServeDishes;
	public Text TopBarLikesCustomersText;
	public Text TotalTopBarLikesCustomers;
	public Text TopBarCandyText;

	public GameObject TopBarCoinsObject;
	public GameObject TopBarCustomersObject;
	public GameObject TopBarTimerObject;
	public GameObject TopBarServeDishesObject;
	public GameObject TopBarLikesCustomersObject;
	public GameObject TopBarDontLoseIcon;
	public GameObject TopBarDontThrowFood;
	public GameObject TopBarDontBurn;
	public GameObject TopBarCandy;

	public GameObject TransBG;
	public GameObject levelCompletePopup,levelFailedPopup;
	public GameObject pausePopup;
	
	GameManagerScript _gameManager;
	SoundController _soundController;
	
	public Text customerCountTextCompletePop;
	public Text TipsTextCompletePop;
	public Text coinsEarnedCompletePop;

	public Text customerCountTextFailPop;
	public Text TipsTextFailPop;
	public Text coinsEarnedFailPop;

	public Text TimerCountShow,CustomersCountShow;

	public GameObject OutOfCustomersPanel;
	public GameObject OutOfCustomersPopup;
	
	public GameObject OutOfTimerPanel;
	public GameObject OutOfTimerPopup;

	public GameObject OutOfCandyPanel;
	public GameObject OutOfCandyPopup;
	public Text candyCountShow;

	public GameObject CustomersInAppPanel;
	public GameObject CustomersInAppPopup;
	
	public GameObject TimerInAppPanel;
	public GameObject TimerInAppPopup;

	public GameObject CandyInAppPanel;
	public GameObject CandyInAppPopup;

	public GameObject burnProoferLock;
	public GameObject burnProofer;
	public Text burnProoferCountText;

	public GameObject BoostUnLockPanel;
	public GameObject BoostUnLockPopup;
	public Text BoostUnlockText;

	public Text AvailableSpoonsCustomers,AvailableSpoonsTimer,AvailableSpoonsCandy,AvailableSpoonsBurnProofer;

	public GameObject BurnProofPurchasePanel;
	public GameObject BurnProofPurchasePopup;

	public GameObject BurnSpoonInAppPanel;
	public GameObject BurnSpoonInAppPopup;

	public GameObject loadingScreen;

	public GameObject par1, par2, par3;
	// Use this for initialization

	void Start () {

		_soundController = FindObjectOfType<SoundController>();
		// Both lookups happen in Start, so handlers that use these references must run after this
		// object has started.
		_gameManager = FindObjectOfType<GameManagerScript>();

		// CandyUnlock stays 0 until a level of 35 or higher is started; once stored, the candy
		// counter appears on every later level, whatever its number.
		if(PlayerPrefs.GetInt("CandyUnlock")==0 ){
			
			if (GameManagerScript.currentLevel >= 35) {

				PlayerPrefs.SetInt ("CandyUnlock", 1);
				TopBarCandy.SetActive (true);
				TopBarCandyText.text = PlayerPrefs.GetInt ("AddCandyBoost").ToString ();

			}

		}
		else{
		
			TopBarCandy.SetActive (true);
			TopBarCandyText.text = PlayerPrefs.GetInt("AddCandyBoost").ToString();
			
		}

		// Each per-level table is indexed by currentLevel - 1, so level 1 reads index 0. A value
		// of -1 means the level has no such goal and its top-bar element stays hidden.
		if (GameManagerScript.Target_Coins [GameManagerScript.currentLevel - 1] != -1) {

			TopBarCoinsObject.SetActive (true);
			TopBarCoinsTotalText.text = "/ " + GameManagerScript.Target_Coins [GameManagerScript.currentLevel - 1].ToString();
		
		}


		if (GameManagerScript.Total_Customers[GameManagerScript.currentLevel - 1] != -1) {
            
			TopBarCustomersObject.SetActive (true);
			// customersCount is counted down by setCustomersServe, while LeaveCustomersCount
			// starts from the same limit.
			_gameManager.customersCount = GameManagerScript.Total_Customers [GameManagerScript.currentLevel-1] ;
			TopBarCustomersText.text = _gameManager.customersCount.ToString ();
			_gameManager.LeaveCustomersCount = _gameManager.customersCount;

		}

		if (GameManagerScript.Total_Time[GameManagerScript.currentLevel - 1] != -1) {
		
			TopBarTimerObject.SetActive (true);
			_gameManager.timerCountInSec = GameManagerScript.Total_Time[GameManagerScript.currentLevel - 1] ;
			TopBarTimerText.text = _gameManager.timerCountInSec.ToString ();

		}


		if (GameManagerScript.Target_ServeDishes [GameManagerScript.currentLevel - 1] != -1) {
		
			TopBarServeDishesObject.SetActive (true);
			_gameManager.ServeDishesCount = GameManagerScript.Target_ServeDishes [GameManagerScript.currentLevel - 1];
			TotalTopBarServeDishes.text = "/ " + _gameManager.ServeDishesCount.ToString ();
			// The goal appears on two labels: the current progress from serveDishesInLevels and "/
			// " followed by the target, such as 0 and "/ 12".
			TopBarServeDishesText.text = _gameManager.serveDishesInLevels.ToString ();
			
		}

		if (GameManagerScript.Target_LikesCustomers [GameManagerScript.currentLevel - 1] != -1) {
		
			TopBarLikesCustomersObject.SetActive (true);
			_gameManager.LikesCustomersCount = GameManagerScript.Target_LikesCustomers [GameManagerScript.currentLevel - 1];
			TotalTopBarLikesCustomers.text = "/ " + _gameManager.LikesCustomersCount.ToString ();
			// Same two-label layout as served dishes: likes gained so far beside "/ " and the
			// target.
			TopBarLikesCustomersText.text = _gameManager.LikesCustomersInLevels.ToString ();
		}

		if (GameManagerScript.DontLoseCustomers [GameManagerScript.currentLevel - 1] != -1) {
		
			TopBarDontLoseIcon.SetActive (true);
		
		}

		if (GameManagerScript.DontThrowFood [GameManagerScript.currentLevel - 1] != -1) {

			TopBarDontThrowFood.SetActive (true);

		}

		if (GameManagerScript.DontBurnFood [GameManagerScript.currentLevel - 1] != -1) {

			TopBarDontBurn.SetActive (true);

		}

	}
	
	public void setCoinsEarned(int coins){

		TopBarCoinsText.text = coins.ToString ();
		
	}

	public void setServeDishesText(int DishesCount){
		
		TopBarServeDishesText.text = DishesCount.ToString();
		
	}

	public void setLikesCustomersText(int Likes_customer){
		
		TopBarLikesCustomersText.text = Likes_customer.ToString();
		
	}

	/// <summary>
	/// Only decrements and redraws; whether the count may go below zero is left to the caller.
	/// </summary>
	public void setCustomersServe(){

		_gameManager.customersCount--;
		TopBarCustomersText.text = _gameManager.customersCount.ToString ();
	}

	/// <summary>
	/// Opens the level-complete popup: it freezes gameplay through the shared flags, awards spoons
	/// by level band, fills in the results, then shows an ad half a second later.
	/// </summary>
	public void levelDonePopup()
	{

		_soundController.PopupOpenSound ();

		GameManagerScript.PauseGameplay = true;
		GameManagerScript.stopCustomerTime = true;
		GameManagerScript.timerPopupBarRun = false;
		
		// Spoon reward by band: levels 1 to 10 give 1, 11 to 20 give 2, 21 to 30 give 3, and
		// higher levels give none. For example, finishing level 15 adds 2 to totalSpoons.
		if (GameManagerScript.currentLevel >= 1 && GameManagerScript.currentLevel < 11)
		{
			PlayerPrefs.SetInt ("totalSpoons", PlayerPrefs.GetInt ("totalSpoons") + 1);
		}
		else if (GameManagerScript.currentLevel > 10 && GameManagerScript.currentLevel<21) {

			PlayerPrefs.SetInt ("totalSpoons", PlayerPrefs.GetInt ("totalSpoons") + 2);
		
		}
		else if (GameManagerScript.currentLevel > 20 && GameManagerScript.currentLevel<31) {
			
			PlayerPrefs.SetInt ("totalSpoons", PlayerPrefs.GetInt ("totalSpoons") + 3);
			
		}

		customerCountTextCompletePop.text = _gameManager.customerHandle.ToString ();
		coinsEarnedCompletePop.text = _gameManager.CoinsWithOutTip.ToString ();
		TipsTextCompletePop.text = _gameManager.CoinTips.ToString ();

		StartCoroutine (PopupAnimForward(levelCompletePopup));

		StartCoroutine (delayAddCall());

	}

	/// <summary>
	/// Mirrors levelDonePopup for a failed level but awards no spoons and calls the fail ad
	/// instead.
	/// </summary>
	public void levelFailPopup()
	{

		_soundController.PopupOpenSound ();

		GameManagerScript.PauseGameplay = true;
		GameManagerScript.stopCustomerTime = true;
		GameManagerScript.timerPopupBarRun = false;
		
		customerCountTextFailPop.text = _gameManager.customerHandle.ToString ();
		coinsEarnedFailPop.text = _gameManager.CoinsWithOutTip.ToString ();
		TipsTextFailPop.text = _gameManager.CoinTips.ToString ();
		
		StartCoroutine (PopupAnimForward(levelFailedPopup));

		StartCoroutine (delayFailAddCall());

	}

	public void OutOfCustomersPopupOpen()
	{
		_soundController.PopupOpenSound ();

		// Refreshes the saved customer-boost count and spoon labels before the popup is shown, so
		// they match PlayerPrefs.
		CustomersCountShow.text = PlayerPrefs.GetInt ("AddCustomersBoost").ToString();
		setAvailableTexts ();

		GameManagerScript.PauseGameplay = true;
		OutOfCustomersPanel.SetActive (true);
		StartCoroutine (PopupAnimForwardPanel(OutOfCustomersPopup));
	}
	
	public void CloseOutOfCustomersPopup()
	{

		// Redraws the boost count on close, since it may have changed while the popup was open.
		CustomersCountShow.text = PlayerPrefs.GetInt ("AddCustomersBoost").ToString();
	
		StartCoroutine (PopupAnimReversePanel(OutOfCustomersPopup));
		StartCoroutine (delayPanelOff(OutOfCustomersPanel));
		
	}

	/// <summary>
	/// Closing with the close button instead of using a boost ends the level: the popup shrinks,
	/// and after 0.52 seconds the fail popup opens.
	/// </summary>
	public void closeBtnCustomersPopup()
	{

		StartCoroutine (PopupAnimReversePanel(OutOfCustomersPopup));
		StartCoroutine (delayPanelOff(OutOfCustomersPanel));
		StartCoroutine (closeOutPopupDelay());
	}

	public void OutOfTimerPopupOpen()
	{
		_soundController.PopupOpenSound ();

		TimerCountShow.text = PlayerPrefs.GetInt ("AddTimerBoost").ToString();
		setAvailableTexts ();

		GameManagerScript.PauseGameplay = true;
		OutOfTimerPanel.SetActive (true);
		StartCoroutine (PopupAnimForwardPanel(OutOfTimerPopup));
	}
	
	public void CloseOutOfOutOfTimerPopup()
	{
		
		TimerCountShow.text = PlayerPrefs.GetInt ("AddTimerBoost").ToString();
		
		StartCoroutine (PopupAnimReversePanel(OutOfTimerPopup));
		StartCoroutine (delayPanelOff(OutOfTimerPanel));
		
	}
	
	/// <summary>
	/// Timer counterpart of closeBtnCustomersPopup: declining ends the level with the fail popup
	/// after 0.52 seconds.
	/// </summary>
	public void closeBtnTimerPopup()
	{

		StartCoroutine (PopupAnimReversePanel(OutOfTimerPopup));
		StartCoroutine (delayPanelOff(OutOfTimerPanel));
		StartCoroutine (closeOutPopupDelay());
	}

	IEnumerator closeOutPopupDelay(){

		// 0.52 seconds is longer than the 0.4-second close tween, so the fail popup opens only
		// after the out-of-time or out-of-customers popup has shrunk away.
		yield return new WaitForSeconds(0.52f);
		levelFailPopup ();

	}

	/// <summary>
	/// Unlike the customer and timer popups, this one leaves PauseGameplay as it is.
	/// </summary>
	public void OutOfCandyPopupOpen()
	{
		
		setAvailableTexts ();

		candyCountShow.text = PlayerPrefs.GetInt ("AddCandyBoost").ToString();

		OutOfCandyPanel.SetActive (true);
		StartCoroutine (PopupAnimForwardPanel(OutOfCandyPopup));
	}
	
	public void OutOfCandyPopupClose()
	{

		StartCoroutine (PopupAnimReversePanel(OutOfCandyPopup));
		StartCoroutine (delayPanelOff(OutOfCandyPanel));

	}
	
	public void purchaseCustomersInAppPopupOpen()
	{
		
		CustomersInAppPanel.SetActive (true);
		StartCoroutine (PopupAnimForwardPanel(CustomersInAppPopup));
	}
	
	public void purchaseCustomersInAppPopupClose()
	{
		
		StartCoroutine (PopupAnimReversePanel(CustomersInAppPopup));
		StartCoroutine (delayPanelOff(CustomersInAppPanel));

	}
	
	public void purchaseTimerInAppPopupOpen()
	{
		
		TimerInAppPanel.SetActive (true);
		StartCoroutine (PopupAnimForwardPanel(TimerInAppPopup));

	}
	
	public void purchaseTimerInAppPopupClose()
	{
		
		StartCoroutine (PopupAnimReversePanel(TimerInAppPopup));
		StartCoroutine (delayPanelOff(TimerInAppPanel));

	}

	public void purchaseCandyInAppPopupOpen()
	{
		
		CandyInAppPanel.SetActive (true);
		StartCoroutine (PopupAnimForwardPanel(CandyInAppPopup));
	}
	
	public void purchaseCandyInAppPopupClose()
	{
		
		StartCoroutine (PopupAnimReversePanel(CandyInAppPopup));
		StartCoroutine (delayPanelOff(CandyInAppPanel));

	}

	/// <summary>
	/// The panel is switched off at 0.32 seconds, while the paired PopupAnimReversePanel is still
	/// shrinking the popup until 0.4 seconds.
	/// </summary>
	IEnumerator delayPanelOff(GameObject panel){

		yield return new WaitForSeconds(0.32f);

		panel.SetActive (false);

	}

	/// <summary>
	/// Plays the open sound itself, so callers that also call PopupOpenSound play it twice. The
	/// tween grows to 1.1 over 0.2 seconds and then settles to 1 over 0.1 seconds.
	/// </summary>
	IEnumerator PopupAnimForwardPanel(GameObject obj){

		_soundController.PopupOpenSound ();

		obj.SetActive (true);
		
		// ignoretimescale lets the tweens run even at Time.timeScale 0, but the WaitForSeconds
		// between them still counts scaled time.
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.2f, "scale", new Vector3 (1.1f, 1.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3 (1f, 1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		
	}
	
	/// <summary>
	/// Bounces to 1.1 over 0.1 seconds, shrinks to 0 over 0.3 seconds, then stops any tween left on
	/// the object and hides it.
	/// </summary>
	IEnumerator PopupAnimReversePanel(GameObject obj){

		_soundController.PlayButtonTap1Sound ();
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3 (1.1f, 1.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.3f, "scale", new Vector3 (0f, 0f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds (0.3f);
		iTween.Stop (obj);
		obj.SetActive (false);
		
	}

	IEnumerator delayAddCall(){

		yield return new WaitForSeconds(0.5f);
		
		AdsController._adsController.SHOW_UNITY();
		
	}

	IEnumerator delayFailAddCall(){
		
		yield return new WaitForSeconds(0.5f);
		
		AdsController._adsController.ON_FAIL();
		
	}


	/// <summary>
	/// Pauses through the shared flags and marks the pause and exit handlers as busy. If the burn
	/// proofer is unlocked, it swaps its lock for the button, then shows either the empty marker
	/// (child 2) or the remaining count.
	/// </summary>
	public void PausePopupOpen()
	{

		Pause.pauseClicked = true;
		Exit.stopExitPopUp = true;

		GameManagerScript.PauseGameplay = true;
		GameManagerScript.stopCustomerTime = true;
		GameManagerScript.timerPopupBarRun = false;

		if (PlayerPrefs.GetInt ("BurnProofUnlock") == 1) {

			burnProoferLock.SetActive (false);
			burnProofer.SetActive (true);

			if (PlayerPrefs.GetInt ("AddBurnProofBoost") == 0) {

				burnProofer.transform.GetChild (2).gameObject.SetActive (true);

			}else{
			
				burnProoferCountText.text = PlayerPrefs.GetInt ("AddBurnProofBoost").ToString ();
			}

		}
	
		_soundController.PopupOpenSound ();
		StartCoroutine (PopupAnimForward (pausePopup));
		StartCoroutine (delayPauseADD());
		
	}

	IEnumerator delayPauseADD(){
		
		// The pause ad waits 2 seconds of scaled time after the pause popup opens.
		yield return new WaitForSeconds(2f);
		
		AdsController._adsController.SHOW_ADD_PAUSE();
		
	}

	/// <summary>
	/// unlockNum 31 shows "Coming Soon"; any other value names the level to finish, e.g. 12 gives
	/// "Complete Level 12 to unlock".
	/// </summary>
	public void BoostUnLockPopupActive(int unlockNum)
	{
	
		BoostUnLockPanel.SetActive (true);

		if (unlockNum == 31) {

			BoostUnlockText.text = "Coming Soon";
			
		} else {
		
			BoostUnlockText.text = "Complete Level " + unlockNum + " to unlock";

		}

		BoostUnLockPanel.SetActive (true);
		StartCoroutine (PopupAnimForwardPanel(BoostUnLockPopup));

	}

	public void BoostLockPopupClose()
	{
		
		StartCoroutine (PopupAnimReversePanel(BoostUnLockPopup));
		StartCoroutine (delayPanelOff(BoostUnLockPanel));
		
	}

	/// <summary>
	/// All four boost purchase popups show the same shared totalSpoons balance.
	/// </summary>
	public void setAvailableTexts(){

		AvailableSpoonsCustomers.text = PlayerPrefs.GetInt ("totalSpoons").ToString ();
		AvailableSpoonsTimer.text = PlayerPrefs.GetInt ("totalSpoons").ToString ();
		AvailableSpoonsCandy.text = PlayerPrefs.GetInt ("totalSpoons").ToString ();
		AvailableSpoonsBurnProofer.text = PlayerPrefs.GetInt ("totalSpoons").ToString ();
	}

	/// <summary>
	/// With no burn-proof boosts left it opens the purchase popup. Otherwise the first tap turns
	/// burn proofing on, swaps the button from child 0 to child 1 and spends one boost. Further
	/// taps while it is on spend nothing, until nextSceneLoad clears burnProoferBool.
	/// </summary>
	public void burnProoferClick(){
	
		if (PlayerPrefs.GetInt ("AddBurnProofBoost") == 0) {

			setAvailableTexts ();
			purchaseBurnProofPopupOpen ();

		} else {
		
			if (SelectionScript.burnProoferBool == false) {

				SelectionScript.burnProoferBool = true;
				burnProofer.transform.GetChild (0).gameObject.SetActive (false);
				burnProofer.transform.GetChild (1).gameObject.SetActive (true);

				PlayerPrefs.SetInt ("AddBurnProofBoost", PlayerPrefs.GetInt ("AddBurnProofBoost") - 1);
				burnProoferCountText.text=PlayerPrefs.GetInt ("AddBurnProofBoost").ToString ();
			}
		}
	
	}
	
	IEnumerator delayPauseTimer(){
		
		yield return new WaitForSeconds(0.31f);
		
	}
	
	/// <summary>
	/// Restores normal time and resumes the shared gameplay flags before the popup shrinks, so
	/// gameplay resumes during the close animation.
	/// </summary>
	public void ClosePausePopup()
	{
		
		Time.timeScale = 1f;
		GameManagerScript.PauseGameplay = false;
		GameManagerScript.stopCustomerTime = false;
		GameManagerScript.timerPopupBarRun = true;
		_soundController.PlayButtonTap1Sound();
		StartCoroutine (PopupAnimReverse(pausePopup));
		
	}

	public void purchaseBurnProofPopupOpen()
	{
		
		BurnProofPurchasePanel.SetActive (true);
		StartCoroutine (PopupAnimForwardPanel(BurnProofPurchasePopup));

	}

	public void purchaseBurnProofPopupClose()
	{
		
		StartCoroutine (PopupAnimReversePanel(BurnProofPurchasePopup));
		StartCoroutine (delayPanelOff(BurnProofPurchasePanel));
		
	}

	public void purchaseBurnProofInAppPopupOpen()
	{
		
		BurnSpoonInAppPanel.SetActive (true);
		StartCoroutine (PopupAnimForwardPanel(BurnSpoonInAppPopup));

	}

	public void purchaseBurnProofInAppPopupClose()
	{
		
		StartCoroutine (PopupAnimReversePanel(BurnSpoonInAppPopup));
		StartCoroutine (delayPanelOff(BurnSpoonInAppPanel));

	}


	IEnumerator PopupAnimForward(GameObject obj){

		TransBG.SetActive (true);
		obj.SetActive (true);
		
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.2f, "scale", new Vector3 (1.1f, 1.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds (0.2f);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3 (1f, 1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		
	}
	
	/// <summary>
	/// Like PopupAnimReversePanel but with a 0.25-second shrink, a 0.26-second wait, and it also
	/// hides the dimming background that PopupAnimForward showed.
	/// </summary>
	IEnumerator PopupAnimReverse(GameObject obj){
		
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3 (1.1f, 1.1f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds (0.1f);
		iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.25f, "scale", new Vector3 (0f, 0f, 1f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
		yield return new WaitForSeconds (0.26f);
		iTween.Stop (obj);
		obj.SetActive (false);
		TransBG.SetActive (false);
		
	}

	/// <summary>
	/// Restores time scale and resets the shared flags and level coins, then reloads the current
	/// scene. PauseGameplay is left true, so the reloaded scene begins paused until something
	/// clears it.
	/// </summary>
	public void retryButton() 
		
	{
		Time.timeScale = 1f;
		_soundController.PlayButtonTap2Sound();
		
		GameManagerScript.PauseGameplay = true;
		GameManagerScript.stopCustomerTime = false;
		GameManagerScript.timerPopupBarRun = true;
		GameManagerScript.coinsInLevels = 0;
		Application.LoadLevel (Application.loadedLevel);
	}
	
	/// <summary>
	/// Same path as nextTapButton, except it also sets Exit.stopAtLoading before showing the
	/// loading screen.
	/// </summary>
	public void homeButton() 

	{

		Exit.stopAtLoading = true;
		par1.SetActive (false);
		par2.SetActive (false);
		par3.SetActive (false);

		Time.timeScale = 1f;
		
		_soundController.PlayButtonTap2Sound();

		loadingScreen.SetActive (true);
		StartCoroutine (nextSceneLoad ());
		
	}

	public void nextTapButton() 
		
	{
		Time.timeScale = 1f;
		par1.SetActive (false);
		par2.SetActive (false);
		par3.SetActive (false);
		_soundController.PlayButtonTap2Sound();

		loadingScreen.SetActive (true);
		StartCoroutine (nextSceneLoad ());
		
	}

	/// <summary>
	/// Resets the shared statics for the selection scene, including burn proofing, waits 2 seconds
	/// behind the loading screen, then loads SelectionScene asynchronously. It polls once per frame
	/// and ends the Flurry session once the load reports done.
	/// </summary>
	IEnumerator nextSceneLoad(){

		SelectionScript.startFromGameplay = true;
		GameManagerScript.PauseGameplay = true;
		GameManagerScript.coinsInLevels = 0;
		GameManagerScript.stopCustomerTime = false;
		GameManagerScript.timerPopupBarRun = true;
		SelectionScript.burnProoferBool = false;
		yield return new WaitForSeconds(2f);
		AsyncOperation async = Application.LoadLevelAsync("SelectionScene");

		while (!async.isDone)
		{
		
			yield return null;
		
		}

		FlurryAnalyticsCheck.EndSessionFlurry();
	
	}

	/// <summary>
	/// Only requests the rewarded ad; nothing in this class grants a reward.
	/// </summary>
	public void rewardedButton() 
		
	{
       
		AdsController._adsController.SHOW_REWARDED_UNITY();
		
	}
}
