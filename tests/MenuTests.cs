/*
 * Checks the main menu scene: the first-visit popup and its saved OK, the links opened through
 * EngineHost, and the remove-ads purchase through the test answer in PELDERIXInAppPurchases. Also
 * checks the settings fan with its music and sound switches, MySetAnchor placement at every
 * viewport point before and after a resize, the loading dots' cycle, and how out-of-range saved
 * flags are read. Menu boots the splash before opening scene 1, so the defaults are present.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The main menu, the settings buttons, the screen anchors, the loading dots and their rules.
public class MenuTests : GameTest
{
    // Viewport point of each MySetAnchor.MyAnchorPoint, in the enum's order.
    static readonly Vector2[] Viewport = { new Vector2(0, 0), new Vector2(1, 0), new Vector2(0, 1), new Vector2(1, 1),
        new Vector2(0.5f, 0), new Vector2(0.5f, 1), new Vector2(0, 0.5f), new Vector2(1, 0.5f), new Vector2(0.5f, 0.5f) };

    static SMS_MainmenuManager Menu()
    {
        Boot();
        EngineHost.LoadScene(1);
        EngineHost.Frame();
        return Find<SMS_MainmenuManager>();
    }

    /// <summary>
    /// Compares positions as Vector3 strings, so equality holds at two decimals.
    /// </summary>
    static string At(GameObject go) { return go.transform.localPosition.ToString(); }

    [Fact]
    public void MainMenuPopupUntilOkLinksRemoveAdsAndPlay()
    {
        SMS_MainmenuManager menu = Menu();
        // On the first visit the popup is open; after OK its panel still shows at 0.3 seconds and
        // is gone by 0.4.
        Assert.True(menu.TimerPopup.activeInHierarchy);
        menu.OkPress();
        EngineHost.Run(0.3f);
        Assert.True(menu.TimerPanel.activeSelf);
        EngineHost.Run(0.1f);
        Assert.False(menu.TimerPanel.activeSelf || menu.TimerPopup.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("OkPress"));

        menu.RateUsButtonMethod();
        menu.MoreGamesButtonMethod();
        menu.PrivacyClicked();
        // Privacy is recorded first though it is called last, so the other two links open later
        // within the second.
        EngineHost.Run(1f);
        Assert.Equal(3, EngineHost.OpenedURLs.Count);
        Assert.EndsWith("/privacy.html", EngineHost.OpenedURLs[0]);
        Assert.Equal(AdNetworkID_Android.RateApp_URL, EngineHost.OpenedURLs[1]);
        Assert.EndsWith("dev?id=DEVELOPER_ID", EngineHost.OpenedURLs[2]);

        // Without a paid answer the purchase does not go through, so the button stays and NO_ADS
        // stays 0; the delegate then approves any product id ending in .remove.
        menu.RemoveAds();
        Assert.True(menu.removeAdGO.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt(AdsController.NO_ADS));
        PELDERIXInAppPurchases.TestPaidAnswer = sku => sku.EndsWith(".remove");
        menu.RemoveAds();
        Assert.False(menu.removeAdGO.activeSelf);

        EngineHost.LoadScene(1); // a later visit: both saved
        EngineHost.Frame();
        menu = Find<SMS_MainmenuManager>();
        Assert.False(menu.TimerPanel.activeSelf || menu.removeAdGO.activeSelf);
        // Play shows the loading screen and switches to scene 2 between 1.9 and 2.1 seconds.
        menu.PlayButtonMethod();
        Assert.True(menu.loadingScreen.activeSelf);
        EngineHost.Run(1.9f);
        Assert.Equal(1, Application.loadedLevel);
        EngineHost.Run(0.2f);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void SettingsFanOutFoldBackSwitchesObeyedAndHome()
    {
        Menu();
        SettingButtonsScript s = Find<SettingButtonsScript>();
        SoundController sound = Find<SoundController>();
        Button button = s.settingBtn.GetComponent<Button>();
        GameObject[] fan = { s.homeBtn, s.musicBtn, s.soundBtn };
        for (int pass = 0; pass < 3; pass++) // out, back, out again
        {
            // Each click locks the button for the whole 0.2 second animation; on passes 0 and 2
            // the fan ends visible at fixed local positions.
            s.settingBtnClick();
            Assert.False(button.interactable);
            EngineHost.Run(0.18f);
            Assert.False(button.interactable);
            EngineHost.Run(0.02f);
            Assert.True(button.interactable);
            Assert.All(fan, b => Assert.Equal(pass != 1, b.activeSelf));
            if (pass != 1)
                Assert.Equal(new[] { "(-400.00, 155.00, 0.00)", "(-310.00, 220.00, 0.00)", "(-320.00, 155.00, 0.00)" }, fan.Select(At));
        }

        Assert.True(sound._bgMusic.isPlaying);
        s.MusicBtnClick();
        Assert.False(MyUtils.GetBool("Music") || sound._bgMusic.isPlaying);
        Assert.Same(s.musicOffSprite, s.imgMusicBtn.sprite);
        // With music off, a request to play background music is ignored.
        sound.PlayBgMusic();
        Assert.False(sound._bgMusic.isPlaying);
        s.MusicBtnClick();
        Assert.True(MyUtils.GetBool("Music") && sound._bgMusic.isPlaying);
        Assert.Same(s.musicOnSprite, s.imgMusicBtn.sprite);

        s.SoundBtnClick();
        Assert.False(MyUtils.GetBool("Sound"));
        Assert.Same(s.SoundOffSprite, s.imgSoundBtn.sprite);
        // With sound off, the tap sound's play count does not grow.
        int taps = sound._BtnButtonTap2.playCount;
        sound.PlayButtonTap2Sound();
        Assert.Equal(taps, sound._BtnButtonTap2.playCount);
        s.SoundBtnClick();
        Assert.True(MyUtils.GetBool("Sound"));
        Assert.Same(s.SoundOnSprite, s.imgSoundBtn.sprite);

        taps = sound._BtnButtonTap2.playCount;
        // The home button plays one tap sound and reloads scene 1 on the next frame, destroying
        // this script and creating a fresh one.
        s.HomeButtonClick("MainMenu");
        Assert.Equal(taps + 1, sound._BtnButtonTap2.playCount);
        EngineHost.Frame();
        Assert.True(s == null);
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(Find<SettingButtonsScript>());
    }

    static void AssertAnchored(MySetAnchor anchor)
    {
        Vector2 v = Viewport[(int)anchor._MyAnchorPoint];
        // The anchor must sit at its viewport point 10 units in front of the camera.
        Assert.Equal(Camera.main.ViewportToWorldPoint(new Vector3(v.x, v.y, 10f)).ToString(), anchor.transform.position.ToString());
    }

    static void ResizeAndPressR(MySetAnchor anchor)
    {
        // A new 4:3 aspect and a moved camera change every viewport point, so pressing R must
        // place the anchor again.
        Camera.main.aspect = 4f / 3f;
        Camera.main.transform.position = new Vector3(1, 2, -10);
        EngineHost.PressKey(KeyCode.R);
        AssertAnchored(anchor);
    }

    [Fact]
    public void LevelBottomAnchorLandsOnItsPointAndAgainOnR()
    {
        Boot();
        PlayerPrefs.SetInt("TutorialDone", 1);
        // Scene 3 is the category 1 kitchen, whose anchor is checked on its first frame.
        EngineHost.LoadScene(3);
        EngineHost.Frame();
        MySetAnchor anchor = Find<MySetAnchor>();
        AssertAnchored(anchor);
        ResizeAndPressR(anchor);
    }

    [Theory, InlineData(0), InlineData(1), InlineData(2), InlineData(3), InlineData(4), InlineData(5), InlineData(6), InlineData(7), InlineData(8)]
    public void EachAnchorPointLandsOnItsViewportPoint(int point)
    {
        // A built scene with one anchored object, whose point is set before its first frame.
        Scenes.Common();
        MySetAnchor anchor = Scenes.Make<MySetAnchor>("Anchored");
        anchor._MyAnchorPoint = (MySetAnchor.MyAnchorPoint)point;
        EngineHost.Frame();
        AssertAnchored(anchor);
        ResizeAndPressR(anchor);
    }

    [Fact]
    public void LoadingDotsLightOneByOneAndGoOutEveryEightTenthsOfASecond()
    {
        SMS_MainmenuManager menu = Menu();
        LoadingDotAnim dots = menu.loadingScreen.GetComponent<LoadingDotAnim>();
        menu.PlayButtonMethod();
        string seen = "";
        for (int i = 0; i < 8; i++)
        {
            // Samples at 0.02 seconds and then every 0.2, so the eight readings cover two 0.8
            // second cycles of one, two, three, then no dots.
            EngineHost.Run(i == 0 ? 0.02f : 0.2f);
            seen += string.Concat(new[] { dots.GO1, dots.GO2, dots.GO3 }.Select(d => d.activeSelf ? "1" : "0")) + " ";
        }
        Assert.Equal("100 110 111 000 100 110 111 000 ", seen);
    }

    // Rules: a saved flag is on only at 1 (out of range is off); the popup also waits while ShowADD is set.
    [Fact]
    public void OutOfRangeMusicAndSoundCountAsOffUntilSwitchedOn()
    {
        Boot();
        // 2 is neither 1 nor 0; both switches start off, and one click each saves 1 and starts the
        // music.
        MyUtils.SetInt("Music", 2);
        MyUtils.SetInt("Sound", 2);
        EngineHost.LoadScene(1);
        EngineHost.Frame();
        SettingButtonsScript s = Find<SettingButtonsScript>();
        SoundController sound = Find<SoundController>();
        Assert.False(sound._bgMusic.isPlaying);
        Assert.Same(s.musicOffSprite, s.imgMusicBtn.sprite);
        Assert.Same(s.SoundOffSprite, s.imgSoundBtn.sprite);
        s.MusicBtnClick();
        s.SoundBtnClick();
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.True(sound._bgMusic.isPlaying);
    }

    [Fact]
    public void MainMenuPopupSkippedWhenAdShownAndOnlyNoAdsOneHidesRemoveAds()
    {
        Boot();
        PlayerPrefs.SetInt("ShowADD", 1);
        PlayerPrefs.SetInt(AdsController.NO_ADS, 2);
        EngineHost.LoadScene(1);
        EngineHost.Frame();
        SMS_MainmenuManager menu = Find<SMS_MainmenuManager>();
        Assert.False(menu.TimerPanel.activeSelf);
        Assert.True(menu.removeAdGO.activeSelf);
    }
}
