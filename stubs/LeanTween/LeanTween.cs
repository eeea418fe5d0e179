// Stand-in for the LeanTween package: the tweens the scripts start, kept in one list and stepped on the
// stand-in's frames (StandIn.OnFrame) in simulated time.
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();

    static LeanTween()
    {
        StandIn.OnFrame += Update;
        StandIn.OnReset += tweens.Clear;
    }

    static LTDescr Push(LTDescr tween)
    {
        tweens.Add(tween);
        return tween;
    }

    static LTDescr Push(LTDescr.Kind kind, GameObject gameObject, Vector3 to, float time)
    {
        LTDescr tween = new LTDescr(kind, gameObject, time);
        tween.to = to;
        return Push(tween);
    }

    static LTDescr Push(LTDescr.Kind kind, GameObject gameObject, float to, float time)
    {
        return Push(kind, gameObject, new Vector3(to, 0f, 0f), time);
    }

    // Every tween takes a step; those that ended leave the list, then their onComplete runs.
    static void Update()
    {
        if (tweens.Count == 0)
        {
            return;
        }
        float dt = Time.deltaTime;
        List<LTDescr> ended = null;
        foreach (LTDescr tween in tweens.ToArray())
        {
            if (!tween.removed && tween.Step(dt))
            {
                ended ??= new List<LTDescr>();
                ended.Add(tween);
            }
        }
        if (ended == null)
        {
            return;
        }
        foreach (LTDescr tween in ended)
        {
            if (tween.removed)
            {
                continue;
            }
            Remove(tween);
            if (!tween.dropped && tween.onComplete != null)
            {
                tween.onComplete();
            }
        }
    }

    static void Remove(LTDescr tween)
    {
        tween.removed = true;
        tweens.Remove(tween);
    }

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        return Push(LTDescr.Kind.Move, gameObject, to, time);
    }

    public static LTDescr move(GameObject gameObject, LTBezierPath path, float time)
    {
        LTDescr tween = Push(LTDescr.Kind.MovePath, gameObject, 1f, time);
        tween.path = path;
        return tween;
    }

    // Follows a transform that may itself be moving.
    public static LTDescr move(GameObject gameObject, Transform to, float time)
    {
        LTDescr tween = Push(LTDescr.Kind.MoveToTransform, gameObject, 1f, time);
        tween.toTransform = to;
        return tween;
    }

    public static LTDescr move(RectTransform rectTransform, Vector3 to, float time)
    {
        return Push(LTDescr.Kind.CanvasMove, rectTransform.gameObject, to, time);
    }

    public static LTDescr moveX(GameObject gameObject, float to, float time)
    {
        return Push(LTDescr.Kind.MoveX, gameObject, to, time);
    }

    public static LTDescr moveX(RectTransform rectTransform, float to, float time)
    {
        return Push(LTDescr.Kind.CanvasMoveX, rectTransform.gameObject, to, time);
    }

    public static LTDescr moveY(GameObject gameObject, float to, float time)
    {
        return Push(LTDescr.Kind.MoveY, gameObject, to, time);
    }

    public static LTDescr moveY(RectTransform rectTransform, float to, float time)
    {
        return Push(LTDescr.Kind.CanvasMoveY, rectTransform.gameObject, to, time);
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        return Push(LTDescr.Kind.MoveLocal, gameObject, to, time);
    }

    public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
    {
        return Push(LTDescr.Kind.MoveLocalX, gameObject, to, time);
    }

    public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
    {
        return Push(LTDescr.Kind.MoveLocalY, gameObject, to, time);
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        return Push(LTDescr.Kind.Scale, gameObject, to, time);
    }

    public static LTDescr scale(RectTransform rectTransform, Vector3 to, float time)
    {
        return Push(LTDescr.Kind.Scale, rectTransform.gameObject, to, time);
    }

    public static LTDescr scaleX(GameObject gameObject, float to, float time)
    {
        return Push(LTDescr.Kind.ScaleX, gameObject, to, time);
    }

    public static LTDescr scaleY(GameObject gameObject, float to, float time)
    {
        return Push(LTDescr.Kind.ScaleY, gameObject, to, time);
    }

    public static LTDescr rotate(GameObject gameObject, Vector3 to, float time)
    {
        return Push(LTDescr.Kind.Rotate, gameObject, to, time);
    }

    public static LTDescr rotate(RectTransform rectTransform, Vector3 to, float time)
    {
        return Push(LTDescr.Kind.Rotate, rectTransform.gameObject, to, time);
    }

    public static LTDescr rotateY(GameObject gameObject, float to, float time)
    {
        return Push(LTDescr.Kind.RotateY, gameObject, to, time);
    }

    public static LTDescr rotateZ(GameObject gameObject, float to, float time)
    {
        return Push(LTDescr.Kind.RotateZ, gameObject, to, time);
    }

    // Turns the object on its own pivot by `add` degrees about a world axis (rotateAround) or a local one.
    public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time)
    {
        LTDescr tween = Push(LTDescr.Kind.RotateAround, gameObject, add, time);
        tween.axis = axis;
        return tween;
    }

    public static LTDescr rotateAround(RectTransform rectTransform, Vector3 axis, float add, float time)
    {
        return rotateAround(rectTransform.gameObject, axis, add, time);
    }

    public static LTDescr rotateAroundLocal(GameObject gameObject, Vector3 axis, float add, float time)
    {
        LTDescr tween = Push(LTDescr.Kind.RotateAroundLocal, gameObject, add, time);
        tween.axis = axis;
        return tween;
    }

    public static LTDescr alpha(GameObject gameObject, float to, float time)
    {
        return Push(LTDescr.Kind.Alpha, gameObject, to, time);
    }

    public static LTDescr alpha(RectTransform rectTransform, float to, float time)
    {
        return Push(LTDescr.Kind.Alpha, rectTransform.gameObject, to, time);
    }

    public static LTDescr alphaCanvas(CanvasGroup canvasGroup, float to, float time)
    {
        LTDescr tween = Push(LTDescr.Kind.CanvasGroupAlpha, canvasGroup.gameObject, to, time);
        tween.canvasGroup = canvasGroup;
        return tween;
    }

    public static LTDescr color(GameObject gameObject, Color to, float time)
    {
        LTDescr tween = Push(LTDescr.Kind.Color, gameObject, 1f, time);
        tween.toColor = to;
        return tween;
    }

    public static LTDescr color(RectTransform rectTransform, Color to, float time)
    {
        return color(rectTransform.gameObject, to, time);
    }

    public static LTDescr size(RectTransform rectTransform, Vector2 to, float time)
    {
        return Push(LTDescr.Kind.Size, rectTransform.gameObject, to, time);
    }

    public static LTDescr value(float from, float to, float time)
    {
        return value(null, from, to, time);
    }

    public static LTDescr value(GameObject gameObject, float from, float to, float time)
    {
        LTDescr tween = Push(LTDescr.Kind.Value, gameObject, to, time);
        tween.from = new Vector3(from, 0f, 0f);
        return tween;
    }

    public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
    {
        return value(gameObject, from, to, time).setOnUpdate(callOnUpdate);
    }

    public static LTDescr value(GameObject gameObject, Action<Color> callOnUpdate, Color from, Color to, float time)
    {
        LTDescr tween = Push(LTDescr.Kind.ValueColor, gameObject, 1f, time);
        tween.fromColor = from;
        tween.toColor = to;
        tween.onUpdateColor = callOnUpdate;
        return tween;
    }

    public static LTDescr delayedCall(float delayTime, Action callback)
    {
        return Push(LTDescr.Kind.Delayed, null, 0f, delayTime).setOnComplete(callback);
    }

    public static LTSeq sequence(bool initSequence = true)
    {
        return new LTSeq();
    }

    // A cancelled tween stops where it is; its onComplete does not run.
    public static void cancel(GameObject gameObject)
    {
        foreach (LTDescr tween in tweens.ToArray())
        {
            if (tween.hasTarget && (object)tween.target == gameObject)
            {
                Remove(tween);
            }
        }
    }

    public static void cancel(RectTransform rectTransform)
    {
        cancel(rectTransform.gameObject);
    }

    public static void cancel(int uniqueId)
    {
        LTDescr tween = tweens.Find(t => t.id == uniqueId);
        if (tween != null)
        {
            Remove(tween);
        }
    }

    public static void cancelAll()
    {
        cancelAll(false);
    }

    public static void cancelAll(bool callComplete)
    {
        LTDescr[] all = tweens.ToArray();
        foreach (LTDescr tween in all)
        {
            Remove(tween);
        }
        if (callComplete)
        {
            foreach (LTDescr tween in all)
            {
                tween.onComplete?.Invoke();
            }
        }
    }

    public static void pause(int uniqueId)
    {
        LTDescr tween = tweens.Find(t => t.id == uniqueId);
        if (tween != null)
        {
            tween.paused = true;
        }
    }

    public static bool isTweening(GameObject gameObject)
    {
        return tweens.Exists(t => t.hasTarget && (object)t.target == gameObject);
    }
}
