// Stand-in for the iTween tweening plug-in, written from its callers in the game's scripts: each
// tween is an iTween component that moves, scales or rotates its object over time by
// Time.deltaTime, loops or ping-pongs if asked, and at its end sends "oncomplete" by name.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear
    }

    public enum LoopType
    {
        none,
        loop,
        pingPong
    }

    public bool isRunning = true;

    string method;
    char kind;
    bool isLocal;
    bool[] axes = new bool[3];
    Vector3 from, to;
    float duration, elapsed;
    LoopType loopType;
    string onComplete;
    GameObject onCompleteTarget;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, "MoveTo", args);
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        Launch(target, "MoveTo", Hash("x", position.x, "y", position.y, "z", position.z, "time", time));
    }

    public static void MoveBy(GameObject target, Hashtable args)
    {
        Launch(target, "MoveBy", args);
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, "ScaleTo", args);
    }

    public static void ScaleBy(GameObject target, Hashtable args)
    {
        Launch(target, "ScaleBy", args);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, "RotateTo", args);
    }

    /// <summary>Removes the object's tweens started by the named method, e.g. "MoveTo".</summary>
    public static void Stop(GameObject target, string type)
    {
        foreach (iTween tween in target.components.OfType<iTween>().ToArray())
        {
            // iTween itself matches the type as a prefix of the tween's kind and method, so
            // Stop(target, "move") ends MoveTo and MoveBy there. In this stub it ends nothing,
            // because the whole method name must match.
            if (string.Equals(tween.method, type, StringComparison.OrdinalIgnoreCase))
                Destroy(tween);
        }
    }

    static void Launch(GameObject target, string method, Hashtable args)
    {
        // Only the time, islocal, looptype, oncomplete, oncompletetarget and x, y, z keys are
        // read. Other iTween keys, such as delay, easetype or speed, are ignored.
        Hashtable h = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
        char kind = char.ToLowerInvariant(method[0]);
        foreach (iTween running in target.components.OfType<iTween>().Where(t => t.kind == kind).ToArray())
            Destroy(running);

        iTween tween = target.AddComponent<iTween>();
        tween.method = method;
        tween.kind = kind;
        tween.isLocal = h["islocal"] is bool local && local;
        tween.duration = h.ContainsKey("time") ? Convert.ToSingle(h["time"]) : 1f;
        tween.loopType = h["looptype"] is LoopType loop ? loop : LoopType.none;
        tween.onComplete = h["oncomplete"] as string;
        tween.onCompleteTarget = h["oncompletetarget"] as GameObject ?? target;
        tween.from = tween.Value;
        float[] start = { tween.from.x, tween.from.y, tween.from.z };
        float[] end = (float[])start.Clone();
        string[] keys = { "x", "y", "z" };
        for (int i = 0; i < 3; i++)
        {
            if (!h.ContainsKey(keys[i]))
                continue;
            float v = Convert.ToSingle(h[keys[i]]);
            end[i] = !method.EndsWith("By") ? v : kind == 's' ? start[i] * v : start[i] + v;
            tween.axes[i] = true;
        }
        tween.to = new Vector3(end[0], end[1], end[2]);
    }

    Vector3 Value
    {
        get
        {
            if (kind == 'm')
                return isLocal ? transform.localPosition : transform.position;
            return kind == 's' ? transform.localScale : transform.eulerAngles;
        }
        set
        {
            if (kind == 'm' && isLocal)
                transform.localPosition = value;
            else if (kind == 'm')
                transform.position = value;
            else if (kind == 's')
                transform.localScale = value;
            else
                transform.eulerAngles = value;
        }
    }

    void Update()
    {
        if (!isRunning)
            return;
        elapsed += Time.deltaTime;
        // A tween of n frames ends on its nth frame, whatever the float sum of the frame times.
        float k = elapsed >= duration - 1e-4f ? 1f : elapsed / duration;
        Vector3 now = Value;
        // Always linear here. iTween itself eases with easeOutExpo unless told otherwise, so
        // mid-tween values differ from the plug-in's.
        Vector3 lerp = from + (to - from) * k;
        Value = new Vector3(axes[0] ? lerp.x : now.x, axes[1] ? lerp.y : now.y, axes[2] ? lerp.z : now.z);
        if (k < 1f)
            return;
        elapsed = 0f;
        if (loopType == LoopType.pingPong)
        {
            Vector3 back = from;
            from = to;
            to = back;
        }
        else if (loopType == LoopType.none)
        {
            Destroy(this);
            if (onComplete != null && onCompleteTarget)
                onCompleteTarget.SendMessage(onComplete);
        }
    }
}
