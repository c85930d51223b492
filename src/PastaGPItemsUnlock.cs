/*
 * Unlocks pasta-station items by level when the scene starts, then applies the upgrade levels
 * saved in PlayerPrefs to sprites, plate and stove slots, pan sprites, juice dispensers and the
 * garlic bread station. itemsEnable runs first and records each unlock in PlayerPrefs once it is
 * reached. Start then reads each upgrade key: value 1 picks sprite index 0, value 2 picks index 1,
 * and any other value leaves what the scene already shows. Lock objects and extra slots follow the
 * same key values, and the shared SelectionScript.burnProoferBool swaps the sprite of every sauce
 * pan.
 */
using UnityEngine;

public class PastaGPItemsUnlock : MonoBehaviour
{

    public SpriteRenderer TomatoImage;
    public SpriteRenderer CheeseImage;
    public SpriteRenderer OlivesImage;
    public SpriteRenderer WhiteSauceImage;
    public SpriteRenderer RedSauceImage;
    public SpriteRenderer WhitePastaImage;
    public SpriteRenderer RedPastaImage;

    public SpriteRenderer ColaMachine;
    public SpriteRenderer GarlicBread1;
    public SpriteRenderer GarlicBread2;
    public SpriteRenderer GarlicBread3;
    public SpriteRenderer GarlicBreadMachine;

    public Sprite[] TomatoSprite;
    public Sprite[] CheeseSprite;
    public Sprite[] OlivesSprite;
    public Sprite[] WhiteSauceSprite;
    public Sprite[] RedSauceSprite;
    public Sprite[] WhitePastaSprites;
    public Sprite[] RedPastaSprites;

    public Sprite[] ColaMachineSprites;
    public Sprite[] GarlicSprites;
    public Sprite[] GarlicMachineSprites;

    public GameObject WhitePastaPlateLock1;
    public GameObject WhitePastaPlateLock2;
    public GameObject RedPastaPlateLock1;
    public GameObject RedPastaPlateLock2;
    public GameObject WhiteSauceStoveLock1;
    public GameObject WhiteSauceStoveLock2;
    public GameObject RedSauceStoveLock1;
    public GameObject RedSauceStoveLock2;
    public GameObject WhitePastaPlate2;
    public GameObject WhitePastaPlate3;
    public GameObject RedPastaPlate2;
    public GameObject RedPastaPlate3;

    public GameObject colaCanvas1;
    public GameObject colaCanvas2;
    public GameObject colaCanvas3;

    public SpriteRenderer[] WhiteSaucePans;
    public SpriteRenderer[] RedSaucePans;
    public Sprite burnProofWhiteSaucePansSprites;
    public Sprite burnProofRedSaucePanSprites;
    public GarlicBreadManagerScript _garlicManager;


    public GameObject RedPastaItem;
    public GameObject RedSauceItem;
    public GameObject RedPastaPlatesItem;
    public GameObject StoveRedSauce;
    public GameObject TomatoTopping;
    public GameObject CheeseTopping;
    public GameObject Juice1;
    public GameObject Juice2;
    public GameObject Olives;
    public GameObject Juice3;
    public GameObject GarlicBread;

