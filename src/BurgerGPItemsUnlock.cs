/*
 * Applies saved upgrades and level unlocks to the burger kitchen scene at start. Start first calls
 * itemsEnable, which reveals hot dog items, toppings, ketchup and fries once the current level
 * reaches set thresholds, and stores each unlock in PlayerPrefs so it persists. Start then reads
 * upgrade levels from PlayerPrefs and does four things: swaps sprites, shows or hides plate and
 * stove slots along with their lock overlays, chooses pan sprites by stove level and the
 * burn-proofer flag, and starts extra juice glasses for higher juice machine levels.
 */
using UnityEngine;
using UnityEngine.U2D;

public class BurgerGPItemsUnlock : MonoBehaviour
{
    /// <summary>
    /// Renderers whose sprites Start replaces according to the matching upgrade level.
    /// </summary>
    public SpriteRenderer TomatoImage;
    public SpriteRenderer CheeseImage;
    public SpriteRenderer KetchUpImage;
    public SpriteRenderer PattyImage;
    public SpriteRenderer SausageImage;
    public SpriteRenderer BurgerBunImage;
    public SpriteRenderer HotDogBurgerBunImage;
    public SpriteRenderer ColaMachine;
    public SpriteRenderer ColaMachineInner;
    public SpriteRenderer FriesImage1;
    public SpriteRenderer FriesImage2;
    public SpriteRenderer FriesImage3;
    public SpriteRenderer FriesMachine;

    /// <summary>
    /// These arrays are indexed by level minus one: saved level 1 uses element 0 and level 2 uses
    /// element 1.
    /// </summary>
    public Sprite[] TomatoSprite;
    public Sprite[] CheeseSprite;
    public Sprite[] KetchUpSprite;
    public Sprite[] PattySprite;
    public Sprite[] SausageSprite;
    public Sprite[] BurgerBunSprites;
    public Sprite[] HotDogBurgerBunSprites;
    public Sprite[] ColaMachineSprites;
    public Sprite[] ColaMachineInnerSprites;
    public Sprite[] FriesSprites;
    public Sprite[] FriesMachineSprites;

    /// <summary>
    /// Lock overlays for the second and third slot of each station, shown when the station level is
    /// too low for that slot.
    /// </summary>
    public GameObject BurgerBunPlateLock1;
    public GameObject BurgerBunPlateLock2;
    public GameObject HotDogBunPlateLock1;
    public GameObject HotDogBunPlateLock2;
    public GameObject PattyStoveLock1;
    public GameObject PattyStoveLock2;
    public GameObject SausageStoveLock1;
    public GameObject SausageStoveLock2;

    /// <summary>
    /// Extra slot objects that are hidden while their lock is shown.
    /// </summary>
    public GameObject BurgerBunPlate2;
    public GameObject BurgerBunPlate3;
    public GameObject HotDogBunPlate2;
    public GameObject HotDogBunPlate3;
    public GameObject PattyStove2;
    public GameObject PattyStove3;
    public GameObject SausageStove2;
    public GameObject SausageStove3;
    /// <summary>
    /// Cola canvases that are moved to new local positions when the juice machine is upgraded.
    /// </summary>
    public GameObject colaCanvas1;
    public GameObject colaCanvas2;
    public GameObject colaCanvas3;
    /// <summary>
    /// Three pans per stove type. The pan sprite arrays are indexed directly by stove level 0, 1 or
    /// 2, unlike the ingredient arrays.
    /// </summary>
    public SpriteRenderer[] pattyPans;
    public SpriteRenderer[] sausagePans;
    public Sprite[] simplePattyPan;
    public Sprite[] simpleSausagePan;
    public Sprite[] burnProofPattyPan;
    public Sprite[] burnProofSausagePan;


    /// <summary>
    /// Objects that itemsEnable reveals once their unlock level is reached.
    /// </summary>
    public GameObject HotDogBunItem;
    public GameObject HotDogItem;
    public GameObject HotDogPlatesItem;
    public GameObject HotDogStovesItem;

