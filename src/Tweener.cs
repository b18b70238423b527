/*
 * Tweens a float or a Vector3 from a start to an end value over a time, with an easing curve.
 * Update advances it by the frame's time; at the end GetValue gives exactly the end value.
 */
using UnityEngine;

public static class TweenAlgorithms
{
    public enum TweenType
    {
        Linear,
        EaseOutQuad,
        EaseInCubic,
    }

    /// <summary>
    /// Maps progress t, expected in 0..1, through the chosen curve; Linear, and any type not listed
    /// in the switch, returns t unchanged.
    /// </summary>
    public static float Apply(TweenType type, float t)
    {
        switch (type)
        {
        case TweenType.EaseOutQuad:
            return EaseOutQuad(t);
        case TweenType.EaseInCubic:
            return EaseInCubic(t);
        }
        return t;
    }

    /// <summary>
    /// Starts fast and slows down: t = 0.5 gives 0.75, and t = 1 gives 1.
    /// </summary>
    public static float EaseOutQuad(float t)
    {
        return t * (2f - t);
    }

    /// <summary>
    /// Starts slow and speeds up: t = 0.5 gives 0.125.
    /// </summary>
    public static float EaseInCubic(float t)
    {
        return t * t * t;
    }
}

public static class Tweener
{
    public static FloatTweener Tween(float start, float end, float time, TweenAlgorithms.TweenType type)
    {
        return new FloatTweener(start, end, time, type);
    }

    public static Vector3Tweener Tween(Vector3 start, Vector3 end, float time, TweenAlgorithms.TweenType type)
    {
        return new Vector3Tweener(start, end, time, type);
    }
}

public class FloatTweener
{
    private float _start;
    private float _end;
    private float _time;
    private float _elapsed;
    private TweenAlgorithms.TweenType _type;

    public FloatTweener(float start, float end, float time, TweenAlgorithms.TweenType type)
    {
        _start = start;
        _end = end;
        _time = time;
        _type = type;
    }

    public void Update()
    {
        // Elapsed time is never clamped and keeps growing after the end; IsRunning and GetValue
        // handle that by switching to the end value.
        _elapsed += Time.deltaTime;
    }

    public bool IsRunning()
    {
        // With a time of zero or less this is false from the start, so GetValue returns the end
        // value at once and never divides by _time.
        return _elapsed < _time;
    }

    public float GetValue()
    {
        if (!IsRunning())
        {
            return _end;
        }
        // Example: start 10, end 20, time 1, EaseOutQuad and elapsed 0.5 give 10 + 10 * 0.75 =
        // 17.5.
        return _start + (_end - _start) * TweenAlgorithms.Apply(_type, _elapsed / _time);
    }
}

public class Vector3Tweener
{
    private FloatTweener _x;
    private FloatTweener _y;
    private FloatTweener _z;

    public Vector3Tweener(Vector3 start, Vector3 end, float time, TweenAlgorithms.TweenType type)
    {
        _x = new FloatTweener(start.x, end.x, time, type);
        _y = new FloatTweener(start.y, end.y, time, type);
        _z = new FloatTweener(start.z, end.z, time, type);
    }

    public void Update()
    {
        _x.Update();
        _y.Update();
        _z.Update();
    }

    public bool IsRunning()
    {
        // All three axes share one time and receive the same Update calls, so the x tweener's
        // state stands for the whole vector.
        return _x.IsRunning();
    }

    public Vector3 GetValue()
    {
        return new Vector3(_x.GetValue(), _y.GetValue(), _z.GetValue());
    }
}
