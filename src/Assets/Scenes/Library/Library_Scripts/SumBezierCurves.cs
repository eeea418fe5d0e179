/*
 * Builds a LeanTween bezier path from the world positions of this object's grandchildren, taking
 * each child in order and then that child's own children. The variants add an offset to the first
 * point, the last point or both before the path is made. Each call rebuilds the list, so offsets
 * never add up across calls.
 */
using System.Collections.Generic;
using UnityEngine;

public class SumBezierCurves : MonoBehaviour
{
    LTBezierPath bezierPath;
    /// <summary>
    /// Shared buffer, cleared at every rebuild.
    /// </summary>
    List<Vector3> positions = new List<Vector3>();
    public LTBezierPath GetBezierCurvePath()
    {
        CalculatePositionsList();
        bezierPath = new LTBezierPath(positions.ToArray());
        return bezierPath;
    }

    public LTBezierPath GetBezierCurvePathWithStartOffset(Vector3 offset)
    {
        CalculatePositionsList();
        // Throws when there are no grandchildren, because index 0 doesn't exist.
        positions[0] = positions[0] + offset;
        bezierPath = new LTBezierPath(positions.ToArray());
        return bezierPath;
    }

    public LTBezierPath GetBezierCurvePathWithEndOffset(Vector3 offset)
    {
        CalculatePositionsList();
        positions[positions.Count - 1] = positions[positions.Count - 1] + offset;
        bezierPath = new LTBezierPath(positions.ToArray());
        return bezierPath;
    }

    public LTBezierPath GetBezierCurvePathWithStartAndEndOffset(Vector3 startOffset, Vector3 endOffset)
    {
        CalculatePositionsList();
        positions[0] = positions[0] + startOffset;
        positions[positions.Count - 1] = positions[positions.Count - 1] + endOffset;
        bezierPath = new LTBezierPath(positions.ToArray());
        return bezierPath;
    }
    void CalculatePositionsList()
    {
        positions.Clear();
        // Only grandchildren add points; the children's own positions are skipped. For example,
        // two children with four children each give eight points.
        for (int i = 0; i < transform.childCount; i++)
        {          
            for (int c = 0; c < transform.GetChild(i).childCount; c++)
            {
                positions.Add(transform.GetChild(i).GetChild(c).position);

            }
        }
    }
}
