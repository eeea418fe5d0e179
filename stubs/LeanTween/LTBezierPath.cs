// Stand-in for the LeanTween package: a path of cubic bezier curves given in groups of four points
// (start, end control, start control, end, LeanTween's order), followed at constant speed.
using System;
using UnityEngine;

public partial class LTBezierPath
{
    /// <summary>
    /// Each curve's arc-length table is built from 30 steps. LeanTween builds its table at its own
    /// precision, so positions along a path can differ slightly.
    /// </summary>
    const int Samples = 30;

    Vector3[] points;
    float[][] arc;
    float[] lengths;
    float length;

    public LTBezierPath(Vector3[] pts)
    {
        int count = pts.Length / 4;
        points = new Vector3[count * 4];
        arc = new float[count][];
        lengths = new float[count];
        for (int k = 0; k < count; k++)
        {
            points[k * 4] = pts[k * 4];
            points[k * 4 + 1] = pts[k * 4 + 2];
            points[k * 4 + 2] = pts[k * 4 + 1];
            points[k * 4 + 3] = pts[k * 4 + 3];
            arc[k] = new float[Samples + 1];
            Vector3 prev = Bezier(k, 0f);
            for (int i = 1; i <= Samples; i++)
            {
                Vector3 p = Bezier(k, (float)i / Samples);
                arc[k][i] = arc[k][i - 1] + Distance(prev, p);
                prev = p;
            }
            lengths[k] = arc[k][Samples];
            length += lengths[k];
        }
    }

    // The point at a ratio 0..1 of the whole path's length.
    internal Vector3 Point(float ratio)
    {
        int count = lengths.Length;
        if (count == 0)
        {
            return new Vector3(0f, 0f, 0f);
        }
        float target = Math.Clamp(ratio, 0f, 1f) * length;
        int k = 0;
        while (k < count - 1 && target > lengths[k])
        {
            target -= lengths[k];
            k++;
        }
        float[] a = arc[k];
        int i = 1;
        while (i < Samples && a[i] < target)
        {
            i++;
        }
        float span = a[i] - a[i - 1];
        float f = span > 0f ? Math.Clamp((target - a[i - 1]) / span, 0f, 1f) : 0f;
        return Bezier(k, (i - 1 + f) / Samples);
    }

    Vector3 Bezier(int k, float t)
    {
        Vector3 a = points[k * 4], b = points[k * 4 + 1], c = points[k * 4 + 2], d = points[k * 4 + 3];
        float u = 1f - t;
        float wa = u * u * u, wb = 3f * u * u * t, wc = 3f * u * t * t, wd = t * t * t;
        return new Vector3(wa * a.x + wb * b.x + wc * c.x + wd * d.x, wa * a.y + wb * b.y + wc * c.y + wd * d.y,
            wa * a.z + wb * b.z + wc * c.z + wd * d.z);
    }

    static float Distance(Vector3 a, Vector3 b)
    {
        float x = a.x - b.x, y = a.y - b.y, z = a.z - b.z;
        return MathF.Sqrt(x * x + y * y + z * z);
    }
}
