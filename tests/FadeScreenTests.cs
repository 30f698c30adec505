/*
 * Checks the fade screen controller through the stub Animator, where a trigger or Play just
 * renames the current state. CurrentAnimation can therefore be compared with the name of the last
 * fade that took effect.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FadeScreenTests
{
    readonly Scene scene = new Scene();
    readonly RawImage screen;
    readonly Animator animator;

    public FadeScreenTests()
    {
        screen = scene.Fade.FadeScreen.GetComponent<RawImage>();
        animator = scene.Fade.FadeScreen.GetComponent<Animator>();
        // The alpha is set before the first frame so the tests can show that Start and the colour
        // setters change only RGB.
        screen.color = new Color(1, 1, 1, 0.5f);
        Engine.Frame(0.02f);
    }

    [Fact]
    public void OpensWithTheStartLookThenFadesIn()
    {
        // The colour comes from StartFadeColor, but the alpha of 0.5 set in the constructor
        // survives in place of its 1.
        Assert.Equal(new Color(0, 0, 0.2f, 0.5f), screen.color);
        Assert.Equal("Ready?", Scene.Part<Text>(screen, "Text").text);
        Assert.Equal("FadeIn", scene.Fade.CurrentAnimation);
        Assert.False(scene.Fade.isBlack);
    }

    [Fact]
    public void FadesSetTheSpeedButDoNotRestartWhereTheyAlreadyLead()
    {
        scene.Fade.FadeOut(2);
        Assert.True(scene.Fade.isBlack);
        Assert.Equal(2, animator.speed);
        Assert.Equal("FadeOut", scene.Fade.CurrentAnimation);
        scene.Fade.BlackOut();
        // A fade that leads to the state the screen already ends in is not restarted, so BlackOut
        // stays the current state.
        scene.Fade.FadeOut();
        Assert.Equal("BlackOut", scene.Fade.CurrentAnimation);
        scene.Fade.FadeIn(3);
        Assert.Equal("FadeIn", scene.Fade.CurrentAnimation);
        scene.Fade.NoBlack();
        scene.Fade.FadeIn();
        Assert.Equal("NoBlack", scene.Fade.CurrentAnimation);
        Assert.False(scene.Fade.isBlack);
    }

    [Fact]
    public void BlackOutSwitchesAtOnceLeavingIsBlackAndSpeed()
    {
        scene.Fade.FadeBlink(3);
        Assert.Equal("FadeBlink", scene.Fade.CurrentAnimation);
        scene.Fade.BlackOut();
        Assert.Equal("BlackOut", scene.Fade.CurrentAnimation);
        // BlackOut leaves isBlack false and keeps the speed of 3 that FadeBlink set.
        Assert.False(scene.Fade.isBlack);
        Assert.Equal(3, animator.speed);
    }

    [Fact]
    public void TextAndLookSettersKeepTheCurrentAlpha()
    {
        var text = Scene.Part<Text>(screen, "Text");
        text.color = new Color(1, 1, 1, 0.25f);
        scene.Fade.SetTextColor(Color.black);
        scene.Fade.SetFadeColor(Color.white);
        scene.Fade.ClearText();
        scene.Fade.SetTextSize(30);
        var texture = new Texture();
        var material = new Material();
        scene.Fade.SetFadeTexture(texture);
        scene.Fade.SetFadeMaterial(material);
        // Black text keeps its 0.25 alpha, and the white screen keeps its 0.5.
        Assert.Equal(new Color(0, 0, 0, 0.25f), text.color);
        Assert.Equal(new Color(1, 1, 1, 0.5f), screen.color);
        Assert.Equal("", text.text);
        Assert.Equal(30, text.fontSize);
        Assert.Same(texture, screen.texture);
        Assert.Same(material, screen.material);
    }
}
