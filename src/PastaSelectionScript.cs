/*
 * Tapping the pasta source asks PastaManagerScript for a new plate when there is room and the
 * upgrade stored under prefKey allows it. The source bounces either way, and the cooking sound
 * plays only on success.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PastaSelectionScript : MonoBehaviour {

    public GameManagerScript _gameManager;
    SoundController _soundController;
    public PastaManagerScript _pastaManager;
    public string prefKey;

    void Start() {
        _soundController = FindObjectOfType<SoundController>();
    }

    void OnMouseDown() {
        if (!_gameManager.IsPointerOverUIObject()) {
            itemAdd();
        }
    }

    public void itemAdd() {
        // A stored 0 allows one plate, 1 allows two and 2 allows three, since the check compares
        // against the count before the new plate is added.
        if (_pastaManager.pastaCount < 3 && PlayerPrefs.GetInt(prefKey) >= _pastaManager.pastaCount) {
            _soundController.playCookingSound();
            _pastaManager.pastaInstantiate();
            StartCoroutine(bubbleAnim(this.gameObject));
        } else {
            StartCoroutine(bubbleAnim(this.gameObject));
        }
    }

    IEnumerator bubbleAnim(GameObject obj) {
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(1.1f, 1.1f, 1f),
            "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(1f, 1f, 1f), 
            "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
}
