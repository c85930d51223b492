/*
 * Lets a finished pasta plate be served to a customer with a tap or thrown away with a double tap.
 * A tap offers recipID to CustomersManager.OrderMatching. On a match the plate leaves its slot and
 * is destroyed; otherwise isClicked arms Update to watch for a quick second press.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReadyPastaScript : MonoBehaviour
{
    /// <summary>
    /// The plate's current recipe, rewritten by PastaManagerScript.addTopping as toppings go on.
    /// </summary>
    public int recipID;
    public bool isReady;
    GameManagerScript _gameManager;
    CustomersManager _customerManager;
    /// <summary>
    /// Slot index assigned by PastaManagerScript.pastaInstantiate, and released in both removal
    /// paths.
    /// </summary>
    public int Index_Num;
    public PastaManagerScript _pastaManager;
    public bool tapping;
    public float tapTime = 0.3f;
    public float LastTap;
    public bool isClicked;
    public bool isSauceExist;
    public bool isTomatoExist;
    public bool isCheeseExist;
    public bool isOliveExist;

    bool isMatch;
    void Start()
    {
        _gameManager = FindObjectOfType<GameManagerScript>();
        _customerManager = FindObjectOfType<CustomersManager>();
    }

    public void SetItems(PastaManagerScript _manager)
    {
        _pastaManager = _manager;
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0) && isClicked)
        {
            if (!tapping)
            {
                tapping = true;
                StartCoroutine(SingleTap());
            }
            // LastTap still holds the previous press here. Presses at 5.0 s and 5.2 s give 0.2 <
            // 0.3, so the plate is binned and its slot, count and list entry go back to the
            // manager.
            if (Time.time - LastTap < tapTime)
            {
                isClicked = false;
                _gameManager.dustBinAnim(transform.position);
                _pastaManager.PastaSlotBool[Index_Num] = false;
                _pastaManager.pastaCount--;
                _pastaManager.AllReadyBunItems.Remove(this);
                Destroy(gameObject);
                tapping = false;
            }

            LastTap = Time.time;
        }
    }

    IEnumerator SingleTap()
    {
        // With no second press in time, isClicked clears, so the next bin attempt needs a fresh
        // tap on the plate.
        yield return new WaitForSeconds(tapTime);
        if (tapping)
        {
            tapping = false;
            isClicked = false;
        }
    }

    void OnMouseDown()
    {
        // isMatch ignores further taps during the 0.4 s before Destroy runs, so the pasta serves
        // only one order and frees its slot once.
        if (!_gameManager.IsPointerOverUIObject() && !isMatch)
        {
            if (_customerManager.OrderMatching(recipID,gameObject))
            {
                isMatch = true;
                // The slot is freed at once, so a new plate can take it while this one waits out
                // its 0.4 s.
                _pastaManager.PastaSlotBool[Index_Num] = false;
                _pastaManager.pastaCount--;
                _pastaManager.AllReadyBunItems.Remove(this);
                Destroy(gameObject, 0.4f);
             }
             else
             {
                isClicked = true;
                StartCoroutine(bubbleAnim(gameObject));
             }
        }
    }

    IEnumerator bubbleAnim(GameObject obj)
    {
        Vector3 currentScale = obj.transform.localScale;
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(currentScale.x + 0.1f, currentScale.y + 0.1f, 1f),
            "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(currentScale.x, currentScale.y, 1f), 
            "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
}
