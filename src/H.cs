using System.Collections;
using UnityEngine;

public static class H
{
    /// <summary>
    /// A coroutine on owner that ends after that many seconds of unscaled time.
    /// </summary>
    public static Coroutine WaitForUnscaledSeconds(MonoBehaviour owner, float seconds)
    {
        return owner.StartCoroutine(Wait(Time.unscaledTime + seconds));
    }

    private static IEnumerator Wait(float endTime)
    {
        while (Time.unscaledTime < endTime)
            yield return null;
    }
}
