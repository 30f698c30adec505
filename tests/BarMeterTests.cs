/*
 * Checks the bar meter through its child images and label. Each test builds a fresh Scene, drives
 * it with Engine.Frame, and reads fills, colours, sprites and sizes from the children that
 * Scene.Part finds by name or path.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BarMeterTests
{
    /// <summary>
    /// Building a Scene only queues the previous test's objects for removal; they leave at the
    /// start of the next Engine.Frame, so a test must run a frame before reading anything found
    /// through FindObjectsOfType.
    /// </summary>
    readonly Scene scene = new Scene();

    Image Part(string name)
    {
        return Scene.Part<Image>(scene.Bar, name);
    }

    [Fact]
    public void ShowsTheValueClampedWithItsLabel()
    {
        scene.Bar.Value = 150;
        scene.Bar.onlyShow = 50;
        // One frame runs Start and then Update, so these values are in place before the first
        // draw. The stub Image clamps fillAmount to 0..1, so the front reads 1 even though the
        // value asks for 1.5.
        Engine.Frame(0.02f);
        Assert.Equal(1, Part("BarFront").fillAmount);
        Assert.Equal(0.5f, Part("BarBack").fillAmount);
        Assert.Equal(0.5f, Part("BarFore").fillAmount);
        var label = Scene.Part<Text>(scene.Bar, "BarFront/Text");
        Assert.Equal("100 / 50", label.text);
        scene.Bar.Value = -5;
        // A hidden label shows up through its GameObject's activeSelf rather than through its
        // text.
        scene.Bar.UseText = false;
        Engine.Frame(0.02f);
        Assert.Equal(0, Part("BarFront").fillAmount);
        Assert.False(label.gameObject.activeSelf);
    }

    [Fact]
    public void TrailingBarFollowsTheFrontOnceItsMasterIsEmpty()
    {
        scene.Bar.LerpTemp = false;
        scene.Bar.Value = 50;
        Engine.Frame(0.25f);
        // 0.75 is the Image's default fill of 1, less 0.25 over the 0.25 s frame.
        Assert.Equal(0.75f, Part("BarTemp").fillAmount);
        // The master's Awake runs at once through AddComponent, but its Start waits for the next
        // frame.
        var master = Scene.BuildBar("Master");
        master.Value = 0;
        Scene.Inspect(scene.Bar, "TmpMaster", master);
        Engine.Frame(1);
        Assert.Equal(1, Part("BarTemp").fillAmount);
        scene.Bar.LerpTemp = true;
        // With LerpTemp back on, half a second brings the trailing bar from 1 to 0.75.
        Engine.Frame(0.5f);
        Assert.Equal(0.75f, Part("BarTemp").fillAmount);
    }

    [Fact]
    public void StartAppliesTheFourColoursAndTheSettersTheImagesAndSize()
    {
        Engine.Frame(0.02f);
        Assert.Equal(new Color(0.2f, 0.2f, 0.2f, 1), Part("BarBack").color);
        Assert.Equal(new Color(1, 0.8f, 0, 1), Part("BarTemp").color);
        Assert.Equal(new Color(0.8f, 0, 0, 1), Part("BarFront").color);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), Part("BarFore").color);
        var sprite = new Sprite();
        scene.Bar.SetFrontImage(sprite);
        Assert.Null(Part("BarBack").sprite);
        scene.Bar.SetAllImage(sprite);
        scene.Bar.SetSize(new Vector2(100, 10));
        // The width and height setters overwrite the 100 by 10 size, so every part should read 80
        // by 20.
        scene.Bar.SetWidth(80);
        scene.Bar.SetHeight(20);
        foreach (var part in new[] { "BarFore", "BarFront", "BarTemp", "BarBack" })
        {
            Assert.Same(sprite, Part(part).sprite);
            // Graphic.Awake swaps each child's transform for a RectTransform, which is why
            // GetComponent<RectTransform> finds one here.
            Assert.Equal(new Vector2(80, 20), Scene.Part<RectTransform>(scene.Bar, part).sizeDelta);
        }
    }

    [Fact]
    public void GrayOutShowsAndHidesTheOverlay()
    {
        scene.Bar.GrayOut();
        Assert.True(scene.Bar.isGreyed);
        scene.Bar.GrayOut(false);
        Assert.False(scene.Bar.isGreyed);
    }
}
