// Stand-in for the UI tween plug-in's TweenPosition: moves localPosition from -> to over duration once enabled.
using System;
using System.Collections.Generic;
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
    public Vector3 from, to;
    public float duration = 1f;

    readonly List<Action> onFinished = new List<Action>();
    float elapsed;

    public void AddOnFinished(Action callback) { onFinished.Add(callback); }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration > 0 ? elapsed / duration : 1f;
        if (t < 0.9999f) { transform.localPosition = from + (to - from) * t; return; }
        transform.localPosition = to;
        enabled = false;
        foreach (var callback in onFinished.ToArray()) callback();
    }
}
