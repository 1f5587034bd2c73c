/*
 * Exercises the game's tap, drag and tool components by building objects with the Scene helpers,
 * wiring each component's public fields by hand and activating them with On. Engine then drives
 * the pointer, single frames and elapsed time. Each test asserts state between its input and time
 * steps, so the order of effects is checked as well as the final result. Animation events such as
 * Finish or RunAnimation are raised with SendMessage, which lets a test decide exactly when each
 * stage runs. Destroyed objects are detected with Unity's == null equality.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ToolTests : Scene
{
    [Fact]
    public void TwoTargetToolRevealsEachTargetThenFireworksAndRemovesThem()
    {
        GameObject target1 = Box("Target1", 3, 0), target2 = Box("Target2", 0, 3), go = Box("Tool"), button = Box("Button", -5, 0);
        target1.AddComponent<SpriteRenderer>().enabled = false;
        target2.AddComponent<SpriteRenderer>().enabled = false;
        // The tool's collider starts off. Each loop pass expects it off again and the tool back at
        // (0, 0), so after every drop the tool returns and waits for the button.
        go.GetComponent<BoxCollider2D>().enabled = false;
        // The button's CreatDuachu holds the tool's ActiveToPlay, so clicking the button at (-5,
        // 0) is what releases the tool for dragging.
        button.AddComponent<CreatDuachu>().Duachuot = go.AddComponent<ActiveToPlay>();
        Duachuot tool = go.AddComponent<Duachuot>();
        tool.Target1 = target1.GetComponent<BoxCollider2D>();
        tool.Target2 = target2.GetComponent<BoxCollider2D>();
        tool.firework = Prefab("Firework");
        On(target1, target2, go, button);
        // Targets are handled in order: click the button, release the pointer over the target,
        // then after 0.1 s that target's hidden renderer must be enabled.
        foreach (GameObject target in new[] { target1, target2 })
        {
            Click(-5, 0);
            Engine.Pointer(target.transform.position.x, target.transform.position.y, false);
            Engine.Run(0.1f);
            Assert.True(target.GetComponent<SpriteRenderer>().enabled);
            Assert.False(go.GetComponent<BoxCollider2D>().enabled);
            Assert.Equal(new[] { 0f, 0f }, new[] { go.transform.position.x, go.transform.position.y });
        }
        // A firework clone exists only once both targets are revealed, and within 3 s both targets
        // must be destroyed.
        Assert.NotNull(GameObject.Find("Firework(Clone)"));
        Engine.Run(3);
        Assert.True(target1 == null && target2 == null);
    }

    [Fact]
    public void TapCleanMovesTheCharacterAndAtTheEndShowsTheSuccessScreen()
    {
        SoundEffect sounds = BGScreen();
        GameObject help = Obj("Help"), body = Obj("Char"), bubbles = Obj("Bubbles"), finish = Obj("Finish"), screen = Obj("Control"), go = Box("Tap", 2, 0);
        Animator pose = body.AddComponent<Animator>();
        go.AddComponent<Animator>().enabled = false;
        Control1 control = screen.AddComponent<Control1>();
        control.effFinish = finish;
        RacClean tap = go.AddComponent<RacClean>();
        tap.Help = help;
        tap.Char = body;
        // After the click the test expects Char at x 1, taken from this position.
        tap.CharPosition = new Vector3(1, 1, 0);
        tap.effBui = bubbles;
        tap.Control = control;
        On(help, body, screen, go);
        // One click moves Char, sets its animator state to 2, shows the bubbles at the tap's own x
        // (2), starts the tap's animator and destroys Help.
        Click(2, 0);
        Assert.Equal(1, body.transform.position.x);
        Assert.Equal(2, pose.GetInteger("state"));
        Assert.True(bubbles.activeSelf);
        Assert.Equal(2, bubbles.transform.position.x);
        Assert.True(go.GetComponent<Animator>().enabled);
        Assert.True(help == null);
        // One frame after Finish, Char returns to state 1 and the bubbles hide. The Control1
        // finish screen opens with the BGScreen finish sound playing, and the tap object is
        // destroyed.
        tap.SendMessage("Finish");
        Engine.Frame();
        Assert.Equal(1, pose.GetInteger("state"));
        Assert.False(bubbles.activeSelf);
        Assert.True(finish.activeSelf);
        Assert.True(sounds.audioFinishScreen.isPlaying);
        Assert.True(go == null);
    }

    [Fact]
    public void SewingMachineSewsThePatchAndMovesTheCharacterOn()
    {
        BGScreen();
        ActiveToPlay next = NextStep();
        GameObject help = Obj("Help"), body = Obj("Char"), patch = Obj("Patch"), go = Box("Machine");
        SpriteRenderer look = body.AddComponent<SpriteRenderer>();
        go.AddComponent<Animator>().enabled = false;
        maykhau machine = go.AddComponent<maykhau>();
        machine.Char = body;
        machine.Help = help;
        machine.NextItem = next;
        machine.eff = Prefab("Eff");
        // A fresh sprite instance lets Assert.Same prove the renderer received exactly this one.
        machine.img = new Sprite();
        machine.miengvai = patch;
        On(help, patch, go);
        // Char is not passed to On, so the click itself must activate it. The machine's collider
        // must be off afterwards to block a second click.
        Click(0, 0);
        Assert.True(body.activeSelf);
        Assert.False(go.GetComponent<BoxCollider2D>().enabled);
        Assert.True(help == null);
        // RunAnimation sets the machine's state to 1, and FinishAniamtion is sent after it in the
        // order an animator would raise them.
        machine.SendMessage("RunAnimation");
        Assert.Equal(1, go.GetComponent<Animator>().GetInteger("state"));
        machine.SendMessage("FinishAniamtion");
        // After 1.6 s: the body shows img, the patch is destroyed, the body sits at y -0.79
        // (checked to 3 decimals) and the next step's collider is enabled.
        Engine.Run(1.6f);
        Assert.Same(machine.img, look.sprite);
        Assert.True(patch == null);
        Assert.Equal(-0.79f, body.transform.position.y, 3);
        Assert.True(next.GetComponent<BoxCollider2D>().enabled);
    }

    [Fact]
    public void MeasureTapShowsTheMedicineEffectWhichGivesTheMedicineAndHandsOn()
    {
        BGScreen();
        ActiveToPlay next = NextStep();
        // The patient is placed at x 4 so the spawned Eff clone's position can be traced back to
        // it.
        GameObject help = Obj("Help"), medicine = Obj("Medicine"), patient = Obj("Char", 4, 0), effect = Obj("Effect"), go = Box("Measure");
        effDo doing = effect.AddComponent<effDo>();
        doing.eff = Prefab("Eff");
        doing.thuoc = medicine;
        doing.CharOJ = patient;
        doing.NextItem = next;
        Thuocdo measure = go.AddComponent<Thuocdo>();
        measure.Help = help;
        measure.eff = effect;
        // The effect is not activated here; the click must show it while hiding the measure object
        // and destroying Help.
        On(help, go);
        Click(0, 0);
        Assert.False(go.activeSelf);
        Assert.True(effect.activeSelf);
        Assert.True(help == null);
        // One frame after FinishDo, effDo shows the medicine, spawns Eff at the patient's x (4),
        // enables the next step and destroys itself.
        effect.SendMessage("FinishDo");
        Engine.Frame();
        Assert.True(medicine.activeSelf);
        Assert.Equal(4, GameObject.Find("Eff(Clone)").transform.position.x);
        Assert.True(next.GetComponent<BoxCollider2D>().enabled);
        Assert.True(effect == null);
    }

    [Fact]
    public void MatchedItemsFlyOntoTheirShapesAndTheLastMatchEndsTheLevelOnce()
    {
        BGScreen();
        GameObject finish = Obj("Finish"), done = Obj("Done"), screen = Obj("Screen");
        Control1 control = screen.AddComponent<Control1>();
        control.effFinish = finish;
        ControlScreen matching = screen.AddComponent<ControlScreen>();
        matching.control = control;
        GameObject[] shapes = new GameObject[2], items = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            // Shapes sit at x 3 with scale 2 and items at x 0, in rows y 0 and y 5. A correct drop
            // therefore moves an item by 3 and doubles its scale.
            shapes[i] = Box("Shape", 3, 5 * i);
            shapes[i].transform.localScale = new Vector3(2, 2, 1);
            shapes[i].AddComponent<ItemFind>();
            items[i] = Box("Item", 0, 5 * i);
            items[i].AddComponent<DrapItem>();
            TweenTarget item = items[i].AddComponent<TweenTarget>();
            item.Target = shapes[i].GetComponent<BoxCollider2D>();
            item.myControl = matching;
            item.eff = Prefab("Eff");
            item.DoneImg = done;
            item.effDrap = Prefab("Drap");
            On(shapes[i], items[i]);
        }
        On(screen);
        // While the first item is dragged its collider is off, and a Drap clone is parented to it.
        Drag(0, 0, 3, 0);
        Engine.Frame();
        Assert.False(items[0].GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(items[0].transform, GameObject.Find("Drap(Clone)").transform.parent);
        // Releasing the pointer over the shape completes the first match.
        Engine.Pointer(3, 0, false);
        Engine.Frame();
        // 1.8 s after the second drag, the first shape is marked found and the Done image shows.
        // The first item rests on its shape at (3, 0) with scale 2.
        Drag(0, 5, 3, 5);
        Engine.Run(1.8f);
        Assert.True(shapes[0].GetComponent<ItemFind>().IsFind);
        Assert.True(done.activeSelf);
        Assert.Equal(new[] { 3f, 0f, 2f }, new[] { items[0].transform.position.x, items[0].transform.position.y, items[0].transform.localScale.x });
        // The second match lands 0.06 s after the first: the host counts each time the success screen opens.
        int ends = 0;
        for (int i = 0; i < 100; i++)
        {
            Engine.Frame();
            if (finish.activeSelf)
            {
                ends++;
                finish.SetActive(false);
            }
        }
        // Across 100 frames the success screen may open only once, although both matches complete.
        Assert.Equal(1, ends);
        // Every shape and item is destroyed and the Done image is hidden again.
        Assert.True(shapes.All(s => s == null) && items.All(s => s == null));
        Assert.False(done.activeSelf);
    }

    /// <summary>
    /// Builds an inactive ItemManager with a SpriteRenderer and the given number of distinct
    /// sprites. Callers must pass it to On, and Assert.Same can tell which index is shown.
    /// </summary>
    static ItemManager Item(string name, int sprites)
    {
        GameObject go = Obj(name);
        go.AddComponent<SpriteRenderer>();
        ItemManager item = go.AddComponent<ItemManager>();
        item.imgs = Enumerable.Range(0, sprites).Select(i => new Sprite()).ToArray();
        return item;
    }

    [Fact]
    public void DressUpAnimationChangesTheItemAndItsChildAndTheChoiceIsSaved()
    {
        ItemManager dress = Item("Dress", 3), shoes = Item("Shoes", 3);
        dress.itemChild = shoes;
        GameObject model = Obj("Model"), go = Obj("Magic");
        CreatAnimation magic = go.AddComponent<CreatAnimation>();
        magic.animation = Prefab("Sparkle");
        magic.timeAni = 1;
        magic.item = dress;
        magic.InvisibleOJ = true;
        magic.OJNeedInvisible = model;
        On(dress.gameObject, shoes.gameObject, model, go);
        // CreatAni hides OJNeedInvisible at once and spawns the sparkle clone. By 0.6 s into
        // timeAni 1, the dress and its child both show sprite 1, and both indices are saved in
        // PlayerPrefs under the object names.
        magic.CreatAni();
        Assert.False(model.activeSelf);
        Assert.NotNull(GameObject.Find("Sparkle(Clone)"));
        Engine.Run(0.6f);
        Assert.Same(dress.imgs[1], dress.GetComponent<SpriteRenderer>().sprite);
        Assert.Same(shoes.imgs[1], shoes.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("Dress"), PlayerPrefs.GetInt("Shoes") });
        // At 1.1 s in total the hidden model is shown again.
        Engine.Run(0.5f);
        Assert.True(model.activeSelf);
        // A new Dress reads the saved index when activated, so it starts on sprite 1 without any
        // call.
        ItemManager again = Item("Dress", 3);
        On(again.gameObject);
        Assert.Same(again.imgs[1], again.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void LastItemWrapsToTheFirstAndShowsTheEndMenusOnceWhenConnected()
    {
        ItemManager alone = Item("Alone", 2);
        alone.isEnd = true;
        On(alone.gameObject);
        // With no menus assigned and no ads loaded, AutoChange on an end item only advances the
        // index from 0 to 1.
        alone.AutoChange();
        Assert.Equal(1, alone.index);
        LoadAdsApp();
        GameObject ads = Obj("Ads"), menu1 = Obj("Menu1"), menu2 = Obj("Menu2");
        ads.AddComponent<MyAdsManager>();
        On(ads);
        // The 0.1 s run gives the ads manager time to start before FullScreen is added.
        Engine.Run(0.1f);
        FullScreen screen = GameObject.Find("Main Camera").AddComponent<FullScreen>();
        screen.EnableBanner = true;
        ItemManager item = Item("Dress", 2);
        item.isEnd = true;
        item.menu1 = menu1;
        item.menu2 = menu2;
        On(item.gameObject);
        Engine.Frame();
        // The first AutoChange opens both menus and turns off both the FullScreen banner flag and
        // the shown banner.
        item.AutoChange();
        Assert.True(menu1.activeSelf && menu2.activeSelf);
        Assert.False(screen.EnableBanner || GoogleMobileAds.Api.BannerView.Showing);
        menu1.SetActive(false);
        // Once menu1 is closed, the next AutoChange leaves index 0 and does not reopen it, so the
        // end menus appear only once.
        item.AutoChange();
        Assert.Equal(0, item.index);
        Assert.False(menu1.activeSelf);
    }

    [Fact]
    public void PressShrinksAndRestoresTheButtonThenCallsBack()
    {
        GameObject popup = Obj("TermOfUse1"), go = Box("Close");
        popup.AddComponent<TermOfUse>();
        go.AddComponent<Animator>();
        // The start scale is 1.2, yet the test expects 1 at the end, so the press restores to
        // scale 1 rather than to the start scale.
        go.transform.localScale = new Vector3(1.2f, 1.2f, 1);
        TweenPress press = go.AddComponent<TweenPress>();
        press.EnableCallback = true;
        press.OJCallback = popup;
        press.MessageCallback = "ClosePopup";
        press.timeEff = 0.2f;
        press.DisableAnimator = true;
        On(popup, go);
        // DisableAnimator turns the animator off on the click itself, so it cannot override the
        // scale tween.
        Click(0, 0);
        Assert.False(go.GetComponent<Animator>().enabled);
        Engine.Run(0.2f);
        // At 0.2 s the button is near its smallest scale and the callback has not fired yet.
        Assert.InRange(go.transform.localScale.x, 0.8f, 0.85f);
        Assert.True(popup.activeSelf);
        Engine.Run(0.3f);
        // By 0.5 s the scale is back and ClosePopup has been sent to OJCallback, hiding the popup.
        Assert.Equal(1, go.transform.localScale.x, 3);
        Assert.False(popup.activeSelf);
    }

    [Fact]
    public void SortingLayerSetsTheOrderAndRemovesTheObjectAfterItsLife()
    {
        GameObject go = Obj("Effect");
        go.AddComponent<SpriteRenderer>();
        SortingLayer layer = go.AddComponent<SortingLayer>();
        layer.IsSortLayer = true;
        layer.layer = 7;
        layer.IsDestroy = true;
        layer.timeLife = 1;
        On(go);
        // The sorting order is applied as soon as the object is activated.
        Assert.Equal(7, go.GetComponent<SpriteRenderer>().sortingOrder);
        // With timeLife 1, the object must still exist at 0.9 s and be destroyed by 1.1 s.
        Engine.Run(0.9f);
        Assert.False(go == null);
        Engine.Run(0.2f);
        Assert.True(go == null);
    }

    [Fact]
    public void CloseCaptureHidesTheGroupAndBringsBackItsButton()
    {
        Sound sound = BG();
        GameObject capture = Obj("Capture"), button = Obj("CaptureButton"), panel = Obj("Panel"), go = Box("Close");
        CloseCapture close = go.AddComponent<CloseCapture>();
        close.gr = capture;
        close.gr_button = button;
        close.Panel = panel;
        // The click reaches CloseCap through ButtonControl, which also plays the click sound on
        // the BG sound object.
        go.AddComponent<ButtonControl>().MethodCallback = "CloseCap";
        On(capture, panel, go);
        Click(0, 0);
        // Closing hides the capture group and the panel and shows the group's button, which
        // started inactive.
        Assert.False(capture.activeSelf || panel.activeSelf);
        Assert.True(button.activeSelf);
        Assert.True(sound.audioClick.isPlaying);
    }

    [Fact]
    public void MusicSwitchesItsClipAndSkipsAMissingSource()
    {
        Sound sound = BG();
        sound.soundBG = new[] { new AudioClip(), new AudioClip() };
        sound.SetMusicBG(1);
        Assert.Same(sound.soundBG[1], sound.audioBG.clip);
        Assert.True(sound.audioBG.isPlaying);
        // With audioBG null, SetMusicBG must return without throwing; the test passes just by
        // reaching its end.
        sound.audioBG = null;
        sound.SetMusicBG(0);
    }
}
