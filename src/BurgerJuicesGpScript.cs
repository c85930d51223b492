/*
 * Runs a juice glass that fills on a timer and is served to a customer when tapped.
 * startJuiceFilling, or a successful serve, starts JuiceTimer. JuiceTimer advances a fill bar
 * while the shared timerPopupBarRun flag is set, then shows the full glass and marks it ready. A
 * tap on a ready glass offers JuiceRecipeNum to CustomersManager.OrderMatching; if the order is
 * accepted, the glass is emptied and the timer restarts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BurgerJuicesGpScript : MonoBehaviour
{
    public bool juiceReadyForServe;
    public CustomersManager _customerManager;
    public TutorialScript _tutorialScript;
    /// <summary>
    /// Fill duration in seconds. Start sets 5 for juice machine level 1 and 3 for level 2. It also
    /// sets 5 while the tutorial is unfinished, which overrides the level.
    /// </summary>
    public float totalCookingTime = 7.0f;
    public float increaseRateCooking = 0.01f;
    public int JuiceRecipeNum;
    public Vector3[] colaGlassPositions;
    public GameObject juiceAnim;
    public GameObject timerParent;
    GameManagerScript _gameManager;
    public Image fill_Image;
    public float fillAmountRateCooking;
    public Sprite EmptyGlass;
    public Sprite[] ColaFull;

    // Start is called before the first frame update
    void Start()
    {
        _gameManager = FindObjectOfType<GameManagerScript>();
        if (PlayerPrefs.GetInt("BurgerJuiceMachine") == 1)
        {
            totalCookingTime = 5f;
            transform.localPosition = colaGlassPositions[0];
        }
        else if(PlayerPrefs.GetInt("BurgerJuiceMachine") == 2)
        {
            totalCookingTime = 3f;
             transform.localPosition = colaGlassPositions[1];
        }
        if (PlayerPrefs.GetInt("TutorialDone") == 0)
        {
            totalCookingTime = 5.0f;
        }
        // The bar takes 100 steps of 0.01, each waiting totalCookingTime/100 seconds; 3 s gives
        // 0.03 s per step. A step taken while timerPopupBarRun is false still waits but adds
        // nothing.
        fillAmountRateCooking = totalCookingTime / 100.0f;
    }

    public void startJuiceFilling()
    {
        timerParent.SetActive(true);
        StartCoroutine("JuiceTimer");
    }
    private void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject())
        {
            if (juiceReadyForServe)
            {
                // The serve animation starts from this glass's position.
                juiceAnim.transform.localPosition = transform.localPosition;
                if (_customerManager.OrderMatching(JuiceRecipeNum, juiceAnim.gameObject))
                {
                    StartCoroutine("resetPositionAnim");
                    juiceReadyForServe = false;
                    GetComponent<SpriteRenderer>().sprite = EmptyGlass;
                    timerParent.SetActive(true);
                    StartCoroutine("JuiceTimer");
                }
            }
        }
    }

    /// <summary>
    /// Captures the animation object's position, lets it play for 0.25 s, then stops its tweens,
    /// hides it and puts it back at that position for the next serve.
    /// </summary>
    IEnumerator resetPositionAnim()
    {
        var currentPosition = juiceAnim.transform.localPosition;
        yield return new WaitForSeconds(0.25f);
        iTween.Stop(juiceAnim);
        juiceAnim.SetActive(false);
        juiceAnim.transform.localPosition = currentPosition;
    }

    IEnumerator JuiceTimer()
    {
        float t = 0;
        timerParent.SetActive(true);

        transform.GetChild(0).gameObject.SetActive(true);
        // This 0.2 s wait lets a glass that was just activated run its own Start, which sets
        // fillAmountRateCooking, before the loop reads that value.
        yield return new WaitForSeconds(0.2f);
        while (t < 1)
        {
            yield return new WaitForSeconds(fillAmountRateCooking);
            if (GameManagerScript.timerPopupBarRun)
            {
                t += increaseRateCooking;
                fill_Image.fillAmount = t;
            }
        }
        fill_Image.fillAmount = 0;
        juiceReadyForServe = true;
        transform.GetChild(0).gameObject.SetActive(false);
        StopCoroutine("JuiceTimer");
        // The full sprite is chosen by using the saved BurgerJuice value directly as the index, so
        // an unset key selects element 0.
        GetComponent<SpriteRenderer>().sprite = ColaFull[PlayerPrefs.GetInt("BurgerJuice")];
        timerParent.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        juiceReadyForServe = true;
    }
}
