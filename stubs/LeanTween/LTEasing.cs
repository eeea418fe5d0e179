// Stand-in for the LeanTween package: the easing formulas, on a ratio 0..1 (Penner's equations,
// LeanTween's spring, and its punch and shake curves).
using System;

public partial class LTDescr
{
    const float Pi = (float)Math.PI;
    /// <summary>
    /// The back and elastic curves use fixed values here: an overshoot constant of 1.70158 and a
    /// period of 0.3. LeanTween lets setOvershoot and setPeriod change them.
    /// </summary>
    const float BackS = 1.70158f;

    static readonly float[] PunchKeys =
    {
        0f, 0f, 0.112586f, 0.9976035f, 0.3120486f, -0.1720615f, 0.4316337f, 0.07030682f, 0.5524869f, -0.03141804f,
        0.6549395f, 0.003909959f, 0.770987f, -0.009817753f, 0.8838775f, 0.001939224f, 1f, 0f
    };

    static readonly float[] ShakeKeys = { 0f, 0f, 0.25f, 1f, 0.75f, -1f, 1f, 0f };

    float Ease(float t)
    {
        switch (easeType)
        {
            case LeanTweenType.easeInQuad: return t * t;
            case LeanTweenType.easeOutQuad: return -t * (t - 2f);
            case LeanTweenType.easeInOutQuad: return t < 0.5f ? 2f * t * t : -1f + (4f - 2f * t) * t;
            case LeanTweenType.easeInCubic: return t * t * t;
            case LeanTweenType.easeOutCubic: return Pow(t - 1f, 3) + 1f;
            case LeanTweenType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f + 4f * Pow(t - 1f, 3);
            case LeanTweenType.easeInQuart: return Pow(t, 4);
            case LeanTweenType.easeOutQuart: return 1f - Pow(t - 1f, 4);
            case LeanTweenType.easeInOutQuart: return t < 0.5f ? 8f * Pow(t, 4) : 1f - 8f * Pow(t - 1f, 4);
            case LeanTweenType.easeInQuint: return Pow(t, 5);
            case LeanTweenType.easeOutQuint: return 1f + Pow(t - 1f, 5);
            case LeanTweenType.easeInOutQuint: return t < 0.5f ? 16f * Pow(t, 5) : 1f + 16f * Pow(t - 1f, 5);
            case LeanTweenType.easeInSine: return 1f - MathF.Cos(t * Pi / 2f);
            case LeanTweenType.easeOutSine: return MathF.Sin(t * Pi / 2f);
            case LeanTweenType.easeInOutSine: return -(MathF.Cos(Pi * t) - 1f) / 2f;
            case LeanTweenType.easeInExpo: return t <= 0f ? 0f : MathF.Pow(2f, 10f * (t - 1f));
            case LeanTweenType.easeOutExpo: return t >= 1f ? 1f : 1f - MathF.Pow(2f, -10f * t);
            case LeanTweenType.easeInOutExpo:
                if (t <= 0f || t >= 1f)
                {
                    return t <= 0f ? 0f : 1f;
                }
                return t < 0.5f ? MathF.Pow(2f, 20f * t - 10f) / 2f : (2f - MathF.Pow(2f, -20f * t + 10f)) / 2f;
            case LeanTweenType.easeInCirc: return 1f - MathF.Sqrt(Math.Max(0f, 1f - t * t));
            case LeanTweenType.easeOutCirc: return MathF.Sqrt(Math.Max(0f, 1f - (t - 1f) * (t - 1f)));
            case LeanTweenType.easeInOutCirc:
                return t < 0.5f
                    ? (1f - MathF.Sqrt(Math.Max(0f, 1f - 4f * t * t))) / 2f
                    : (MathF.Sqrt(Math.Max(0f, 1f - (2f * t - 2f) * (2f * t - 2f))) + 1f) / 2f;
            case LeanTweenType.easeInBounce: return 1f - BounceOut(1f - t);
            case LeanTweenType.easeOutBounce: return BounceOut(t);
            case LeanTweenType.easeInOutBounce: return t < 0.5f ? (1f - BounceOut(1f - 2f * t)) / 2f : (1f + BounceOut(2f * t - 1f)) / 2f;
            case LeanTweenType.easeInBack: return t * t * ((BackS + 1f) * t - BackS);
            case LeanTweenType.easeOutBack: return 1f + (t - 1f) * (t - 1f) * ((BackS + 1f) * (t - 1f) + BackS);
            case LeanTweenType.easeInOutBack:
                float s = BackS * 1.525f;
                return t < 0.5f
                    ? 4f * t * t * ((s + 1f) * 2f * t - s) / 2f
                    : ((2f * t - 2f) * (2f * t - 2f) * ((s + 1f) * (2f * t - 2f) + s) + 2f) / 2f;
            case LeanTweenType.easeInElastic:
                if (t <= 0f || t >= 1f)
                {
                    return t <= 0f ? 0f : 1f;
                }
                return -MathF.Pow(2f, 10f * (t - 1f)) * MathF.Sin((t - 1f - 0.075f) * 2f * Pi / 0.3f);
            case LeanTweenType.easeOutElastic:
                if (t <= 0f || t >= 1f)
                {
                    return t <= 0f ? 0f : 1f;
                }
                return MathF.Pow(2f, -10f * t) * MathF.Sin((t - 0.075f) * 2f * Pi / 0.3f) + 1f;
            case LeanTweenType.easeInOutElastic:
                if (t <= 0f || t >= 1f)
                {
                    return t <= 0f ? 0f : 1f;
                }
                float u = 2f * t - 1f;
                float wave = MathF.Sin((u - 0.1125f) * 2f * Pi / 0.45f);
                return u < 0f ? -0.5f * MathF.Pow(2f, 10f * u) * wave : 0.5f * MathF.Pow(2f, -10f * u) * wave + 1f;
            case LeanTweenType.easeSpring:
                float c = Math.Clamp(t, 0f, 1f);
                return (MathF.Sin(c * Pi * (0.2f + 2.5f * c * c * c)) * MathF.Pow(1f - c, 2.2f) + c) * (1f + 1.2f * (1f - c));
            case LeanTweenType.punch: return OnKeys(PunchKeys, t);
            case LeanTweenType.easeShake: return OnKeys(ShakeKeys, t);
            case LeanTweenType.animationCurve: return curve != null ? curve.Evaluate(t) : t;
            default: return t;
        }
    }

    static float Pow(float x, int n)
    {
        float r = 1f;
        for (int i = 0; i < n; i++)
        {
            r *= x;
        }
        return r;
    }

    static float BounceOut(float t)
    {
        if (t < 1f / 2.75f)
        {
            return 7.5625f * t * t;
        }
        if (t < 2f / 2.75f)
        {
            t -= 1.5f / 2.75f;
            return 7.5625f * t * t + 0.75f;
        }
        if (t < 2.5f / 2.75f)
        {
            t -= 2.25f / 2.75f;
            return 7.5625f * t * t + 0.9375f;
        }
        t -= 2.625f / 2.75f;
        return 7.5625f * t * t + 0.984375f;
    }

    // A curve through (time, value) keys with flat tangents, as an AnimationCurve made of Keyframe(time, value).
    static float OnKeys(float[] keys, float t)
    {
        for (int i = 2; i < keys.Length; i += 2)
        {
            if (t <= keys[i])
            {
                float s = (t - keys[i - 2]) / (keys[i] - keys[i - 2]);
                s = Math.Clamp(s, 0f, 1f);
                return keys[i - 1] + (keys[i + 1] - keys[i - 1]) * s * s * (3f - 2f * s);
            }
        }
        return keys[keys.Length - 1];
    }
}