    // Start is called before the first frame update
    void Start()
    {
        itemsEnable();
        // A stored 2 shows TomatoSprite[1]. A key never set reads 0, matches neither branch, and
        // leaves the scene sprite in place.
        if (PlayerPrefs.GetInt("PastaTomatoTopping") == 1) {
            TomatoImage.sprite = TomatoSprite[0];
        } else if (PlayerPrefs.GetInt("PastaTomatoTopping") == 2) {
            TomatoImage.sprite = TomatoSprite[1];
        }

        if (PlayerPrefs.GetInt("PastaCheeseTopping") == 1) {
            CheeseImage.sprite = CheeseSprite[0];
        } else if (PlayerPrefs.GetInt("PastaCheeseTopping") == 2) {
            CheeseImage.sprite = CheeseSprite[1];
        }

        if (PlayerPrefs.GetInt("PastaOlivesTopping") == 1)
        {
            OlivesImage.sprite = OlivesSprite[0];
        }
        else if (PlayerPrefs.GetInt("PastaOlivesTopping") == 2)
        {
            OlivesImage.sprite = OlivesSprite[1];
        }

        if (PlayerPrefs.GetInt("WhiteSauce") == 1) {
            WhiteSauceImage.sprite = WhiteSauceSprite[0];
        } else if (PlayerPrefs.GetInt("WhiteSauce") == 2) {
            WhiteSauceImage.sprite = WhiteSauceSprite[1];
        }

        if (PlayerPrefs.GetInt("RedSauce") == 1) {
            RedSauceImage.sprite = RedSauceSprite[0];
        } else if (PlayerPrefs.GetInt("RedSauce") == 2) {
            RedSauceImage.sprite = RedSauceSprite[1];
        }

        if (PlayerPrefs.GetInt("WhitePasta") == 1) {
            WhitePastaImage.sprite = WhitePastaSprites[0];
        } else if (PlayerPrefs.GetInt("WhitePasta") == 2) {
            WhitePastaImage.sprite = WhitePastaSprites[1];
        }

        if (PlayerPrefs.GetInt("RedPasta") == 1) {
            RedPastaImage.sprite = RedPastaSprites[0];
        } else if (PlayerPrefs.GetInt("RedPasta") == 2) {
            RedPastaImage.sprite = RedPastaSprites[1];
        }

        // Plate level 0 locks both extra plates and hides plates 2 and 3. Level 1 locks and hides
        // only the third. Level 2 or higher matches neither branch, so plates 2 and 3 keep their
        // scene state.
        if (PlayerPrefs.GetInt("WhitePastaPlates") == 0) {
            WhitePastaPlateLock1.SetActive(true);
            WhitePastaPlateLock2.SetActive(true);
            WhitePastaPlate2.SetActive(false);
            WhitePastaPlate3.SetActive(false);
        } else if (PlayerPrefs.GetInt("WhitePastaPlates") == 1) {
            WhitePastaPlateLock2.SetActive(true);
            WhitePastaPlate3.SetActive(false);
        }

        if (PlayerPrefs.GetInt("RedPastaPlates") == 0) {
            RedPastaPlateLock1.SetActive(true);
            RedPastaPlateLock2.SetActive(true);
            RedPastaPlate2.SetActive(false);
            RedPastaPlate3.SetActive(false);
        } else if (PlayerPrefs.GetInt("RedPastaPlates") == 1) {
            RedPastaPlateLock2.SetActive(true);
            RedPastaPlate3.SetActive(false);
        }

        // The swap covers all three pans before the stove check below may hide the second and
        // third, so hidden pans carry the burn-proof sprite too.
        if (SelectionScript.burnProoferBool) {
            WhiteSaucePans[0].sprite = burnProofWhiteSaucePansSprites;
            WhiteSaucePans[1].sprite = burnProofWhiteSaucePansSprites;
            WhiteSaucePans[2].sprite = burnProofWhiteSaucePansSprites;
        }

        // Same scheme as the plates: level 0 hides pans 1 and 2 behind two locks, and level 1
        // hides only pan 2.
        if (PlayerPrefs.GetInt("WhiteSauceStoves") == 0) {
            WhiteSauceStoveLock1.SetActive(true);
            WhiteSauceStoveLock2.SetActive(true);
            WhiteSaucePans[1].gameObject.SetActive(false);
            WhiteSaucePans[2].gameObject.SetActive(false);
        } else if (PlayerPrefs.GetInt("WhiteSauceStoves") == 1) {
            WhiteSauceStoveLock2.SetActive(true);
            WhiteSaucePans[2].gameObject.SetActive(false);
        }

        if (SelectionScript.burnProoferBool) {
            RedSaucePans[0].sprite = burnProofRedSaucePanSprites;
            RedSaucePans[1].sprite = burnProofRedSaucePanSprites;
            RedSaucePans[2].sprite = burnProofRedSaucePanSprites;
        }

        if (PlayerPrefs.GetInt("RedSauceStoves") == 0) {
            RedSauceStoveLock1.SetActive(true);
            RedSauceStoveLock2.SetActive(true);
            RedSaucePans[1].gameObject.SetActive(false);
            RedSaucePans[2].gameObject.SetActive(false);
        } else if (PlayerPrefs.GetInt("RedSauceStoves") == 1) {
            RedSauceStoveLock2.SetActive(true);
            RedSaucePans[2].gameObject.SetActive(false);
        }

        // Level 1 adds the second dispenser, and level 2 adds the second and third. Each dispenser
        // is activated before its startJuiceFilling message is sent.
        if (PlayerPrefs.GetInt("PastaJuiceMachine") == 1)
        {
            ColaMachine.sprite = ColaMachineSprites[0];
            Juice2.SetActive(true);
            Juice2.SendMessage("startJuiceFilling");

        } else if (PlayerPrefs.GetInt("PastaJuiceMachine") == 2)
        {
            ColaMachine.sprite = ColaMachineSprites[1];
            Juice2.SetActive(true);
            Juice2.SendMessage("startJuiceFilling");
            Juice3.SetActive(true);
            Juice3.SendMessage("startJuiceFilling");
        }

        // All three garlic bread renderers share one sprite per level.
        if (PlayerPrefs.GetInt("PastaGarlicBread") == 1) {
            GarlicBread1.sprite = GarlicSprites[0];
            GarlicBread2.sprite = GarlicSprites[0];
            GarlicBread3.sprite = GarlicSprites[0];
        } else if (PlayerPrefs.GetInt("PastaGarlicBread") == 2) {
            GarlicBread1.sprite = GarlicSprites[1];
            GarlicBread2.sprite = GarlicSprites[1];
            GarlicBread3.sprite = GarlicSprites[1];
        }
    }

