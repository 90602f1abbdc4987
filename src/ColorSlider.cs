using UnityEngine;
using UnityEngine.UI;

public class ColorSlider : MonoBehaviour
{
    public Gradient gradient;

    private Slider slider;

    public Image fillImage;

    // Use this for initialization
    void Start()
    {
        slider = GetComponent<Slider>();
    }

    // Update is called once per frame
    void Update()
    {
        // Uses the 0–1 position between min and max, so with a range of 0–10 a value of 5 gets the
        // gradient's middle colour.
        fillImage.color = gradient.Evaluate(slider.normalizedValue);
    }
}
