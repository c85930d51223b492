using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // GameplayPasta: the level objects, two pasta lines (white: plates, pasta bowl, white sauce
    // stove; red: the same, locked until level 63), the toppings on the white plates, three cola
    // glasses and the garlic bread oven, all switched by PastaGPItemsUnlock.
    static void Pasta()
    {
        GameManagerScript gm = Level(3);
        Transform kitchen = Make("PastaKitchen").transform;
        PastaGPItemsUnlock unlock = Make<PastaGPItemsUnlock>("PastaGPItemsUnlock", kitchen);
        PastaManagerScript[] plates = new PastaManagerScript[2];
        for (int l = 0; l < 2; l++)
        {
            string c = l == 0 ? "White" : "Red";
            float y = -2f - 1.5f * l;
            bool open = l == 0;

            PastaManagerScript manager = plates[l] = Make<PastaManagerScript>(c + "PastaPlates", kitchen, open);
            manager.transform.localPosition = new Vector3(-3, y);
            manager.points = Slots();
            manager.PastaSlotBool = new bool[3];
            GameObject pasta = EngineHost.Prefab(Make(c + "Pasta"));
            pasta.AddComponent<SpriteRenderer>().sprite = new Sprite { name = c + "PastaPlain" };
            pasta.AddComponent<ReadyPastaScript>();
            Make<SpriteRenderer>("Sauce", pasta.transform, false);
            manager.PastaPrefab = pasta;
            Fill(manager);
            GameObject[] plate = Children(manager.transform, "Plate", 3, true, 0);
            GameObject[] plateLock = Children(manager.transform, "PlateLock", 2, false, 1);

            PastaSelectionScript bowl = Make<PastaSelectionScript>(c + "PastaItem", kitchen, open);
            bowl.transform.localPosition = new Vector3(-6, y);
            bowl._gameManager = gm;
            bowl._pastaManager = manager;
            bowl.prefKey = c + "PastaPlates";
            SpriteRenderer bowlImage = bowl.gameObject.AddComponent<SpriteRenderer>();

            SauceManagerScript stove = Make<SauceManagerScript>(c + "SauceStove", kitchen, open);
            stove.transform.localPosition = new Vector3(3, y);
            stove._pastaBunManager = manager;
            stove.points = Slots();
            stove.sauceSlotBool = new bool[3];
            GameObject sauce = EngineHost.Prefab(Make(c + "SauceCooked"));
            sauce.AddComponent<SpriteRenderer>();
            SauceCooked cooked = sauce.AddComponent<SauceCooked>();
            cooked.FillingParent = Make<Image>("FillingParent", sauce.transform);
            cooked.FillingParent.transform.localScale = Vector3.zero;
            cooked.fill_Image = Make<Image>("fill", cooked.FillingParent.transform);
            cooked.cookingParticles = Make("cookingParticles", sauce.transform, false);
            cooked.burningParticles = Make("burningParticles", sauce.transform, false);
            cooked.recipe_num = l == 0 ? 1 : 3;
            cooked.prefKeyStoves = c + "SauceStoves";
            Fill(cooked);
            stove.saucePrefab = sauce;
            Fill(stove);
            SpriteRenderer[] pans = new SpriteRenderer[3];
            for (int i = 0; i < 3; i++)
            {
                pans[i] = Make<SpriteRenderer>("Pan" + (i + 1), stove.transform);
                pans[i].sprite = new Sprite { name = "Pan" };
                pans[i].transform.localPosition = stove.points[i];
            }
            GameObject[] stoveLock = Children(stove.transform, "StoveLock", 2, false, 1);

            SauceSelection sauceItem = Make<SauceSelection>(c + "SauceItem", kitchen, open);
            sauceItem.transform.localPosition = new Vector3(6, y);
            sauceItem._sauceManager = stove;
            sauceItem.prefKey = c + "SauceStoves";
            SpriteRenderer sauceImage = sauceItem.gameObject.AddComponent<SpriteRenderer>();

            if (l == 0)
            {
                unlock.WhitePastaImage = bowlImage; unlock.WhiteSauceImage = sauceImage; unlock.WhiteSaucePans = pans;
                unlock.WhitePastaPlate2 = plate[1]; unlock.WhitePastaPlate3 = plate[2];
                unlock.WhitePastaPlateLock1 = plateLock[0]; unlock.WhitePastaPlateLock2 = plateLock[1];
                unlock.WhiteSauceStoveLock1 = stoveLock[0]; unlock.WhiteSauceStoveLock2 = stoveLock[1];
            }
            else
            {
                unlock.RedPastaImage = bowlImage; unlock.RedSauceImage = sauceImage; unlock.RedSaucePans = pans;
                unlock.RedPastaPlate2 = plate[1]; unlock.RedPastaPlate3 = plate[2];
                unlock.RedPastaPlateLock1 = plateLock[0]; unlock.RedPastaPlateLock2 = plateLock[1];
                unlock.RedSauceStoveLock1 = stoveLock[0]; unlock.RedSauceStoveLock2 = stoveLock[1];
                unlock.RedPastaItem = bowl.gameObject; unlock.RedPastaPlatesItem = manager.gameObject;
                unlock.RedSauceItem = sauceItem.gameObject; unlock.StoveRedSauce = stove.gameObject;
            }
        }

        // Toppings go on the white plates' sauced pastas: 1 tomato; 2 with num 1 cheese, 2 olive.
        FoodGP1Topping[] toppings = new FoodGP1Topping[3];
        string[] toppingNames = { "TomatoTopping", "CheeseTopping", "Olives" };
        for (int i = 0; i < 3; i++)
        {
            toppings[i] = Make<FoodGP1Topping>(toppingNames[i], kitchen, false);
            toppings[i].transform.localPosition = new Vector3(i - 1, -6);
            toppings[i]._pastaManagerScript = plates[0];
            toppings[i]._gameManager = gm;
            toppings[i].toppingType = i == 0 ? 1 : 2;
            toppings[i].toppingNum = i;
            toppings[i].gameObject.AddComponent<SpriteRenderer>();
        }
        unlock.TomatoTopping = toppings[0].gameObject; unlock.CheeseTopping = toppings[1].gameObject; unlock.Olives = toppings[2].gameObject;
        unlock.TomatoImage = toppings[0].GetComponent<SpriteRenderer>();
        unlock.CheeseImage = toppings[1].GetComponent<SpriteRenderer>();
        unlock.OlivesImage = toppings[2].GetComponent<SpriteRenderer>();

        // The cola machine: three glasses (cola, recipe 2); the second and third open by upgrade.
        unlock.ColaMachine = Make<SpriteRenderer>("ColaMachine", kitchen);
        unlock.ColaMachine.transform.localPosition = new Vector3(7, 0);
        BurgerJuicesGpScript[] glasses = new BurgerJuicesGpScript[3];
        for (int i = 0; i < 3; i++)
        {
            BurgerJuicesGpScript glass = glasses[i] = Make<BurgerJuicesGpScript>("Juice" + (i + 1), unlock.ColaMachine.transform, i == 0);
            glass.transform.localPosition = new Vector3(-0.5f * i, 0);
            Make("Pouring", glass.transform, false); // child 0: shown while filling
            glass.gameObject.AddComponent<SpriteRenderer>().sprite = glass.EmptyGlass = new Sprite { name = "EmptyGlass" };
            glass._customerManager = gm._customersManager;
            glass._tutorialScript = gm._tutorialScript;
            glass.JuiceRecipeNum = 2;
            glass.colaGlassPositions = new[] { new Vector3(0.25f - 0.5f * i, 0), new Vector3(0.5f - 0.5f * i, 0) };
            glass.ColaFull = Sprites("ColaFull", 3);
            glass.timerParent = Make("timerParent", glass.transform, false);
            glass.fill_Image = Make<Image>("fill", glass.timerParent.transform);
            glass.juiceAnim = Make<SpriteRenderer>("juiceAnim", glass.transform, false).gameObject;
        }
        gm.Juice1 = unlock.Juice1 = glasses[0].gameObject;
        unlock.Juice2 = glasses[1].gameObject;
        unlock.Juice3 = glasses[2].gameObject;
        unlock.colaCanvas1 = glasses[0].timerParent; unlock.colaCanvas2 = glasses[1].timerParent; unlock.colaCanvas3 = glasses[2].timerParent;

        // The garlic bread oven (recipe 8), shown from level 70; it bakes into three slots in turn.
        GarlicBreadManagerScript oven = Make<GarlicBreadManagerScript>("GarlicBread", kitchen, false);
        oven.transform.localPosition = new Vector3(-7, 0);
        oven.prefkey = "PastaGarlicBread";
        oven.FillingParent = Make("FillingParent", oven.transform);
        oven.FillingParent.transform.localScale = Vector3.zero;
        oven.fill_Image = Make<Image>("fill", oven.FillingParent.transform);
        oven.BreadAndOvenLight = Make("BreadAndOvenLight", oven.transform, false);
        GameObject[] breads = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            GarlicBreadGPScript bread = Make<GarlicBreadGPScript>("GarlicBread" + (i + 1), oven.transform, false);
            bread.transform.localPosition = new Vector3(0.6f * (i - 1), -0.8f);
            bread.gameObject.AddComponent<SpriteRenderer>();
            bread._customerManager = gm._customersManager;
            bread._garlicManager = oven;
            bread.JuiceRecipeNum = 8;
            bread.juiceAnim = Make<SpriteRenderer>("juiceAnim", bread.transform, false).gameObject;
            bread.BreadAndOvenLight = oven.BreadAndOvenLight;
            breads[i] = bread.gameObject;
        }
        oven.shake1 = breads[0]; oven.shake2 = breads[1]; oven.shake3 = breads[2];
        unlock.GarlicBread = oven.gameObject;
        unlock._garlicManager = oven;
        unlock.GarlicBread1 = breads[0].GetComponent<SpriteRenderer>();
        unlock.GarlicBread2 = breads[1].GetComponent<SpriteRenderer>();
        unlock.GarlicBread3 = breads[2].GetComponent<SpriteRenderer>();
        unlock.GarlicBreadMachine = oven.gameObject.AddComponent<SpriteRenderer>();

        unlock.TomatoSprite = Sprites("TomatoSprite", 2);
        unlock.CheeseSprite = Sprites("CheeseSprite", 2);
        unlock.OlivesSprite = Sprites("OlivesSprite", 2);
        unlock.WhiteSauceSprite = Sprites("WhiteSauceSprite", 2);
        unlock.RedSauceSprite = Sprites("RedSauceSprite", 2);
        unlock.WhitePastaSprites = Sprites("WhitePastaSprites", 2);
        unlock.RedPastaSprites = Sprites("RedPastaSprites", 2);
        unlock.ColaMachineSprites = Sprites("ColaMachineSprites", 2);
        unlock.GarlicSprites = Sprites("GarlicSprites", 2);
        unlock.GarlicMachineSprites = Sprites("GarlicMachineSprites", 2);
        Fill(unlock);

        Vector3[] Slots() { return new[] { new Vector3(-1, 0), new Vector3(0, 0), new Vector3(1, 0) }; }
        GameObject[] Children(Transform parent, string name, int count, bool active, int first)
        {
            GameObject[] list = new GameObject[count];
            for (int i = 0; i < count; i++)
            {
                list[i] = Make(name + (i + 1), parent, active);
                list[i].transform.localPosition = new Vector3(first + i - 1, 0);
            }
            return list;
        }
        Sprite[] Sprites(string name, int count)
        {
            Sprite[] list = new Sprite[count];
            for (int i = 0; i < count; i++) list[i] = new Sprite { name = name + i };
            return list;
        }
    }
}
