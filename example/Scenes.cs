// The engine's own part (not the project's code): the scenes, built in code as the editor would
// save them, with the project's real scripts wired as the inspector would wire them.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void Register()
    {
        EngineHost.RegisterScene(0, "Splash", Splash);
        EngineHost.RegisterScene(1, "MainMenu", MainMenu);
        EngineHost.RegisterScene(2, "SelectionScene", Selection);
        EngineHost.RegisterScene(3, "BarBQGameplay", BarBQ);
        EngineHost.RegisterScene(4, "BurgerGameplay", Burger);
        EngineHost.RegisterScene(5, "GameplayPasta", Pasta);
    }

    public static GameObject Make(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    public static T Make<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    // Gives each unassigned engine-typed field of the script a placeholder named after the field
    // (a child object, with the component the field's type asks for, or a blank sprite).
    public static T Fill<T>(T script) where T : Component
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
            if (f.GetValue(script) is UnityEngine.Object assigned && assigned != null) continue;
            Type type = f.FieldType;
            if (type == typeof(GameObject)) f.SetValue(script, Make(f.Name, script.transform));
            else if (type == typeof(Sprite)) f.SetValue(script, new Sprite { name = f.Name });
            else if (typeof(Component).IsAssignableFrom(type) && type.Namespace != null && type.Namespace.StartsWith("UnityEngine"))
            {
                GameObject go = Make(f.Name, script.transform);
                f.SetValue(script, Attach(go, type));
            }
        }
        return script;
    }

    static Component Attach(GameObject go, Type type)
    {
        return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
    }

    public static void Common()
    {
        Make<EventSystem>("EventSystem");
        Make<Camera>("Main Camera");
    }

    static void Splash()
    {
        Common();
        Make<SplashManager>("SplashManager");
        Fill(Make<SoundController>("SoundController"));
        Make<AdsController>("AdsController");
    }

    static void MainMenu()
    {
        Common();
        SMS_MainmenuManager menu = Make<SMS_MainmenuManager>("MainMenu");
        menu.TimerPanel = Make("TimerPanel", menu.transform, false);
        menu.TimerPopup = Make("TimerPopup", menu.TimerPanel.transform, false);
        menu.loadingScreen = Make("loadingScreen", menu.transform, false);
        LoadingDotAnim dots = Fill(menu.loadingScreen.AddComponent<LoadingDotAnim>());
        dots.GO1.SetActive(false);
        dots.GO2.SetActive(false);
        dots.GO3.SetActive(false);
        Fill(menu);
        Settings(menu.transform);
    }

    public static SettingButtonsScript Settings(Transform parent)
    {
        SettingButtonsScript settings = Make<SettingButtonsScript>("Settings", parent);
        settings.settingBtn = Make<Button>("settingBtn", settings.transform).gameObject;
        settings.imgMusicBtn = Make<Image>("musicBtn", settings.transform, false);
        settings.imgSoundBtn = Make<Image>("soundBtn", settings.transform, false);
        settings.musicBtn = settings.imgMusicBtn.gameObject;
        settings.soundBtn = settings.imgSoundBtn.gameObject;
        settings.homeBtn = Make("homeBtn", settings.transform, false);
        settings.musicBtn.transform.localPosition = settings.soundBtn.transform.localPosition = settings.homeBtn.transform.localPosition = new Vector3(-400, 220);
        settings.settingBtn.transform.localPosition = new Vector3(-400, 220);
        Fill(settings);
        settings.imgMusicBtn.sprite = settings.musicOnSprite;
        settings.imgSoundBtn.sprite = settings.SoundOnSprite;
        return settings;
    }
}
