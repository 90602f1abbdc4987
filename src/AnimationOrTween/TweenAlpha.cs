using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the alpha of the object's Text, Image or RawImage from 'from' to 'to'. Setting value
/// moves the tween to that alpha, so the next play goes on from there.
/// </summary>
public class TweenAlpha : Tweener
{
    public float from = 0f;
    public float to = 1f;

    public float value
    {
        get { return GetComponent<Graphic>().color.a; }
        set
        {
            factor = Mathf.InverseLerp(from, to, value);
            SetAlpha(value);
        }
    }

    protected override void Apply(float t)
    {
        SetAlpha(Mathf.Lerp(from, to, t));
    }

    void SetAlpha(float alpha)
    {
        Graphic graphic = GetComponent<Graphic>();
        Color color = graphic.color;
        color.a = alpha;
        graphic.color = color;
    }
}
