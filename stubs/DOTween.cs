// A small working stand-in for DOTween (DG.Tweening): a tween takes its value when it starts and moves it to its
// end (or by it, SetRelative) frame by frame in game time; a sequence plays its tweens one after another.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening;

public class Tween {
    internal float duration, time;
    internal bool relative;
    internal Func<Tween, Action<float>> start;
    Action<float> move;
    Action done;

    internal Tween () => DOTween.running.Add(this);

    public Tween SetRelative () { relative = true; return this; }
    public Tween OnComplete (Action action) { done = action; return this; }

    //True once over
    internal virtual bool Tick (float dt) {
        move ??= start(this);
        time += dt;
        move(Math.Min(time / duration, 1));
        if (time < duration) return false;
        done?.Invoke();
        return true;
    }
}

public class Sequence : Tween {
    Queue<Tween> tweens = new Queue<Tween>();

    public Sequence Append (Tween tween) {
        DOTween.running.Remove(tween);
        tweens.Enqueue(tween);
        return this;
    }

    internal override bool Tick (float dt) {
        while (tweens.Count > 0 && tweens.Peek().Tick(dt)) {
            tweens.Dequeue();
            dt = 0;
        }
        return tweens.Count == 0;
    }
}

public static class DOTween {
    internal static List<Tween> running = new List<Tween>();

    public static Sequence Sequence () => new Sequence();

    internal static void Update (float dt) {
        foreach (Tween tween in running.ToArray()) if (tween.Tick(dt)) running.Remove(tween);
    }
}

public static class ShortcutExtensions {
    static Tween To (Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration) => new Tween { duration = duration, start = tween => {
        Vector3 from = get(), to = tween.relative ? from + end : end;
        return k => set(from + (to - from) * k);
    } };

    public static Tween DOMove (this Transform t, Vector3 end, float duration) => To(() => t.position, v => t.position = v, end, duration);
    public static Tween DOScale (this Transform t, Vector3 end, float duration) => To(() => t.localScale, v => t.localScale = v, end, duration);
    public static Tween DOOrthoSize (this Camera c, float end, float duration) => To(() => new Vector3(c.orthographicSize, 0), v => c.orthographicSize = v.x, new Vector3(end, 0), duration);

    public static Tween DOColor (this Image image, Color end, float duration) => new Tween { duration = duration, start = tween => {
        Color from = image.color;
        return k => image.color = new Color(from.r + (end.r - from.r) * k, from.g + (end.g - from.g) * k, from.b + (end.b - from.b) * k, from.a + (end.a - from.a) * k);
    } };
}
