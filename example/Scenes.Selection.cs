using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // SelectionScene: the kitchen buttons, the level list of each kitchen (30 buttons with 3 stars
    // each), the goal popup with its boosts, the upgrade shop (entries per kitchen), the in-app
    // store, and the lock, boost, rate and loading screens; every panel and popup saved closed.
    static void Selection()
    {
        Common();
        SelectionScript sel = Make<SelectionScript>("SelectionScript");
        Transform root = sel.transform;
        GameObject Popup(string name, out GameObject panel, Transform parent = null)
        {
            panel = Make(name + "Panel", parent ?? root, false);
            return Make(name + "Popup", panel.transform, false);
        }
        Text Label(string name, Transform parent, bool active = true) { return Make<Text>(name, parent, active); }

        sel.totalCoins = Label("totalCoins", root);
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
        GameObject[] pages = new GameObject[3], scrolls = new GameObject[3];
        sel.LevelsButtons = new GameObject[90];
        for (int k = 0; k < 3; k++)
        {
            pages[k] = Make("Categroy" + (k + 1), sel.levelselectionPopup.transform, false);
            scrolls[k] = Make("scrollParent" + (k + 1), pages[k].transform);
            scrolls[k].AddComponent<ScrollRect>().enabled = false;
            for (int i = 30 * k; i < 30 * k + 30; i++)
            {
                Button level = Make<Button>("Level" + (i + 1), scrolls[k].transform);
                level.interactable = false;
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
        sel.TaskCoinsInText = Label("TaskCoinsInText", task, false);
        sel.TaskServeDishesInText = Label("TaskServeDishesInText", task, false);
        sel.TaskLikesCustomersInText = Label("TaskLikesCustomersInText", task, false);
        sel.TaskDontLoseIcon = Make("TaskDontLoseIcon", task, false);
        sel.TaskDontThrowFood = Make("TaskDontThrowFood", task, false);
        sel.TaskDontBurnFood = Make("TaskDontBurnFood", task, false);
        sel.burnProoferLock = Make("burnProoferLock", task);
        sel.burnProofer = Make("burnProofer", task, false);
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
        Text lockText = Label("LockText", sel.LockPopup.transform);

        // An entry: a button in its kitchen's store showing price and state; its purchase panel
        // (gains, upgrade or shortfall and find) sits in that kitchen's purchase popup.
        void Entry(int kitchen, string key, string lockKey, int unlockAt, bool coins = true, bool timer = false)
        {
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
            e.ItemPanel = Make(key + "ItemPanel", purchases[kitchen - 1].transform, false);
            Transform item = e.ItemPanel.transform;
            e.upgradeButton = Make<Button>("upgradeButton", item, false).gameObject;
            e.findButton = Make<Button>("findButton", item, false).gameObject;
            e.moreCoinsText = Label("moreCoinsText", item, false).gameObject;
            if (coins) { e.currentCoinsText = Label("currentCoinsText", item); e.upgradeCoinsText = Label("upgradeCoinsText", item); }
            if (timer) { e.currentTimerText = Label("currentTimerText", item); e.upgradeTimerText = Label("upgradeTimerText", item); }
            e.ItemsSprite = new Sprite { name = key + "Upgraded" };
        }
        Entry(1, "Steak", "", 1);
        Entry(1, "Cucumber", "LockItem1", 7);
        Entry(1, "JuiceMachine", "", 1, false, true);
        Entry(2, "BurgerPatty", "", 31);
        Entry(2, "BurgerTomatoTopping", "BurgerLockItem2", 40);
        Entry(3, "WhitePasta", "", 61);
        Entry(3, "PastaTomatoTopping", "PastaLockItem2", 66);

        // In-app store: tab buttons and pages (coins, boosts, spoons), counts, the spoon popup.
        sel.levelInAppPopup = Popup("levelInApp", out sel.InappPanel);
        InAppPurchaseScript store = Make<InAppPurchaseScript>("InAppPurchase", root);
        sel._inappPurcahseScript = store;
        store._selectionScript = sel;
        store.TotalCoinsText = sel.totalCoins;
        Transform inApp = sel.levelInAppPopup.transform;
        store.popupImage = Make<Image>("popupImage", inApp);
        store.coinButton = Make<Button>("coinButton", inApp).gameObject;
        store.boostButton = Make<Button>("boostButton", inApp).gameObject;
        store.spoonButton = Make<Button>("spoonButton", inApp).gameObject;
        store.CoinsInApp = Make("CoinsInApp", inApp, false);
        store.BoostInApp = Make("BoostInApp", inApp, false);
        store.SpoonInApp = Make("SpoonInApp", inApp, false);
        Transform boosts = store.BoostInApp.transform;
        store.TimerBoostCount = Label("TimerBoostCount", boosts);
        store.CustomerBoostCount = Label("CustomerBoostCount", boosts);
        store.BurnProoferBoostCount = Label("BurnProoferBoostCount", boosts);
        store.candyBoostCount = Label("candyBoostCount", boosts);
        store.TotalSpoonsText = Label("TotalSpoonsText", root);
        store.SpoonPurchasePopup = Popup("SpoonPurchase", out store.SpoonPurchasePanel);
        Fill(store);

        sel.BoostUnLockPopup = Popup("BoostUnLock", out sel.BoostUnLockPanel);
        sel.BoostUnlockText = Label("BoostUnlockText", sel.BoostUnLockPopup.transform);
        sel.RatePopup = Popup("Rate", out sel.RatePanel);
        sel.loadingScreen = Make("loadingScreen", root, false);
        Fill(sel);
        Settings(root);
    }
}
