// A plain stand-in for the Unity engine's UI, not the engine: just the images and text that the
// scripts call. Nothing is drawn.
using System;

namespace UnityEngine.UI
{
    public abstract class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Material material;

        protected void Awake()
        {
            // A UI object's transform is a RectTransform, as Unity's RequireComponent gives it.
            if (!(transform is RectTransform))
                gameObject.AddComponent<RectTransform>();
        }
    }

    public class Image : Graphic
    {
        float fill = 1;
        public Sprite sprite;

        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0, 1); } }
    }

    public class Text : Graphic
    {
        public string text;
        public int fontSize;
    }

    public class RawImage : Graphic
    {
        public Texture texture;
    }
}
