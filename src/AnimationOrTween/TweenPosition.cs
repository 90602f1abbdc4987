using UnityEngine;

/// <summary>
/// Moves the object's world position from 'from' to 'to'.
/// </summary>
public class TweenPosition : Tweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Apply(float t)
    {
        transform.position = Vector3.Lerp(from, to, t);
    }
}
