using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // BurgerGameplay: the level objects, then the burger kitchen: burger and hot dog bun plates with
    // their bun stations, patty and sausage stoves with their stations, the tomato, cheese and ketchup
    // toppings, the cola machine with three glasses, the fries machine with three portions, and the
    // unlocks. Items a later level or upgrade brings are saved hidden, every plate and stove shown.
    static void Burger()
    {
        GameManagerScript gm = Level(2);
        CustomersManager customers = gm._customersManager;
        Transform kitchen = Make("BurgerKitchen").transform;
        BurgerGPItemsUnlock unlock = Make<BurgerGPItemsUnlock>("BurgerGPItemsUnlock", kitchen);
        Sprite[] Art(string name, int count)
        {
            Sprite[] art = new Sprite[count];
            for (int i = 0; i < count; i++) art[i] = new Sprite { name = name + i };
            return art;
        }
        SpriteRenderer Sr(string name, Transform parent, bool active = true) { return Make<SpriteRenderer>(name, parent, active); }
        T At<T>(T c, float x, float y) where T : Component { c.transform.localPosition = new Vector3(x, y); return c; }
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
            BunManagerScript buns = At(Make<BunManagerScript>(name, kitchen, active), -6, y);
            buns.points = Row(buns.transform, name + "Plate", out plates, out locks);
            buns.BunSlotBool = new bool[3];
            buns.BunPrefs = prefab;
            return buns;
        }
        BunSelectionScript BunStation(string name, BunManagerScript buns, string key, float y, bool active)
        {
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
            T station = At(Make<T>(name, kitchen, active), 4, y);
            station.gameObject.AddComponent<SpriteRenderer>();
            return station;
        }
        BurgerGPToppings Topping(string name, BunManagerScript buns, int type, int num, float x)
        {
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
        BunManagerScript hotDogBuns = Buns("HotDogBunPlates", Bun("HotDogBun", "HotDogBurgerBun", "Sausage", "Ketchup"), -2.5f, false,
            out SpriteRenderer[] hotDogPlates, out GameObject[] hotDogPlateLocks);
        BunSelectionScript burgerBunStation = BunStation("BurgerBunStation", burgerBuns, "BurgerBunPlates", -1, true);
        BunSelectionScript hotDogBunStation = BunStation("HotDogBunStation", hotDogBuns, "HotDogBunPlates", -2.5f, false);

        // Stoves and the pieces they cook.
        PattyCookedScript patty = Piece<PattyCookedScript>("Patty", out Image pattyFill, out GameObject pattyCooking, out GameObject pattyBurning);
        patty.fill_Image = pattyFill;
        patty.cookingParticles = pattyCooking;
        patty.burningParticles = pattyBurning;
        patty.prefKey = "BurgerPatty";
        patty.recipe_num = 1;
        patty.pattySprites = Art("Patty", 2);
        patty.CookedSprties = Art("PattyCooked", 3);
        patty.BurningSprites = Art("PattyBurnt", 3);
        patty.burningBar = new Sprite { name = "burningBar" };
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
            BurgerJuicesGpScript glass = glasses[i] = At(Make<BurgerJuicesGpScript>("Cola" + (i + 1), colaMachine.transform, i == 0), 0.5f * i, -0.3f);
            glass.gameObject.AddComponent<SpriteRenderer>().sprite = glass.EmptyGlass = new Sprite { name = "EmptyGlass" };
            Make("ColaFilling", glass.transform, false);
            glass._customerManager = customers;
            glass._tutorialScript = gm._tutorialScript;
            glass.JuiceRecipeNum = 2;
            glass.colaGlassPositions = new[] { new Vector3(0.58f - 0.49f * i, -0.3f), new Vector3(0.82f - 0.41f * i, -0.3f) };
            glass.timerParent = Spot("colaCanvas" + (i + 1), colaMachine.transform, 0.5f * i, 0.1f);
            glass.fill_Image = Make<Image>("Fill", glass.timerParent.transform);
            glass.juiceAnim = Sr("ColaAnim" + (i + 1), colaMachine.transform, false).gameObject;
            glass.ColaFull = Art("ColaFull", 3);
        }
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

        // Unlocks and upgrade art: each art array named after its field (the pans by stove level).
        foreach (FieldInfo f in typeof(BurgerGPItemsUnlock).GetFields())
            if (f.FieldType == typeof(Sprite[])) f.SetValue(unlock, Art(f.Name, f.Name.EndsWith("Pan") ? 3 : 2));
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
        unlock.BurgerBunPlateLock1 = burgerPlateLocks[0];
        unlock.BurgerBunPlateLock2 = burgerPlateLocks[1];
        unlock.HotDogBunPlateLock1 = hotDogPlateLocks[0];
        unlock.HotDogBunPlateLock2 = hotDogPlateLocks[1];
        unlock.PattyStoveLock1 = pattyStoveLocks[0];
        unlock.PattyStoveLock2 = pattyStoveLocks[1];
        unlock.SausageStoveLock1 = sausageStoveLocks[0];
        unlock.SausageStoveLock2 = sausageStoveLocks[1];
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
        unlock.pattyPans = pattyPans;
        unlock.sausagePans = sausagePans;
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
}
