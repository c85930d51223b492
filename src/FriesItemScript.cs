/*
 * Serves one ready fries portion when tapped. If CustomersManager.OrderMatching accepts
 * friesRecipeID, friesCount on the machine goes down and the sprite is hidden. After a 0.25 s
 * animation the object deactivates itself, which the machine reads as a free serving spot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FriesItemScript : MonoBehaviour
{
    public FriesSelectionScript _friesManager;
    public GameManagerScript _gameManager;
    public CustomersManager _customerManager;
     public int friesRecipeID;
     public GameObject FriesAnim;
     public bool friesReadyForServe = true;
    // Start is called before the first frame update
    void Start()
    {
    }

    private void OnMouseDown()
    {
        if (!_gameManager.IsPointerOverUIObject())
        {
            if (friesReadyForServe)
            {
                if (_customerManager.OrderMatching(friesRecipeID, FriesAnim.gameObject))
                {
                    // Cleared at once so that further taps during the animation serve nothing.
                    friesReadyForServe = false;
                    _friesManager.friesCount--;
                    GetComponent<SpriteRenderer>().enabled = false;
                    StartCoroutine("resetPositionAnim");
                }
            }
        }
    }

    /// <summary>
    /// The renderer and the ready flag are restored before deactivating, so the portion reappears
    /// intact when the machine next activates it.
    /// </summary>
    IEnumerator resetPositionAnim()
    {
        var currentPosition = FriesAnim.transform.localPosition;
        yield return new WaitForSeconds(0.25f);
        iTween.Stop(FriesAnim);
        FriesAnim.SetActive(false);
        FriesAnim.transform.localPosition = currentPosition;
        friesReadyForServe = true;
        GetComponent<SpriteRenderer>().enabled = true;
        gameObject.SetActive(false);
    }
}
