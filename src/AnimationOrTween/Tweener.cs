using UnityEngine;

/// <summary>
/// Base of the tweens: moves a factor toward 1 (forward) or 0 (reverse) over duration seconds of
/// game time, a little each frame, and applies it to the object.
/// </summary>
public abstract class Tweener : MonoBehaviour
{
    public float duration = 1f;
    protected float factor;
    private int direction;

    public void PlayForward()
    {
        direction = 1;
    }

    public void PlayReverse()
    {
        direction = -1;
    }

    public void PlayForward_FromBeginning()
    {
        factor = 0f;
        Apply(factor);
        PlayForward();
    }

    public void PlayReverse_FromBeginning()
    {
        factor = 1f;
        Apply(factor);
        PlayReverse();
    }

    public void ResetToBeginning()
    {
        direction = 0;
        factor = 0f;
        Apply(factor);
    }

    protected virtual void Update()
    {
        if (direction == 0)
        {
            return;
        }
        factor = duration > 0f ? Mathf.Clamp01(factor + direction * Time.deltaTime / duration) : (direction > 0 ? 1f : 0f);
        Apply(factor);
        if (factor == 0f || factor == 1f)
        {
            direction = 0;
        }
    }

    protected abstract void Apply(float t);
}
