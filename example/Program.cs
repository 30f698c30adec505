// Does the host's part for the three scripts: builds one scene as the Unity editor would, runs its
// frames through the stand-in's frame loop and prints what the scripts did about every half second.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using ZenriVan;
using Object = UnityEngine.Object;

var scene = new Scene();
var fadeText = Scene.Part<Text>(scene.Fade.FadeScreen.transform, "Text");
string Fill(string part) => Scene.Part<Image>(scene.Bar, part).fillAmount.ToString("F2");
for (int frame = 1; frame <= 200; frame++)
{
    Engine.Frame(0.02f);
    if (frame % 25 > 0)
        continue;
    Console.WriteLine($"{frame / 50f:F1} s");
    Console.WriteLine("  snowballs: " + string.Join(" ", Scene.Snowballs().Select(o => o.transform.position)));
    Console.WriteLine($"  bar: front {Fill("BarFront")}, trailing {Fill("BarTemp")}, back {Fill("BarBack")}, label \"{Scene.Part<Text>(scene.Bar, "BarFront/Text").text}\"");
    Console.WriteLine($"  fade screen: {scene.Fade.CurrentAnimation}, text \"{fadeText.text}\" {fadeText.color}, screen {scene.Fade.FadeScreen.GetComponent<RawImage>().color}");
}

/// <summary>
/// The one scene, built as the editor would build it, with the values a designer sets in the
/// inspector.
/// </summary>
public class Scene
{
    public readonly GameObject Target;
    public readonly SnowmanScript Snowman;
    public readonly BarMeterScript Bar;
    public readonly FadeScreenController Fade;

    public Scene()
    {
        // Loading a scene takes out the objects of the one before.
        foreach (var old in Object.FindObjectsOfType<GameObject>())
            Object.Destroy(old);

        Target = new GameObject("Target");
        Target.transform.position = new Vector3(4, 0);
        var snowball = new GameObject("SnowballPrefab");
        snowball.AddComponent<ThrowableProjectile>();
        var snowman = new GameObject("Snowman");
        snowman.AddComponent<Rigidbody2D>();
        Snowman = snowman.AddComponent<SnowmanScript>();
        Snowman.Target = Target;
        Snowman.SnowballPrefab = snowball;
        Snowman.FireRate = 1;

        Bar = BuildBar("HealthBar");
        Bar.Value = 60;
        Bar.UseText = true;
        Bar.LerpTemp = true;
        Inspect(Bar, "BackColor", new Color(0.2f, 0.2f, 0.2f, 1));
        Inspect(Bar, "TempColor", new Color(1, 0.8f, 0, 1));
        Inspect(Bar, "FrontColor", new Color(0.8f, 0, 0, 1));
        Inspect(Bar, "ForeColor", new Color(0.5f, 0.5f, 0.5f, 0.5f));

        var screen = new GameObject("FadeScreen");
        screen.AddComponent<RawImage>();
        screen.AddComponent<Animator>();
        UI<Text>("Text", screen);
        Fade = new GameObject("FadeScreenController").AddComponent<FadeScreenController>();
        Fade.FadeScreen = screen;
        Fade.StartText = "Ready?";
        Fade.StartTextColor = new Color(1, 1, 0, 1);
        Fade.StartFadeColor = new Color(0, 0, 0.2f, 1);
    }

    /// <summary>
    /// A bar meter with the children that its Awake looks up, the BarFore overlay hidden.
    /// </summary>
    public static BarMeterScript BuildBar(string name)
    {
        var bar = new GameObject(name);
        foreach (var part in new[] { "BarBack", "BarTemp", "BarFront", "BarFore" })
            UI<Image>(part, bar);
        UI<Text>("Text", bar.transform.Find("BarFront").gameObject);
        bar.transform.Find("BarFore").gameObject.SetActive(false);
        return bar.AddComponent<BarMeterScript>();
    }

    /// <summary>
    /// Sets a [SerializeField] field as the inspector does.
    /// </summary>
    public static void Inspect(Component script, string field, object value)
    {
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }

    public static GameObject[] Snowballs()
    {
        return Object.FindObjectsOfType<GameObject>().Where(o => o.name == "Snowball").ToArray();
    }

    public static T Part<T>(Component owner, string path)
    {
        return owner.transform.Find(path).GetComponent<T>();
    }

    static void UI<T>(string name, GameObject parent) where T : Component, new()
    {
        new GameObject(name).AddComponent<T>().transform.SetParent(parent.transform);
    }
}
