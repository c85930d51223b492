/*
 * Runs a repeating oven timer that fills a UI bar and, each time the bar fills, shows the next
 * free ready item of three. StartShakesFilling starts the ShakeTimer coroutine only when no timer
 * is running and the PlayerPrefs value under prefkey is at least ShakesCount. ShakeTimer clears
 * ShakeTimerStart at its end and calls StartShakesFilling again, so cooking keeps cycling until
 * the count passes the stored value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GarlicBreadManagerScript : MonoBehaviour
{

    public Image fill_Image;
    public float totalCookingTime = 7f;
    public float increaseRateCooking = 0.01f;
    public GameObject FillingParent;
    public float fillAmountRateCooking;
    public int ShakesCount;
    public GameObject shake1;
    public GameObject shake2;
    public GameObject shake3;
    public GameObject BreadAndOvenLight;

    public bool ShakeTimerStart;
    public string prefkey;

    private void Start()
    {
        // Seconds between fill steps. With 7 s this is 0.07, and each step adds 0.01, so about 100
        // steps take about 7 s of unpaused play.
        fillAmountRateCooking = totalCookingTime / 100f;
    }

    public void StartShakesFilling()
    {
        // With a stored value of 1, cycles start at counts 0 and 1 and stop once the count reaches
        // 2.
        if (!ShakeTimerStart && PlayerPrefs.GetInt(prefkey) >= ShakesCount)
        {
            ShakeTimerStart = true;
            BreadAndOvenLight.SetActive(true);
            StartCoroutine("ShakeTimer");
        }
    }

    private IEnumerator ShakeTimer()
    {
        float value = 0f;
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", new Vector3(1f, 1f, 1f), "easeType", iTween.EaseType.easeOutBounce,"ignoretimescale",true));
        yield return new WaitForSeconds(0.2f);
        while (value < 1)
        {
            yield return new WaitForSeconds(fillAmountRateCooking);
            // While the flag is false the waits still pass but the bar holds still, so a pause
            // stretches the cook.
            if (GameManagerScript.timerPopupBarRun)
            {
                value += increaseRateCooking;
                fill_Image.fillAmount = value;
            }
        }
        fill_Image.fillAmount = 0;
        iTween.ScaleTo(FillingParent.gameObject, iTween.Hash("time", 0.2f, "scale", Vector3.zero, "easeType", iTween.EaseType.easeInBounce, "ignoretimescale", true));
        BreadAndOvenLight.SetActive(false);
        yield return new WaitForSeconds(0.2f);
        // This is cleared before the restart call below, whose guard would otherwise refuse it.
        ShakeTimerStart = false;
        // Fills the first inactive slot in order. If all three are active, nothing is shown and
        // ShakesCount stays the same.
        if (!shake1.activeInHierarchy)
        {
            shake1.SetActive(true);
            ShakesCount++;
            shake1.GetComponent<GarlicBreadGPScript>().shakeReadyForServe = true;
            StartCoroutine(shakesReadyAnim(shake1));
        } 
        else if (!shake2.activeInHierarchy)
        {
            shake2.SetActive(true);
            ShakesCount++;
            shake2.GetComponent<GarlicBreadGPScript>().shakeReadyForServe = true;
            StartCoroutine(shakesReadyAnim(shake2));
        } 
        else if (!shake3.activeInHierarchy)
        {
            shake3.SetActive(true);
            ShakesCount++;
            shake3.GetComponent<GarlicBreadGPScript>().shakeReadyForServe = true;
            StartCoroutine(shakesReadyAnim(shake3));
        }
        StartShakesFilling();
    }

    private IEnumerator shakesReadyAnim(GameObject obj)
    {
        // The item starts at zero scale, 0.1 below its spot, then grows to full size while rising
        // 0.1 back to that spot in local space.
        obj.transform.localScale = Vector3.zero;
        obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y - 0.1f, 0f);
        yield return new WaitForSeconds(0f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.2f, "scale", Vector3.one, "easeType", iTween.EaseType.easeOutBack));
        iTween.MoveTo(obj, iTween.Hash("y", obj.transform.localPosition.y + 0.1f, "time", 0.3f, "easeType", iTween.EaseType.linear,"islocal",true));
    }
}
