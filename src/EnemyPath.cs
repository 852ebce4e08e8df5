/*
 * Turns an array of scene transforms into path points. It draws the path as gizmos either always
 * or only while selected.
 */
using UnityEngine;

public class EnemyPath : MonoBehaviour
{
    [SerializeField]
    private Transform[] Points;
    [SerializeField]
    private bool ShowGizmosAlways;

    /// <summary>
    /// Flip mirrors each x across the world origin before offset is added. For example, x 3 with
    /// flip and an offset x of 1 gives -2.
    /// </summary>
    public Vector3[] GetPath(Vector3 offset, bool flip)
    {
        var points = new Vector3[Points.Length];
        for (int i = 0; i < Points.Length; i++)
        {
            points[i] = Points[i].position;
            points[i].x = (flip ? -1 : 1) * points[i].x;
            points[i] += offset;
        }
        return points;
    }

    private void OnDrawGizmosSelected()
    {
        // A path gizmo needs at least two points.
        if (!ShowGizmosAlways && Points.Length > 1)
        {
            iTween.DrawPathGizmos(Points);
        }
    }

    private void OnDrawGizmos()
    {
        // ShowGizmosAlways draws here instead, so the path is drawn by only one of the two
        // methods.
        if (ShowGizmosAlways && Points.Length > 1)
        {
            iTween.DrawPathGizmos(Points);
        }
    }
}
