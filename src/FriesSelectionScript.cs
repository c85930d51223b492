/*
 * Runs a fries machine with three serving spots. A tap starts one cooking run when none is in
 * progress and the saved machine level under prefkey allows another portion. The run is assigned
 * to the first inactive spot, which is marked with its own flag. cookingTimer fills a bar over
 * totalCookingTime seconds while the shared timerPopupBarRun flag is set. When the bar completes,
 * the flagged spot is activated with a pop-in animation and the machine accepts taps again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;

public class FriesSelectionScript : MonoBehaviour
{
     public GameManagerScript _gameManager;
    /// <summary>
    /// Cooking time in seconds: 5 by default and for level 1, 3 for level 2.
    /// </summary>
    public float totalCookingTime = 5.0f;
    public float increaseRateCooking = 0.01f;
    public float fillAmountRateCooking;
    public Image fill_Image;
   
    /// <summary>
    /// Holds the cookingTimer instance for the current run; it is replaced on each new run.
    /// </summary>
    IEnumerator cookingCoroutine;
    public string prefkey;


    public Sprite[] friesMachineSimple;
    public Sprite[] friesMachineWithFries;


    public GameObject FriesReady1;
    public GameObject FriesReady2;
    public GameObject FriesReady3;
    public GameObject FriesCooking;
    public GameObject FriesMachine;
    public GameObject TimerCanvas;

    /// <summary>
    /// Marks which spot the current run will fill. Only one flag is set at a time because
    /// friesCookingStart blocks new runs.
    /// </summary>
    public bool friescookingBool1;
    public bool friescookingBool2;
    public bool friescookingBool3;
    public bool friesCookingStart;
    /// <summary>
    /// Portions cooking or waiting to be served. A tap is accepted while the level is at least
    /// friesCount, so level 0 allows one portion at a time, level 1 two and level 2 three.
    /// </summary>
    public int friesCount;

    // Start is called before the first frame update
    void Start()
    {
        // The machine sprite index equals the level. An unset key or 0 keeps the scene sprite;
        // levels 1 and 2 pick elements 1 and 2.
        if (PlayerPrefs.GetInt(prefkey) == 1)
        {
            totalCookingTime = 5f;
            GetComponent<SpriteRenderer>().sprite = friesMachineSimple[1];
        }
        else if(PlayerPrefs.GetInt(prefkey) == 2)
        {
            totalCookingTime = 3f;
            GetComponent<SpriteRenderer>().sprite = friesMachineSimple[2];
        }
        fillAmountRateCooking = totalCookingTime / 100.0f;
    }

    private void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject())
        {
            if (friesCookingStart == false && PlayerPrefs.GetInt(prefkey) >= friesCount)
            {
                // Spots are tried in the order 1, 2, 3; an active spot still holds a portion. If
                // all three are active, nothing starts.
                if (FriesReady1.activeInHierarchy == false)
                {
                    friesCount += 1;
                    friesCookingStart = true;
                    friescookingBool1 = true;
                    cookingCoroutine = cookingTimer();
                    StartCoroutine(cookingCoroutine);
                    TimerCanvas.SetActive(true);
                    // Shows the machine loaded with fries, using the sprite for the current level.
                    GetComponent<SpriteRenderer>().sprite = friesMachineWithFries[PlayerPrefs.GetInt(prefkey)];
                }
                else if (FriesReady2.activeInHierarchy == false)
                {
                    friesCookingStart = true;
                    friesCount += 1;
                    friescookingBool2 = true;
                    cookingCoroutine = cookingTimer();
                    StartCoroutine(cookingCoroutine);
                    TimerCanvas.SetActive(true);
                    GetComponent<SpriteRenderer>().sprite = friesMachineWithFries[PlayerPrefs.GetInt(prefkey)];
                }
                else if (FriesReady3.activeInHierarchy == false)
                {
                    friesCookingStart = true;
                    friesCount += 1;
                    friescookingBool3 = true;
                    cookingCoroutine = cookingTimer();
                    StartCoroutine(cookingCoroutine);
                    TimerCanvas.SetActive(true);
                    GetComponent<SpriteRenderer>().sprite = friesMachineWithFries[PlayerPrefs.GetInt(prefkey)];
                }
            }
        }
    }
    IEnumerator cookingTimer()
    {
        yield return new WaitForSeconds(0.1f);
        float t = 0;
        while (t < 1)
        {
            if (GameManagerScript.timerPopupBarRun)
            {
                // Advances by frame time divided by totalCookingTime. For example, 3 s at 60 fps
                // adds about 0.0056 per frame, so the bar fills in 3 s of running time. It holds
                // still while timerPopupBarRun is false.
                t += Time.deltaTime * (1 / totalCookingTime);
                fill_Image.fillAmount = t;
            }
            yield return 0;
        }
        fill_Image.fillAmount = 0;
        GetComponent<SpriteRenderer>().sprite = friesMachineSimple[PlayerPrefs.GetInt(prefkey)];
        StopCoroutine(cookingCoroutine);
        TimerCanvas.SetActive(false);
        StartCoroutine("FriesMakingFinishedAnim");
        // The else-if chain activates only the spot flagged for this run and clears its flag.
        if (friescookingBool1)
        {
            FriesReady1.GetComponent<FriesItemScript>().friesReadyForServe = true;
            FriesReady1.SetActive(true);
            friescookingBool1 = false;
            StartCoroutine(friesReadyAnim(FriesReady1));
        }
        else if(friescookingBool2)
        {
            FriesReady2.GetComponent<FriesItemScript>().friesReadyForServe = true;
            FriesReady2.SetActive(true);
            friescookingBool2 = false;
             StartCoroutine(friesReadyAnim(FriesReady2));
        }
        else if(friescookingBool3)
        {
            FriesReady3.GetComponent<FriesItemScript>().friesReadyForServe = true;
            FriesReady3.SetActive(true);
            friescookingBool3 = false;
             StartCoroutine(friesReadyAnim(FriesReady3));
        }
        FriesCooking.SetActive(false);
        // Cleared last, which reopens the machine for the next tap.
        friesCookingStart = false;
    }

    IEnumerator FriesMakingFinishedAnim()
    {
        yield return new WaitForSeconds(0.0f);
    }

    IEnumerator friesReadyAnim(GameObject obj)
    {
        // The portion starts at zero scale and 0.1 below its spot. It then scales to 1 in 0.2 s
        // while rising 0.1 in 0.3 s, ending at its original local position.
        obj.transform.localScale = Vector3.zero;
         obj.transform.localPosition = new Vector3(obj.transform.localPosition.x,
                                                 obj.transform.localPosition.y - 0.1f, 0);

        yield return new WaitForSeconds(0.0f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.2f, "scale", Vector3.one, "easeType", iTween.EaseType.easeOutBack));
        iTween.MoveTo(obj, iTween.Hash("y", obj.transform.localPosition.y + 0.1f, "time", 0.3f, "easeType", iTween.EaseType.linear, "islocal", true));

    }
}
