using UnityEngine;
namespace ZenriVan
{
    /// <summary>
    /// Extension methods shared by the scripts.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// The value kept between min and max
        /// </summary>
        public static float Cap(this float value, float min, float max)
        {
            return value < min ? min : value.Cap(max);
        }

        /// <summary>
        /// The value, at most max
        /// </summary>
        public static float Cap(this float value, float max)
        {
            return value > max ? max : value;
        }

        /// <summary>
        /// The colour made of the given values
        /// </summary>
        public static Color FromRGB(this Color color, float r, float g, float b, float a)
        {
            return new Color(r, g, b, a);
        }
    }
}
