// A small working replacement for LeanTween (no registry serves it), written from this game's calls and
// not from LeanTween's code: linear tweens of an Image's alpha, a rotation, an anchored position or a
// scale, advanced by Host every frame, with completion callbacks and ping-pong loops.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Only the two setters the game chains exist here. LeanTween's LTDescr also has others, such as
/// setEase and setDelay, which this stub lacks.
/// </summary>
public class LTDescr
{
    internal GameObject target;
    internal double start;
    internal float time;
    internal Action<float> apply;
    internal Action onComplete;
    internal bool pingPong, backwards, done;

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    public LTDescr setLoopPingPong()
    {
        pingPong = true;
        return this;
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();

    static LTDescr Add(GameObject target, float time, Action<float> apply)
    {
        LTDescr tween = new LTDescr { target = target, start = Host.now, time = time, apply = apply };
        tweens.Add(tween);
        return tween;
    }

    static Vector3 Lerp(Vector3 from, Vector3 to, float ratio) => from + (to - from) * ratio;

    public static LTDescr alpha(RectTransform rectTrans, float to, float time)
    {
        Image image = rectTrans.GetComponent<Image>();
        float from = image is null ? to : image.color.a;
        return Add(rectTrans.gameObject, time, ratio =>
        {
            if (image is not null) image.color = new Color(image.color.r, image.color.g, image.color.b, from + (to - from) * ratio);
        });
    }

    public static LTDescr rotate(GameObject gameObject, Vector3 to, float time)
    {
        Vector3 from = gameObject.transform.rotation.eulerAngles;
        return Add(gameObject, time, ratio => gameObject.transform.rotation = Quaternion.Euler(Lerp(from, to, ratio)));
    }

    public static LTDescr rotateZ(GameObject gameObject, float to, float time)
    {
        Vector3 from = gameObject.transform.rotation.eulerAngles;
        return rotate(gameObject, new Vector3(from.x, from.y, to), time);
    }

    public static LTDescr rotateAroundLocal(RectTransform rectTrans, Vector3 axis, float to, float time)
    {
        Vector3 from = rectTrans.rotation.eulerAngles;
        return Add(rectTrans.gameObject, time, ratio => rectTrans.rotation = Quaternion.Euler(from + axis * (to * ratio)));
    }

    public static LTDescr move(RectTransform rectTrans, Vector3 to, float time)
    {
        Vector3 from = rectTrans.localPosition;
        return Add(rectTrans.gameObject, time, ratio => rectTrans.localPosition = Lerp(from, to, ratio));
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        Vector3 from = gameObject.transform.localScale;
        return Add(gameObject, time, ratio => gameObject.transform.localScale = Lerp(from, to, ratio));
    }

    public static void cancel(GameObject gameObject)
    {
        foreach (LTDescr tween in tweens)
            if (ReferenceEquals(tween.target, gameObject)) tween.done = true;
    }

    public static void cancelAll()
    {
        foreach (LTDescr tween in tweens) tween.done = true;
    }

    /// <summary>One frame of every running tween; a ping-pong tween turns back at each end.</summary>
    internal static void Update()
    {
        foreach (LTDescr tween in tweens.ToArray())
        {
            if (tween.done) continue;
            if (tween.target.destroyed) { tween.done = true; continue; }
            bool end = Host.now >= tween.start + tween.time;
            float ratio = end ? 1 : (float)((Host.now - tween.start) / tween.time);
            tween.apply(tween.backwards ? 1 - ratio : ratio);
            if (!end) continue;
            if (tween.pingPong)
            {
                tween.backwards = !tween.backwards;
                tween.start = Host.now;
                continue;
            }
            tween.done = true;
            try { tween.onComplete?.Invoke(); }
            catch (Exception e) { Debug.LogException(e); }
        }
        tweens.RemoveAll(tween => tween.done);
    }
}
