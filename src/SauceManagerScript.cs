/*
 * Places cooked sauce objects into up to three fixed slots and later moves one onto a ready pasta
 * item. sauceSlotBool marks which slots are taken, points holds each slot's local position, and
 * sauceCount tracks placed sauces. sauceInstantiate fills the lowest free slot, and
 * readyPastaCheck frees the slot stored on the sauce when it is used.
 */
using UnityEngine;

public class SauceManagerScript : MonoBehaviour
{
    public PastaManagerScript _pastaBunManager;
    public Vector3[] points;
    public int sauceCount;
    public GameObject saucePrefab;
    public bool[] sauceSlotBool;
    public Sprite pastaWithSauceSprite;

    // Start is called before the first frame update
    void Start()
    {

    }

    public void sauceInstantiate()
    {
        GameObject sauceObj = Instantiate(saucePrefab);
        sauceObj.transform.SetParent(transform, false);
        SauceCooked sauce = sauceObj.GetComponent<SauceCooked>();
        // Slots are scanned from 0 upward, so with slots 0 and 2 taken a new sauce goes to slot 1
        // at points[1].
        for (int i = 0; i < 3; i++)
        {
            if (!sauceSlotBool[i])
            {
                sauceSlotBool[i] = true;
                sauceObj.transform.localPosition = points[i];
                sauce.PositionNum = i;

                sauce.arrayIndex = i;
                sauceCount++;
                break;
            }
        }

    }

    public void readyPastaCheck(GameObject obj,int Recipeid)
    {
        if (_pastaBunManager.AllReadyBunItems.Count > 0)
        {
            for (int i = 0; i < _pastaBunManager.AllReadyBunItems.Count; i++)
            {


                // Only the first ready item without sauce gets this sauce; if every item already
                // has sauce, the sauce object stays in its slot.
                if (!_pastaBunManager.AllReadyBunItems[i].isSauceExist)
                {
                    _pastaBunManager.AllReadyBunItems[i].isSauceExist = true;

                    _pastaBunManager.AllReadyBunItems[i].GetComponent<SpriteRenderer>().sprite = pastaWithSauceSprite;
                    _pastaBunManager.AllReadyBunItems[i].transform.GetChild(0).gameObject.SetActive(true);
                    _pastaBunManager.AllReadyBunItems[i].recipID = Recipeid;
                    // arrayIndex names the exact slot this sauce took, so clearing it lets
                    // sauceInstantiate reuse that slot.
                    int index = obj.GetComponent<SauceCooked>().arrayIndex;
                    sauceSlotBool[index] = false;
                    sauceCount--;
                    Destroy(obj.gameObject);
                    break;
                }
            }

        }
    }
}
