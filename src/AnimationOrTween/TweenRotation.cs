using UnityEngine;

/// <summary>
/// Turns the object from the euler angles 'from' to 'to'.
/// </summary>
public class TweenRotation : Tweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Apply(float t)
    {
        transform.rotation = Quaternion.Euler(Vector3.Lerp(from, to, t));
    }
}
