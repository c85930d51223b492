/*
 * Handles clicks on a sauce source: a click not over a UI element asks the manager for a new
 * sauce, plays a cooking sound and pulses this object's scale. Start must run before clicks, since
 * it looks up the game manager and sound controller.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SauceSelection : MonoBehaviour
{
    public SauceManagerScript _sauceManager;
    GameManagerScript _gameManager;
    SoundController _soundController;
    public string prefKey;
    void Start()
    {
        _soundController = FindObjectOfType<SoundController>();
        _gameManager = FindObjectOfType<GameManagerScript>();
    }

    #region click action event
   
    void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject())
        {
            itemAdd();
        }
    }
    #endregion



    #region item events
    public void itemAdd()
    {
        // The PlayerPrefs value must be at least the current count; for example, a stored value of
        // 1 allows adding while the count is 0 or 1, and a missing key reads as 0.
        if (_sauceManager.sauceCount < 3 && PlayerPrefs.GetInt(prefKey) >= _sauceManager.sauceCount)
        {
            _soundController.playCookingSound();
            _sauceManager.sauceInstantiate();
            StartCoroutine(bubbleAnim(gameObject));

        }
    }
    #endregion

    #region 
    /// <summary>
    /// Grows the object to 1.1 scale over 0.1 seconds, waits that long, then shrinks it back to 1
    /// over 0.02 seconds.
    /// </summary>
    private IEnumerator bubbleAnim(GameObject obj)
    {
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f,
           "scale", new Vector3(1.1f, 1.1f, 1.0f), "easeType", iTween.EaseType.linear, "ignoretimescale", true));

        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f,
            "scale", new Vector3(1.0F, 1.0F, 1.0F), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
    #endregion
}
