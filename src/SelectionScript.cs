/*
 * Runs the level-selection screen. On start it restores unlock and star progress from PlayerPrefs,
 * enables the matching level and category buttons, and loops a helicopter flight in the
 * background. Picking a category sets GameManagerScript.categoryNum, and the scroll, purchased,
 * store and scene-load choices all read it, so a category must be chosen before those buttons do
 * anything. Choosing a level fills the goal popup from GameManagerScript's per-level arrays, and
 * closing it resets every goal widget and boost slot once the close animation has played. All
 * popups share PopupAnimForward, PopupAnimReverse and delayPanelOff, and the delayed cleanup
 * coroutines are timed to fit those animations.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class SelectionScript : MonoBehaviour
{
    /// <summary>
    /// Picks the store tab before the in-app popup opens: InAppPopup selects the coin tab and
    /// burnProoferClick then switches to the boost tab.
    /// </summary>
    public InAppPurchaseScript _inappPurcahseScript;

	public GameObject helicopter;
	public GameObject taskPopup;
    public GameObject taskPanel;
	public GameObject storePopup;
    public GameObject storePopup2;
    public GameObject storePopup3;
    public GameObject storePanel;
    
	public Text TasklevelText;
	public Text TaskGoalCoinsText;
    public Text TaskCustomersText;
    public Text TaskTimersText;
    public Text TaskServeDishesText;
    public Text TaskLikesCustomersText;

    public Text TaskCoinsInText;
    public Text TaskServeDishesInText;
    public Text TaskLikesCustomersInText;

    public GameObject TaskCoinsObject;
    public GameObject TaskCustomersObject;
    public GameObject TaskTimerObject;
    public GameObject TaskServeDishesObject;
    public GameObject TaskLikesCustomersObject;

    public GameObject TaskDontLoseIcon;
    public GameObject TaskDontThrowFood;
    public GameObject TaskDontBurnFood;

	public Text totalCoins;
    /// <summary>
    /// Start reads entries 0 to 89, so this array needs at least 90 buttons. Each button's first
    /// children are its star icons, and one child is shown per earned star.
    /// </summary>
    public GameObject[] LevelsButtons;

    public GameObject CategoryButton2;
    public GameObject Arrow2;
    public GameObject CategoryButton3;
    public GameObject Arrow3;

	private SoundController _soundController;

    /// <summary>
    /// Static, so it survives scene loads. Start only reads it and clears it, and only on the path
    /// that shows the rate popup.
    /// </summary>
    public static bool startFromGameplay;


	public GameObject levelselectionPopup;
	public GameObject levelPanel;
        public GameObject Categroy1, Categroy2, Categroy3;
        public GameObject scrollParent1;
        public GameObject scrollParent2;
        public GameObject scrollParent3;
	public GameObject levelInAppPopup;
	public GameObject InappPanel;

       /// <summary>
       /// Static flag that is true while one burn-proof charge is taken out of the saved count for
       /// the coming level. burnProoferClick toggles it, and offTargetText clears it and puts the
       /// charge back.
       /// </summary>
       public static bool burnProoferBool;
       public GameObject burnProoferLock;
       public GameObject burnProofer;
       public GameObject PriceDoublerLock;
       public GameObject PriceDoubler;
       public GameObject InstaCookLock;
       public GameObject InstaCook;
       public Text burnProoferCountText;	
       
       public GameObject purchasedPanel1;
    public GameObject purchasedPanel2;
    public GameObject purchasedPanel3;
	public GameObject purchsedPopup;
    public GameObject purchsedPopup2;
    public GameObject purchsedPopup3;

    public GameObject LockPanel;
	public GameObject LockPopup;

	public GameObject BoostUnLockPanel;
    public GameObject BoostUnLockPopup;
    public Text BoostUnlockText;

    public GameObject loadingScreen;


    /// <summary>
    /// Static flag raised before a rewarded ad is requested; nothing in this class lowers it.
    /// </summary>
    public static bool selectionStoreReward;

    public GameObject RatePanel;
    public GameObject RatePopup;

    private void Start ()
	{
		_soundController = FindObjectOfType<SoundController>();

        // GetInt returns 0 for a missing key, so the first launch saves GameManagerScript's
        // default arrays. Every later launch replaces those statics with the saved arrays instead.
        if (PlayerPrefs.GetInt("FirstTimeRun") == 0)
        {
            PlayerPrefs.SetInt("FirstTimeRun", 1);
            PlayerPrefsX.SetIntArray("UnlockLevelsPrefArray", GameManagerScript.UnlockLevelsArray);
            PlayerPrefsX.SetIntArray("StarsArray", GameManagerScript.StarsArray);
        }
        else
        {
            GameManagerScript.UnlockLevelsArray = PlayerPrefsX.GetIntArray("UnlockLevelsPrefArray");
            GameManagerScript.StarsArray = PlayerPrefsX.GetIntArray("StarsArray");

            // The rate popup is offered only if the player has not chosen to rate (RateNowButton
            // stores 1), the current level is a multiple of 3, and the scene was entered from
            // gameplay. For example, returning after level 6 offers it but returning after level 7
            // does not. The flag is cleared so the same return cannot offer it twice.
            if (PlayerPrefs.GetInt("RatePopupActive") == 0)
            {

                if (GameManagerScript.currentLevel % 3 == 0)
                {
                    if (startFromGameplay)
                    {
                        startFromGameplay = false;

                        RatePanelActive();
                    }
                }
            }
        }

                

        // Level n is stored at index n - 1, so these checks look at levels 30 and 60. Unlocking
        // either one enables the second or third category button and its arrow.
        if (GameManagerScript.UnlockLevelsArray[29] == 1)
        {
            CategoryButton2.GetComponent<Button>().interactable = true;
            Arrow2.SetActive(true);
        }
        if (GameManagerScript.UnlockLevelsArray[59] == 1)
        {
            CategoryButton3.GetComponent<Button>().interactable = true;
            Arrow3.SetActive(true);
        }
        

        // Loops over levels 1 to 90. A button stays non-interactable unless its level is unlocked,
        // and a star count of 2 activates children 0 and 1 of that button.
        for (int i = 0; i < 90; i++)
        {
            if (GameManagerScript.UnlockLevelsArray[i] == 1)
            {
                LevelsButtons[i].GetComponent<Button>().interactable = true;
            }

            if (GameManagerScript.StarsArray[i] != 0)
            {
                for (int j = 0; j < GameManagerScript.StarsArray[i]; j++)
                {
                    LevelsButtons[i].transform.GetChild(j).gameObject.SetActive(true);
                }
            }
        }


        // This coroutine has no exit, so it runs for as long as this component is active.
        StartCoroutine(helicopterAnim());


        setTotalCoins();
    }


	public void setTotalCoins()
	{
        totalCoins.text = (PlayerPrefs.GetInt("totalCoins")).ToString();
	}

	/// <summary>
	/// After a 2 s delay, it resets the helicopter to the top-right position and moves it in a
	/// straight line to the bottom-left in 8 s. It then waits 10 to 13 s before the next flight, so
	/// each flight finishes before the next reset.
	/// </summary>
	IEnumerator helicopterAnim()
	{
        yield return new WaitForSeconds(2);
        while (true)
		{
            helicopter.transform.localPosition = new Vector3(1044,676);
			Hashtable tweentab = new Hashtable ();
            tweentab.Add("time", 8.0f);
            tweentab.Add("position", new Vector3(-1099, -712, 0));
            tweentab.Add("easeType", iTween.EaseType.linear);
            tweentab.Add("islocal", true);
            iTween.MoveTo(helicopter.gameObject, tweentab); 
            float randomtime = UnityEngine.Random.Range(10f,13f);
            yield return new WaitForSeconds(randomtime);
		}
    }


    /// <summary>
    /// A categoryType outside 1 to 3 leaves categoryNum unchanged and shows no category, but the
    /// level panel and popup still open.
    /// </summary>
    public void levelSelectPopup(int categoryType)
	{
        if (categoryType == 1)
        {
            GameManagerScript.categoryNum = 1;
            Categroy1.SetActive(true);
        }
        else if (categoryType == 2)
        {
            GameManagerScript.categoryNum = 2;
            Categroy2.SetActive(true);
        }
        else if (categoryType == 3)
        {
            GameManagerScript.categoryNum = 3;
            Categroy3.SetActive(true);
        }

        levelPanel.SetActive(true);
        StartCoroutine(PopupAnimForward(levelselectionPopup));
        StartCoroutine(delayScrollRectOn());
    }
	/// <summary>
	/// Enables the chosen category's ScrollRect 0.4 s after opening, which is after the 0.3 s open
	/// animation (0.2 s grow plus 0.1 s settle) has finished.
	/// </summary>
	IEnumerator delayScrollRectOn()
    {
        yield return new WaitForSeconds(0.4f);

        if (GameManagerScript.categoryNum == 1)
        {
            scrollParent1.GetComponent<ScrollRect>().enabled = true;
        }
        else if (GameManagerScript.categoryNum == 2)
        {
            scrollParent2.GetComponent<ScrollRect>().enabled = true;
        }
        else if (GameManagerScript.categoryNum == 3)
        {
            scrollParent3.GetComponent<ScrollRect>().enabled = true;
        }
    }


    /// <summary>
    /// Starts three coroutines together. The popup shrinks over 0.4 s, while the panel and the
    /// category roots are hidden 0.32 s in.
    /// </summary>
    public void closeSelectPopup()
	{
		StartCoroutine(PopupAnimReverse(levelselectionPopup));
		StartCoroutine(delayPanelOff(levelPanel));
		StartCoroutine(categroyOff());
    }

    /// <summary>
    /// Hides all three category roots, so whichever one was shown is cleared no matter what
    /// categoryNum holds now.
    /// </summary>
    IEnumerator categroyOff()
    {
        yield return new WaitForSeconds(0.32f);
        Categroy1.SetActive(false);
        Categroy2.SetActive(false);
        Categroy3.SetActive(false);
    }


    /// <summary>
    /// Selects the coin tab before showing the popup; callers that need another tab switch to it
    /// after this returns.
    /// </summary>
    public void  InAppPopup()
    {
        
		_inappPurcahseScript.coinBtn();
		InappPanel.SetActive(true);
		StartCoroutine(PopupAnimForward(levelInAppPopup));
    }
	public void closeInAppPopup()
	{
		StartCoroutine(PopupAnimReverse(levelInAppPopup));
		StartCoroutine(delayPanelOff(InappPanel));
    }
    

    /// <summary>
    /// Shared delay for hiding a backdrop panel 0.32 s after its popup starts closing.
    /// </summary>
    IEnumerator delayPanelOff(GameObject panel)
	{
		yield return new WaitForSeconds(0.32f);
		panel.SetActive(false);
    }


    /// <summary>
    /// Plays the open sound, activates the object, scales it to 1.1 over 0.2 s and then settles it
    /// to 1.0 over 0.1 s. PopupAnimReverse leaves a popup at zero x and y scale, so the next open
    /// grows it from nothing.
    /// </summary>
    IEnumerator PopupAnimForward(GameObject obj)
	{
		_soundController.PopupOpenSound();
		obj.SetActive(true);
		var tweentab = new Hashtable();
		tweentab.Add("time", 0.2f);
		tweentab.Add("scale", new Vector3(1.1f, 1.1f, 1.0f));
		tweentab.Add("easeType", iTween.EaseType.linear);
		tweentab.Add("ignoretimescale", true);
		iTween.ScaleTo(obj.gameObject, tweentab);
		yield return new WaitForSeconds(0.2f);
		var tweentab1 = new Hashtable();
		tweentab1.Add("time", 0.1f);
		tweentab1.Add("scale", new Vector3(1.0f, 1.0f, 1.0f));
		tweentab1.Add("easeType", iTween.EaseType.linear);
		tweentab1.Add("ignoretimescale", true);
		iTween.ScaleTo(obj.gameObject, tweentab1);

	}
	/// <summary>
	/// Plays the tap sound, bumps the object to 1.1 over 0.1 s, shrinks it to zero x and y scale
	/// over 0.3 s, stops its tweens and deactivates it, for 0.4 s in total.
	/// </summary>
	IEnumerator PopupAnimReverse(GameObject obj)
	{
		_soundController.PlayButtonTap1Sound();
		var tweentab1 = new Hashtable();
		tweentab1.Add("time", 0.1f);
		tweentab1.Add("scale", new Vector3(1.1f, 1.1f, 1.0f));
		tweentab1.Add("easeType", iTween.EaseType.linear);
		tweentab1.Add("ignoretimescale", true);
		iTween.ScaleTo(obj.gameObject, tweentab1);
		yield return new WaitForSeconds(0.1f);
		var tweentab = new Hashtable();
		tweentab.Add("time", 0.3f);
        tweentab.Add("scale", new Vector3(0, 0, 1.0f));
		tweentab.Add("easeType", iTween.EaseType.linear);
		tweentab.Add("ignoretimescale", true);
		iTween.ScaleTo(obj.gameObject, tweentab);
		yield return new WaitForSeconds(0.3f);
		iTween.Stop(obj);
		obj.SetActive(false);
	}
    

    /// <summary>
    /// Stores the level before taskPopupActive runs, because that method reads every goal array at
    /// currentLevel - 1. Levels are therefore 1-based; level 1 reads index 0.
    /// </summary>
    public void levelStart(int level)
	{
		_soundController.PlayButtonTap2Sound();
		GameManagerScript.currentLevel = level;
        taskPopupActive();
        taskPanel.SetActive(true);
        StartCoroutine(PopupAnimForward(taskPopup));
    }
    /// <summary>
    /// Turning the boost on takes one charge from the saved count and turning it off puts it back,
    /// so toggling never loses a charge; with zero charges and the boost off the store opens on the
    /// boost tab instead.
    /// </summary>
    public void burnProoferClick()
    {
        Debug.Log("Burn proof count == " + PlayerPrefs.GetInt("AddBurnProofBoost"));
		if (PlayerPrefs.GetInt("AddBurnProofBoost") == 0 && !burnProoferBool)
		{
            InAppPopup();
			_inappPurcahseScript.boostBtn();
        }
		else if (burnProoferBool == false)
		{
			// Takes one charge from the saved count. Children 0 and 1 of the slot swap to show the
			// active state, and the label shows the new saved value.
			burnProoferBool = true;
            burnProofer.transform.GetChild(0).gameObject.SetActive(false);
            burnProofer.transform.GetChild(1).gameObject.SetActive(true);
			PlayerPrefs.SetInt("AddBurnProofBoost", PlayerPrefs.GetInt("AddBurnProofBoost") - 1);
            burnProoferCountText.text = PlayerPrefs.GetInt("AddBurnProofBoost").ToString();
        }
        else if(burnProoferBool == true)
		{
			burnProoferBool = false;
            burnProofer.transform.GetChild(0).gameObject.SetActive(true);
            burnProofer.transform.GetChild(1).gameObject.SetActive(false);
			PlayerPrefs.SetInt("AddBurnProofBoost", PlayerPrefs.GetInt("AddBurnProofBoost") + 1);
			burnProoferCountText.text = PlayerPrefs.GetInt("AddBurnProofBoost").ToString();

		}
    }

    /// <summary>
    /// Only switches goal widgets on; a goal stored as -1 for this level is simply skipped. It
    /// therefore relies on offTargetText having hidden everything from the previous level. For
    /// example, if Target_Coins[4] is 500, level 5 shows "Earn 500 Coins" and a coin goal of 500.
    /// </summary>
    void taskPopupActive()
    {
        TasklevelText.text = (GameManagerScript.currentLevel).ToString();
        // The burn-proof slot is unlocked for good the first time a level of 32 or higher is
        // opened, because the pref is then saved as 1. Below that, the slot stays locked, and the
        // count label is refreshed either way.
        if (PlayerPrefs.GetInt("BurnProofUnlock") == 0)
        {
            if (GameManagerScript.currentLevel >= 32)
            {
                PlayerPrefs.SetInt("BurnProofUnlock",1);
                burnProoferLock.SetActive(false);
                burnProofer.SetActive(true);
            }
            burnProoferCountText.text = PlayerPrefs.GetInt("AddBurnProofBoost").ToString();
        }
        else
        {
            burnProoferLock.SetActive(false);
            burnProofer.SetActive(true);
            if (PlayerPrefs.GetInt("AddBurnProofBoost") == 0)
            {
                // Child 2 is shown only when no charges are left; offTargetText hides it again.
                burnProofer.transform.GetChild(2).gameObject.SetActive(true);
            }
            else
            {
                burnProoferCountText.text = PlayerPrefs.GetInt("AddBurnProofBoost").ToString();
            }
        }

        // Each goal array uses -1 to mean the goal does not apply to this level.
        if (GameManagerScript.Target_Coins[GameManagerScript.currentLevel - 1] != -1)
        {
            TaskCoinsInText.gameObject.SetActive(true);
            TaskCoinsInText.text = "Earn " + GameManagerScript.Target_Coins[GameManagerScript.currentLevel - 1].ToString() + " Coins";
            TaskCoinsObject.SetActive(true);
            TaskGoalCoinsText.text = (GameManagerScript.Target_Coins[GameManagerScript.currentLevel - 1]).ToString();
        }
        if (GameManagerScript.Total_Customers[GameManagerScript.currentLevel - 1] != -1)
        {
            TaskCustomersObject.SetActive(true);
            TaskCustomersText.text = (GameManagerScript.Total_Customers[GameManagerScript.currentLevel - 1]).ToString();
        }
        if (GameManagerScript.Total_Time[GameManagerScript.currentLevel - 1] != -1)
        {
            TaskTimerObject.SetActive(true);
            TaskTimersText.text = (GameManagerScript.Total_Time[GameManagerScript.currentLevel - 1]).ToString();
        }
        if (GameManagerScript.Target_ServeDishes[GameManagerScript.currentLevel - 1] != -1)
        {
            TaskServeDishesInText.gameObject.SetActive(true);
            TaskServeDishesInText.text = "Serve " + GameManagerScript.Target_ServeDishes[GameManagerScript.currentLevel - 1].ToString() + " Dishes";
            TaskServeDishesObject.SetActive(true);
            TaskServeDishesText.text = (GameManagerScript.Target_ServeDishes[GameManagerScript.currentLevel - 1]).ToString();
        }
        if (GameManagerScript.Target_LikesCustomers[GameManagerScript.currentLevel - 1] != -1)
        {
            TaskLikesCustomersInText.gameObject.SetActive(true);
            TaskLikesCustomersInText.text = "Collect " + GameManagerScript.Target_LikesCustomers[GameManagerScript.currentLevel - 1].ToString() + " likes from Customers";
            TaskLikesCustomersObject.SetActive(true);
            TaskLikesCustomersText.text = (GameManagerScript.Target_LikesCustomers[GameManagerScript.currentLevel - 1]).ToString();
        }

        // The three rule icons work the same way: any value other than -1 shows the icon.
        if (GameManagerScript.DontLoseCustomers[GameManagerScript.currentLevel - 1] != -1)
        {
            TaskDontLoseIcon.SetActive(true);
        }

        if (GameManagerScript.DontThrowFood[GameManagerScript.currentLevel - 1] != -1)
        {
            TaskDontThrowFood.SetActive(true);
        }
        if (GameManagerScript.DontBurnFood[GameManagerScript.currentLevel - 1] != -1)
        {
            TaskDontBurnFood.SetActive(true);
        }
       
    }

    /// <summary>
    /// Closes the popup over 0.4 s. The goal widgets are reset 0.3 s in and the panel is hidden
    /// 0.32 s in.
    /// </summary>
    public void closeTaskPopup()
    {
        StartCoroutine(PopupAnimReverse(taskPopup));
        StartCoroutine(delayPanelOff(taskPanel));
        StartCoroutine(offTargetText());
    }
    /// <summary>
    /// Returns every goal widget and all three boost slots to their hidden and locked defaults, so
    /// the next taskPopupActive starts from a blank popup. The price-doubler and insta-cook slots
    /// are locked here, and nothing in this class unlocks them.
    /// </summary>
    IEnumerator offTargetText()
    {
        yield return new WaitForSeconds(0.3f);
        TaskCoinsInText.gameObject.SetActive(false);
        TaskServeDishesInText.gameObject.SetActive(false);
        TaskLikesCustomersInText.gameObject.SetActive(false); 

        TaskCoinsObject.SetActive(false);
        TaskCustomersObject.SetActive(false);
        TaskTimerObject.SetActive(false); 
        TaskServeDishesObject.SetActive(false);
        TaskLikesCustomersObject.SetActive(false); 

        TaskDontLoseIcon.SetActive(false);
        TaskDontThrowFood.SetActive(false); 
        TaskDontBurnFood.SetActive(false);

        burnProoferLock.SetActive(true);
        burnProofer.SetActive(false);
        PriceDoublerLock.SetActive(true);
        PriceDoubler.SetActive(false); 
        InstaCookLock.SetActive(true);
        InstaCook.SetActive(false);
        burnProofer.transform.GetChild(0).gameObject.SetActive(true);
        burnProofer.transform.GetChild(1).gameObject.SetActive(false);
        burnProofer.transform.GetChild(2).gameObject.SetActive(false);
        // Closing the goal popup cancels a toggled boost and returns its charge to the saved count.
        if (burnProoferBool)
        {
            PlayerPrefs.SetInt("AddBurnProofBoost", PlayerPrefs.GetInt("AddBurnProofBoost") + 1);
        }
        burnProoferBool = false;
    }

    /// <summary>
    /// Opens the purchased popup for the current category. A categoryNum outside 1 to 3 opens
    /// nothing.
    /// </summary>
    public void purchasePopup()
    {
        if (GameManagerScript.categoryNum == 1)
        {
            purchasedPanel1.SetActive(true);
            StartCoroutine(PopupAnimForward(purchsedPopup));
        } else if (GameManagerScript.categoryNum == 2)
        {
            purchasedPanel2.SetActive(true);
            StartCoroutine(PopupAnimForward(purchsedPopup2));
        }else if (GameManagerScript.categoryNum == 3)
        {
            purchasedPanel3.SetActive(true);
            StartCoroutine(PopupAnimForward(purchsedPopup3));
        }





    }

    public void purchasePopupClose()
    {
        if (GameManagerScript.categoryNum == 1)
        {
            StartCoroutine(PopupAnimReverse(purchsedPopup));
            StartCoroutine(delayPanelOff(purchasedPanel1));
        }else if(GameManagerScript.categoryNum == 2)
        {
            StartCoroutine(PopupAnimReverse(purchsedPopup2));
            StartCoroutine(delayPanelOff(purchasedPanel2));
        }else if(GameManagerScript.categoryNum == 3)
        {
            StartCoroutine(PopupAnimReverse(purchsedPopup3));
            StartCoroutine(delayPanelOff(purchasedPanel3));
        }
    }




    public void LockPopupActive()
	{
		LockPanel.SetActive(true);
		StartCoroutine(PopupAnimForward(LockPopup));
    }
    public void LockPopupClose()
	{
		StartCoroutine(PopupAnimReverse(LockPopup));
		StartCoroutine(delayPanelOff(LockPanel));
        }


	/// <summary>
	/// Only 31 gets the "Complete Level 31 to unlock" text; any other number shows "Coming Soon".
	/// </summary>
	public void BoostUnLockPopupActive(int unlockNum)
    {
        BoostUnLockPanel.SetActive(true);
        if (unlockNum == 31)
        {
            BoostUnlockText.text = "Complete Level " + unlockNum + " to unlock";
        }else
        {
            BoostUnlockText.text = "Coming Soon";
        }
        StartCoroutine(PopupAnimForward(BoostUnLockPopup));
    }
    public void BoostLockPopupClose()
    {
        StartCoroutine(PopupAnimReverse(BoostUnLockPopup));
        StartCoroutine(delayPanelOff(BoostUnLockPanel));
    }

    /// <summary>
    /// Shows the loading screen and then loads the gameplay scene for the current category. If
    /// categoryNum is outside 1 to 3, the loading screen stays up and no scene loads.
    /// </summary>
    public void startButton()
	{
        Exit.stopAtLoading = true;
		_soundController.PlayButtonTap2Sound();
        loadingScreen.SetActive(true);
        if (GameManagerScript.categoryNum == 1)
        {
            StartCoroutine(nextSceneLoad());
        }
        else if(GameManagerScript.categoryNum == 2)
        {
            StartCoroutine(nextSceneLoad2());
        }
        else if (GameManagerScript.categoryNum == 3)
        {
            StartCoroutine(nextSceneLoad3());
        }
    }

    /// <summary>
    /// Waits 1 s, shows an interstitial ad, waits another 1 s, then loads the scene asynchronously
    /// and yields each frame until it is done before ending the analytics session. The two loaders
    /// below follow the same steps with a different scene name.
    /// </summary>
    IEnumerator nextSceneLoad()
    {
        yield return new WaitForSeconds(1);
        AdsController._adsController.SHOW_ADMOB_INTERSTITIAL();

        yield return new WaitForSeconds(1);
        AsyncOperation async = Application.LoadLevelAsync("BarBQGameplay");
        while (!async.isDone)
        {
            yield return null;
        }
        FlurryAnalyticsCheck.EndSessionFlurry();
    }
    /// <summary>
    /// Same steps as nextSceneLoad, for the second category's scene.
    /// </summary>
    IEnumerator nextSceneLoad2()
    {
        yield return new WaitForSeconds(1);
        AdsController._adsController.SHOW_ADMOB_INTERSTITIAL();

        yield return new WaitForSeconds(1);
        AsyncOperation async = Application.LoadLevelAsync("BurgerGameplay");
        while (!async.isDone)
        {
            yield return null;
        }
        FlurryAnalyticsCheck.EndSessionFlurry();
    }
    /// <summary>
    /// Same steps as nextSceneLoad, for the third category's scene.
    /// </summary>
    IEnumerator nextSceneLoad3()
    {
        yield return new WaitForSeconds(1);
        AdsController._adsController.SHOW_ADMOB_INTERSTITIAL();

        yield return new WaitForSeconds(1);
        AsyncOperation async = Application.LoadLevelAsync("GameplayPasta");
        while (!async.isDone)
        {
            yield return null;
        }
        FlurryAnalyticsCheck.EndSessionFlurry();
    }

    /// <summary>
    /// Closes the goal popup first, which resets its widgets and refunds any toggled burn-proof
    /// charge, and then opens the current category's store.
    /// </summary>
    public void upgradeButton()
    {
        closeTaskPopup();
        storePanel.SetActive(true);
        if (GameManagerScript.categoryNum == 1)
        {
            StartCoroutine(PopupAnimForward(storePopup));
        } else if (GameManagerScript.categoryNum == 2)
        {
            StartCoroutine(PopupAnimForward(storePopup2));
        } else if (GameManagerScript.categoryNum == 3)
        {
            StartCoroutine(PopupAnimForward(storePopup3));
        }

    }

	/// <summary>
	/// Closes the store without reopening the goal popup.
	/// </summary>
	public void closeStoreFromFind()
	{
        if (GameManagerScript.categoryNum == 1)
        {
            StartCoroutine(PopupAnimReverse(storePopup));
        } else if (GameManagerScript.categoryNum == 2)
        {
            StartCoroutine(PopupAnimReverse(storePopup2));
        }
        else if (GameManagerScript.categoryNum == 3)
        {
            StartCoroutine(PopupAnimReverse(storePopup3));
        }
        StartCoroutine (delayPanelOff(storePanel));
	}

	/// <summary>
	/// Closes the store and then, after 0.45 s, reopens the goal popup. By then the 0.4 s close
	/// animation and the 0.32 s panel hide have both finished.
	/// </summary>
	public void CloseStoreButton()
	{
		StartCoroutine(delayPanelOff(storePanel));
        if (GameManagerScript.categoryNum == 1)
        {
            StartCoroutine(PopupAnimReverse(storePopup));
        } else if (GameManagerScript.categoryNum == 2)
        {
            StartCoroutine(PopupAnimReverse(storePopup2));
        }
        else if (GameManagerScript.categoryNum == 3)
        {
            StartCoroutine(PopupAnimReverse(storePopup3));
        }
        StartCoroutine (delayStoreBtn());
    }
	/// <summary>
	/// Rebuilds the goal popup for the same currentLevel. This works because upgradeButton's close
	/// has already cleared every goal widget.
	/// </summary>
	IEnumerator delayStoreBtn()
	{
		yield return new WaitForSeconds(0.45f);
        taskPopupActive();
        taskPanel.SetActive(true);
        StartCoroutine(PopupAnimForward(taskPopup));
    }

 

    public void StoreRewardButton()
    {
        selectionStoreReward = true;
        AdsController._adsController.SHOW_REWARDED_UNITY();
    }

    /// <summary>
    /// Loads the scene at build index 1.
    /// </summary>
    public void backButton()
    {
        Exit.stopAtLoading = true;
        _soundController.PlayButtonTap2Sound();
        Application.LoadLevel(1);
    }

    public void RatePanelActive()
    {
        RatePanel.SetActive(true);
        StartCoroutine(PopupAnimForward(RatePopup));
    }
    /// <summary>
    /// Stores 1 in RatePopupActive, so Start never offers the rate popup again.
    /// </summary>
    public void RateNowButton()
    {
        _soundController.PlayButtonTap2Sound();

        PlayerPrefs.SetInt("RatePopupActive",1);
        StartCoroutine(PopupAnimReverse(RatePopup));
        StartCoroutine(delayPanelOff(RatePanel));
        Application.OpenURL(AdNetworkID_Android.RateApp_URL);
    }
    /// <summary>
    /// Leaves RatePopupActive unset, so the popup can be offered again on a later qualifying return
    /// from gameplay.
    /// </summary>
    public void RateLaterButton()
    {
        _soundController.PlayButtonTap2Sound();
        StartCoroutine(PopupAnimReverse(RatePopup));
        StartCoroutine(delayPanelOff(RatePanel));
    }
}
