using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // The level objects every kitchen shares; returns the level's GameManagerScript. The kitchen's
    // builder wires gm.Juice1 and its own references (the tutorial's steak and cucumber in barbecue).
    public static GameManagerScript Level(int category)
    {
        Common();
        GameManagerScript gm = Make<GameManagerScript>("GameManager");
        gm.dustBin = Make("dustBin", gm.transform, false);
        gm.failHint = Make("failHint", gm.transform, false);

        // The top bar items, panels and popups are hidden as saved; the scripts show them.
        UIControllerScript ui = gm._UIControllerScript = Make<UIControllerScript>("UIController");
        foreach (string name in new[] { "TopBarCoinsObject", "TopBarCustomersObject", "TopBarTimerObject", "TopBarServeDishesObject",
            "TopBarLikesCustomersObject", "TopBarDontLoseIcon", "TopBarDontThrowFood", "TopBarDontBurn", "TopBarCandy", "TransBG",
            "loadingScreen", "burnProofer" })
            typeof(UIControllerScript).GetField(name).SetValue(ui, Make(name, ui.transform, false));
        foreach (var field in typeof(UIControllerScript).GetFields())
            if (field.FieldType == typeof(GameObject) && (field.Name.EndsWith("Panel") || field.Name.EndsWith("Popup")))
                field.SetValue(ui, Make(field.Name, ui.transform, false));
        for (int i = 0; i < 3; i++) Make(i == 0 ? "off" : i == 1 ? "on" : "empty", ui.burnProofer.transform, i == 0);
        Fill(ui).TopBarCoinsText.text = "0";

        TutorialScript tutorial = gm._tutorialScript = Make<TutorialScript>("Tutorial");
        tutorial.parentObject = Make("parentObject", tutorial.transform, false);
        tutorial.Texts = new GameObject[9];
        for (int i = 0; i < 9; i++) tutorial.Texts[i] = Make("Text" + (i + 1), tutorial.parentObject.transform, false);
        tutorial.Circle = Make("Circle", tutorial.parentObject.transform);
        tutorial.Circle.AddComponent<Animator>().enabled = false;
        tutorial.ArrowHint = Make("ArrowHint", tutorial.parentObject.transform, false);
        tutorial.CircleCanvas = Make("CircleCanvas", tutorial.transform, false);

        CustomersManager customers = gm._customersManager = Make<CustomersManager>("CustomersManager");
        customers._gameManage = gm;
        customers._tutorialScript = tutorial;
        customers._UIControllerScript = ui;
        customers.customersParent = Make("Customers", customers.transform);
        customers.customersPoint = new[] { new Vector3(-5, 2), new Vector3(0, 2), new Vector3(5, 2) };
        customers.availablePointsForCustomers = new bool[3];
        customers.bottomAnchor = Make<MySetAnchor>("BottomAnchor").gameObject;
        customers.bottomAnchor.GetComponent<MySetAnchor>()._MyAnchorPoint = MySetAnchor.MyAnchorPoint.CenterBottom;
        customers.coinsParticles = EngineHost.Prefab(Make<SpriteRenderer>("CoinsParticles").gameObject);
        Make<ParticleSystem>("Particles", customers.coinsParticles.transform);
        customers.customersPrefs = new GameObject[3];
        for (int c = 0; c < 3; c++)
        {
            CustomerControll customer = Make<CustomerControll>("Customer" + (c + 1));
            customer.gameObject.AddComponent<SpriteRenderer>().sortingLayerName = "CustomerIn";
            GameObject body = Make<Animator>("Character", customer.transform).gameObject;
            body.AddComponent<SpriteRenderer>().sortingLayerName = "CustomerIn";
            customer.patienceBarBG = Make<SpriteRenderer>("patienceBarBG", customer.transform).gameObject;
            customer.patienceBarFG = Make<SpriteRenderer>("patienceBarFG", customer.patienceBarBG.transform).gameObject;
            customer.popup = Make("popup", customer.transform);
            customer.popup.transform.localScale = Vector3.zero;
            customer.orderItems = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                customer.orderItems[i] = Make<SpriteRenderer>("Order" + (i + 1), customer.popup.transform, false).gameObject;
                customer.orderItems[i].transform.localPosition = new Vector3(-0.6f + 0.6f * i, 1.5f);
            }
            customers.customersPrefs[c] = EngineHost.Prefab(customer.gameObject);
        }
        return gm;
    }

    // Barbecue: two stoves (steak and hot dog; fish and prawn), each a MeatManager with its grill
    // and tray, the four toppings, three juice glasses, the soup pot and the unlocks.
    static void BarBQ()
    {
        GameManagerScript gm = Level(1);
        TutorialScript tutorial = gm._tutorialScript;
        CustomersManager customers = gm._customersManager;
        BarBQItemsUnlock unlock = Make<BarBQItemsUnlock>("ItemsUnlock");
        string[] meats = { "Steak", "Fish", "HotDog", "Prown" };
        int[] meatRecipes = { 1, 2, 7, 8 };
        GameObject[] meatPrefabs = new GameObject[4], readyPrefabs = new GameObject[4];
        for (int m = 0; m < 4; m++)
        {
            MeatCookedScript meat = Make<MeatCookedScript>(meats[m]);
            meat.gameObject.AddComponent<SpriteRenderer>();
            meat.meatType = m + 1;
            meat.recipe_num = meatRecipes[m];
            meat.isSteak = m % 2 == 0;
            meat.isFish = m % 2 == 1;
            meat.prefKey = meat.isSteak ? "SteaksDishes" : "FishDishes";
            meat.fill_Image = Make<Image>("fill", Make("bar", meat.transform).transform);
            meat.cookingParticles = Make("cookingParticles", meat.transform, false);
            meat.burningParticles = Make("burningParticles", meat.transform, false);
            meatPrefabs[m] = EngineHost.Prefab(Fill(meat).gameObject);
            MeatReadyScript ready = Make<MeatReadyScript>("Ready" + meats[m]);
            ready.gameObject.AddComponent<SpriteRenderer>();
            ready.isSteak = meat.isSteak;
            ready.isFish = meat.isFish;
            Make<SpriteRenderer>("plate", ready.transform);
            Make<SpriteRenderer>("topping", ready.transform, false);
            readyPrefabs[m] = EngineHost.Prefab(ready.gameObject);
        }

        MeatManager[] stoves = new MeatManager[2];
        for (int s = 0; s < 2; s++)
        {
            MeatManager stove = stoves[s] = Make<MeatManager>(s == 0 ? "SteakStove" : "FishStove");
            stove.transform.localPosition = new Vector3(-4 + 6 * s, -2.5f);
            stove.meatPrefab = meatPrefabs;
            stove.readyMeatPrefab = readyPrefabs;
            stove.totalSlots = 3;
            stove.points = new[] { new Vector3(-1, 0), new Vector3(0, 0), new Vector3(1, 0) };
            stove.readyItemsPoints = new[] { new Vector3(-1, 1.5f), new Vector3(0, 1.5f), new Vector3(1, 1.5f) };
            stove.meatSlotBool = new bool[3];
            stove.readyMeatSlotBool = new bool[3];
            stove.readyMeatItemsParent = Make("Tray", stove.transform);
        }
        SetLocks(unlock, stoves[0], "SteakStoveLock", "SteakDishesLock", "SteakDishes");
        SetLocks(unlock, stoves[1], "FishStoveLock", "FishDishesLock", "FishDishes");

        // The stations: the selections' sprites are the ones the upgrades swap.
        for (int m = 0; m < 4; m++)
        {
            MeatSelection select = Make<MeatSelection>(meats[m] + "Selection", stoves[m % 2].transform, m < 2);
            select._meatManager = stoves[m % 2];
            select.selectedItem = select.meatType = m + 1;
            select.prefKey = m % 2 == 0 ? "SteaksStove" : "FishStove";
            Set(unlock, meats[m] + "Image", select.gameObject.AddComponent<SpriteRenderer>());
            if (m == 0) tutorial._steakMeatSelection = select;
            if (m >= 2) Set(unlock, meats[m], select.gameObject);
        }
        string[] toppings = { "Cucumber", "Onion", "Musturd", "Lemon" };
        int[,] toppingRecipes = { { 1, 5 }, { 2, 6 }, { 7, 10 }, { 8, 11 } };
        for (int t = 0; t < 4; t++)
        {
            ToppingSelectionScript topping = Make<ToppingSelectionScript>(toppings[t], stoves[t % 2].transform, false);
            topping._meatManager = stoves[t % 2];
            topping._tutorialScript = tutorial;
            topping.ToppingType = toppingRecipes[t, 0];
            topping.RecipeID = toppingRecipes[t, 1];
            Set(unlock, toppings[t] + "Image", topping.gameObject.AddComponent<SpriteRenderer>());
            Set(unlock, toppings[t].ToLower(), topping.gameObject);
        }
        tutorial.CucumberTopping = unlock.cucumber;

        Transform juices = Make("JuiceMachine").transform;
        juices.localPosition = new Vector3(-7, -1);
        unlock.juiceMachine = juices.gameObject.AddComponent<SpriteRenderer>();
        unlock.juiceMachineFront = Make<SpriteRenderer>("front", juices);
        string[] juiceNames = { "strawberryJuice1", "mangoJuice2", "kiwiJuice3" };
        int[] juiceRecipes = { 3, 9, 12 };
        for (int j = 0; j < 3; j++)
        {
            JuiceSelectionScript glass = Make<JuiceSelectionScript>(juiceNames[j], juices, j == 0);
            glass.gameObject.AddComponent<SpriteRenderer>();
            glass._customerManager = customers;
            glass._tutorialScript = tutorial;
            glass.JuiceRecipeNum = juiceRecipes[j];
            glass.transform.localPosition = glass.InitialPosition = new Vector3(j - 1, 0);
            glass.moveTo = new Vector3(j - 1, 1.2f);
            glass.juiceAnim = Make<SpriteRenderer>("juiceAnim", glass.transform, false).gameObject;
            glass.timerParent = Make("timer", glass.transform, false);
            glass.fill_Image = Make<Image>("fill", glass.timerParent.transform);
            glass.JuiceFull = new[] { new Sprite { name = "JuiceFull1" }, new Sprite { name = "JuiceFull2" }, new Sprite { name = "JuiceFull3" } };
            Fill(glass);
            if (j == 0) gm.Juice1 = glass.gameObject; else Set(unlock, juiceNames[j], glass.gameObject);
        }

        SoupSelection soup = Make<SoupSelection>("Soup");
        soup.transform.localPosition = new Vector3(7, -1);
        soup._tutorialScript = tutorial;
        soup.fill_Image = Make<Image>("fill", Make("timer", soup.transform, false).transform);
        soup.potSoup = Make<SpriteRenderer>("potSoup", soup.transform);
        soup.potSoup.gameObject.AddComponent<Animator>().enabled = false;
        ServingSoupScript bowl = Make<ServingSoupScript>("soupBowl", soup.transform, false);
        bowl.gameObject.AddComponent<SpriteRenderer>();
        bowl._soupSelection = soup;
        bowl._customerManager = customers;
        bowl.SoupRecipeNum = 4;
        bowl.soupAnim = Make<SpriteRenderer>("soupAnim", bowl.transform, false).gameObject;
        soup.soupBowl = bowl.gameObject;
        Fill(soup);

        // The upgrade sprites: steps 1 and 2 of each entry.
        foreach (var field in typeof(BarBQItemsUnlock).GetFields())
            if (field.FieldType == typeof(Sprite[]))
                field.SetValue(unlock, new[] { new Sprite { name = field.Name + "1" }, new Sprite { name = field.Name + "2" } });
    }

    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field).SetValue(target, value);
    }

    // A stove's slot locks and its tray's locks and plates (slots 2 and 3), as BarBQItemsUnlock
    // shows them by the saved upgrade step.
    static void SetLocks(BarBQItemsUnlock unlock, MeatManager stove, string stoveLock, string dishLock, string dishes)
    {
        for (int i = 1; i <= 2; i++)
        {
            Set(unlock, stoveLock + i, Make(stoveLock + i, stove.transform, false));
            Set(unlock, dishLock + i, Make(dishLock + i, stove.readyMeatItemsParent.transform, false));
            Set(unlock, dishes + i, Make(dishes + i, stove.readyMeatItemsParent.transform));
        }
    }
}
