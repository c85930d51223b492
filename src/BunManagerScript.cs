/*
 * Spawns bun prefabs under this object into up to three slot positions, then applies toppings to
 * the spawned buns. bunInstantiate creates a bun, adds it to AllReadyBunItems and claims the first
 * free slot in BunSlotBool. addTopping walks that list in spawn order and changes the first bun
 * that has a patty and lacks the requested topping. BunSelectionScript reads bunCount to decide
 * whether another bun may be spawned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BunManagerScript : MonoBehaviour
{
    /// <summary>
    /// Local positions for the slots. Indices 0 to 2 are read, each matched to the same index in
    /// BunSlotBool.
    /// </summary>
    public Vector3[] points;
    /// <summary>
    /// Number of buns placed so far. It goes up by one per placement, sets the scale of each new
    /// bun and is compared against 3 by BunSelectionScript.
    /// </summary>
    public int bunCount;
    public GameObject BunPrefs;
    /// <summary>
    /// Occupancy flag per slot: true means the slot is taken. The first false entry among indices 0
    /// to 2 receives the next bun.
    /// </summary>
    public bool[] BunSlotBool;
    /// <summary>
    /// Buns in spawn order. addTopping scans this list front to back, so older buns receive
    /// toppings first.
    /// </summary>
    public List<ReadyBunScript> AllReadyBunItems = new List<ReadyBunScript>();

    // Start is called before the first frame update
    void Start()
    {
    }

    public void bunInstantiate()
    {
        // The bun is parented with worldPositionStays false, so the slot position set below is in
        // this object's local space. It is linked to this manager and added to the list before the
        // slot search runs.
        GameObject obj = Instantiate(BunPrefs);
        obj.transform.SetParent(transform, false);
        ReadyBunScript readyBun = obj.GetComponent<ReadyBunScript>();
        readyBun.SetItems(this);
        AllReadyBunItems.Add(readyBun);
        for (int i = 0; i < 3; i++)
        {
            if(BunSlotBool[i] == false)
            {
                BunSlotBool[i] = true;
                obj.transform.localPosition = points[i];
                readyBun.Index_Num = i;
                // Scale drops by 0.1 for each bun already counted: the first bun is 1.0, the
                // second 0.9 and the third 0.8.
                obj.transform.localScale = Vector3.one * (1.0f - 0.1f * bunCount);
                StartCoroutine(bubbleAnim(obj.gameObject));
                bunCount++;
                // Leaving the loop here means one call fills exactly one slot.
                break;
            }
        }
       
    }

    /// <summary>
    /// Type 1 with toppingNum 1 or 2 adds tomato or cheese, and Type 2 adds ketchup. The child at
    /// index 2 + toppingNum is shown on the bun, and recipID is set from the resulting combination
    /// of toppings.
    /// </summary>
    public void addTopping(int Type,int toppingNum)
    {
       
        if (AllReadyBunItems.Count > 0)
        {
            for (int i = 0; i < AllReadyBunItems.Count; i++)
            {
                ReadyBunScript readyBun = AllReadyBunItems[i];
                // Only buns that already hold a patty are eligible; all others are skipped.
                if (readyBun.isPattyExist == true)
                {
                    if (Type == 1) //Toppings
                    {
                        if (toppingNum == 1 && readyBun.isTomatoExist == false)  //TOmato
                        {
                            readyBun.isTomatoExist = true;
                            // Tomato is child 3. recipID becomes 7 if cheese is already on the
                            // bun, otherwise 5.
                            readyBun.transform.GetChild(2 + toppingNum).gameObject.SetActive(true);
                            if (readyBun.isCheeseExist)
                            {
                                readyBun.recipID = 7;
                            }
                            else
                            {
                                readyBun.recipID = 5;
                            }

                            // Stops at the first bun that changed, so one tap tops one bun. A bun
                            // that already has this topping lets the loop move on to the next bun.
                            break;
                        }
                        else if (toppingNum == 2 && readyBun.isCheeseExist == false)     //Cheese
                        {
                            readyBun.isCheeseExist = true;
                            // Cheese is child 4. recipID becomes 7 if tomato is already present,
                            // otherwise 6.
                            readyBun.transform.GetChild(2 + toppingNum).gameObject.SetActive(true);
                            if (readyBun.isTomatoExist)
                            {
                                readyBun.recipID = 7;
                            }
                            else
                            {
                                readyBun.recipID = 6;
                            }
                            break;
                        }
                        

                    }
                    else if (Type == 2)             //Ketchup
                    {
                        if (readyBun.isKetchupExist == false)
                        {
                            readyBun.isKetchupExist = true;
                            // The child shown is 2 + toppingNum, so which child appears depends on
                            // the toppingNum sent with Type 2. recipID is set to 4 whatever other
                            // toppings the bun has.
                            readyBun.transform.GetChild(2 + toppingNum).gameObject.SetActive(true);
                            readyBun.recipID = 4;
                            break;
                        }

                    }
                }
            }
        }
    }

    /// <summary>
    /// Grows the object by 0.1 on x and y over 0.1 s, then returns it to the captured scale in 0.02
    /// s. The tweens ignore the time scale, but the wait between them does not.
    /// </summary>
    IEnumerator bubbleAnim(GameObject obj)
    {

        var currentScale = obj.transform.localScale;
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(currentScale.x + 0.1f, currentScale.y + 0.1f, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(currentScale.x, currentScale.y, 1), "easeType", iTween.EaseType.linear, "ignoretimescale", true));

    }
}
