/*
 * Shows a popup with a signed number, tinted by its size, for one tween plus a short pause.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FatiguePopup : MonoBehaviour
{
    public Image bg;

    public Text numberLabel;

    public TweenPosition posTween;

    public Color highColor;
    public Color lowColor;

    public IEnumerator Show(int value)
    {
        // Values beyond four either way use highColor; for example, -5 shows "-5" in highColor,
        // while 3 shows "+3" and 0 shows "0" in lowColor.
        if (Mathf.Abs(value) > 4)
        {
            bg.color = highColor;
        }
        else
        {
            bg.color = lowColor;
        }

        numberLabel.text = (value > 0 ? "+" : string.Empty) + value.ToString();

        gameObject.SetActive(true);
        posTween.PlayForward_FromBeginning();
        // The popup stays visible for the tween's duration plus 0.75 seconds, then hides and
        // rewinds so the next call starts clean.
        yield return new WaitForSeconds(posTween.duration + .75f);
        gameObject.SetActive(false);
        posTween.ResetToBeginning();
    }
}