     public  GameObject TomatoTopping;
     public  GameObject CheeseTopping;
     /// <summary>
     /// Extra juice glasses; Start activates and starts them according to the juice machine level.
     /// </summary>
     public GameObject Juice2;
     public GameObject ketchup;
     public GameObject Juice3;
     public  GameObject Fries;

    // Start is called before the first frame update
    void Start()
    {
        // Unlock checks run first. They only toggle objects and write the unlock keys, so they do
        // not depend on the upgrade keys read below.
        itemsEnable();
        // Values other than 1 or 2, including 0 for an unset key, keep the sprite assigned in the
        // scene. The same pattern repeats for each ingredient below.
        if (PlayerPrefs.GetInt("BurgerTomatoTopping") == 1){
            TomatoImage.sprite = TomatoSprite[0];
        }else if (PlayerPrefs.GetInt("BurgerTomatoTopping") == 2){
            TomatoImage.sprite = TomatoSprite[1];
        }

        if (PlayerPrefs.GetInt("BurgerCheeseTopping") == 1){
            CheeseImage.sprite = CheeseSprite[0];
        }else if (PlayerPrefs.GetInt("BurgerCheeseTopping") == 2){
            CheeseImage.sprite = CheeseSprite[1];
        }

        if (PlayerPrefs.GetInt("BurgerKetchupTopping") == 1){
            KetchUpImage.sprite = KetchUpSprite[0];
        }else if (PlayerPrefs.GetInt("BurgerKetchupTopping") == 2){
            KetchUpImage.sprite = KetchUpSprite[1];
        }

        if (PlayerPrefs.GetInt("BurgerPatty") == 1){
            PattyImage.sprite = PattySprite[0];
        }else if (PlayerPrefs.GetInt("BurgerPatty") == 2){
            PattyImage.sprite = PattySprite[1];
        }

        if (PlayerPrefs.GetInt("BurgerSausage") == 1){
            SausageImage.sprite = SausageSprite[0];
        }else if (PlayerPrefs.GetInt("BurgerSausage") == 2){
            SausageImage.sprite = SausageSprite[1];
        }

        if (PlayerPrefs.GetInt("BurgerBun") == 1){
            BurgerBunImage.sprite = BurgerBunSprites[0];
        }else if (PlayerPrefs.GetInt("BurgerBun") == 2){
            BurgerBunImage.sprite = BurgerBunSprites[1];
        }

        if (PlayerPrefs.GetInt("HotDogBurgerBun") == 1){
            HotDogBurgerBunImage.sprite = HotDogBurgerBunSprites[0];
        }else if (PlayerPrefs.GetInt("HotDogBurgerBun") == 2){
            HotDogBurgerBunImage.sprite = HotDogBurgerBunSprites[1];
        }

        // Plate level 0 shows both locks and hides plates 2 and 3. Level 1 locks and hides only
        // plate 3. Level 2 or higher leaves the plates untouched.
        if (PlayerPrefs.GetInt("BurgerBunPlates") == 0) {
            BurgerBunPlateLock1.SetActive(true);
            BurgerBunPlateLock2.SetActive(true);
            BurgerBunPlate2.SetActive (false);
            BurgerBunPlate3.SetActive (false);
        }else if (PlayerPrefs.GetInt("BurgerBunPlates") == 1){
            BurgerBunPlateLock2.SetActive(true); 
            BurgerBunPlate3.SetActive (false);
        }

        if (PlayerPrefs.GetInt("HotDogBunPlates") == 0) {
            HotDogBunPlateLock1.SetActive(true);
            HotDogBunPlateLock2.SetActive(true);
            HotDogBunPlate2.SetActive (false);
            HotDogBunPlate3.SetActive (false);
        }else if (PlayerPrefs.GetInt("HotDogBunPlates") == 1){
            HotDogBunPlateLock2.SetActive(true); 
            HotDogBunPlate3.SetActive (false);
        }

        // Stove slots follow the same pattern as the plates. The pan sprite index equals the stove
        // level, with the final else covering every other value: level 0 uses element 0, level 1
        // uses element 1 and anything else uses element 2. SelectionScript.burnProoferBool chooses
        // between the simple and burn-proof sprite sets.
        if (PlayerPrefs.GetInt("BurgerStoves") == 0) {
            PattyStoveLock1.SetActive(true);
            PattyStoveLock2.SetActive(true);
            PattyStove2.SetActive (false);
            PattyStove3.SetActive (false);
            if (SelectionScript.burnProoferBool == false){
                pattyPans[0].sprite = simplePattyPan[0];
                pattyPans[1].sprite = simplePattyPan[0];
                pattyPans[2].sprite = simplePattyPan[0];
            }else {
                pattyPans[0].sprite = burnProofPattyPan[0];
                pattyPans[1].sprite = burnProofPattyPan[0];
                pattyPans[2].sprite = burnProofPattyPan[0];
            }
        }else if (PlayerPrefs.GetInt("BurgerStoves") == 1){
            PattyStoveLock2.SetActive(true); 
            PattyStove3.SetActive (false);
            if (SelectionScript.burnProoferBool == false){
                pattyPans[0].sprite = simplePattyPan[1];
                pattyPans[1].sprite = simplePattyPan[1];
                pattyPans[2].sprite = simplePattyPan[1];
            }else {
                pattyPans[0].sprite = burnProofPattyPan[1];
                pattyPans[1].sprite = burnProofPattyPan[1];
                pattyPans[2].sprite = burnProofPattyPan[1];
            }
        }else {
            if (SelectionScript.burnProoferBool == false){
                pattyPans[0].sprite = simplePattyPan[2];
                pattyPans[1].sprite = simplePattyPan[2];
                pattyPans[2].sprite = simplePattyPan[2];
            }else {
                pattyPans[0].sprite = burnProofPattyPan[2];
                pattyPans[1].sprite = burnProofPattyPan[2];
                pattyPans[2].sprite = burnProofPattyPan[2];
            }
        }

         // Sausage stoves mirror the patty stove logic, using their own key, locks and sprite
         // sets.
         if (PlayerPrefs.GetInt("HotDogStoves") == 0) {
            SausageStoveLock1.SetActive(true);
            SausageStoveLock2.SetActive(true);
            SausageStove2.SetActive (false);
            SausageStove3.SetActive (false);
             if (SelectionScript.burnProoferBool == false){
                sausagePans[0].sprite = simpleSausagePan[0];
                sausagePans[1].sprite = simpleSausagePan[0];
                sausagePans[2].sprite = simpleSausagePan[0];
            }else {
                sausagePans[0].sprite = burnProofSausagePan[0];
                sausagePans[1].sprite = burnProofSausagePan[0];
                sausagePans[2].sprite = burnProofSausagePan[0];
            }
        }else if (PlayerPrefs.GetInt("HotDogStoves") == 1){
            SausageStoveLock2.SetActive(true); 
            SausageStove3.SetActive (false);
            if (SelectionScript.burnProoferBool == false){
                sausagePans[0].sprite = simpleSausagePan[1];
                sausagePans[1].sprite = simpleSausagePan[1];
                sausagePans[2].sprite = simpleSausagePan[1];
            }else {
                sausagePans[0].sprite = burnProofSausagePan[1];
                sausagePans[1].sprite = burnProofSausagePan[1];
                sausagePans[2].sprite = burnProofSausagePan[1];
            }
        }else {
            if (SelectionScript.burnProoferBool == false){
                sausagePans[0].sprite = simpleSausagePan[2];
                sausagePans[1].sprite = simpleSausagePan[2];
                sausagePans[2].sprite = simpleSausagePan[2];
            }else {
                sausagePans[0].sprite = burnProofSausagePan[2];
                sausagePans[1].sprite = burnProofSausagePan[2];
                sausagePans[2].sprite = burnProofSausagePan[2];
            }
        }


       
         // Juice machine level 1 moves two cola canvases and starts glass 2. Level 2 moves three
         // canvases and starts glasses 2 and 3. Each glass is activated before SendMessage because
         // a coroutine cannot start on an inactive object.
         if (PlayerPrefs.GetInt("BurgerJuiceMachine") == 1){
            ColaMachine.sprite = ColaMachineSprites[0];
            ColaMachineInner.sprite = ColaMachineInnerSprites[0];
            colaCanvas1.transform.localPosition = new Vector3(0.58f,0.1f,0);
            colaCanvas2.transform.localPosition = new Vector3(0.09f,-0.06f,0);
            Juice2.SetActive(true);
            Juice2.SendMessage("startJuiceFilling");
        }else if (PlayerPrefs.GetInt("BurgerJuiceMachine") == 2){
            ColaMachine.sprite = ColaMachineSprites[1];
            ColaMachineInner.sprite = ColaMachineInnerSprites[1];
            colaCanvas1.transform.localPosition = new Vector3(0.82f,0.12f,0);
            colaCanvas2.transform.localPosition = new Vector3(0.42f,0.04f,0);
            colaCanvas3.transform.localPosition = new Vector3(0f,-0.049f,0);
            Juice2.SetActive(true);
            Juice2.SendMessage("startJuiceFilling");
            Juice3.SetActive(true);
             Juice3.SendMessage("startJuiceFilling");
        }

        // One fries sprite is applied to all three fries servings at once.
        if (PlayerPrefs.GetInt("BurgerFries") == 1){
            FriesImage1.sprite = FriesSprites[0];
            FriesImage2.sprite = FriesSprites[0];
            FriesImage3.sprite = FriesSprites[0];
        }else if (PlayerPrefs.GetInt("BurgerFries") == 2){
            FriesImage1.sprite = FriesSprites[1];
            FriesImage2.sprite = FriesSprites[1];
            FriesImage3.sprite = FriesSprites[1];
        }
        if (PlayerPrefs.GetInt("BurgerFriesMachine") == 1){
            FriesMachine.sprite = FriesMachineSprites[0];
        }else if (PlayerPrefs.GetInt("BurgerFriesMachine") == 2){
            FriesMachine.sprite = FriesMachineSprites[1];
        }
    }
    /// <summary>
    /// Each unlock key starts at 0. The first run at or above the threshold level sets it to 1 and
    /// reveals the items. Later runs reveal them from the key alone, even if currentLevel is lower.
    /// Thresholds: hot dog set at 33, ketchup at 38, tomato at 40, cheese and fries at 44. For
    /// example, at level 40 the hot dog set, ketchup and tomato unlock, while cheese and fries wait
    /// until 44.
    /// </summary>
    private void itemsEnable()
    {
         if (PlayerPrefs.GetInt("BurgerLockItem1") == 0)
        {
            if (GameManagerScript.currentLevel >= 33)
            {
                PlayerPrefs.SetInt("BurgerLockItem1", 1);
                HotDogBunItem.SetActive(true);
                HotDogItem.SetActive(true);
                HotDogPlatesItem.SetActive(true);
                HotDogStovesItem.SetActive(true);
            }
        }
        else
        {
            HotDogBunItem.SetActive(true);
            HotDogItem.SetActive(true);
            HotDogPlatesItem.SetActive(true);
            HotDogStovesItem.SetActive(true);
        }
        if (PlayerPrefs.GetInt("BurgerLockItem2") == 0)
        {
            if (GameManagerScript.currentLevel >= 40)
            {
                PlayerPrefs.SetInt("BurgerLockItem2", 1);
                TomatoTopping.SetActive(true);
            }
        }
        else
        {
            TomatoTopping.SetActive(true);
        }
        if (PlayerPrefs.GetInt("BurgerLockItem3") == 0)
        {
            if (GameManagerScript.currentLevel >= 44)
            {
                PlayerPrefs.SetInt("BurgerLockItem3", 1);
                CheeseTopping.SetActive(true);
            }
        }
        else
        {
            CheeseTopping.SetActive(true);
        }
        if (PlayerPrefs.GetInt("BurgerLockItem4") == 0)
        {
            if (GameManagerScript.currentLevel >= 38)
            {
                PlayerPrefs.SetInt("BurgerLockItem4", 1);
                ketchup.SetActive(true);
            }
        }
        else
        {
            ketchup.SetActive(true);
        }
        if (PlayerPrefs.GetInt("BurgerLockItem5") == 0)
        {
            if (GameManagerScript.currentLevel >= 44)
            {
                PlayerPrefs.SetInt("BurgerLockItem5", 1);
                Fries.SetActive(true);
            }
        }
        else
        {
            Fries.SetActive(true);
        }
    }
}
