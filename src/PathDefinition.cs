/*
 * Supplies a waypoint sequence for moving objects and draws it in the editor. GetPathEnumerator
 * walks Points back and forth without end, and OnDrawGizmos joins the non-null points with lines.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Enumerator = System.Collections.Generic.IEnumerator<UnityEngine.Transform>;

public class PathDefinition : MonoBehaviour
{
    public Transform[] Points;

    /// <summary>
    /// Returns a new <see cref="Enumerator"/> that iterates through the <see cref="Points"/>.
    /// 
    /// Yields nothing if <see cref="Points"/> was not set.
    /// </summary>
    public Enumerator GetPathEnumerator()
    {
        if (Points == null || Points.Length < 1)
            yield break;

        var direction = 1;
        var index = 0;

        // The loop never ends by itself, so callers stop pulling when they are done. With three
        // points it yields 0, 1, 2, 1, 0, 1 and so on, turning at each end.
        while (true)
        {
            yield return Points[index];

            // With one point, the same Transform is yielded on every pull.
            if (Points.Length == 1)
                continue;

            if (index <= 0)
                direction = 1;
            else if (index >= Points.Length - 1)
                direction = -1;

            index = index + direction;
        }
    }

    public void OnDrawGizmos()
    {
        if (Points == null || Points.Length < 2)
            return;

        var points = Points.Where(t => t != null).ToList();

        if (points.Count < 2) 
            return;

        for (var i = 1; i < points.Count; i++)
        {
            Gizmos.DrawLine(points[i - 1].position, points[i].position);
        }
    }
}
