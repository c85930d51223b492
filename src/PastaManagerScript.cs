/*
 * Holds up to three finished pasta plates in fixed slots and applies toppings to them.
 * pastaInstantiate spawns a plate into the first free slot, marks that slot in PastaSlotBool,
 * raises pastaCount and adds the plate to AllReadyBunItems. ReadyPastaScript undoes all three when
 * a plate is served or binned. addTopping walks that list and changes one plate's topping flags,
 * sprite and recipID per call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PastaManagerScript : MonoBehaviour
{
    /// <summary>
    /// Local positions of the slots, matched by index to PastaSlotBool. The loop below reads
    /// indices 0 to 2 only.
    /// </summary>
    public Vector3[] points;
    public int pastaCount;
    public GameObject PastaPrefab;
    public bool[] PastaSlotBool;
    public List<ReadyPastaScript> AllReadyBunItems = new List<ReadyPastaScript>();
    public Sprite pastaWithTomatoSprites;
    public Sprite pastaWithCheeseSprites;
    public Sprite pastaWithOliveSprites;
    public Sprite pastaWithCheeseAndOliveSprites;

    void Start()
    {

    }

    public void pastaInstantiate() {
        GameObject pastaObj = Instantiate(PastaPrefab);
        // Passing false keeps the prefab's local values, so the position and scale set below are
        // in this object's space.
        pastaObj.transform.SetParent(transform, false);

        ReadyPastaScript pasta = pastaObj.GetComponent<ReadyPastaScript>();
        // The back link is set before a slot is taken, because the plate uses it later to free its
        // slot.
        pasta.SetItems(this);
        AllReadyBunItems.Add(pasta);

        for (int i = 0; i < 3; i++)
        {
            if (!PastaSlotBool[i])
            {
                PastaSlotBool[i] = true;
                pastaObj.transform.localPosition = points[i];
                pasta.Index_Num = i;
                // Scale follows how many plates exist, not which slot is used: a count of 0 gives
                // 1.0, 1 gives 0.9 and 2 gives 0.8. A plate placed in slot 0 after others
                // therefore stays smaller.
                pastaObj.transform.localScale = Vector3.one * (1 - 0.1f * pastaCount);
                StartCoroutine(bubbleAnim(pastaObj.gameObject));
                pastaCount++;
                break;
            }
        }
    }

    public void addTopping(int Type, int toppingNum)
    {
        // Checks plates in list order and changes the first one that has sauce and lacks the
        // topping; break ends the walk, so one call tops one plate. Type 1 adds tomato and sets
        // recipID 4. Type 2 with toppingNum 1 adds cheese (recipID 5, or 7 with olive), and
        // toppingNum 2 adds olive (recipID 6, or 7 with cheese).
        if (AllReadyBunItems.Count > 0)
        {
            for (int i = 0; i < AllReadyBunItems.Count; i++)
            {
                ReadyPastaScript pasta = AllReadyBunItems[i];
                if (pasta.isSauceExist)
                {
                    if (Type == 1 /*Tomato*/)
                    {
                        if (!pasta.isTomatoExist)
                        {
                            pasta.isTomatoExist = true;
                            pasta.GetComponent<SpriteRenderer>().sprite = pastaWithTomatoSprites;
                            pasta.recipID = 4;
                            break;
                        }
                    }
                    else if (Type == 2 /*Cheese*/)
                    {
                        if (toppingNum == 1) {
                            if (!pasta.isCheeseExist) {
                                pasta.isCheeseExist = true;

                                if (pasta.isOliveExist) {
                                    pasta.recipID = 7;
                                    pasta.GetComponent<SpriteRenderer>().sprite = pastaWithCheeseAndOliveSprites;
                                } else {
                                    pasta.recipID = 5;
                                    pasta.GetComponent<SpriteRenderer>().sprite = pastaWithCheeseSprites;
                                }

                                break;
                            }
                        } else if (toppingNum == 2) {
                            if (!pasta.isOliveExist) {
                                pasta.isOliveExist = true;
                                if (pasta.isCheeseExist) {
                                    pasta.recipID = 7;
                                    pasta.GetComponent<SpriteRenderer>().sprite = pastaWithCheeseAndOliveSprites;
                                } else {
                                    pasta.recipID = 6;
                                    pasta.GetComponent<SpriteRenderer>().sprite = pastaWithOliveSprites;
                                }
                                break;
                            }
                        }
                    }                    
                }
            }
        }
    }

    IEnumerator bubbleAnim(GameObject obj)
    {
        // Scale is captured first so the bounce returns to the count-based size set at spawn, not
        // to 1.
        Vector3 currentScale = obj.transform.localScale;
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.1f, "scale", new Vector3(currentScale.x + 0.1f, currentScale.y + 0.1f, 1f),
            "easeType", iTween.EaseType.linear, "ignoretimescale", true));
        yield return new WaitForSeconds(0.1f);
        iTween.ScaleTo(obj.gameObject, iTween.Hash("time", 0.02f, "scale", new Vector3(currentScale.x, currentScale.y, 1f), 
            "easeType", iTween.EaseType.linear, "ignoretimescale", true));
    }
}
