/*
 * A UI bar that finds four child Images and a Text in Awake, applies the serialized colors in
 * Start, and sets fill amounts every frame from Value, onlyShow and maxValue. BarFront shows Value
 * over maxValue. BarTemp trails toward BarFront over time, but only while TmpMaster is unset or
 * its own trailing layer is empty. BarFore's active state is what isGreyed reports, and GrayOut
 * sets it. Awake must run before any setter, because every setter dereferences the Images.
 */
using UnityEngine;
using UnityEngine.UI;
namespace ZenriVan
{
    /// <summary>
    /// Can be used for health, mana etc.
    /// </summary>
    public class BarMeterScript : MonoBehaviour
    {
        public float maxValue = 100, onlyShow = 100, Value = 100;
        [SerializeField]
        Color BackColor, TempColor, FrontColor, ForeColor;
        Image BarFore, BarFront, BarTemp, BarBack;
        Text text;
        public float minValue;
        /// <summary>
        /// True while BarFore is active, so GrayOut(true) makes this report true.
        /// </summary>
        public bool isGreyed { get { return BarFore.gameObject.activeSelf; } }
        public bool tmpEmpty { get { return BarTemp.fillAmount == 0; } }
        public bool LerpTemp;
        public bool UseText;
        /// <summary>
        /// Another bar whose tmpEmpty decides whether this bar's BarTemp may trail or is held at
        /// the onlyShow fill.
        /// </summary>
        [SerializeField]
        BarMeterScript TmpMaster;
        private void Awake()
        {
            // The children must carry these exact names, because a failed transform.Find returns
            // null and the chained .gameObject then throws.
            BarFore = transform.Find("BarFore").gameObject.GetComponent<Image>();
            BarFront = transform.Find("BarFront").gameObject.GetComponent<Image>();
            BarTemp = transform.Find("BarTemp").gameObject.GetComponent<Image>();
            BarBack = transform.Find("BarBack").gameObject.GetComponent<Image>();
            // The Text is looked up under BarFront, not directly under this transform.
            text = transform.Find("BarFront/Text").gameObject.GetComponent<Text>();
        }

        void Start()
        {
            // The setters also write the fields, so the stored colors stay in step with what is
            // drawn.
            SetForeColor(ForeColor);
            SetFrontColor(FrontColor);
            SetTempColor(TempColor);
            SetBackColor(BackColor);
            text.gameObject.SetActive(UseText);
        }


        void Update()
        {
            Value = Value.Cap(minValue, maxValue);
            float fillamount = (onlyShow / maxValue).Cap(onlyShow);
            BarTemp.fillAmount = BarTemp.fillAmount.Cap(fillamount);
            BarFore.fillAmount = BarBack.fillAmount = fillamount;
            // For example, Value 40 and maxValue 100 fill 0.4. maxValue must be nonzero, because
            // float division by zero yields Infinity or NaN.
            BarFront.fillAmount = Value / maxValue;
            // MoveTowards moves at most deltaTime per frame, so a full gap closes in about one
            // second. Lerp moves a deltaTime share of the remaining gap: at 60 fps a gap of 0.6
            // shrinks by about 0.01 per frame and slows as it closes.
            if (TmpMaster == null || TmpMaster.tmpEmpty)
                BarTemp.fillAmount = LerpTemp ? Mathf.Lerp(BarTemp.fillAmount, BarFront.fillAmount, Time.deltaTime) : Mathf.MoveTowards(BarTemp.fillAmount, BarFront.fillAmount, Time.deltaTime);
            else
                BarTemp.fillAmount = fillamount;

            // Checking every frame lets UseText be toggled at runtime after Start.
            if (text.gameObject.activeSelf != UseText)
                text.gameObject.SetActive(UseText);
            if (UseText)
                text.text = string.Format("{0} / {1}", Value, maxValue.Cap(onlyShow));
        }

        public void SetBackColor(Color col) { BarBack.color = BackColor = col; }
        public void SetTempColor(Color col) { BarTemp.color = TempColor = col; }
        public void SetFrontColor(Color col) { BarFront.color = FrontColor = col; }
        public void SetForeColor(Color col) { BarFore.color = ForeColor = col; }

        public void SetWidth(float width)
        {
            BarFore.GetComponent<RectTransform>().sizeDelta = new Vector2(width, BarFore.GetComponent<RectTransform>().sizeDelta.y);
            BarFront.GetComponent<RectTransform>().sizeDelta = new Vector2(width, BarFront.GetComponent<RectTransform>().sizeDelta.y);
            // BarTemp and BarBack take their height from BarFront, not from their own
            // RectTransform.
            BarTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(width, BarFront.GetComponent<RectTransform>().sizeDelta.y);
            BarBack.GetComponent<RectTransform>().sizeDelta = new Vector2(width, BarFront.GetComponent<RectTransform>().sizeDelta.y);
        }
        public void SetHeight(float height)
        {
            BarFore.GetComponent<RectTransform>().sizeDelta = new Vector2(BarFore.GetComponent<RectTransform>().sizeDelta.x, height);
            BarFront.GetComponent<RectTransform>().sizeDelta = new Vector2(BarFront.GetComponent<RectTransform>().sizeDelta.x, height);
            BarTemp.GetComponent<RectTransform>().sizeDelta = new Vector2(BarFront.GetComponent<RectTransform>().sizeDelta.x, height);
            BarBack.GetComponent<RectTransform>().sizeDelta = new Vector2(BarFront.GetComponent<RectTransform>().sizeDelta.x, height);
        }
        public void SetSize(Vector2 size)
        {
            BarFore.GetComponent<RectTransform>().sizeDelta = size;
            BarFront.GetComponent<RectTransform>().sizeDelta = size;
            BarTemp.GetComponent<RectTransform>().sizeDelta = size;
            BarBack.GetComponent<RectTransform>().sizeDelta = size;
        }

        public void SetFrontImage(Sprite image)
        {
            BarFront.sprite = image;
        }

        public void SetAllImage(Sprite image)
        {
            BarFore.sprite = BarFront.sprite = BarTemp.sprite = BarBack.sprite = image;
        }
        public void GrayOut(bool doit = true)
        {
            BarFore.gameObject.SetActive(doit);
        }

    }
}
