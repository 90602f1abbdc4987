/*
 * Colours parts of a stick figure by fading material colours over one second. Start sets the red,
 * yellow and grey shades, replacing the serialized values, then fades every listed material to
 * grey. Each pose method starts one fade coroutine per material, from grey to red or yellow. Fades
 * that are already running on a material keep running when another fade starts on it, so each one
 * writes the colour every frame until it ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StickmanMaterialController : MonoBehaviour {

    /// <summary>
    /// ResetAllColors fades only this array, so a named material is returned to grey only if it is
    /// also listed here.
    /// </summary>
    public Material[] stickmanMaterials;
    public Material back;
    public Material LForearm;
    public Material LShoulder;
    public Material LUpperArm;
    public Material LWrist;
    public Material RForearm;
    public Material RShoulder;
    public Material RUpperArm;
    public Material RWrist;
    public Material Stickman;
    public Color red;
    public Color yellow;
    public Color grey;

    // Use this for initialization
    void Start() {
        // The out parameter writes straight into the public fields, so colours set in the
        // Inspector are replaced at Start.
        ColorUtility.TryParseHtmlString("#B50C00FF", out red);
        ColorUtility.TryParseHtmlString("#B58400FF", out yellow);
        ColorUtility.TryParseHtmlString("#969696FF", out grey);
        ResetAllColors();
    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// If time is zero or less, the loop never runs and the material takes the end colour at once.
    /// </summary>
    IEnumerator LerpColor(Material m, Color start, Color end, float time) {
        float elapsedTime = 0;
            while (elapsedTime<time) {
                // For example, with time 1 and 0.25 seconds elapsed, the colour is a quarter of
                // the way from start to end.
                m.color = Color.Lerp(start, end, (elapsedTime / time));
                elapsedTime += Time.deltaTime;
                yield return null;
            }
            // Sets the exact end colour, since the last pass through the loop stops short of a
            // factor of 1.
            m.color = end;
    }
    public void ResetAllColors() {
        foreach (Material m in stickmanMaterials) {
            // Each fade starts from the material's current colour, so a part that is halfway to
            // red returns to grey from that point.
            StartCoroutine(LerpColor(m, m.color, grey,1f));
        }
    }

    public void SetBackRed() {
        // Pose fades start from grey rather than the current colour, so a part that is still red
        // switches to grey on the first frame, then fades.
        StartCoroutine(LerpColor(back, grey, red, 1f));
    }

    public void SetBackYellow() {
        StartCoroutine(LerpColor(back, grey, yellow, 1f));
    }

    public void SetTwist() {
        StartCoroutine(LerpColor(back, grey, red, 1f));
        StartCoroutine(LerpColor(LShoulder, grey, yellow, 1f));
        StartCoroutine(LerpColor(RShoulder, grey, yellow, 1f));
    }
    public void SetTurnAndStep() {
        StartCoroutine(LerpColor(back, grey, yellow, 1f));
        StartCoroutine(LerpColor(LShoulder, grey, yellow, 1f));
        StartCoroutine(LerpColor(RShoulder, grey, yellow, 1f));
    }
    
    public void SetOneHandWrong() {
        StartCoroutine(LerpColor(back, grey, red, 1f));
        StartCoroutine(LerpColor(LShoulder, grey, red, 1f));
        StartCoroutine(LerpColor(LForearm, grey, red, 1f));
        StartCoroutine(LerpColor(LUpperArm, grey, red, 1f));
    }

    public void SetOneHandBack() {
        StartCoroutine(LerpColor(back, grey, yellow, 1f));
    }

    public void SetOneHandHands() {
        StartCoroutine(LerpColor(LShoulder, grey, yellow, 1f));
        StartCoroutine(LerpColor(LForearm, grey, yellow, 1f));
        StartCoroutine(LerpColor(LUpperArm, grey, yellow, 1f));

        StartCoroutine(LerpColor(RShoulder, grey, yellow, 1f));
        StartCoroutine(LerpColor(RForearm, grey, yellow, 1f));
        StartCoroutine(LerpColor(RUpperArm, grey, yellow, 1f));
    }

    /// <summary>
    /// Both shoulders go red and the arms go yellow; the back keeps whatever colour it has.
    /// </summary>
    public void BendBack() {
        StartCoroutine(LerpColor(LShoulder, grey, red, 1f));
        StartCoroutine(LerpColor(LForearm, grey, yellow, 1f));
        StartCoroutine(LerpColor(LUpperArm, grey, yellow, 1f));

        StartCoroutine(LerpColor(RShoulder, grey, red, 1f));
        StartCoroutine(LerpColor(RForearm, grey, yellow, 1f));
        StartCoroutine(LerpColor(RUpperArm, grey, yellow, 1f));
    }

    public void BendLegs() {
        StartCoroutine(LerpColor(back, grey, yellow, 1f));
        StartCoroutine(LerpColor(LShoulder, grey, yellow, 1f));
        StartCoroutine(LerpColor(LForearm, grey, yellow, 1f));
        StartCoroutine(LerpColor(LUpperArm, grey, yellow, 1f));

        StartCoroutine(LerpColor(RShoulder, grey, yellow, 1f));
        StartCoroutine(LerpColor(RForearm, grey, yellow, 1f));
        StartCoroutine(LerpColor(RUpperArm, grey, yellow, 1f));
    }

    /// <summary>
    /// Only the back, the right shoulder and the right upper arm are coloured; the left side is
    /// left as it is.
    /// </summary>
    public void BridgeCorrect() {
        StartCoroutine(LerpColor(back, grey, yellow, 1f));        
        StartCoroutine(LerpColor(RShoulder, grey, yellow, 1f));
        StartCoroutine(LerpColor(RUpperArm, grey, yellow, 1f));
    }
}
