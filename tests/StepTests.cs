/*
 * Checks the step scripts of the treatment game: a popup handing on to the next step, tools
 * dragged with DrapItem, and tools that act on the target they are dropped on. It also covers
 * group tweens and the Paint coverage counter. Most tests drag a tool from the origin onto a
 * target at x 3 and advance time with Engine.Run. They then assert that the target is destroyed
 * and that the step from NextStep has been enabled, shown by its BoxCollider2D turning on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StepTests : Scene
{
    /// <summary>
    /// With time 1, the panel shows by 0.3 s, the popup clip plays by 0.7 s, and the panel is
    /// hidden by 1.7 s. By 2.8 s the popup is destroyed and the next step wakes: help shown,
    /// collider and animator on, state set to StateAction 3, and audio_active playing on an
    /// AudioSource the test never added.
    /// </summary>
    [Fact]
    public void PopupSpeaksThenHandsOnToTheNextStepWhichShowsItsHelpAndPlays()
    {
        GameObject help = Obj("Help"), step = Box("Step", 5, 0), panel = Obj("Panel"), go = Obj("Popup");
        step.GetComponent<BoxCollider2D>().enabled = false;
        step.AddComponent<Animator>().enabled = false;
        ActiveToPlay next = step.AddComponent<ActiveToPlay>();
        next.Help = help;
        next.ActiveAnimator = true;
        next.StateAction = 3;
        next.audio_active = new AudioClip();
        AudioSource voice = go.AddComponent<AudioSource>();
        ShowPopup popup = go.AddComponent<ShowPopup>();
        popup.audio_popup = new AudioClip();
        popup.time = 1;
        popup.NextItem = next;
        popup.Panel = panel;
        On(step, go);
        Engine.Run(0.3f);
        Assert.True(panel.activeSelf);
        Engine.Run(0.4f);
        Assert.Same(popup.audio_popup, voice.clip);
        Assert.True(voice.isPlaying);
        Engine.Run(1);
        Assert.False(panel.activeSelf);
        Engine.Run(1.1f);
        Assert.True(go == null);
        Assert.True(help.activeSelf);
        Assert.True(step.GetComponent<BoxCollider2D>().enabled);
        Assert.True(step.GetComponent<Animator>().enabled);
        Assert.Equal(3, step.GetComponent<Animator>().GetInteger("state"));
        Assert.Same(next.audio_active, step.GetComponent<AudioSource>().clip);
        Assert.True(step.GetComponent<AudioSource>().isPlaying);
    }

    /// <summary>
    /// While held, the tool follows the pointer to (2, 1) and swaps Help1 and Shadow for Help2. It
    /// also raises its own and OJChild's sorting orders by layerDrap (2 to 12, 3 to 13) and
    /// switches to Sprite_Down and BoxSize_Down.
    /// </summary>
    [Fact]
    public void DraggedToolFollowsThePointerThenReturnsWithItsSpriteLayersAndHelpsRestored()
    {
        GameObject help1 = Obj("Help1"), help2 = Obj("Help2"), shadow = Obj("Shadow"), child = Obj("Child"), go = Box("Tool");
        child.AddComponent<SpriteRenderer>().sortingOrder = 3;
        SpriteRenderer render = go.AddComponent<SpriteRenderer>();
        render.sortingOrder = 2;
        Sprite up = render.sprite = new Sprite();
        DrapItem tool = go.AddComponent<DrapItem>();
        tool.Help1 = help1;
        tool.Help2 = help2;
        tool.Shadow = shadow;
        tool.OJChild = new[] { child };
        tool.layerDrap = 10;
        tool.ChangeSpriteOnMouseDown = true;
        tool.Sprite_Down = new Sprite();
        tool.BoxSize_Down = new Vector2(2, 2);
        On(help1, shadow, child, go);
        Drag(0, 0, 2, 1);
        Assert.Equal(new[] { 2f, 1f }, new[] { go.transform.position.x, go.transform.position.y });
        Assert.False(help1.activeSelf || shadow.activeSelf);
        Assert.True(help2.activeSelf);
        Assert.Equal(new[] { 12, 13 }, new[] { render.sortingOrder, child.GetComponent<SpriteRenderer>().sortingOrder });
        Assert.Same(tool.Sprite_Down, render.sprite);
        Assert.Equal(new Vector2(2, 2), go.GetComponent<BoxCollider2D>().size);
        // On release, the up sprite and a 1 by 1 box come back, and the collider stays off while
        // the tool returns. After 1.1 s the tool is at the origin again, with its collider, helps
        // and sorting orders restored.
        Engine.Pointer(2, 1, false);
        Engine.Frame();
        Assert.Same(up, render.sprite);
        Assert.Equal(new Vector2(1, 1), go.GetComponent<BoxCollider2D>().size);
        Assert.False(go.GetComponent<BoxCollider2D>().enabled);
        Engine.Run(1.1f);
        Assert.Equal(new[] { 0f, 0f }, new[] { go.transform.position.x, go.transform.position.y });
        Assert.True(go.GetComponent<BoxCollider2D>().enabled);
        Assert.True(help1.activeSelf && shadow.activeSelf);
        Assert.False(help2.activeSelf);
        Assert.Equal(new[] { 2, 3 }, new[] { render.sortingOrder, child.GetComponent<SpriteRenderer>().sortingOrder });
    }

    /// <summary>
    /// Scrubbing shrinks the soap to between 0.6 and 0.95 of its scale after 0.3 s. By 0.7 s the
    /// soap and the tool's Help1 are destroyed and the next step is enabled.
    /// </summary>
    [Fact]
    public void SpongeWashesTheSoapAwayThenTheNextStepStarts()
    {
        ActiveToPlay next = NextStep();
        GameObject help = Obj("Help"), soap = Box("Soap", 3, 0), go = Box("Sponge");
        soap.tag = "Soap";
        soap.AddComponent<SoapDestroy>();
        DrapItem tool = go.AddComponent<DrapItem>();
        tool.Help1 = help;
        ClearBubble wash = go.AddComponent<ClearBubble>();
        wash.Parent = tool;
        wash.NextItem = next;
        On(help, soap, go);
        Drag(0, 0, 3, 0);
        Engine.Run(0.3f);
        Assert.InRange(soap.transform.localScale.x, 0.6f, 0.95f);
        Engine.Run(0.4f);
        Assert.True(soap == null);
        Assert.True(help == null);
        Assert.True(next.GetComponent<BoxCollider2D>().enabled);
    }

    /// <summary>
    /// Only Helps[0] is set; the other five stay null. The spot's alpha falls while the cream is on
    /// it, and by 0.6 s the spot and help are gone, the tool's collider is off and an Eff copy
    /// exists. Another 1.1 s later the next step is on and the tool is destroyed.
    /// </summary>
    [Fact]
    public void TreatmentFadesEachSpotAwayThenReturnsTheToolAndHandsOn()
    {
        ActiveToPlay next = NextStep();
        GameObject help = Obj("Help1"), spot = Box("vetdo1", 3, 0), go = Box("Cream");
        spot.tag = "vetdo";
        SpriteRenderer skin = spot.AddComponent<SpriteRenderer>();
        go.AddComponent<DrapItem>();
        Chuabenh cream = go.AddComponent<Chuabenh>();
        cream.Parent = go;
        cream.eff = Prefab("Eff");
        cream.Helps = new[] { help, null, null, null, null, null };
        cream.NextItem = next;
        On(help, spot, go);
        Drag(0, 0, 3, 0);
        Engine.Run(0.2f);
        Assert.InRange(skin.color.a, 0.4f, 0.9f);
        Assert.False(help.activeSelf);
        Engine.Run(0.4f);
        Assert.True(spot == null && help == null);
        Assert.False(go.GetComponent<BoxCollider2D>().enabled);
        Assert.NotNull(GameObject.Find("Eff(Clone)"));
        Engine.Run(1.1f);
        Assert.True(next.GetComponent<BoxCollider2D>().enabled);
        Assert.True(go == null);
    }

    /// <summary>
    /// Within 0.1 s the spot tagged mun gets img_vetdo, is renamed vetdo1 and retagged vetdo, and
    /// the help is destroyed; the next step follows by 1.3 s.
    /// </summary>
    [Fact]
    public void SqueezingTurnsEachSpotIntoARedMarkThenHandsOn()
    {
        ActiveToPlay next = NextStep();
        GameObject help = Obj("Help1"), spot = Box("mun1", 3, 0), go = Box("Squeezer");
        spot.tag = "mun";
        SpriteRenderer look = spot.AddComponent<SpriteRenderer>();
        go.AddComponent<DrapItem>();
        Nanmun squeezer = go.AddComponent<Nanmun>();
        squeezer.Parent = go;
        squeezer.eff = Prefab("Eff");
        squeezer.Helps = new[] { help };
        squeezer.img_vetdo = new Sprite();
        squeezer.NextItem = next;
        On(help, spot, go);
        Drag(0, 0, 3, 0);
        Engine.Run(0.1f);
        Assert.Same(squeezer.img_vetdo, look.sprite);
        Assert.Equal("vetdo1 vetdo", spot.name + " " + spot.tag);
        Assert.True(help == null);
        Engine.Run(1.2f);
        Assert.True(next.GetComponent<BoxCollider2D>().enabled);
    }

    /// <summary>
    /// The target is gone by 2.9 s while the next group stays hidden. By 5.3 s the current group
    /// has moved off to posNew and been destroyed, and the next group shows.
    /// </summary>
    [Fact]
    public void ScrubbingFadesTheTargetThenTheGroupMovesOffAndTheNextGroupShows()
    {
        GameObject group = Obj("Group1"), nextGroup = Obj("Group2"), target = Box("Dirt", 3, 0), go = Box("Brush");
        group.AddComponent<TweenManager>().posNew = new Vector3(-10, 0, 0);
        target.AddComponent<SpriteRenderer>();
        go.AddComponent<DrapItem>();
        CleanTannhan brush = go.AddComponent<CleanTannhan>();
        brush.parent = go;
        brush.Target = target.GetComponent<BoxCollider2D>();
        brush.eff = Prefab("Eff");
        brush.CurrentGR = group;
        brush.NextGr = nextGroup;
        On(group, target, go);
        Drag(0, 0, 3, 0);
        Engine.Run(2.9f);
        Assert.True(target == null);
        Assert.False(nextGroup.activeSelf);
        Engine.Run(2.4f);
        Assert.True(nextGroup.activeSelf);
        Assert.True(group == null);
    }

    /// <summary>
    /// posNew and the default place are local: under a parent at x 5, the group goes to local -10
    /// and back to local 1. SetPositionDefault from local 7 puts it at world x 6, that is 5 + 1.
    /// </summary>
    [Fact]
    public void AGroupUnderAnOffsetParentReturnsToItsOwnPlace()
    {
        GameObject parent = Obj("Parent", 5, 0), go = Obj("Group");
        go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(1, 0, 0);
        TweenManager group = go.AddComponent<TweenManager>();
        group.posNew = new Vector3(-10, 0, 0);
        On(parent, go);
        group.MoveToNewPosition(false);
        Engine.Run(1.1f);
        Assert.Equal(-10, go.transform.localPosition.x, 3);
        group.MoveToPositionDefault(false);
        Engine.Run(1.1f);
        Assert.Equal(1, go.transform.localPosition.x, 3);
        go.transform.localPosition = new Vector3(7, 0, 0);
        group.SetPositionDefault();
        Assert.Equal(6, go.transform.position.x, 3);
    }

    /// <summary>
    /// Within 0.1 s of the razor reaching the area tagged longmay, Longmayroi is destroyed and a
    /// copy of effParticles spawns. In the same time the next step is enabled and the razor is
    /// destroyed.
    /// </summary>
    [Fact]
    public void RazorRemovesTheLooseHairsWithParticlesThenHandsOn()
    {
        // No "BGScreen" here: the step ends without its sound.
        ActiveToPlay next = NextStep();
        GameObject hair = Box("Longmayroi", 3, 0), area = Box("Area", 3, 0), go = Box("Razor");
        area.tag = "longmay";
        go.AddComponent<DrapItem>();
        CreatEffLongmay razor = go.AddComponent<CreatEffLongmay>();
        razor.effParticles = Prefab("Hair");
        razor.eff = Prefab("Eff");
        razor.Parent = go;
        razor.NextItem = next;
        On(hair, area, go);
        Drag(0, 0, 3, 0);
        Engine.Run(0.1f);
        Assert.True(hair == null);
        Assert.NotNull(GameObject.Find("Hair(Clone)"));
        Assert.True(next.GetComponent<BoxCollider2D>().enabled);
        Assert.True(go == null);
    }

    /// <summary>
    /// The hints show while the pointer is held on the item and hide again on release.
    /// </summary>
    [Fact]
    public void HintsShowOnlyWhileHeld()
    {
        GameObject hint1 = Obj("Hint1"), hint2 = Obj("Hint2"), go = Box("Item");
        go.AddComponent<ShowHelps>().Helps = new[] { hint1, hint2 };
        On(go);
        Engine.Pointer(0, 0, true);
        Engine.Frame();
        Assert.True(hint1.activeSelf && hint2.activeSelf);
        Engine.Pointer(0, 0, false);
        Engine.Frame();
        Assert.False(hint1.activeSelf || hint2.activeSelf);
    }
}

public class PaintTests : Scene
{
    /// <summary>
    /// Builds a 20 by 20 all-white sprite texture and an equal target texture. With ClearAwake
    /// true, CheckPixel starts at 0; with false, wiping half the canvas gives 50.
    /// </summary>
    static Paint Canvas(bool clearAwake)
    {
        Texture2D texture = new Texture2D(20, 20), target = new Texture2D(20, 20);
        Color[] full = Enumerable.Repeat(new Color(1, 1, 1, 1), 400).ToArray();
        texture.SetPixels(full);
        target.SetPixels(full);
        GameObject go = Obj("Paint");
        go.AddComponent<SpriteRenderer>().sprite = Sprite.Create(texture, new Rect(0, 0, 20, 20), new Vector2(0.5f, 0.5f));
        Paint paint = go.AddComponent<Paint>();
        paint.ClearAwake = clearAwake;
        paint.TargetTexture = target;
        On(go);
        return paint;
    }

    /// <summary>
    /// A paint tool placed at x, starting from its own transform, with a 20 by 40 paint rectangle.
    /// myType chooses drawing or clearing, and Next is the step enabled when the canvas is done.
    /// </summary>
    static void Tool(Paint paint, ClearMatla.PaintType type, float x, ActiveToPlay next)
    {
        GameObject go = Box("Tool", x, 0);
        go.AddComponent<AudioSource>();
        go.AddComponent<DrapItem>().positionDefaultToUse = new Vector3(x, 0, 0);
        ClearMatla tool = go.AddComponent<ClearMatla>();
        tool.MyPaint = paint;
        tool.PositionBegin = go.transform;
        tool.RectPaint_Width = 20;
        tool.RectPaint_Height = 40;
        tool.myType = type;
        tool.TargetTexture = paint.TargetTexture;
        tool.Next = next;
        On(go);
    }

    /// <summary>
    /// When drawing, CheckPixel goes from 0 to 100 once the pointer is held on the tool for 0.1 s,
    /// and the next step is enabled at once.
    /// </summary>
    [Fact]
    public void PaintingCoversTheAreaThenTheNextStepStarts()
    {
        ActiveToPlay next = NextStep();
        Paint paint = Canvas(true);
        Tool(paint, ClearMatla.PaintType.Draw, 0, next);
        Engine.Frame();
        Assert.Equal(0, paint.CheckPixel());
        Engine.Pointer(0, 0, true);
        Engine.Run(0.1f);
        Assert.Equal(100, paint.CheckPixel());
        Assert.True(next.GetComponent<BoxCollider2D>().enabled);
    }

    /// <summary>
    /// Wiping at x -0.1 leaves 50 and then at x 0.1 leaves 0. The next step is not enabled on that
    /// same check, only after a further 1.1 s.
    /// </summary>
    [Fact]
    public void WipingCountsTheShareLeftAndFinishesAtTwoPercentOrLess()
    {
        ActiveToPlay next = NextStep();
        Paint paint = Canvas(false);
        Tool(paint, ClearMatla.PaintType.Clear, -0.1f, next);
        Engine.Pointer(-0.1f, 0, true);
        Engine.Run(0.1f);
        Assert.Equal(50, paint.CheckPixel());
        Engine.Pointer(0.1f, 0, true);
        Engine.Run(0.1f);
        Assert.Equal(0, paint.CheckPixel());
        Assert.False(next.GetComponent<BoxCollider2D>().enabled);
        Engine.Run(1.1f);
        Assert.True(next.GetComponent<BoxCollider2D>().enabled);
    }
}
