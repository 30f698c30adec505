using UnityEngine;
using UnityEngine.UI;
namespace ZenriVan
{
    /// <summary>
    /// This is used for game fading when the game starts/ends
    /// </summary>
    public class FadeScreenController : MonoBehaviour
    {
        public string StartText = "";
        public Color StartFadeColor = Color.black;
        public Color StartTextColor = Color.white;
        [HideInInspector]
        public bool isBlack = true;
        public GameObject FadeScreen;
        RawImage FadeImage;
        Text FadeText;
        Animator animator;
        /// <summary>
        /// Current ANimation being played
        /// </summary>
        public string CurrentAnimation { get { return animator.GetCurrentAnimatorClipInfo(0)[0].clip.name; } }

        // Use this for initialization
        void Start()
        {
            FadeImage = FadeScreen.GetComponent<RawImage>();
            FadeText = FadeScreen.transform.Find("Text").GetComponent<Text>();
            animator = FadeScreen.GetComponent<Animator>();
            SetText(StartText);
            SetTextColor(StartTextColor);
            SetFadeColor(StartFadeColor);
            // The screen always opens with a fade-in, after text and colours are applied so the
            // first frame already uses them.
            FadeIn();
        }

        /// <summary>
        /// Removes text from the fade screen
        /// </summary>
        public void ClearText()
        {
            SetText("");
        }

        /// <summary>
        /// Sets text for Fade Screen
        /// </summary>
        /// <param name="value">Text</param>
        public void SetText(string value)
        {
            FadeText.text = value;
        }

        /// <summary>
        /// Sets Color of text
        /// </summary>
        /// <param name="value">Color</param>
        public void SetTextColor(Color value)
        {
            // The current alpha is passed through so a colour change does not override the fade
            // level the animator is driving.
            FadeText.color = value.FromRGB(value.r, value.g, value.b, FadeText.color.a);
        }

        /// <summary>
        /// Sets text size
        /// </summary>
        /// <param name="value">text size</param>
        public void SetTextSize(int value)
        {
            FadeText.fontSize = value;
        }

        /// <summary>
        /// Sets Screen color
        /// </summary>
        /// <param name="value">color</param>
        public void SetFadeColor(Color value)
        {
            // Same as the text: the alpha comes from the image, not from the given colour.
            FadeImage.color = value.FromRGB(value.r, value.g, value.b, FadeImage.color.a);
        }

        /// <summary>
        /// Sets the screen image
        /// </summary>
        /// <param name="value">Texture</param>
        public void SetFadeTexture(Texture value)
        {
            FadeImage.texture = value;
        }

        /// <summary>
        /// Sets the screen Material
        /// </summary>
        /// <param name="value">material</param>
        public void SetFadeMaterial(Material value)
        {
            FadeImage.material = value;
        }

        /// <summary>
        /// Plays the fade out animation
        /// </summary>
        /// <param name="Speed">animation speed</param>
        public void FadeOut(float Speed = 1)
        {
            // isBlack is set before the trigger, so it reports the target state even while the
            // animation is still running.
            isBlack = true;
            // Speed stays on the whole animator and also affects later clips until changed.
            animator.speed = Speed;
            // Skipped when already fading out or fully black, so a repeated call does not restart
            // the fade.
            if (CurrentAnimation != "FadeOut" && CurrentAnimation != "BlackOut")
                animator.SetTrigger("FadeOut");
        }

        /// <summary>
        /// Plays the Fade In animation
        /// </summary>
        /// <param name="Speed">animation speed</param>
        public void FadeIn(float Speed = 1)
        {
            isBlack = false;
            animator.speed = Speed;
            if (CurrentAnimation != "FadeIn" && CurrentAnimation != "NoBlack")
                animator.SetTrigger("FadeIn");
        }

        /// <summary>
        /// Sets the color directly to black
        /// </summary>
        public void BlackOut()
        {
            // Jumps straight to the state without a trigger and leaves isBlack and speed
            // unchanged.
            animator.Play("BlackOut");
        }

        /// <summary>
        /// Resets color directly from black
        /// </summary>
        public void NoBlack()
        {
            animator.Play("NoBlack");
        }

        /// <summary>
        /// Pulsates visibility of the text of the fade screen
        /// </summary>
        /// <param name="Speed">animation speed</param>
        public void FadeBlink(float Speed = 1)
        {
            animator.speed = Speed;
            // Unlike the fades this fires every call, with no check of the current clip.
            animator.SetTrigger("FadeBlink");
        }
    }
}
