// Stand-in for the tween plug-in (iTween): ScaleTo/MoveTo really tween the object (linear ease), Stop ends its tweens.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>One running tween: a component on its target, advanced in Update, removed when done.</summary>
public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutBack, easeInBack, easeInSine, easeOutBounce, easeInBounce }
    public enum LoopType { pingPong }

    // The live tweens of each object, so Stop can end them all at once (Destroy waits for the frame end).
    static readonly ConditionalWeakTable<GameObject, List<iTween>> live = new ConditionalWeakTable<GameObject, List<iTween>>();

    bool scale, local, onlyY, unscaled, pingPong, started, ended;
    float time, elapsed;
    Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, true); }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, false); }

    public static void Stop(GameObject target)
    {
        if (live.TryGetValue(target, out var list))
            foreach (var tween in list.ToArray()) tween.End();
    }

    static void Launch(GameObject target, Hashtable args, bool scale)
    {
        var a = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        foreach (DictionaryEntry e in args) a[e.Key.ToString()] = e.Value;
        bool hasTo = a.TryGetValue(scale ? "scale" : "position", out var goal);
        bool onlyY = !hasTo && !scale && a.TryGetValue("y", out goal);
        if (!hasTo && !onlyY) return;

        // As in the plug-in, a newer tween of the same kind replaces the older ones on the object.
        var list = live.GetOrCreateValue(target);
        foreach (var old in list.ToArray()) if (old.scale == scale) old.End();

        var tween = target.AddComponent<iTween>();
        tween.scale = scale;
        tween.onlyY = onlyY;
        tween.to = onlyY ? new Vector3(0, Convert.ToSingle(goal), 0) : (Vector3)goal;
        tween.time = a.TryGetValue("time", out var v) ? Convert.ToSingle(v) : 1f;
        tween.local = a.TryGetValue("islocal", out v) && Convert.ToBoolean(v);
        tween.unscaled = a.TryGetValue("ignoretimescale", out v) && Convert.ToBoolean(v);
        tween.pingPong = a.TryGetValue("looptype", out v) && string.Equals(v?.ToString(), "pingPong", StringComparison.OrdinalIgnoreCase);
        list.Add(tween);
    }

    void Update()
    {
        if (ended) return;
        if (!started) { started = true; from = Read(); }
        elapsed += unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
        float t = time > 0 ? elapsed / time : 1f;
        if (pingPong)
        {
            int leg = (int)Math.Floor(t);
            t -= leg;
            Write(leg % 2 == 0 ? Lerp(t) : Lerp(1f - t));
            return;
        }
        if (t < 0.9999f) { Write(Lerp(t)); return; } // tolerance: n frames of 1/50 s may sum just under time
        Write(to);
        End();
    }

    void End()
    {
        ended = true;
        if (live.TryGetValue(gameObject, out var list)) list.Remove(this);
        Destroy(this);
    }

    Vector3 Lerp(float t) { return from + (to - from) * t; }

    Vector3 Read() { return scale ? transform.localScale : local ? transform.localPosition : transform.position; }

    void Write(Vector3 value)
    {
        if (onlyY) { var now = Read(); value = new Vector3(now.x, value.y, now.z); }
        if (scale) transform.localScale = value;
        else if (local) transform.localPosition = value;
        else transform.position = value;
    }
}
