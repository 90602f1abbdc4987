/*
 * Drives a full-screen fade image through one alpha tween, with an optional title sequence of
 * level number, line and name tweens. The fade toward black and FadeToBlack make the image block
 * raycasts. Fading back to clear releases them after a short delay. FadeInLevelStuff holds the
 * screen opaque, plays the title parts in turn, then fades out through the same fade helper.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class FadeController : MonoBehaviour
{
    #region Variables
    public TweenAlpha tweenAlpha;
    public RawImage faderImage;
    #region TITLE_SEQUENCE
    public Text levelNumberText;
    public Text levelNameText;
    public TweenAlpha levelNumberTween;
    public TweenAlpha levelNameTween;
    public TweenAlpha levelLineTween;
    #endregion
    #endregion
    // Use this for initialization
    void Start()
    {
        tweenAlpha = this.GetComponent<TweenAlpha>();
    }

    /// <summary>
    /// The 0.01 s duration stays on the tween until a later fade sets its own.
    /// </summary>
    public void SetToBlack()
    {
        tweenAlpha.duration = 0.01f;
        tweenAlpha.PlayForward();
    }
    public void FadeToBlack(float _duration)
    {
        // Blocking raycasts stops clicks reaching the UI behind while the screen darkens; alpha
        // restarts at 0 so the fade begins transparent.
        gameObject.GetComponent<RawImage>().raycastTarget = true;
        tweenAlpha.value = 0.0f;
        fade(true, _duration);
    }

    public void FadeIn(float _duration)
    {
        if(levelNumberText != null)
        {
            levelNumberText.text = string.Empty;
        }
        if (levelNameText != null)
        {
            levelNameText.text = string.Empty;
        }
        
        // The screen starts opaque and the reverse tween clears it. Raycasts are released after
        // 0.1 s, long before a slower fade ends.
        tweenAlpha.value = 1.0f;
        fade(false, _duration);
        Task.DeferredCall(0.1f, () =>
        {
            gameObject.GetComponent<RawImage>().raycastTarget = false;
        });
    }

    public void FadeInLevelStuff(float _duration, string number, string name)
    {
        levelNumberText.text = number;
        levelNameText.text = name;      
        // Unlike fade, this path needs both texts and all three title tweens assigned, since it
        // uses them without null checks.
        tweenAlpha.value = 1.0f;
        StartCoroutine(tweenLevelStuff(_duration));
    }

    private void fade(bool forward, float _duration)
    {
        tweenAlpha.duration = _duration;
        if (forward)
        {                    
            tweenAlpha.PlayForward();           
        }
        else
        {   
            tweenAlpha.PlayReverse();       
        }
        // Reversing any assigned title tweens hides the level texts along with every fade.
        if (levelNumberTween != null)
        {
            levelNumberTween.PlayReverse();
        }
        if (levelLineTween != null)
        {
            levelLineTween.PlayReverse();
        }
        if (levelNameTween != null)
        {
            levelNameTween.PlayReverse();
        }
    }

    IEnumerator tweenLevelStuff(float _duration)
    {
        levelNumberTween.ResetToBeginning();
        levelLineTween.ResetToBeginning();
        levelNameTween.ResetToBeginning();
        // Cumulative timing: number at 0.3 s, line at 0.8 s, name at 1.3 s, then everything
        // reverses and the screen clears at 3.1 s.
        yield return StartCoroutine(CoroutineUtilities.WaitForRealSeconds(0.3f));
        levelNumberTween.PlayForward();
        yield return StartCoroutine(CoroutineUtilities.WaitForRealSeconds(0.5f));
        levelLineTween.PlayForward();
        yield return StartCoroutine(CoroutineUtilities.WaitForRealSeconds(0.5f));
        levelNameTween.PlayForward();
        yield return StartCoroutine(CoroutineUtilities.WaitForRealSeconds(1.8f));        
        levelNumberTween.PlayReverse();
        levelLineTween.PlayReverse();
        levelNameTween.PlayReverse();
        fade(false, _duration);
        // Raycasts are released 0.2 s after the final fade starts.
        Task.DeferredCall(0.2f, () =>
        {
            GetComponent<RawImage>().raycastTarget = false;
        });
    }
}
