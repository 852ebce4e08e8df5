using UnityEngine;

public static class TransformExtensions
{
    /// <summary>
    /// Sets the x of the position only.
    /// </summary>
    public static void SetXPosition(this Transform transform, float x)
    {
        var position = transform.position;
        position.x = x;
        transform.position = position;
    }
}