    /// <summary>
    /// Each PastaLockItem key stays 0 until currentLevel reaches its threshold of 63, 66, 68 or 70.
    /// On that run the key becomes 1, PastaRecipeLimit is raised and the items appear. On every
    /// later run the else branch shows the items whatever the level. The blocks run in order, so a
    /// first run at level 70 with all keys at 0 passes all four and leaves PastaRecipeLimit at 8,
    /// the last value written.
    /// </summary>
    void itemsEnable()
    {
        if (PlayerPrefs.GetInt("PastaLockItem1") == 0) {
            if (GameManagerScript.currentLevel >= 63) {
                PlayerPrefs.SetInt("PastaLockItem1", 1);
                PlayerPrefs.SetInt("PastaRecipeLimit", 3);
                RedPastaItem.SetActive(true);
                RedSauceItem.SetActive(true);
                RedPastaPlatesItem.SetActive(true);
                StoveRedSauce.SetActive(true);
            }
        } else {
            RedPastaItem.SetActive(true);
            RedSauceItem.SetActive(true);
            RedPastaPlatesItem.SetActive(true);
            StoveRedSauce.SetActive(true);
        }

        if (PlayerPrefs.GetInt("PastaLockItem2") == 0) {
            if (GameManagerScript.currentLevel >= 66) {
                PlayerPrefs.SetInt("PastaLockItem2", 1);
                PlayerPrefs.SetInt("PastaRecipeLimit", 4);
                TomatoTopping.SetActive(true);
            }
        } else {
            TomatoTopping.SetActive(true);
        }

        if (PlayerPrefs.GetInt("PastaLockItem3") == 0) {
            if (GameManagerScript.currentLevel >= 68) {
                PlayerPrefs.SetInt("PastaLockItem3", 1);
                PlayerPrefs.SetInt("PastaRecipeLimit", 5);
                CheeseTopping.SetActive(true);
            }
        } else {
            CheeseTopping.SetActive(true);
        }
       
        if( PlayerPrefs.GetInt( "PastaLockItem4" ) == 0 )
        {
            if( GameManagerScript.currentLevel >= 70 )
            {
                PlayerPrefs.SetInt( "PastaLockItem4" , 1 );
                PlayerPrefs.SetInt( "PastaRecipeLimit" , 8 );
                Olives.SetActive( true );
                GarlicBread.SetActive( true );
                // Starts the garlic oven cycle right after its station is shown. The guard in
                // StartShakesFilling stops this call from starting a second timer while one runs.
                _garlicManager.StartShakesFilling();
            }
        }
        else
        {
            Olives.SetActive( true );
            GarlicBread.SetActive( true );
            _garlicManager.StartShakesFilling();
        }
    }

  
}
