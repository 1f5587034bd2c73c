/*
 * Drives the splash, menu, remote-settings, ads and loading scripts through the stub engine and
 * checks what the player would see. Each test builds objects with the Scene helpers and activates
 * them with On. It then advances frames and time with Engine.Frame and Engine.Run and feeds taps
 * with Click. Assertions read back the loaded level, PlayerPrefs, sprites, audio state and the ad
 * counters. Time rules are pinned by running just short of a threshold, asserting that nothing
 * happened, and then running just past it.
 */
using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SplashAndMenuTests : Scene
{
    /// <summary>
    /// The splash voice plays on the first frame, and a tap spawns a copy of particlesTouch at the
    /// tapped point. Home loads only once 5 s have passed: at 4.8 s no level is loaded yet, and
    /// after the switch the music plays and BG is still found.
    /// </summary>
    [Fact]
    public void SplashSpeaksSpawnsTouchParticlesThenPlaysMusicAndLoadsHome()
    {
        GameObject prefab = Prefab("Touch");
        Sound sound = BG();
        sound.particlesTouch = prefab;
        Engine.Frame();
        Assert.True(sound.audio_NPT.isPlaying);
        Click(1, 2);
        Vector3 touch = GameObject.Find("Touch(Clone)").transform.position;
        Assert.Equal(new[] { 1f, 2f }, new[] { touch.x, touch.y });
        Engine.Run(4.8f);
        Assert.Equal("", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("Home", Application.loadedLevelName);
        Assert.True(sound.audioBG.isPlaying);
        Assert.NotNull(GameObject.Find("BG"));
    }

    /// <summary>
    /// Brackets 1.5 s: after 1.4 s the voice is silent, and after 1.6 s it plays.
    /// </summary>
    [Fact]
    public void IntroVoicePlaysOneAndAHalfSecondsAfterStart()
    {
        GameObject go = Obj("Intro");
        AudioSource voice = go.AddComponent<AudioSource>();
        go.AddComponent<intro>();
        On(go);
        Engine.Run(1.4f);
        Assert.False(voice.isPlaying);
        Engine.Run(0.2f);
        Assert.True(voice.isPlaying);
    }

    /// <summary>
    /// IsSound 1 means muted. The first tap stores 1, shows sprite_nomusic and stops audioBG. The
    /// second tap stores 0 and brings back sprite_music and the music.
    /// </summary>
    [Fact]
    public void SoundButtonFlipsTheSettingItsSpriteAndTheMusic()
    {
        Sound sound = BG();
        GameObject go = Box("SoundButton");
        SpriteRenderer render = go.AddComponent<SpriteRenderer>();
        SoundSetting setting = go.AddComponent<SoundSetting>();
        setting.sprite_music = new Sprite();
        setting.sprite_nomusic = new Sprite();
        On(go);
        sound.audioBG.Play();
        Engine.Frame();
        Assert.Same(setting.sprite_music, render.sprite);
        Click(0, 0);
        Assert.Equal(1, PlayerPrefs.GetInt("IsSound"));
        Assert.Same(setting.sprite_nomusic, render.sprite);
        Assert.False(sound.audioBG.isPlaying);
        Click(0, 0);
        Assert.Equal(0, PlayerPrefs.GetInt("IsSound"));
        Assert.Same(setting.sprite_music, render.sprite);
        Assert.True(sound.audioBG.isPlaying);
    }

    /// <summary>
    /// A clickable box named after its callback, because ButtonControl runs MethodCallback and the
    /// tests give both the same string; tests tap it with Click(0, 0).
    /// </summary>
    static ButtonControl Button(string callback)
    {
        GameObject go = Box(callback);
        ButtonControl button = go.AddComponent<ButtonControl>();
        button.MethodCallback = callback;
        On(go);
        return button;
    }

    [Fact]
    public void MenuButtonsUnlockStoreTheSceneAndLoadTheirLevel()
    {
        // Each row pairs a callback with the level it loads; for example, Play leads to Intro, not
        // to a level named Play.
        string[,] expected = { { "Home", "Home" }, { "Play", "Intro" }, { "ReplayGame3", "Play3" }, { "ReplayGame4", "Play4" } };
        for (int i = 0; i < expected.GetLength(0); i++)
        {
            Button(expected[i, 0]);
            Click(0, 0);
            Assert.Equal(expected[i, 1], Application.loadedLevelName);
        }
        // PlayGame1 to PlayGame7 all load the Loading level, store their number under Scene and
        // set UnlockLevel plus that number to 1.
        for (int level = 1; level <= 7; level++)
        {
            Button("PlayGame" + level);
            Click(0, 0);
            Assert.Equal("Loading", Application.loadedLevelName);
            Assert.Equal(level, PlayerPrefs.GetInt("Scene"));
            Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel" + level));
        }
        // MoreGame opens the same address as MyAdsManager.myURL.
        Button("MoreGame");
        Click(0, 0);
        Assert.Equal(MyAdsManager.myURL, Engine.OpenedUrl);
    }

    /// <summary>
    /// While paused (timeScale 0 and audio paused), the Play tap loads nothing. Closing the exit
    /// dialog hides it and restores timeScale 1 and the sound. QuitGame quits and also puts
    /// timeScale back to 1.
    /// </summary>
    [Fact]
    public void QuitDialogButtonsAnswerWhilePausedAndResumeTheSound()
    {
        GameObject dialog = Obj("DialogExit");
        Button("Play");
        Time.timeScale = 0;
        AudioListener.pause = true;
        Click(0, 0);
        Assert.Equal("", Application.loadedLevelName);
        Button("CloseDialogExit").DialogExit = dialog;
        On(dialog);
        Click(0, 0);
        Assert.False(dialog.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        Time.timeScale = 0;
        Button("QuitGame");
        Click(0, 0);
        Assert.True(Engine.QuitCalled);
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// A level button in its locked look: collider off, sprite at half alpha and animator off.
    /// CheckActive decides from its level whether to unlock it.
    /// </summary>
    static CheckActive LevelButton(int level, float x)
    {
        GameObject go = Box("Level" + level, x);
        go.GetComponent<BoxCollider2D>().enabled = false;
        go.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        go.AddComponent<Animator>().enabled = false;
        CheckActive check = go.AddComponent<CheckActive>();
        check.level = level;
        return check;
    }

    /// <summary>
    /// Only level 2 is marked unlocked, so button 2 gets its collider and full alpha, while button
    /// 3 stays locked with IsActive false. ani_BT1 is always button 1's animator, and ani_BTNext is
    /// the following button's, wrapping from button 3 back to button 1.
    /// </summary>
    [Fact]
    public void UnlockedLevelsLightUpAndPassTheHighlightOn()
    {
        PlayerPrefs.SetInt("UnlockLevel2", 1);
        CheckActive[] buttons = { LevelButton(1, 0), LevelButton(2, 2), LevelButton(3, 4) };
        for (int i = 0; i < 3; i++)
        {
            buttons[i].ani_BT1 = buttons[0].GetComponent<Animator>();
            buttons[i].ani_BTNext = buttons[(i + 1) % 3].GetComponent<Animator>();
            On(buttons[i].gameObject);
        }
        Assert.True(buttons[1].collider2D.enabled);
        Assert.Equal(1, buttons[1].GetComponent<SpriteRenderer>().color.a);
        Assert.False(buttons[2].collider2D.enabled);
        Assert.False(buttons[2].IsActive);
        // FinishAnimation on button 1 sets its state to 1 and enables button 2's animator. On
        // button 2 it resets button 1's state to 0 but leaves locked button 3's animator off.
        buttons[0].SendMessage("FinishAnimation");
        Assert.Equal(1, buttons[0].GetComponent<Animator>().GetInteger("state"));
        Assert.True(buttons[1].GetComponent<Animator>().enabled);
        buttons[1].SendMessage("FinishAnimation");
        Assert.Equal(0, buttons[0].GetComponent<Animator>().GetInteger("state"));
        Assert.False(buttons[2].GetComponent<Animator>().enabled);
    }
}

public class RemoteSettingsTests : Scene
{
    /// <summary>
    /// With the replies LoadAdsApp sets up, the first reply is applied within 0.1 s: case 1, load
    /// time 3, show time 1, and both switches On. The end reply follows after another 3.1 s and
    /// fills the end promotion fields of LoadXmlImage and LoadAdsInApp.
    /// </summary>
    [Fact]
    public void BothRepliesAreReadAndHandedOn()
    {
        LoadRemotePolicy policy = LoadAdsApp();
        Engine.Run(0.1f);
        Assert.Equal(LoadRemotePolicy.ParentsControl.On, policy.BtPrivacyShow);
        Assert.Equal(LoadRemotePolicy.PolicyControl.On, policy.PolicyShow);
        Assert.Equal(new[] { 1, 3, 1 }, new[] { policy.caseToUse, policy.loadTime, policy.showTime });
        LoadXmlImage image = policy.GetComponent<LoadXmlImage>();
        Assert.Equal("com.example.promoted", image.GooglePlayId);
        Assert.Equal(64, image.mySprite.texture.width);
        Assert.Equal("file://stubs/server/promotion.png", policy.GetComponent<LoadAdsInApp>().FullAdsLink);
        Assert.True(policy.GetComponent<TestConnect>().Connected);
        Engine.Run(3.1f);
        Assert.Equal("com.example.promotedend", image.GooglePlayIdEnd);
        Assert.Equal(32, image.mySpriteEnd.texture.height);
        Assert.Equal("file://stubs/server/promotion.png", policy.GetComponent<LoadAdsInApp>().AdsImageLinkEnd);
    }

    static LoadRemotePolicy Read(string reply)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, reply);
        LoadRemotePolicy policy = LoadAdsApp("file://" + path);
        Engine.Run(0.1f);
        return policy;
    }

    /// <summary>
    /// A reply with every field is applied, as case=3 shows, and policy=off turns that switch off.
    /// Yet privacy=On still leaves privacy Off.
    /// </summary>
    [Fact]
    public void OnlyTheExactWordOnTurnsASwitchOn()
    {
        string rest = "|case=3|loadtime=0|showtime=0|a=x|f=x|p=file://stubs/server/promotion.png|app=id";
        LoadRemotePolicy policy = Read("privacy=On|policy=off" + rest);
        Assert.Equal(LoadRemotePolicy.ParentsControl.Off, policy.BtPrivacyShow);
        Assert.Equal(LoadRemotePolicy.PolicyControl.Off, policy.PolicyShow);
        Assert.Equal(3, policy.caseToUse);
    }

    /// <summary>
    /// A reply cut short after case is ignored as a whole, even its case=3 and privacy=on, so the
    /// defaults hold: privacy Off, policy On, case 2, load time 5, show time 2.
    /// </summary>
    [Fact]
    public void AShortReplyLeavesTheSettingsAsTheyWere()
    {
        LoadRemotePolicy policy = Read("privacy=on|policy=off|case=3");
        Assert.Equal(LoadRemotePolicy.ParentsControl.Off, policy.BtPrivacyShow);
        Assert.Equal(LoadRemotePolicy.PolicyControl.On, policy.PolicyShow);
        Assert.Equal(new[] { 2, 5, 2 }, new[] { policy.caseToUse, policy.loadTime, policy.showTime });
    }

    /// <summary>
    /// With the settings read, both the privacy button and the first popup show on start, and
    /// ShowPopup shows the second popup. Pointing TestConnect at a missing file and waiting 5 s
    /// loses the connection, which hides the button.
    /// </summary>
    [Fact]
    public void PrivacyButtonAndPolicyFollowTheSettingsAndTheConnection()
    {
        LoadRemotePolicy policy = LoadAdsApp();
        Engine.Run(0.1f);
        GameObject button = Obj("BtPrivacy"), popup = Obj("Popup"), popup2 = Obj("Popup2"), go = Obj("Policy");
        RemoteControlPolicy control = go.AddComponent<RemoteControlPolicy>();
        control.BtPrivacy = button;
        control.PopUpPolicy_destroy = popup;
        control.PopUpPolicy2_dontDestroy = popup2;
        On(go);
        Assert.True(button.activeSelf);
        Assert.True(popup.activeSelf);
        control.SendMessage("ShowPopup");
        Assert.True(popup2.activeSelf);
        policy.GetComponent<TestConnect>().LinkServer = "file://stubs/server/missing.txt";
        Engine.Run(5);
        Assert.False(button.activeSelf);
        // With the loader switched off, a fresh RemoteControlPolicy must run a frame without
        // writing anything containing Error to the console, which is captured here through
        // Console.SetOut.
        policy.gameObject.SetActive(false);
        TextWriter output = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        GameObject alone = Obj("Policy");
        alone.AddComponent<RemoteControlPolicy>().BtPrivacy = button;
        On(alone);
        Engine.Frame();
        Console.SetOut(output);
        Assert.DoesNotContain("Error", log.ToString());
    }

    /// <summary>
    /// XmlImage with isFirst takes the first promotion sprite. Tapping it through gotoLink opens
    /// the market page for GooglePlayId and destroys the image.
    /// </summary>
    [Fact]
    public void PromotionImageShowsWhenLoadedAndATapOpensItsStorePage()
    {
        LoadAdsApp();
        Engine.Run(0.1f);
        GameObject go = Box("xmlImage");
        XmlImage image = go.AddComponent<XmlImage>();
        image.isFirst = true;
        image.myXmlImage = go.AddComponent<SpriteRenderer>();
        go.AddComponent<ButtonControl>().MethodCallback = "gotoLink";
        On(go);
        Assert.Same(GameObject.Find("LoadAdsApp").GetComponent<LoadXmlImage>().mySprite, image.myXmlImage.sprite);
        Click(0, 0);
        Assert.Equal("market://details?id=com.example.promoted", Engine.OpenedUrl);
        Assert.True(go == null);
    }

    /// <summary>
    /// The image must stay inactive in two cases: with no network at all, and with a network but
    /// TestConnect failing for 5 s on a missing file.
    /// </summary>
    [Fact]
    public void PromotionImageStaysHiddenWithoutANetworkOrAConnection()
    {
        TestConnect connect = LoadAdsApp().GetComponent<TestConnect>();
        Engine.Run(0.1f);
        Engine.Reachability = NetworkReachability.NotReachable;
        foreach (bool network in new[] { false, true })
        {
            if (network)
            {
                Engine.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
                connect.LinkServer = "file://stubs/server/missing.txt";
                Engine.Run(5);
            }
            GameObject go = Obj("xmlImage");
            XmlImage image = go.AddComponent<XmlImage>();
            image.isFirst = true;
            image.myXmlImage = go.AddComponent<SpriteRenderer>();
            On(go);
            Assert.False(go.activeSelf);
        }
    }
}

public class AdsAndLoadingTests : Scene
{
    /// <summary>
    /// The first ShowBanner followed by a frame leaves the banner hidden, and the second shows it.
    /// Six interstitial requests each find an ad loaded, yet only four are shown and counted by
    /// GetNumAdsShow.
    /// </summary>
    [Fact]
    public void BannerShowsAndHidesAndAtMostFourInterstitialsShow()
    {
        GameObject go = Obj("Ads");
        go.AddComponent<MyAdsManager>();
        On(go);
        MyAdsManager.ShowBanner();
        Engine.Frame();
        Assert.False(BannerView.Showing);
        MyAdsManager.ShowBanner();
        Assert.True(BannerView.Showing);
        for (int i = 0; i < 6; i++)
        {
            MyAdsManager.ShowInterStitial();
            Assert.True(MyAdsManager.interstitial.IsLoaded());
        }
        Assert.Equal(4, InterstitialAd.ShowCount);
        Assert.Equal(4, MyAdsManager.GetNumAdsShow());
        MyAdsManager.ShowMoreGame();
        Assert.Equal(MyAdsManager.myURL, Engine.OpenedUrl);
    }

    /// <summary>The loading scene, after the first scene's LoadAdsApp and ads manager.</summary>
    static void Loading(int caseToUse, int loadTime, int showTime, int scene)
    {
        // Both links point at a missing file, so no reply overrides the case, load time and show
        // time given here; Scene picks the Play level to load.
        GameObject ads = Obj("Ads");
        ads.AddComponent<MyAdsManager>();
        GameObject app = Obj("LoadAdsApp");
        LoadRemotePolicy policy = app.AddComponent<LoadRemotePolicy>();
        policy.LinkServer = policy.LinkServerForEnd = "file://stubs/server/missing.txt";
        policy.caseToUse = caseToUse;
        policy.loadTime = loadTime;
        policy.showTime = showTime;
        GameObject image = Obj("ImageLoad"), canvas = Obj("Canvas"), loading = Obj("Loading");
        image.AddComponent<Animator>();
        loading.AddComponent<Loading>();
        PlayerPrefs.SetInt("Scene", scene);
        On(ads, app, image, canvas, loading);
    }

    /// <summary>
    /// The times come from the LoadAdsApp reply: case 1, load time 3, show time 1. The interstitial
    /// shows on the first frame, and the canvas stays hidden for the first 0.5 s. Play2 (from Scene
    /// 2) loads between 3.4 s and 3.6 s.
    /// </summary>
    [Fact]
    public void CaseOneShowsTheInterstitialThenCountsTheLoadTimeToTheSavedLevel()
    {
        LoadAdsApp();
        GameObject ads = Obj("Ads");
        ads.AddComponent<MyAdsManager>();
        On(ads);
        Engine.Run(0.1f);
        Application.LoadLevel("Loading");
        Engine.Frame();
        GameObject image = Obj("ImageLoad"), canvas = Obj("Canvas"), loading = Obj("Loading");
        image.AddComponent<Animator>();
        loading.AddComponent<Loading>();
        PlayerPrefs.SetInt("Scene", 2);
        On(image, canvas, loading);
        Engine.Frame();
        Assert.Equal(1, InterstitialAd.ShowCount);
        Assert.False(canvas.activeSelf);
        Engine.Run(0.5f);
        Assert.True(canvas.activeSelf);
        Assert.Equal(2f / 3, image.GetComponent<Animator>().speed, 3);
        Engine.Run(2.9f);
        Assert.Equal("Loading", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("Play2", Application.loadedLevelName);
    }

    /// <summary>
    /// Case 2 with show time 2: no interstitial at 1.9 s; by 2.1 s it has shown and Play8 is
    /// loaded.
    /// </summary>
    [Fact]
    public void CaseTwoShowsTheInterstitialAndLeavesAtTheShowTime()
    {
        Loading(2, 5, 2, 8);
        Engine.Run(1.9f);
        Assert.Equal(0, InterstitialAd.ShowCount);
        Engine.Run(0.2f);
        Assert.Equal(1, InterstitialAd.ShowCount);
        Assert.Equal("Play8", Application.loadedLevelName);
    }

    /// <summary>
    /// With the loader inactive, the case 3 set on it is not used, and the loading scene follows
    /// case 2 timing: after 2.1 s the ad has shown and Play8 is loaded.
    /// </summary>
    [Fact]
    public void WithoutTheFirstScenesLoaderTheDefaultCaseTwoHolds()
    {
        Loading(3, 5, 2, 8);
        GameObject.Find("LoadAdsApp").SetActive(false);
        Engine.Run(2.1f);
        Assert.Equal(1, InterstitialAd.ShowCount);
        Assert.Equal("Play8", Application.loadedLevelName);
    }

    /// <summary>
    /// Case 3 needs no waiting: on the first frame the ad shows and Scene 0 loads Play0.
    /// </summary>
    [Fact]
    public void CaseThreeShowsTheInterstitialAndLeavesAtOnceForPlay0WithNoSave()
    {
        Loading(3, 5, 2, 0);
        Engine.Frame();
        Assert.Equal(1, InterstitialAd.ShowCount);
        Assert.Equal("Play0", Application.loadedLevelName);
    }

    /// <summary>
    /// Scene 9 leads to no level, so nothing loads even after 3 s, despite zero load and show
    /// times.
    /// </summary>
    [Fact]
    public void AnUnknownSceneStaysOnTheLoadingScreen()
    {
        Loading(2, 0, 0, 9);
        Engine.Run(3);
        Assert.Equal("", Application.loadedLevelName);
    }

    /// <summary>
    /// FullScreen on the main camera sets the aspect to 5/3 (1.6666666), makes the canvas raycaster
    /// block all objects and shows the banner as EnableBanner asks. Escape then closes one popup
    /// per press, in the order TermOfUse2, TermOfUse1, xmlTems, without touching the quit dialog.
    /// Once all popups are closed, Escape opens the dialog, pausing time and audio and hiding the
    /// banner, and the next press undoes all of that.
    /// </summary>
    [Fact]
    public void ScreenSetsAspectAndBannerAndEscapeClosesPopupsInOrderThenTogglesTheQuitDialog()
    {
        GameObject ads = Obj("Ads"), ui = Obj("Canvas"), dialog = Obj("DialogQuit");
        ads.AddComponent<MyAdsManager>();
        GraphicRaycaster raycaster = ui.AddComponent<GraphicRaycaster>();
        GameObject[] popups = { Obj("TermOfUse2"), Obj("TermOfUse1"), Obj("xmlTems") };
        popups[0].AddComponent<TermOfUse>();
        popups[1].AddComponent<TermOfUse>();
        On(ads, ui);
        On(popups);
        Engine.Frame();
        GameObject camera = GameObject.Find("Main Camera");
        FullScreen screen = camera.AddComponent<FullScreen>();
        screen.DialogQuit = dialog;
        screen.EnableBanner = true;
        Engine.Run(0.1f);
        Assert.Equal(1.6666666f, camera.GetComponent<Camera>().aspect);
        Assert.Equal(GraphicRaycaster.BlockingObjects.All, raycaster.blockingObjects);
        Assert.True(BannerView.Showing);
        foreach (GameObject popup in popups)
        {
            Engine.Press(KeyCode.Escape);
            Engine.Frame();
            Assert.False(popup.activeSelf);
            Assert.False(dialog.activeSelf);
        }
        foreach (bool open in new[] { true, false })
        {
            Engine.Press(KeyCode.Escape);
            Engine.Frame();
            Assert.Equal(open, dialog.activeSelf);
            Assert.Equal(open ? 0 : 1, Time.timeScale);
            Assert.Equal(open, AudioListener.pause);
            Assert.Equal(!open, BannerView.Showing);
        }
    }
}
