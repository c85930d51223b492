// The engine's own part (not the project's code): the scenes, built in code as the editor would
// save them, with the project's real scripts wired as the inspector would wire them.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds each scene from nothing in code. Register maps the builders to scene indices. Make and
/// Fill create objects and assign script fields the way saved scenes would.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The indices are the values Application.loadedLevel takes: Program waits for 1, 2 and 3
        // as the start chain moves from splash to menu, selection and barbecue.
        EngineHost.RegisterScene(0, "Splash", Splash);
        EngineHost.RegisterScene(1, "MainMenu", MainMenu);
        EngineHost.RegisterScene(2, "SelectionScene", Selection);
        EngineHost.RegisterScene(3, "BarBQGameplay", BarBQ);
        EngineHost.RegisterScene(4, "BurgerGameplay", Burger);
        EngineHost.RegisterScene(5, "GameplayPasta", Pasta);
    }

    /// <summary>
    /// Parenting uses worldPositionStays false, so the new object's default local position,
    /// rotation and scale apply relative to its parent. The active flag is set after parenting;
    /// passing false saves the object hidden, the way the scene file would.
    /// </summary>
    public static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Returns the component rather than the object; callers reach the object through .gameObject
    /// when they need it.
    /// </summary>
    public static T Make<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    // Gives each unassigned engine-typed field of the script a placeholder named after the field
    // (a child object, with the component the field's type asks for, or a blank sprite).
    public static T Fill<T>(T script) where T : Component
    {
        // Scans instance fields, public and non-public, then keeps only the ones the inspector
        // would serialize: public fields, or fields marked SerializeField.
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
            // A field that already holds an object keeps it. This is why builders wire the fields
            // that matter by hand first and call Fill last, so that only the leftovers get
            // placeholders.
            if (f.GetValue(script) is UnityEngine.Object assigned && assigned != null) continue;
            Type type = f.FieldType;
            // A GameObject field gets an active child of the script's object, named after the
            // field.
            if (type == typeof(GameObject)) f.SetValue(script, Make(f.Name, script.transform));
            else if (type == typeof(Sprite)) f.SetValue(script, new Sprite { name = f.Name });
            else if (typeof(Component).IsAssignableFrom(type) && type.Namespace != null && type.Namespace.StartsWith("UnityEngine"))
            {
                // Only component types from a UnityEngine namespace qualify, so a Text field gets
                // a child carrying a Text. Project script types, arrays, strings and numbers are
                // left as they are.
                GameObject go = Make(f.Name, script.transform);
                f.SetValue(script, Attach(go, type));
            }
        }
        return script;
    }

    static Component Attach(GameObject go, Type type)
    {
        // The component type is only known at run time, so the generic AddComponent is closed over
        // it by reflection and invoked with no arguments.
        return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
    }

    /// <summary>
    /// Every scene gets an EventSystem and a camera at its root.
    /// </summary>
    public static void Common()
    {
        Make<EventSystem>("EventSystem");
        Make<Camera>("Main Camera");
    }

    static void Splash()
    {
        Common();
        // SplashManager and AdsController keep their defaults; only SoundController gets
        // placeholders for its fields.
        Make<SplashManager>("SplashManager");
        Fill(Make<SoundController>("SoundController"));
        Make<AdsController>("AdsController");
    }

    static void MainMenu()
    {
        Common();
        SMS_MainmenuManager menu = Make<SMS_MainmenuManager>("MainMenu");
        // The timer popup sits inside a hidden panel, so it only counts as shown once both the
        // panel and the popup are active.
        menu.TimerPanel = Make("TimerPanel", menu.transform, false);
        menu.TimerPopup = Make("TimerPopup", menu.TimerPanel.transform, false);
        menu.loadingScreen = Make("loadingScreen", menu.transform, false);
        // The loading dots come from Fill, which creates them active. The next three lines turn
        // each one off so the scene is saved with no dot showing.
        LoadingDotAnim dots = Fill(menu.loadingScreen.AddComponent<LoadingDotAnim>());
        dots.GO1.SetActive(false);
        dots.GO2.SetActive(false);
        dots.GO3.SetActive(false);
        // Runs after the hand wiring, so TimerPanel, TimerPopup and loadingScreen keep the objects
        // made above.
        Fill(menu);
        Settings(menu.transform);
    }

    /// <summary>
    /// The settings block: an active settings button, plus music, sound and home buttons saved
    /// hidden. All four share the local position (-400, 220) under the Settings object.
    /// </summary>
    public static SettingButtonsScript Settings(Transform parent)
    {
        SettingButtonsScript settings = Make<SettingButtonsScript>("Settings", parent);
        // The button component is made first, and its object is what the field stores.
        settings.settingBtn = Make<Button>("settingBtn", settings.transform).gameObject;
        settings.imgMusicBtn = Make<Image>("musicBtn", settings.transform, false);
        settings.imgSoundBtn = Make<Image>("soundBtn", settings.transform, false);
        // The music and sound button objects are the same objects as the Image fields above, so
        // the button and its image can't drift apart.
        settings.musicBtn = settings.imgMusicBtn.gameObject;
        settings.soundBtn = settings.imgSoundBtn.gameObject;
        settings.homeBtn = Make("homeBtn", settings.transform, false);
        settings.musicBtn.transform.localPosition = settings.soundBtn.transform.localPosition = settings.homeBtn.transform.localPosition = new Vector3(-400, 220);
        settings.settingBtn.transform.localPosition = new Vector3(-400, 220);
        Fill(settings);
        // These lines come after Fill, so the sprite shown is the on-sprite field's value as Fill
        // left it.
        settings.imgMusicBtn.sprite = settings.musicOnSprite;
        settings.imgSoundBtn.sprite = settings.SoundOnSprite;
        return settings;
    }

    // SelectionScene: the kitchen buttons, the level list of each kitchen (30 buttons with 3 stars
    // each), the goal popup with its boosts, the upgrade shop (entries per kitchen), the in-app
    // store, and the lock, boost, rate and loading screens; every panel and popup saved closed.
    static void Selection()
    {
        Common();
        // Every object in the scene hangs under this script's object (root), unless another parent
        // is given.
        SelectionScript sel = Make<SelectionScript>("SelectionScript");
        Transform root = sel.transform;
        // Makes a hidden "<name>Panel" under the parent (root when null) and a hidden
        // "<name>Popup" inside it. It returns the popup and hands back the panel through the out
        // parameter.
        GameObject Popup(string name, out GameObject panel, Transform parent = null)
        {
            panel = Make(name + "Panel", parent ?? root, false);
            return Make(name + "Popup", panel.transform, false);
        }
        Text Label(string name, Transform parent, bool active = true) { return Make<Text>(name, parent, active); }

        sel.totalCoins = Label("totalCoins", root);
        // Only kitchens 2 and 3 get a button here. Each starts non-interactable, with its arrow
        // saved hidden as a child.
        for (int k = 2; k <= 3; k++)
        {
            Button kitchen = Make<Button>("CategoryButton" + k, root);
            kitchen.interactable = false;
            GameObject arrow = Make("Arrow" + k, kitchen.transform, false);
            if (k == 2) { sel.CategoryButton2 = kitchen.gameObject; sel.Arrow2 = arrow; }
            else { sel.CategoryButton3 = kitchen.gameObject; sel.Arrow3 = arrow; }
        }

        // Level list: one category page per kitchen, each a disabled scroll view of 30 locked buttons.
        sel.levelselectionPopup = Popup("LevelSelection", out sel.levelPanel);
        // pages[k] and scrolls[k] belong to kitchen k+1; the script's numbered fields are assigned
        // from them after the loop.
        GameObject[] pages = new GameObject[3], scrolls = new GameObject[3];
        // 90 buttons: 3 kitchens with 30 levels each.
        sel.LevelsButtons = new GameObject[90];
        for (int k = 0; k < 3; k++)
        {
            pages[k] = Make("Categroy" + (k + 1), sel.levelselectionPopup.transform, false);
            scrolls[k] = Make("scrollParent" + (k + 1), pages[k].transform);
            // The scroll view is saved with its ScrollRect disabled.
            scrolls[k].AddComponent<ScrollRect>().enabled = false;
            // Kitchen k+1 holds LevelsButtons[30k] to [30k+29]. For k = 1 that is indices 30 to
            // 59, named Level31 to Level60, all under scrollParent2.
            for (int i = 30 * k; i < 30 * k + 30; i++)
            {
                Button level = Make<Button>("Level" + (i + 1), scrolls[k].transform);
                level.interactable = false;
                // Each level button gets three hidden children, Star1 to Star3, and starts
                // non-interactable.
                for (int s = 1; s <= 3; s++) Make("Star" + s, level.transform, false);
                sel.LevelsButtons[i] = level.gameObject;
            }
        }
        sel.Categroy1 = pages[0]; sel.Categroy2 = pages[1]; sel.Categroy3 = pages[2];
        sel.scrollParent1 = scrolls[0]; sel.scrollParent2 = scrolls[1]; sel.scrollParent3 = scrolls[2];

        // Goal popup: the level number, goal rows and rule icons hidden, the boosts locked.
        sel.taskPopup = Popup("Task", out sel.taskPanel);
        Transform task = sel.taskPopup.transform;
        sel.TasklevelText = Label("TasklevelText", task);
        // A goal row is saved hidden with an active value label inside, so showing the row also
        // shows its value.
        GameObject Row(string name, out Text value)
        {
            GameObject row = Make(name, task, false);
            value = Label(name + "Value", row.transform);
            return row;
        }
        sel.TaskCoinsObject = Row("TaskCoinsObject", out sel.TaskGoalCoinsText);
        sel.TaskCustomersObject = Row("TaskCustomersObject", out sel.TaskCustomersText);
        sel.TaskTimerObject = Row("TaskTimerObject", out sel.TaskTimersText);
        sel.TaskServeDishesObject = Row("TaskServeDishesObject", out sel.TaskServeDishesText);
        sel.TaskLikesCustomersObject = Row("TaskLikesCustomersObject", out sel.TaskLikesCustomersText);
        // The three "In" texts sit directly in the task popup and are saved hidden.
        sel.TaskCoinsInText = Label("TaskCoinsInText", task, false);
        sel.TaskServeDishesInText = Label("TaskServeDishesInText", task, false);
        sel.TaskLikesCustomersInText = Label("TaskLikesCustomersInText", task, false);
        sel.TaskDontLoseIcon = Make("TaskDontLoseIcon", task, false);
        sel.TaskDontThrowFood = Make("TaskDontThrowFood", task, false);
        sel.TaskDontBurnFood = Make("TaskDontBurnFood", task, false);
        // Each boost is a shown lock object beside a hidden boost object.
        sel.burnProoferLock = Make("burnProoferLock", task);
        sel.burnProofer = Make("burnProofer", task, false);
        // The burn proofer's children are, in order, Off (shown), On and NoneLeft (hidden), then
        // its count label.
        Make("Off", sel.burnProofer.transform);
        Make("On", sel.burnProofer.transform, false);
        Make("NoneLeft", sel.burnProofer.transform, false);
        sel.burnProoferCountText = Label("burnProoferCountText", sel.burnProofer.transform);
        sel.PriceDoublerLock = Make("PriceDoublerLock", task);
        sel.PriceDoubler = Make("PriceDoubler", task, false);
        sel.InstaCookLock = Make("InstaCookLock", task);
        sel.InstaCook = Make("InstaCook", task, false);

        // Upgrade shop: a store and a purchase popup per kitchen, and the shared lock popup.
        sel.storePanel = Make("storePanel", root, false);
        // stores[k] and purchases[k] belong to kitchen k+1. The store pages sit under the one
        // storePanel. Each purchase popup has its own panel under root, named
        // "purchsed<k+1>Panel".
        GameObject[] stores = new GameObject[3], purchases = new GameObject[3];
        for (int k = 0; k < 3; k++)
        {
            stores[k] = Make("storePopup" + (k + 1), sel.storePanel.transform, false);
            purchases[k] = Popup("purchsed" + (k + 1), out GameObject panel);
            if (k == 0) sel.purchasedPanel1 = panel; else if (k == 1) sel.purchasedPanel2 = panel; else sel.purchasedPanel3 = panel;
        }
        sel.storePopup = stores[0]; sel.storePopup2 = stores[1]; sel.storePopup3 = stores[2];
        sel.purchsedPopup = purchases[0]; sel.purchsedPopup2 = purchases[1]; sel.purchsedPopup3 = purchases[2];
        sel.LockPopup = Popup("Lock", out sel.LockPanel);
        // One lock label is shared by the lock popup and every store entry, through Entry's
        // LockText.
        Text lockText = Label("LockText", sel.LockPopup.transform);

        // An entry: a button in its kitchen's store showing price and state; its purchase panel
        // (gains, upgrade or shortfall and find) sits in that kitchen's purchase popup.
        void Entry(int kitchen, string key, string lockKey, int unlockAt, bool coins = true, bool timer = false)
        {
            // The entry is a button in its kitchen's store page, with ItemsPurchasedScript on the
            // same object.
            ItemsPurchasedScript e = Make<Button>(key, stores[kitchen - 1].transform).gameObject.AddComponent<ItemsPurchasedScript>();
            e._selectionScript = sel;
            e.PrefKey = key;
            e.LockPrefKey = lockKey;
            e.unlockAtLevel = unlockAt;
            e.coinExist = coins;
            e.timeExist = timer;
            e.LockText = lockText;
            e.NeededCoins = Label("NeededCoins", e.transform).gameObject;
            e.FullPurcahsed = Make("FullPurcahsed", e.transform, false);
            e.unlockItems = Make("unlockItems", e.transform, false);
            e.lockItems = Make("lockItems", e.transform, false);
            e.itemObject = Make<Image>("itemObject", e.transform);
            // The entry's detail panel is a hidden child of its kitchen's purchase popup, named
            // "<key>ItemPanel", holding the upgrade and find buttons and the value texts.
            e.ItemPanel = Make(key + "ItemPanel", purchases[kitchen - 1].transform, false);
            Transform item = e.ItemPanel.transform;
            e.upgradeButton = Make<Button>("upgradeButton", item, false).gameObject;
            e.findButton = Make<Button>("findButton", item, false).gameObject;
            e.moreCoinsText = Label("moreCoinsText", item, false).gameObject;
            if (coins) { e.currentCoinsText = Label("currentCoinsText", item); e.upgradeCoinsText = Label("upgradeCoinsText", item); }
            if (timer) { e.currentTimerText = Label("currentTimerText", item); e.upgradeTimerText = Label("upgradeTimerText", item); }
            // The upgraded sprite is a blank placeholder named "<key>Upgraded".
            e.ItemsSprite = new Sprite { name = key + "Upgraded" };
        }
        // The unlock levels fall in each kitchen's own 30-level range: 1 to 30 for barbecue, 31 to
        // 60 for burger and 61 to 90 for pasta, matching the LevelsButtons layout.
        Entry(1, "Steak", "", 1);
        Entry(1, "Cucumber", "LockItem1", 7);
        Entry(1, "JuiceMachine", "", 1, false, true);
        Entry(2, "BurgerPatty", "", 31);
        Entry(2, "BurgerTomatoTopping", "BurgerLockItem2", 40);
        Entry(3, "WhitePasta", "", 61);
        Entry(3, "PastaTomatoTopping", "PastaLockItem2", 66);

        // In-app store: tab buttons and pages (coins, boosts, spoons), counts, the spoon popup.
        sel.levelInAppPopup = Popup("levelInApp", out sel.InappPanel);
        // The store script and the selection script reference each other, and both show coins
        // through the same totalCoins label.
        InAppPurchaseScript store = Make<InAppPurchaseScript>("InAppPurchase", root);
        sel._inappPurcahseScript = store;
        store._selectionScript = sel;
        store.TotalCoinsText = sel.totalCoins;
        Transform inApp = sel.levelInAppPopup.transform;
        store.popupImage = Make<Image>("popupImage", inApp);
        store.coinButton = Make<Button>("coinButton", inApp).gameObject;
        store.boostButton = Make<Button>("boostButton", inApp).gameObject;
        store.spoonButton = Make<Button>("spoonButton", inApp).gameObject;
        // The three tab pages are saved hidden; the tab buttons stay shown.
        store.CoinsInApp = Make("CoinsInApp", inApp, false);
        store.BoostInApp = Make("BoostInApp", inApp, false);
        store.SpoonInApp = Make("SpoonInApp", inApp, false);
        Transform boosts = store.BoostInApp.transform;
        store.TimerBoostCount = Label("TimerBoostCount", boosts);
        store.CustomerBoostCount = Label("CustomerBoostCount", boosts);
        store.BurnProoferBoostCount = Label("BurnProoferBoostCount", boosts);
        store.candyBoostCount = Label("candyBoostCount", boosts);
        // The spoon total sits at root, outside the in-app popup.
        store.TotalSpoonsText = Label("TotalSpoonsText", root);
        store.SpoonPurchasePopup = Popup("SpoonPurchase", out store.SpoonPurchasePanel);
        // Fill comes after the hand wiring, so only the store's remaining engine-typed fields get
        // placeholders.
        Fill(store);

        sel.BoostUnLockPopup = Popup("BoostUnLock", out sel.BoostUnLockPanel);
        sel.BoostUnlockText = Label("BoostUnlockText", sel.BoostUnLockPopup.transform);
        sel.RatePopup = Popup("Rate", out sel.RatePanel);
        sel.loadingScreen = Make("loadingScreen", root, false);
        // Fill(sel) runs last, after every field the builders wired, so it only fills what is
        // still empty.
        Fill(sel);
        Settings(root);
    }

    // The level objects every kitchen shares; returns the level's GameManagerScript. The kitchen's
    // builder wires gm.Juice1 and its own references (the tutorial's steak and cucumber in barbecue).
    public static GameManagerScript Level(int category)
    {
        Common();
        // Every level scene starts with the GameManager, which holds the UI, tutorial and customer
        // scripts wired below.
        GameManagerScript gm = Make<GameManagerScript>("GameManager");
        gm.dustBin = Make("dustBin", gm.transform, false);
        gm.failHint = Make("failHint", gm.transform, false);

        // The top bar items, panels and popups are hidden as saved; the scripts show them.
        UIControllerScript ui = gm._UIControllerScript = Make<UIControllerScript>("UIController");
        // Each listed name has to be a public field of UIControllerScript; each gets a hidden
        // child of the same name.
        foreach (string name in new[] { "TopBarCoinsObject", "TopBarCustomersObject", "TopBarTimerObject", "TopBarServeDishesObject",
            "TopBarLikesCustomersObject", "TopBarDontLoseIcon", "TopBarDontThrowFood", "TopBarDontBurn", "TopBarCandy", "TransBG",
            "loadingScreen", "burnProofer" })
            typeof(UIControllerScript).GetField(name).SetValue(ui, Make(name, ui.transform, false));
        // Any public GameObject field whose name ends in Panel or Popup also gets a hidden child,
        // so every panel and popup is saved closed.
        foreach (var field in typeof(UIControllerScript).GetFields())
            if (field.FieldType == typeof(GameObject) && (field.Name.EndsWith("Panel") || field.Name.EndsWith("Popup")))
                field.SetValue(ui, Make(field.Name, ui.transform, false));
        // The burn proofer gets three children: "off" shown, "on" and "empty" hidden.
        for (int i = 0; i < 3; i++) Make(i == 0 ? "off" : i == 1 ? "on" : "empty", ui.burnProofer.transform, i == 0);
        // Fill returns the script, so the coins label it creates can be set to "0" in the same
        // statement.
        Fill(ui).TopBarCoinsText.text = "0";

        TutorialScript tutorial = gm._tutorialScript = Make<TutorialScript>("Tutorial");
        tutorial.parentObject = Make("parentObject", tutorial.transform, false);
        // Nine tutorial texts, Text1 to Text9, are saved hidden under parentObject, which is
        // itself hidden.
        tutorial.Texts = new GameObject[9];
        for (int i = 0; i < 9; i++) tutorial.Texts[i] = Make("Text" + (i + 1), tutorial.parentObject.transform, false);
        // Circle's own flag is on, but it shows only once parentObject does; its Animator starts
        // disabled.
        tutorial.Circle = Make("Circle", tutorial.parentObject.transform);
        tutorial.Circle.AddComponent<Animator>().enabled = false;
        tutorial.ArrowHint = Make("ArrowHint", tutorial.parentObject.transform, false);
        tutorial.CircleCanvas = Make("CircleCanvas", tutorial.transform, false);

        CustomersManager customers = gm._customersManager = Make<CustomersManager>("CustomersManager");
        customers._gameManage = gm;
        customers._tutorialScript = tutorial;
        customers._UIControllerScript = ui;
        customers.customersParent = Make("Customers", customers.transform);
        // Three seat points, with matching availability flags that all start false.
        customers.customersPoint = new[] { new Vector3(-5, 2), new Vector3(0, 2), new Vector3(5, 2) };
        customers.availablePointsForCustomers = new bool[3];
        // The bottom anchor sits at the scene root and is set to CenterBottom.
        customers.bottomAnchor = Make<MySetAnchor>("BottomAnchor").gameObject;
        customers.bottomAnchor.GetComponent<MySetAnchor>()._MyAnchorPoint = MySetAnchor.MyAnchorPoint.CenterBottom;
        // The coin particles object becomes a prefab; the ParticleSystem child is added under the
        // object that Prefab returns.
        customers.coinsParticles = EngineHost.Prefab(Make<SpriteRenderer>("CoinsParticles").gameObject);
        Make<ParticleSystem>("Particles", customers.coinsParticles.transform);
        customers.customersPrefs = new GameObject[3];
        // Three customer prefabs, one per customersPrefs slot. Each has a SpriteRenderer on the
        // "CustomerIn" sorting layer and a Character child with an Animator and a renderer on the
        // same layer.
        for (int c = 0; c < 3; c++)
        {
            CustomerControll customer = Make<CustomerControll>("Customer" + (c + 1));
            customer.gameObject.AddComponent<SpriteRenderer>().sortingLayerName = "CustomerIn";
            GameObject body = Make<Animator>("Character", customer.transform).gameObject;
            body.AddComponent<SpriteRenderer>().sortingLayerName = "CustomerIn";
            customer.patienceBarBG = Make<SpriteRenderer>("patienceBarBG", customer.transform).gameObject;
            customer.patienceBarFG = Make<SpriteRenderer>("patienceBarFG", customer.patienceBarBG.transform).gameObject;
            // The order popup stays active but is scaled to zero, so it takes up no space until
            // its scale is changed.
            customer.popup = Make("popup", customer.transform);
            customer.popup.transform.localScale = Vector3.zero;
            customer.orderItems = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                customer.orderItems[i] = Make<SpriteRenderer>("Order" + (i + 1), customer.popup.transform, false).gameObject;
                // The three order slots sit at x −0.6, 0 and 0.6 (i = 0, 1, 2) and at y 1.5, each
                // saved hidden.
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
        // Index m selects the meat. Even m (Steak, HotDog) belongs to the steak stove and odd m
        // (Fish, Prown) to the fish stove. meatType is m+1, and the recipes are 1, 2, 7 and 8 in
        // the same order.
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
            // The fill image sits under a "bar" child of the meat.
            meat.fill_Image = Make<Image>("fill", Make("bar", meat.transform).transform);
            meat.cookingParticles = Make("cookingParticles", meat.transform, false);
            meat.burningParticles = Make("burningParticles", meat.transform, false);
            // Fill runs before the object becomes a prefab, so the prefab carries the
            // placeholders.
            meatPrefabs[m] = EngineHost.Prefab(Fill(meat).gameObject);
            MeatReadyScript ready = Make<MeatReadyScript>("Ready" + meats[m]);
            ready.gameObject.AddComponent<SpriteRenderer>();
            ready.isSteak = meat.isSteak;
            ready.isFish = meat.isFish;
            // A ready dish has a shown plate child and a hidden topping child.
            Make<SpriteRenderer>("plate", ready.transform);
            Make<SpriteRenderer>("topping", ready.transform, false);
            readyPrefabs[m] = EngineHost.Prefab(ready.gameObject);
        }

        MeatManager[] stoves = new MeatManager[2];
        for (int s = 0; s < 2; s++)
        {
            // The stoves sit at x −4 (steak) and 2 (fish), at y −2.5.
            MeatManager stove = stoves[s] = Make<MeatManager>(s == 0 ? "SteakStove" : "FishStove");
            stove.transform.localPosition = new Vector3(-4 + 6 * s, -2.5f);
            // Both stoves share the same four-entry prefab arrays, indexed by meat as above.
            stove.meatPrefab = meatPrefabs;
            stove.readyMeatPrefab = readyPrefabs;
            stove.totalSlots = 3;
            stove.points = Slots();
            stove.readyItemsPoints = new[] { new Vector3(-1, 1.5f), new Vector3(0, 1.5f), new Vector3(1, 1.5f) };
            stove.meatSlotBool = new bool[3];
            stove.readyMeatSlotBool = new bool[3];
            // Ready dishes go under each stove's Tray, which is also where SetLocks puts the dish
            // locks and plates.
            stove.readyMeatItemsParent = Make("Tray", stove.transform);
        }
        SetLocks(unlock, stoves[0], "SteakStoveLock", "SteakDishesLock", "SteakDishes");
        SetLocks(unlock, stoves[1], "FishStoveLock", "FishDishesLock", "FishDishes");

        // The stations: the selections' sprites are the ones the upgrades swap.
        for (int m = 0; m < 4; m++)
        {
            // Each station sits under its meat's stove. Only Steak and Fish (m < 2) are saved
            // shown; HotDog and Prown start hidden and also go into the unlock fields named after
            // them.
            MeatSelection select = Make<MeatSelection>(meats[m] + "Selection", stoves[m % 2].transform, m < 2);
            select._meatManager = stoves[m % 2];
            // selectedItem and meatType both get m+1.
            select.selectedItem = select.meatType = m + 1;
            select.prefKey = m % 2 == 0 ? "SteaksStove" : "FishStove";
            // Writes through reflection into the unlock field named "<meat>Image", for example
            // SteakImage; these are the renderers the upgrades swap.
            Set(unlock, meats[m] + "Image", select.gameObject.AddComponent<SpriteRenderer>());
            if (m == 0) tutorial._steakMeatSelection = select;
            if (m >= 2) Set(unlock, meats[m], select.gameObject);
        }
        string[] toppings = { "Cucumber", "Onion", "Musturd", "Lemon" };
        // Rows are {ToppingType, RecipeID}: Cucumber 1 and 5, Onion 2 and 6, Musturd 7 and 10,
        // Lemon 8 and 11. Toppings with even t (Cucumber, Musturd) sit on the steak stove, odd t
        // on the fish stove, and all are saved hidden.
        int[,] toppingRecipes = { { 1, 5 }, { 2, 6 }, { 7, 10 }, { 8, 11 } };
        for (int t = 0; t < 4; t++)
        {
            ToppingSelectionScript topping = Make<ToppingSelectionScript>(toppings[t], stoves[t % 2].transform, false);
            topping._meatManager = stoves[t % 2];
            topping._tutorialScript = tutorial;
            topping.ToppingType = toppingRecipes[t, 0];
            topping.RecipeID = toppingRecipes[t, 1];
            Set(unlock, toppings[t] + "Image", topping.gameObject.AddComponent<SpriteRenderer>());
            // The object goes into the lower-case field, for example cucumber, which the tutorial
            // reference below reads back.
            Set(unlock, toppings[t].ToLower(), topping.gameObject);
        }
        tutorial.CucumberTopping = unlock.cucumber;

        Transform juices = Make("JuiceMachine").transform;
        juices.localPosition = new Vector3(-7, -1);
        // The machine's own renderer and its front child are the two sprites the juice machine
        // upgrade swaps.
        unlock.juiceMachine = juices.gameObject.AddComponent<SpriteRenderer>();
        unlock.juiceMachineFront = Make<SpriteRenderer>("front", juices);
        string[] juiceNames = { "strawberryJuice1", "mangoJuice2", "kiwiJuice3" };
        int[] juiceRecipes = { 3, 9, 12 };
        // The recipes are 3, 9 and 12 for strawberry, mango and kiwi. Only glass 1 is saved shown
        // and becomes gm.Juice1; glasses 2 and 3 are hidden and go into the unlock fields named
        // after them.
        for (int j = 0; j < 3; j++)
        {
            JuiceSelectionScript glass = Make<JuiceSelectionScript>(juiceNames[j], juices, j == 0);
            glass.gameObject.AddComponent<SpriteRenderer>();
            glass._customerManager = customers;
            glass._tutorialScript = tutorial;
            glass.JuiceRecipeNum = juiceRecipes[j];
            // The glasses rest at x −1, 0 and 1 and rise to y 1.2 at the same x.
            glass.transform.localPosition = glass.InitialPosition = new Vector3(j - 1, 0);
            glass.moveTo = new Vector3(j - 1, 1.2f);
            glass.juiceAnim = Make<SpriteRenderer>("juiceAnim", glass.transform, false).gameObject;
            glass.timerParent = Make("timer", glass.transform, false);
            glass.fill_Image = Make<Image>("fill", glass.timerParent.transform);
            glass.JuiceFull = Art("JuiceFull", 3);
            Fill(glass);
            if (j == 0) gm.Juice1 = glass.gameObject; else Set(unlock, juiceNames[j], glass.gameObject);
        }

        // The soup pot sits at (7, −1). Its hidden timer holds the fill image, and its potSoup
        // renderer has an Animator that starts disabled.
        SoupSelection soup = Make<SoupSelection>("Soup");
        soup.transform.localPosition = new Vector3(7, -1);
        soup._tutorialScript = tutorial;
        soup.fill_Image = Make<Image>("fill", Make("timer", soup.transform, false).transform);
        soup.potSoup = Make<SpriteRenderer>("potSoup", soup.transform);
        soup.potSoup.gameObject.AddComponent<Animator>().enabled = false;
        // The serving bowl is saved hidden; it carries soup recipe 4 and links back to the pot.
        ServingSoupScript bowl = Make<ServingSoupScript>("soupBowl", soup.transform, false);
        bowl.gameObject.AddComponent<SpriteRenderer>();
        bowl._soupSelection = soup;
        bowl._customerManager = customers;
        bowl.SoupRecipeNum = 4;
        bowl.soupAnim = Make<SpriteRenderer>("soupAnim", bowl.transform, false).gameObject;
        soup.soupBowl = bowl.gameObject;
        Fill(soup);

        // Runs after the unlock fields are wired, but it only touches Sprite[] fields, so those
        // references stay.
        UpgradeArt(unlock);
    }

    // Three slot points in a row, one unit apart, for a grill or a pasta line.
    static Vector3[] Slots() { return new[] { new Vector3(-1, 0), new Vector3(0, 0), new Vector3(1, 0) }; }

    // Blank placeholder art: count sprites named name0, name1, ...
    static Sprite[] Art(string name, int count)
    {
        Sprite[] art = new Sprite[count];
        for (int i = 0; i < count; i++) art[i] = new Sprite { name = name + i };
        return art;
    }

    // An unlock script's upgrade art: each sprite array named after its field, one sprite a step
    // (the burger pans one a stove level).
    static void UpgradeArt(object unlock)
    {
        // Unlike Fill, this replaces every public Sprite[] field, even one already set, so it has
        // to run before any sprite array is assigned by hand.
        foreach (FieldInfo f in unlock.GetType().GetFields())
            if (f.FieldType == typeof(Sprite[])) f.SetValue(unlock, Art(f.Name, f.Name.EndsWith("Pan") ? 3 : 2));
    }

    static void Set(object target, string field, object value)
    {
        // The field is looked up as a public instance field by exact name, and the value must fit
        // its type.
        target.GetType().GetField(field).SetValue(target, value);
    }

    // A stove's slot locks and its tray's locks and plates (slots 2 and 3), as BarBQItemsUnlock
    // shows them by the saved upgrade step.
    static void SetLocks(BarBQItemsUnlock unlock, MeatManager stove, string stoveLock, string dishLock, string dishes)
    {
        // For i = 1 and 2 it makes, for example, SteakStoveLock1 (hidden, under the stove),
        // SteakDishesLock1 (hidden, under the tray) and SteakDishes1 (shown, under the tray). Each
        // goes into the unlock field of the same name.
        for (int i = 1; i <= 2; i++)
        {
            Set(unlock, stoveLock + i, Make(stoveLock + i, stove.transform, false));
            Set(unlock, dishLock + i, Make(dishLock + i, stove.readyMeatItemsParent.transform, false));
            Set(unlock, dishes + i, Make(dishes + i, stove.readyMeatItemsParent.transform));
        }
    }

    // BurgerGameplay: the level objects, then the burger kitchen: burger and hot dog bun plates with
    // their bun stations, patty and sausage stoves with their stations, the tomato, cheese and ketchup
    // toppings, the cola machine with three glasses, the fries machine with three portions, and the
    // unlocks. Items a later level or upgrade brings are saved hidden, every plate and stove shown.
    static void Burger()
    {
        GameManagerScript gm = Level(2);
        CustomersManager customers = gm._customersManager;
        // Every burger kitchen object hangs under BurgerKitchen, except the cooking pieces, which
        // become prefabs at the root.
        Transform kitchen = Make("BurgerKitchen").transform;
        BurgerGPItemsUnlock unlock = Make<BurgerGPItemsUnlock>("BurgerGPItemsUnlock", kitchen);
        SpriteRenderer Sr(string name, Transform parent, bool active = true) { return Make<SpriteRenderer>(name, parent, active); }
        // Sets the local position and returns the same component, so creating and placing an
        // object fit in one expression.
        T At<T>(T c, float x, float y) where T : Component { c.transform.localPosition = new Vector3(x, y); return c; }
        // Makes a hidden object at (x, y) under the parent and returns it.
        GameObject Spot(string name, Transform parent, float x, float y) { return At(Make(name, parent, false).transform, x, y).gameObject; }
        // Three plates or stoves at the manager's slot points; the second and third with a lock each.
        Vector3[] Row(Transform manager, string name, out SpriteRenderer[] slots, out GameObject[] locks)
        {
            Vector3[] points = new Vector3[3];
            slots = new SpriteRenderer[3];
            locks = new GameObject[2];
            for (int i = 0; i < 3; i++)
            {
                points[i] = new Vector3(1.3f * i, 0);
                slots[i] = At(Sr(name + (i + 1), manager), points[i].x, 0);
                if (i > 0) locks[i - 1] = Spot(name + "Lock" + i, manager, points[i].x, 0);
            }
            return points;
        }
        // A bun: bottom (child 0), top (1), then its fillings (2 on), saved hidden.
        GameObject Bun(string name, string key, params string[] fillings)
        {
            // Children are created in call order, so Bottom is sibling 0, Top is 1 and each
            // filling follows from 2 on, hidden.
            ReadyBunScript bun = Make<ReadyBunScript>(name);
            bun.prefKey = key;
            bun.downBurgerSprite = Art(name + "Down", 2);
            bun.topBurgerSprite = Art(name + "Top", 2);
            Sr("Bottom", bun.transform);
            Sr("Top", bun.transform);
            foreach (string filling in fillings) Sr(filling, bun.transform, false);
            return EngineHost.Prefab(bun.gameObject);
        }
        BunManagerScript Buns(string name, GameObject prefab, float y, bool active, out SpriteRenderer[] plates, out GameObject[] locks)
        {
            // The bun plate manager sits at (−6, y) and gets its slot points from Row, with all
            // three slot flags free.
            BunManagerScript buns = At(Make<BunManagerScript>(name, kitchen, active), -6, y);
            buns.points = Row(buns.transform, name + "Plate", out plates, out locks);
            buns.BunSlotBool = new bool[3];
            buns.BunPrefs = prefab;
            return buns;
        }
        BunSelectionScript BunStation(string name, BunManagerScript buns, string key, float y, bool active)
        {
            // The bun station sits at (−8, y), two units left of its plates.
            BunSelectionScript station = At(Make<BunSelectionScript>(name, kitchen, active), -8, y);
            station.gameObject.AddComponent<SpriteRenderer>();
            station._gameManager = gm;
            station._bunManager = buns;
            station.prefKey = key;
            return station;
        }
        // A piece for a stove: its timer with the fill bar (child 0), cooking and burning smoke hidden.
        T Piece<T>(string name, out Image fill, out GameObject cooking, out GameObject burning) where T : Component
        {
            // The piece is made at the root. Timer is created first, so it is child 0 with the
            // Fill image inside, and the two smoke objects start hidden. It returns the piece
            // itself, which the stove then holds as its prefab.
            T piece = Make<T>(name);
            piece.gameObject.AddComponent<SpriteRenderer>();
            fill = Make<Image>("Fill", Make("Timer", piece.transform).transform);
            cooking = Make("CookingParticles", piece.transform, false);
            burning = Make("BurningParticles", piece.transform, false);
            EngineHost.Prefab(piece.gameObject);
            return piece;
        }
        T Station<T>(string name, float y, bool active) where T : Component
        {
            // Every cooking station sits at x 4, on its stove's row.
            T station = At(Make<T>(name, kitchen, active), 4, y);
            station.gameObject.AddComponent<SpriteRenderer>();
            return station;
        }
        BurgerGPToppings Topping(string name, BunManagerScript buns, int type, int num, float x)
        {
            // Toppings are saved hidden in a row at y −4, at the given x.
            BurgerGPToppings topping = At(Make<BurgerGPToppings>(name, kitchen, false), x, -4);
            topping.gameObject.AddComponent<SpriteRenderer>();
            topping._bunManagerScript = buns;
            topping._gameManager = gm;
            topping.toppingType = type;
            topping.toppingNum = num;
            return topping;
        }

        // Buns: the burger bun takes a patty (recipe 1), tomato and cheese (5, 6, 7); the hot dog bun
        // a sausage (3) and ketchup (4).
        BunManagerScript burgerBuns = Buns("BurgerBunPlates", Bun("BurgerBun", "BurgerBun", "Patty", "Tomato", "Cheese"), -1, true,
            out SpriteRenderer[] burgerPlates, out GameObject[] burgerPlateLocks);
        // The hot dog line (plates, station, stove and stove station) is saved hidden at y −2.5,
        // below the shown burger line at y −1.
        BunManagerScript hotDogBuns = Buns("HotDogBunPlates", Bun("HotDogBun", "HotDogBurgerBun", "Sausage", "Ketchup"), -2.5f, false,
            out SpriteRenderer[] hotDogPlates, out GameObject[] hotDogPlateLocks);
        BunSelectionScript burgerBunStation = BunStation("BurgerBunStation", burgerBuns, "BurgerBunPlates", -1, true);
        BunSelectionScript hotDogBunStation = BunStation("HotDogBunStation", hotDogBuns, "HotDogBunPlates", -2.5f, false);

        // Stoves and the pieces they cook.
        PattyCookedScript patty = Piece<PattyCookedScript>("Patty", out Image pattyFill, out GameObject pattyCooking, out GameObject pattyBurning);
        patty.fill_Image = pattyFill;
        patty.cookingParticles = pattyCooking;
        patty.burningParticles = pattyBurning;
        // The patty takes recipe 1, with 2 raw, 3 cooked and 3 burnt placeholder sprites.
        patty.prefKey = "BurgerPatty";
        patty.recipe_num = 1;
        patty.pattySprites = Art("Patty", 2);
        patty.CookedSprties = Art("PattyCooked", 3);
        patty.BurningSprites = Art("PattyBurnt", 3);
        patty.burningBar = new Sprite { name = "burningBar" };
        // The patty stoves deliver to the burger bun plates and are shown; the sausage stoves
        // below deliver to the hot dog buns and are hidden.
        PattyManagerScript pattyStoves = At(Make<PattyManagerScript>("PattyStoves", kitchen), 0, -1);
        pattyStoves._pattyBunManager = burgerBuns;
        pattyStoves.points = Row(pattyStoves.transform, "PattyStove", out SpriteRenderer[] pattyPans, out GameObject[] pattyStoveLocks);
        pattyStoves.pattySlotBool = new bool[3];
        pattyStoves.pattyPref = patty.gameObject;
        PattySelection pattyStation = Station<PattySelection>("PattyStation", -1, true);
        pattyStation._pattyManager = pattyStoves;
        pattyStation.prefKey = "BurgerStoves";

        SausageCookedScript sausage = Piece<SausageCookedScript>("Sausage", out Image sausageFill, out GameObject sausageCooking, out GameObject sausageBurning);
        sausage.fill_Image = sausageFill;
        sausage.cookingParticles = sausageCooking;
        sausage.burningParticles = sausageBurning;
        sausage.prefKey = "BurgerSausage";
        // The sausage takes recipe 3 and follows the patty's layout.
        sausage.recipe_num = 3;
        sausage.sausageSprites = Art("Sausage", 2);
        sausage.CookedSprties = Art("SausageCooked", 3);
        sausage.BurningSprites = Art("SausageBurnt", 3);
        sausage.burningBar = new Sprite { name = "burningBar" };
        SausageManagerScript sausageStoves = At(Make<SausageManagerScript>("SausageStoves", kitchen, false), 0, -2.5f);
        sausageStoves._sausageBunManager = hotDogBuns;
        sausageStoves.points = Row(sausageStoves.transform, "SausageStove", out SpriteRenderer[] sausagePans, out GameObject[] sausageStoveLocks);
        sausageStoves.sausageSlotBool = new bool[3];
        sausageStoves.sausagePref = sausage.gameObject;
        SausageSelection sausageStation = Station<SausageSelection>("SausageStation", -2.5f, false);
        sausageStation._sausageManager = sausageStoves;
        sausageStation.prefKey = "HotDogStoves";

        // The arguments are buns, type, num and x: tomato is type 1 num 1, cheese type 1 num 2
        // (both on burger buns), ketchup type 2 num 1 on the hot dog buns.
        BurgerGPToppings tomato = Topping("TomatoTopping", burgerBuns, 1, 1, -5);
        BurgerGPToppings cheese = Topping("CheeseTopping", burgerBuns, 1, 2, -3.5f);
        BurgerGPToppings ketchup = Topping("KetchupTopping", hotDogBuns, 2, 1, -2);

        // Cola machine: glass i with its filling stream (child 0), its timer canvas and the copy that
        // flies to the customer; only the first glass is shown before the machine's upgrades.
        SpriteRenderer colaMachine = At(Sr("ColaMachine", kitchen), 7, 1);
        SpriteRenderer colaInner = Sr("ColaMachineInner", colaMachine.transform);
        BurgerJuicesGpScript[] glasses = new BurgerJuicesGpScript[3];
        for (int i = 0; i < 3; i++)
        {
            // Glass i sits at x 0.5·i, y −0.3 in the machine; only glass 1 is saved shown.
            BurgerJuicesGpScript glass = glasses[i] = At(Make<BurgerJuicesGpScript>("Cola" + (i + 1), colaMachine.transform, i == 0), 0.5f * i, -0.3f);
            // The glass starts with its EmptyGlass placeholder as the sprite shown.
            glass.gameObject.AddComponent<SpriteRenderer>().sprite = glass.EmptyGlass = new Sprite { name = "EmptyGlass" };
            Make("ColaFilling", glass.transform, false);
            glass._customerManager = customers;
            glass._tutorialScript = gm._tutorialScript;
            glass.JuiceRecipeNum = 2;
            // Each glass gets two x positions, 0.58−0.49·i and 0.82−0.41·i. For i = 1 that is 0.09
            // and 0.41; for i = 2 it is −0.40 and 0.
            glass.colaGlassPositions = new[] { new Vector3(0.58f - 0.49f * i, -0.3f), new Vector3(0.82f - 0.41f * i, -0.3f) };
            // The timer canvas and the flying copy are children of the machine, not of the glass,
            // placed at the glass's x.
            glass.timerParent = Spot("colaCanvas" + (i + 1), colaMachine.transform, 0.5f * i, 0.1f);
            glass.fill_Image = Make<Image>("Fill", glass.timerParent.transform);
            glass.juiceAnim = Sr("ColaAnim" + (i + 1), colaMachine.transform, false).gameObject;
            glass.ColaFull = Art("ColaFull", 3);
        }
        // Glass 1 is the level's Juice1, as in the other kitchens.
        gm.Juice1 = glasses[0].gameObject;

        // Fries machine: the timer canvas, the batch cooking, and three ready portions, each with the
        // copy that flies to the customer.
        FriesSelectionScript fries = At(Make<FriesSelectionScript>("FriesMachine", kitchen, false), 7, -2);
        fries.gameObject.AddComponent<SpriteRenderer>();
        fries._gameManager = gm;
        fries.prefkey = "BurgerFriesMachine";
        fries.friesMachineSimple = Art("FriesMachine", 3);
        fries.friesMachineWithFries = Art("FriesMachineWithFries", 3);
        fries.FriesMachine = fries.gameObject;
        fries.TimerCanvas = Make("TimerCanvas", fries.transform, false);
        fries.fill_Image = Make<Image>("Fill", fries.TimerCanvas.transform);
        fries.FriesCooking = Make("FriesCooking", fries.transform, false);
        FriesItemScript[] portions = new FriesItemScript[3];
        for (int i = 0; i < 3; i++)
        {
            // The portions sit at x −0.6, 0 and 0.6, at y −0.8, and are saved hidden. Each one's
            // flying copy is a hidden sibling at the same spot.
            FriesItemScript portion = portions[i] = At(Make<FriesItemScript>("FriesReady" + (i + 1), fries.transform, false), 0.6f * i - 0.6f, -0.8f);
            portion.gameObject.AddComponent<SpriteRenderer>();
            portion._friesManager = fries;
            portion._gameManager = gm;
            portion._customerManager = customers;
            portion.friesRecipeID = 8;
            portion.FriesAnim = At(Sr("FriesAnim" + (i + 1), fries.transform, false), 0.6f * i - 0.6f, -0.8f).gameObject;
        }
        fries.FriesReady1 = portions[0].gameObject;
        fries.FriesReady2 = portions[1].gameObject;
        fries.FriesReady3 = portions[2].gameObject;

        // Unlocks and upgrade art.
        UpgradeArt(unlock);
        unlock.TomatoImage = tomato.GetComponent<SpriteRenderer>();
        unlock.CheeseImage = cheese.GetComponent<SpriteRenderer>();
        unlock.KetchUpImage = ketchup.GetComponent<SpriteRenderer>();
        unlock.PattyImage = pattyStation.GetComponent<SpriteRenderer>();
        unlock.SausageImage = sausageStation.GetComponent<SpriteRenderer>();
        unlock.BurgerBunImage = burgerBunStation.GetComponent<SpriteRenderer>();
        unlock.HotDogBurgerBunImage = hotDogBunStation.GetComponent<SpriteRenderer>();
        unlock.ColaMachine = colaMachine;
        unlock.ColaMachineInner = colaInner;
        unlock.FriesImage1 = portions[0].GetComponent<SpriteRenderer>();
        unlock.FriesImage2 = portions[1].GetComponent<SpriteRenderer>();
        unlock.FriesImage3 = portions[2].GetComponent<SpriteRenderer>();
        unlock.FriesMachine = fries.GetComponent<SpriteRenderer>();
        // Lock index 0 covers slot 2 and index 1 covers slot 3, as Row builds them.
        unlock.BurgerBunPlateLock1 = burgerPlateLocks[0];
        unlock.BurgerBunPlateLock2 = burgerPlateLocks[1];
        unlock.HotDogBunPlateLock1 = hotDogPlateLocks[0];
        unlock.HotDogBunPlateLock2 = hotDogPlateLocks[1];
        unlock.PattyStoveLock1 = pattyStoveLocks[0];
        unlock.PattyStoveLock2 = pattyStoveLocks[1];
        unlock.SausageStoveLock1 = sausageStoveLocks[0];
        unlock.SausageStoveLock2 = sausageStoveLocks[1];
        // Only plates and stoves 2 and 3 go to the unlock script; slot 1's stay shown.
        unlock.BurgerBunPlate2 = burgerPlates[1].gameObject;
        unlock.BurgerBunPlate3 = burgerPlates[2].gameObject;
        unlock.HotDogBunPlate2 = hotDogPlates[1].gameObject;
        unlock.HotDogBunPlate3 = hotDogPlates[2].gameObject;
        unlock.PattyStove2 = pattyPans[1].gameObject;
        unlock.PattyStove3 = pattyPans[2].gameObject;
        unlock.SausageStove2 = sausagePans[1].gameObject;
        unlock.SausageStove3 = sausagePans[2].gameObject;
        unlock.colaCanvas1 = glasses[0].timerParent;
        unlock.colaCanvas2 = glasses[1].timerParent;
        unlock.colaCanvas3 = glasses[2].timerParent;
        // The pan arrays hold all three stove renderers, including stove 1.
        unlock.pattyPans = pattyPans;
        unlock.sausagePans = sausagePans;
        // These are the hidden roots of the hot dog line that the unlock shows as a whole.
        unlock.HotDogBunItem = hotDogBunStation.gameObject;
        unlock.HotDogItem = sausageStation.gameObject;
        unlock.HotDogPlatesItem = hotDogBuns.gameObject;
        unlock.HotDogStovesItem = sausageStoves.gameObject;
        unlock.TomatoTopping = tomato.gameObject;
        unlock.CheeseTopping = cheese.gameObject;
        unlock.ketchup = ketchup.gameObject;
        unlock.Juice2 = glasses[1].gameObject;
        unlock.Juice3 = glasses[2].gameObject;
        unlock.Fries = fries.gameObject;
    }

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
            // The pasta prefab has a plain sprite, ReadyPastaScript and a hidden Sauce child.
            GameObject pasta = EngineHost.Prefab(Make(c + "Pasta"));
            pasta.AddComponent<SpriteRenderer>().sprite = new Sprite { name = c + "PastaPlain" };
            pasta.AddComponent<ReadyPastaScript>();
            Make<SpriteRenderer>("Sauce", pasta.transform, false);
            manager.PastaPrefab = pasta;
            // Fill runs before Children, so the plate objects made next are plain children that
            // Fill never sees.
            Fill(manager);
            // The plates Plate1 to Plate3 are shown at x −1, 0 and 1, matching Slots. The locks
            // PlateLock1 and PlateLock2 are hidden at x 0 and 1, over plates 2 and 3.
            GameObject[] plate = Children(manager.transform, "Plate", 3, true, 0);
            GameObject[] plateLock = Children(manager.transform, "PlateLock", 2, false, 1);

            PastaSelectionScript bowl = Make<PastaSelectionScript>(c + "PastaItem", kitchen, open);
            bowl.transform.localPosition = new Vector3(-6, y);
            bowl._gameManager = gm;
            bowl._pastaManager = manager;
            bowl.prefKey = c + "PastaPlates";
            SpriteRenderer bowlImage = bowl.gameObject.AddComponent<SpriteRenderer>();

            // The sauce stove sits at (3, y), delivers to this line's plates and starts with all
            // three slot flags free.
            SauceManagerScript stove = Make<SauceManagerScript>(c + "SauceStove", kitchen, open);
            stove.transform.localPosition = new Vector3(3, y);
            stove._pastaBunManager = manager;
            stove.points = Slots();
            stove.sauceSlotBool = new bool[3];
            GameObject sauce = EngineHost.Prefab(Make(c + "SauceCooked"));
            sauce.AddComponent<SpriteRenderer>();
            SauceCooked cooked = sauce.AddComponent<SauceCooked>();
            cooked.FillingParent = Make<Image>("FillingParent", sauce.transform);
            // The timer parent is active but scaled to zero, so its fill stays out of sight until
            // it is scaled up.
            cooked.FillingParent.transform.localScale = Vector3.zero;
            cooked.fill_Image = Make<Image>("fill", cooked.FillingParent.transform);
            cooked.cookingParticles = Make("cookingParticles", sauce.transform, false);
            cooked.burningParticles = Make("burningParticles", sauce.transform, false);
            // White sauce is recipe 1 and red sauce recipe 3; the pref key is
            // "<colour>SauceStoves".
            cooked.recipe_num = l == 0 ? 1 : 3;
            cooked.prefKeyStoves = c + "SauceStoves";
            Fill(cooked);
            stove.saucePrefab = sauce;
            Fill(stove);
            // Three pans sit on the stove's slot points, each with a placeholder "Pan" sprite.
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

            // Both lines give the unlock script their images, pans, plates 2 and 3 and the locks.
            // Only the red line also gives its four root objects, which are the ones saved hidden.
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
            // The toppings are saved hidden in a row at x −1, 0 and 1, at y −6, all serving the
            // white plates (plates[0]).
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
            // The glasses sit at x 0, −0.5 and −1; the timer parent and flying copy are children
            // of each glass.
            BurgerJuicesGpScript glass = glasses[i] = Make<BurgerJuicesGpScript>("Juice" + (i + 1), unlock.ColaMachine.transform, i == 0);
            glass.transform.localPosition = new Vector3(-0.5f * i, 0);
            Make("Pouring", glass.transform, false); // child 0: shown while filling
            glass.gameObject.AddComponent<SpriteRenderer>().sprite = glass.EmptyGlass = new Sprite { name = "EmptyGlass" };
            glass._customerManager = gm._customersManager;
            glass._tutorialScript = gm._tutorialScript;
            glass.JuiceRecipeNum = 2;
            // For i = 0 the two positions are x 0.25 and 0.5; for i = 1 they are −0.25 and 0.
            glass.colaGlassPositions = new[] { new Vector3(0.25f - 0.5f * i, 0), new Vector3(0.5f - 0.5f * i, 0) };
            glass.ColaFull = Art("ColaFull", 3);
            glass.timerParent = Make("timerParent", glass.transform, false);
            glass.fill_Image = Make<Image>("fill", glass.timerParent.transform);
            glass.juiceAnim = Make<SpriteRenderer>("juiceAnim", glass.transform, false).gameObject;
        }
        // Glass 1 is both the level's Juice1 and the unlock script's Juice1.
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
            // The three breads are saved hidden at x −0.6, 0 and 0.6, at y −0.8. Each carries
            // recipe 8 in JuiceRecipeNum and shares the oven's light object.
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

        // UpgradeArt runs before Fill. Fill only places GameObject, Sprite and engine component
        // fields, and skips what is already set, so neither call undoes the other.
        UpgradeArt(unlock);
        Fill(unlock);

        // Makes count children named name1, name2 and so on, at x = first + i − 1. With first 0
        // and count 3 that is −1, 0 and 1; with first 1 and count 2 it is 0 and 1, over the second
        // and third slots.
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
    }
}
