// Stand-in for the LeanTween package: one tween, its settings chain and its per-frame step.
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class LTDescr
{
    internal enum Kind
    {
        Move, MoveToTransform, MoveX, MoveY, MoveLocal, MoveLocalX, MoveLocalY, MovePath, CanvasMove, CanvasMoveX, CanvasMoveY,
        Scale, ScaleX, ScaleY, Rotate, RotateY, RotateZ, RotateAround, RotateAroundLocal,
        Alpha, CanvasGroupAlpha, Color, Size, Value, ValueColor, Delayed
    }

    const float Eps = 0.0001f;
    static int lastId;

    internal Kind kind;
    internal GameObject target;
    internal Transform trans;
    internal RectTransform rect;
    internal CanvasGroup canvasGroup;
    internal bool hasTarget;
    internal float time;
    internal float delay;
    internal float passed;
    internal int direction = 1;
    internal bool started;
    internal bool paused;
    internal bool removed;
    internal bool dropped;
    internal bool ended;
    internal Vector3 from;
    internal Vector3 to;
    internal Vector3 axis;
    internal Color fromColor;
    internal Color toColor;
    internal Quaternion origRotation;
    internal LTBezierPath path;
    internal Transform toTransform;
    internal LeanTweenType easeType = LeanTweenType.linear;
    internal AnimationCurve curve;
    internal LeanTweenType loopType = LeanTweenType.once;
    internal int loopCount;
    internal Action onComplete;
    internal Action<float> onUpdateFloat;
    internal Action<Color> onUpdateColor;

    internal LTDescr(Kind kind, GameObject target, float time)
    {
        // Ids here count up from 1, one for each tween made. LeanTween builds its ids from a
        // pooled tween slot and a reuse counter, so the numbers do not match.
        id = ++lastId;
        this.kind = kind;
        this.target = target;
        this.time = time;
        hasTarget = target != null;
    }

    public int id { get; private set; }

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    public LTDescr setEase(LeanTweenType easeType)
    {
        this.easeType = easeType;
        curve = null;
        return this;
    }

    public LTDescr setEase(AnimationCurve curve)
    {
        easeType = LeanTweenType.animationCurve;
        this.curve = curve;
        return this;
    }

    /// <summary>
    /// Only part of LeanTween's named ease setters is here. For example, setEaseInQuart,
    /// setEaseOutQuart, setEaseSpring and setEaseShake are absent, though Ease handles those
    /// curves.
    /// </summary>
    public LTDescr setEaseLinear() { return setEase(LeanTweenType.linear); }
    public LTDescr setEaseInQuad() { return setEase(LeanTweenType.easeInQuad); }
    public LTDescr setEaseOutQuad() { return setEase(LeanTweenType.easeOutQuad); }
    public LTDescr setEaseInOutQuad() { return setEase(LeanTweenType.easeInOutQuad); }
    public LTDescr setEaseInCubic() { return setEase(LeanTweenType.easeInCubic); }
    public LTDescr setEaseOutCubic() { return setEase(LeanTweenType.easeOutCubic); }
    public LTDescr setEaseInOutCubic() { return setEase(LeanTweenType.easeInOutCubic); }
    public LTDescr setEaseInOutQuart() { return setEase(LeanTweenType.easeInOutQuart); }
    public LTDescr setEaseInQuint() { return setEase(LeanTweenType.easeInQuint); }
    public LTDescr setEaseOutQuint() { return setEase(LeanTweenType.easeOutQuint); }
    public LTDescr setEaseInOutQuint() { return setEase(LeanTweenType.easeInOutQuint); }
    public LTDescr setEaseInSine() { return setEase(LeanTweenType.easeInSine); }
    public LTDescr setEaseOutSine() { return setEase(LeanTweenType.easeOutSine); }
    public LTDescr setEaseInOutSine() { return setEase(LeanTweenType.easeInOutSine); }
    public LTDescr setEaseInExpo() { return setEase(LeanTweenType.easeInExpo); }
    public LTDescr setEaseOutExpo() { return setEase(LeanTweenType.easeOutExpo); }
    public LTDescr setEaseInOutExpo() { return setEase(LeanTweenType.easeInOutExpo); }
    public LTDescr setEaseInCirc() { return setEase(LeanTweenType.easeInCirc); }
    public LTDescr setEaseOutCirc() { return setEase(LeanTweenType.easeOutCirc); }
    public LTDescr setEaseInOutCirc() { return setEase(LeanTweenType.easeInOutCirc); }
    public LTDescr setEaseInBounce() { return setEase(LeanTweenType.easeInBounce); }
    public LTDescr setEaseOutBounce() { return setEase(LeanTweenType.easeOutBounce); }
    public LTDescr setEaseInOutBounce() { return setEase(LeanTweenType.easeInOutBounce); }
    public LTDescr setEaseInBack() { return setEase(LeanTweenType.easeInBack); }
    public LTDescr setEaseOutBack() { return setEase(LeanTweenType.easeOutBack); }
    public LTDescr setEaseInOutBack() { return setEase(LeanTweenType.easeInOutBack); }
    public LTDescr setEaseInElastic() { return setEase(LeanTweenType.easeInElastic); }
    public LTDescr setEaseOutElastic() { return setEase(LeanTweenType.easeOutElastic); }
    public LTDescr setEaseInOutElastic() { return setEase(LeanTweenType.easeInOutElastic); }
    public LTDescr setEasePunch() { return setEase(LeanTweenType.punch); }

    // Loop counts as LeanTween keeps them: a ping-pong counts each half; -1 or 0 runs forever.
    public LTDescr setLoopPingPong(int loops = -1)
    {
        loopType = LeanTweenType.pingPong;
        loopCount = loops == -1 ? loops : loops * 2;
        return this;
    }

    public LTDescr setLoopCount(int loopCount)
    {
        loopType = LeanTweenType.clamp;
        this.loopCount = loopCount;
        return this;
    }

    public LTDescr setLoopOnce()
    {
        loopType = LeanTweenType.once;
        return this;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    /// <summary>
    /// Only a float callback can be set here, where LeanTween also offers Vector3 and Color forms.
    /// Apply passes this callback the first component of the eased value for every kind of tween.
    /// </summary>
    public LTDescr setOnUpdate(Action<float> onUpdate)
    {
        onUpdateFloat = onUpdate;
        return this;
    }

    // One frame of the tween; true when it has ended (or its object is gone).
    internal bool Step(float dt)
    {
        if (ended)
        {
            return true;
        }
        if (hasTarget && target == null)
        {
            dropped = true;
            return true;
        }
        if (paused)
        {
            return false;
        }
        if (delay > 0f)
        {
            delay -= dt;
            if (delay > 0f)
            {
                return false;
            }
            dt = -delay;
            delay = 0f;
        }
        if (!started)
        {
            started = true;
            Begin();
        }
        passed = Math.Clamp(passed + dt * direction, 0f, Math.Max(time, 0f));
        bool atEnd = direction > 0 ? passed >= time - Eps : passed <= Eps;
        float ratio = atEnd ? (direction > 0 ? 1f : 0f) : passed / time;
        Apply(Ease(ratio));
        if (!atEnd)
        {
            return false;
        }
        loopCount--;
        if (loopType == LeanTweenType.pingPong)
        {
            direction = -direction;
        }
        else
        {
            passed = 0f;
        }
        ended = loopCount == 0 || loopType == LeanTweenType.once;
        return ended;
    }

    // The start values are read when the tween starts, after its delay.
    void Begin()
    {
        if (hasTarget)
        {
            trans = target.transform;
            rect = trans as RectTransform;
        }
        switch (kind)
        {
            case Kind.Move: from = trans.position; break;
            case Kind.MoveToTransform: from = trans.position; break;
            case Kind.MoveX: from.x = trans.position.x; break;
            case Kind.MoveY: from.x = trans.position.y; break;
            case Kind.MoveLocal: from = trans.localPosition; break;
            case Kind.MoveLocalX: from.x = trans.localPosition.x; break;
            case Kind.MoveLocalY: from.x = trans.localPosition.y; break;
            case Kind.CanvasMove: from = rect.anchoredPosition3D; break;
            case Kind.CanvasMoveX: from.x = rect.anchoredPosition.x; break;
            case Kind.CanvasMoveY: from.x = rect.anchoredPosition.y; break;
            case Kind.Scale: from = trans.localScale; break;
            case Kind.ScaleX: from.x = trans.localScale.x; break;
            case Kind.ScaleY: from.x = trans.localScale.y; break;
            case Kind.Rotate:
                from = trans.eulerAngles;
                to = new Vector3(ClosestRot(from.x, to.x), ClosestRot(from.y, to.y), ClosestRot(from.z, to.z));
                break;
            case Kind.RotateY:
                from.x = trans.eulerAngles.y;
                to.x = ClosestRot(from.x, to.x);
                break;
            case Kind.RotateZ:
                from.x = trans.eulerAngles.z;
                to.x = ClosestRot(from.x, to.x);
                break;
            case Kind.RotateAround: origRotation = trans.rotation; break;
            case Kind.RotateAroundLocal: origRotation = trans.localRotation; break;
            case Kind.Alpha: from.x = ReadColor(trans).a; break;
            case Kind.CanvasGroupAlpha: from.x = canvasGroup.alpha; break;
            case Kind.Color: fromColor = ReadColor(trans); break;
            case Kind.Size: from = rect.sizeDelta; break;
        }
    }

    void Apply(float e)
    {
        float x = from.x + (to.x - from.x) * e;
        Vector3 v = new Vector3(x, from.y + (to.y - from.y) * e, from.z + (to.z - from.z) * e);
        Vector3 p;
        switch (kind)
        {
            case Kind.Move: trans.position = v; break;
            case Kind.MoveX: p = trans.position; p.x = x; trans.position = p; break;
            case Kind.MoveY: p = trans.position; p.y = x; trans.position = p; break;
            case Kind.MoveLocal: trans.localPosition = v; break;
            case Kind.MoveLocalX: p = trans.localPosition; p.x = x; trans.localPosition = p; break;
            case Kind.MoveLocalY: p = trans.localPosition; p.y = x; trans.localPosition = p; break;
            case Kind.MoveToTransform:
                if (toTransform != null)
                {
                    Vector3 end = toTransform.position;
                    trans.position = new Vector3(from.x + (end.x - from.x) * e, from.y + (end.y - from.y) * e, from.z + (end.z - from.z) * e);
                }
                break;
            case Kind.MovePath: trans.position = path.Point(e); break;
            case Kind.CanvasMove: rect.anchoredPosition3D = v; break;
            case Kind.CanvasMoveX: rect.anchoredPosition = new Vector2(x, rect.anchoredPosition.y); break;
            case Kind.CanvasMoveY: rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, x); break;
            case Kind.Scale: trans.localScale = v; break;
            case Kind.ScaleX: p = trans.localScale; p.x = x; trans.localScale = p; break;
            case Kind.ScaleY: p = trans.localScale; p.y = x; trans.localScale = p; break;
            case Kind.Rotate: trans.eulerAngles = v; break;
            case Kind.RotateY: p = trans.eulerAngles; p.y = x; trans.eulerAngles = p; break;
            case Kind.RotateZ: p = trans.eulerAngles; p.z = x; trans.eulerAngles = p; break;
            case Kind.RotateAround: trans.rotation = Quaternion.AngleAxis(x, axis) * origRotation; break;
            case Kind.RotateAroundLocal: trans.localRotation = origRotation * Quaternion.AngleAxis(x, axis); break;
            case Kind.Alpha: SetColor(trans, new Color(0f, 0f, 0f, x), true, true); break;
            case Kind.CanvasGroupAlpha: canvasGroup.alpha = x; break;
            case Kind.Color: SetColor(trans, LerpColor(e), false, true); break;
            case Kind.Size: rect.sizeDelta = new Vector2(v.x, v.y); break;
            case Kind.ValueColor: onUpdateColor?.Invoke(LerpColor(e)); break;
        }
        onUpdateFloat?.Invoke(x);
    }

    Color LerpColor(float e)
    {
        return new Color(fromColor.r + (toColor.r - fromColor.r) * e, fromColor.g + (toColor.g - fromColor.g) * e,
            fromColor.b + (toColor.b - fromColor.b) * e, fromColor.a + (toColor.a - fromColor.a) * e);
    }

    // The colour that an alpha or colour tween starts from: the object's sprite, graphic or material,
    // else the first child that has one.
    static Color ReadColor(Transform t)
    {
        Color c;
        if (TryReadColor(t, out c))
        {
            return c;
        }
        for (int i = 0; i < t.childCount; i++)
        {
            if (TryReadColor(t.GetChild(i), out c))
            {
                return c;
            }
        }
        return new Color(1f, 1f, 1f, 1f);
    }

    static bool TryReadColor(Transform t, out Color c)
    {
        SpriteRenderer sprite = t.GetComponent<SpriteRenderer>();
        Graphic graphic = t.GetComponent<Graphic>();
        Renderer renderer = t.GetComponent<Renderer>();
        if (sprite != null)
        {
            c = sprite.color;
        }
        else if (graphic != null)
        {
            c = graphic.color;
        }
        else if (renderer != null && renderer.material != null)
        {
            c = renderer.material.color;
        }
        else
        {
            c = new Color(1f, 1f, 1f, 1f);
            return false;
        }
        return true;
    }

    // Sets the colour (or only its alpha) of the object's sprite, graphic or material, and of its children's
    // (LeanTween's default recursion; a sprite target alone, as LeanTween does).
    static void SetColor(Transform t, Color c, bool alphaOnly, bool isTarget)
    {
        SpriteRenderer sprite = t.GetComponent<SpriteRenderer>();
        Graphic graphic = t.GetComponent<Graphic>();
        Renderer renderer = t.GetComponent<Renderer>();
        if (sprite != null)
        {
            sprite.color = alphaOnly ? WithAlpha(sprite.color, c.a) : c;
            if (isTarget)
            {
                return;
            }
        }
        else if (graphic != null)
        {
            graphic.color = alphaOnly ? WithAlpha(graphic.color, c.a) : c;
        }
        else if (renderer != null && renderer.material != null)
        {
            renderer.material.color = alphaOnly ? WithAlpha(renderer.material.color, c.a) : c;
        }
        for (int i = 0; i < t.childCount; i++)
        {
            SetColor(t.GetChild(i), c, alphaOnly, false);
        }
    }

    static Color WithAlpha(Color c, float a)
    {
        c.a = a;
        return c;
    }

    static float ClosestRot(float from, float to)
    {
        float minusWhole = to - 360f;
        float plusWhole = to + 360f;
        float toDiff = Math.Abs(to - from);
        float minusDiff = Math.Abs(minusWhole - from);
        float plusDiff = Math.Abs(plusWhole - from);
        if (toDiff < minusDiff && toDiff < plusDiff)
        {
            return to;
        }
        return minusDiff < plusDiff ? minusWhole : plusWhole;
    }
}
