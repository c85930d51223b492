/*
 * Lets the player tap a bun source to spawn a bun through BunManagerScript, with a pop animation
 * on the tapped object whether or not a bun was spawned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;

public class BunSelectionScript : MonoBehaviour
{
    public GameManagerScript _gameManager;
    private SoundController _soundController;
    public BunManagerScript _bunManager;

    public string prefKey;
    // Start is called before the first frame update
    void Start()
    {
        _soundController = FindObjectOfType<SoundController>();

    }
    private void OnMouseDown()
    {
        // Taps that land over a UI element are ignored.
        if (!_gameManager.IsPointerOverUIObject())
        {
            itemAdd();
        }
    }
    public void itemAdd()
    {
        // A bun spawns only while fewer than three are counted and the saved level under prefKey
        // is at least the current count. For example, level 1 allows spawning at counts 0 and 1,
        // which gives two buns.
        if (_bunManager.bunCount < 3 && PlayerPrefs.GetInt(prefKey) >= _bunManager.bunCount)
        {
            _soundController.playCookingSound();
            _bunManager.bunInstantiate();
            StartCoroutine(bubbleAnim(gameObject));
        }
        else
        {
            // as it reaches the limit so show animation wrong
            StartCoroutine(bubbleAnim(gameObject));
        }
    }

    IEnumerator bubbleAnim(GameObject obj)
    {
        // Scales to 1.1 over 0.1 s, then back to an absolute scale of 1 in 0.02 s; the object's
        // prior scale is not restored.
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(1.1f, 1.1f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(1, 1, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
}
