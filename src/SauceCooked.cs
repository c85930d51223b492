/*
 * Cooks one sauce pan through a fill bar, then either lets the sauce burn or, with the burn
 * proofer, keeps it cooked. Start picks the cooking time from the stove upgrade and starts
 * delayCooking, which shows the bar and runs cookingTimer. cookingTimer chains into BurningTimer
 * unless burnProoferBool is set. A tap on cooked sauce goes to SauceManagerScript.readyPastaCheck,
 * and a double tap on burned sauce bins it and frees its slot in the manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SauceCooked : MonoBehaviour {

    public SauceManagerScript _sauceManager;
    public GameManagerScript _gameManager;
    public bool isCooked;
    public bool isBurn;
    public float fillAmountRateCooking;
    public float fillAmountRateBurning;
    public Image fill_Image;
    public Image FillingParent;
    public Sprite BurningBarSpr;
    public Sprite Cooked;
    public Sprite Burned;

    IEnumerator cookingCoroutine;
    IEnumerator burningCoroutine;

    public int recipe_num;
    public int PositionNum;
    public GameObject cookingParticles;
    public GameObject burningParticles;

    public bool tapping;
    public float tapTime = 0.3f;
    public float LastTap;
    public bool isClicked;

    public float totalCookingTime = 5f;
    public float increaseRateCooking = 0.01f;
    public float totalBurningTime = 20f;
    public float increaseRateBurning = 0.01f;

    public string prefKeyStoves;
    public bool isCheck = true;
    public int arrayIndex;

    // Use this for initialization
    void Start () {

        // Found in the parent so that binning can adjust that manager's sauceCount and slot flags.
        _sauceManager = GetComponentInParent<SauceManagerScript> ();
        _gameManager = FindObjectOfType<GameManagerScript> ();

        // Stove level 1 cooks in 5 s and level 2 in 3 s. Any other value keeps the inspector time.
        if (PlayerPrefs.GetInt(prefKeyStoves) == 1) {
            totalCookingTime = 5f;
        } else if (PlayerPrefs.GetInt(prefKeyStoves) == 2) {
            totalCookingTime = 3f;
        }

        fillAmountRateCooking = totalCookingTime / 100f;
        // With the default 20 s, the burn bar steps every 0.2 s, giving 100 steps of 0.01.
        fillAmountRateBurning = totalBurningTime / 100f;
        StartCoroutine (delayCooking ());
    }

    IEnumerator delayCooking () {
        yield return new WaitForSeconds (0.2f);

        iTween.ScaleTo (FillingParent.gameObject, iTween.Hash ("time", 0.2f, "scale", new Vector3 (1f, 1f, 1f),
            "easeType", iTween.EaseType.easeOutBounce, "ignoretimescale", true));
        yield return new WaitForSeconds (0.2f);
        cookingCoroutine = cookingTimer ();

        StartCoroutine (cookingCoroutine);
    }

    private void Update () {
        // Only burned sauce that was tapped first reacts. A first press at 10.0 s sets LastTap and
        // opens the window, and a press at 10.25 s falls within 0.3 s and bins the pan.
        if (Input.GetMouseButtonDown (0) && isBurn && isClicked) {
            if (!tapping) {
                tapping = true;
                LastTap = Time.time;
                StartCoroutine (SingleTap ());

            } else if (Time.time - LastTap < tapTime) {
                Debug.Log ("DoubleTap");
                _gameManager.dustBinAnim (transform.position);
                isClicked = false;
                _sauceManager.sauceCount--;
                _sauceManager.sauceSlotBool[PositionNum] = false;
                Destroy (gameObject);
                tapping = false;
            }
        }
    }

    IEnumerator SingleTap () {
        yield return new WaitForSeconds (tapTime);
        if (tapping) {
            Debug.Log ("SingleTap");
            tapping = false;
            isClicked = false;
        }
    }

    IEnumerator cookingTimer () {
        yield return new WaitForSeconds(0.1f);
        float t = 0f;

        cookingParticles.SetActive (true);
        while ( t < 1f) {
            if (GameManagerScript.timerPopupBarRun) {
                // The fill is time-based. With 3 s, each second of play adds a third, so the bar
                // fills in 3 s of unpaused play; while the flag is false, frames pass without
                // progress.
                t += Time.deltaTime * (1 / totalCookingTime);
                fill_Image.fillAmount = t;
            }
            yield return 0;        
        }

        fill_Image.fillAmount = 0;
        fill_Image.sprite = BurningBarSpr;
        isCooked = true;
        GetComponent<SpriteRenderer> ().sprite = Cooked;
        iTween.ScaleTo (FillingParent.gameObject, iTween.Hash ("time", 0.2f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
        // The burn proofer stops burning and hides child 0 on any level; without it the sauce
        // burns.
        if (!SelectionScript.burnProoferBool) {
            burningCoroutine = BurningTimer ();
            StartCoroutine (burningCoroutine);
        }
        else
        {
            transform.GetChild(0).gameObject.SetActive(false);
        }
        StopCoroutine (cookingCoroutine);
    }

    // burning timer coroutine
    IEnumerator BurningTimer () {
        float value = 0;
        bool burningNear = false;
        yield return new WaitForSeconds (0.2f);

        iTween.ScaleTo (FillingParent.gameObject, iTween.Hash ("time", 0.2f, "scale", new Vector3 (1f, 1f, 1f),
            "easeType", iTween.EaseType.easeOutBounce, "ignoretimescale", true));

        yield return new WaitForSeconds (0.1f);

        while (value < 1) {
            yield return new WaitForSeconds (fillAmountRateBurning);
            if (GameManagerScript.timerPopupBarRun) {
                value += increaseRateBurning;
                fill_Image.fillAmount = value;
                // At 0.9, about 18 s at the defaults, the bar starts a looping pulse that
                // iTween.Stop ends below.
                if (value >= 0.9f && !burningNear) {
                    burningNear = true;
                    iTween.ScaleTo (FillingParent.gameObject, iTween.Hash ("time", 0.2f, "scale", new Vector3 (1.1f, 1.1f, 1f),
                        "easeType", iTween.EaseType.easeOutBounce, "looptype", iTween.LoopType.pingPong, "ignoretimescale", true));
                }
            }
        }

        iTween.Stop (FillingParent.gameObject);
        iTween.ScaleTo (FillingParent.gameObject, iTween.Hash ("time", 0.2f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
        cookingParticles.SetActive (false);
        burningParticles.SetActive (true);
        isBurn = true;
        GetComponent<SpriteRenderer> ().sprite = Burned;
        // Levels count from 1, so level n reads entry n-1. Any entry other than -1 fails the level
        // when the sauce burns.
        if (GameManagerScript.DontBurnFood[GameManagerScript.currentLevel - 1] != -1) {
            _gameManager.BurnFoodLevelFailed (transform.position);
        }
        StopCoroutine (burningCoroutine);
        Destroy (transform.GetChild(0).gameObject);
    }

    void OnMouseDown () {
        // isCheck blocks new taps until the bounce ends. Cooked sauce that has not burned goes to
        // the pasta check, and a tap on burned sauce arms the bin double tap.
        if (!_gameManager.IsPointerOverUIObject () && isCheck) {
            if (isCooked && !isBurn) {
                _sauceManager.readyPastaCheck (gameObject, recipe_num);
            } else {
                // A tap on sauce still cooking only bounces, since isClicked copies isBurn and
                // stays false.
                isClicked = isBurn;
                isCheck = false;
                StartCoroutine (bubbleAnim (this.gameObject));
            }
        }
    }

    IEnumerator bubbleAnim (GameObject obj) {
        iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.1f, "scale", new Vector3 (1.1f, 1.1f, 1f),
            "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds (0.1f);
        iTween.ScaleTo (obj.gameObject, iTween.Hash ("time", 0.02f, "scale", new Vector3 (1f, 1f, 1f),
            "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        // Taps are re-enabled once the 0.12 s bounce finishes.
        isCheck = true;
    }
}
