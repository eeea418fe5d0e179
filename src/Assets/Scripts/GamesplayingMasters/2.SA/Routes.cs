/*
 * Draws a cubic Bezier curve from four control points as editor gizmos. It places spheres at
 * samples every 0.05 of t, then draws lines from point 0 to 1 and from 2 to 3.
 */
using UnityEngine;

public class Routes : MonoBehaviour
{
    [SerializeField]
    private Transform[] controlPoints;
    private Vector2 gizmosPosition;
    public float sphereSize = 10.25f;

    private void OnDrawGizmos()
    {
        for (float t = 0; t <= 1; t += 0.05f)
        {
            // The cubic Bernstein weights sum to 1, so t = 0 gives point 0 and t = 1 gives point
            // 3.
            gizmosPosition = (
                Mathf.Pow(1 - t, 3) * controlPoints[0].position +
                3 * Mathf.Pow(1 - t, 2) * t * controlPoints[1].position +
                3 * (1 - t) * Mathf.Pow(t, 2) * controlPoints[2].position +
                Mathf.Pow(t, 3) * controlPoints[3].position
            );
            Gizmos.DrawSphere(gizmosPosition, sphereSize);
        }

        Gizmos.DrawLine(new Vector2(controlPoints[0].position.x, controlPoints[0].position.y), new Vector2(controlPoints[1].position.x, controlPoints[1].position.y));
        Gizmos.DrawLine(new Vector2(controlPoints[2].position.x, controlPoints[2].position.y), new Vector2(controlPoints[3].position.x, controlPoints[3].position.y));
    }
}
