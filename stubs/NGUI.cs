// Stand-in for NGUI, the game's UI kit: the widgets, tweens and panels that the scripts use. Tweens
// interpolate over their duration in Update; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
}

public class UISprite : UIWidget
{
    public string spriteName = string.Empty;
}

/// <summary>A change of value notifies functionName on eventReceiver, as a drag of the thumb does.</summary>
public class UISlider : MonoBehaviour
{
    public GameObject eventReceiver;
    public string functionName;
    private float rawValue;

    public float sliderValue
    {
        get { return rawValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (v == rawValue) return;
            rawValue = v;
            Notify();
        }
    }

    private void Start() { Notify(); }

    private void Notify()
    {
        if (eventReceiver != null && !string.IsNullOrEmpty(functionName)) eventReceiver.SendMessage(functionName, rawValue);
    }
}

/// <summary>Lays its children out in a column, by name when sorted.</summary>
public class UIGrid : MonoBehaviour
{
    public bool repositionNow;
    public bool sorted;
    public float cellHeight = 200f;

    private void Update()
    {
        if (!repositionNow) return;
        repositionNow = false;
        var list = new System.Collections.Generic.List<Transform>();
        foreach (Transform t in transform) list.Add(t);
        if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        // Children always go in one column here, cellHeight apart, while NGUI's UIGrid lays them
        // out by its arrangement setting, which is a row by default.
        for (int i = 0; i < list.Count; i++) list[i].localPosition = new Vector3(0f, -i * cellHeight, 0f);
    }
}

public abstract class UITweener : MonoBehaviour
{
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut, BounceIn, BounceOut }

    /// <summary>
    /// Every tween here samples its factor linearly and ignores method, unlike NGUI, whose tweens
    /// shape the factor with the chosen easing curve.
    /// </summary>
    public Method method = Method.Linear;
    public float duration = 1f;
    internal float factor;
    internal bool forward = true;

    protected abstract void Sample(float t);

    public void Play(bool playForward)
    {
        forward = playForward;
        // Play restarts from the start of the chosen direction here, while NGUI's Play carries on
        // from the tween's current factor.
        factor = 0f;
        enabled = true;
        if (duration <= 0f) Finish();
    }

    protected static T Get<T>(GameObject go) where T : UITweener, new()
    {
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    protected void Run(float seconds)
    {
        duration = seconds;
        Play(true);
    }

    private void Update()
    {
        factor += Time.deltaTime / duration;
        if (factor >= 1f) Finish();
        else Sample(forward ? factor : 1f - factor);
    }

    private void Finish()
    {
        factor = 1f;
        Sample(forward ? 1f : 0f);
        enabled = false;
        if (!forward && onReverseFinished != null) onReverseFinished();
    }

    internal System.Action onReverseFinished;
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = Get<TweenPosition>(go);
        tween.from = go.transform.localPosition;
        tween.to = pos;
        tween.Run(duration);
        return tween;
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float t) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, t)); }
}

public class TweenScale : UITweener
{
    public Vector3 from, to = Vector3.one;
    protected override void Sample(float t) { transform.localScale = Vector3.Lerp(from, to, t); }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = Get<TweenScale>(go);
        tween.from = go.transform.localScale;
        tween.to = scale;
        tween.Run(duration);
        return tween;
    }
}

public class TweenAlpha : UITweener
{
    public float from, to = 1f, alpha = 1f;
    /// <summary>
    /// Only this alpha field changes here, while NGUI's TweenAlpha changes the alpha of the widget
    /// or panel it sits on.
    /// </summary>
    protected override void Sample(float t) { alpha = Mathf.Lerp(from, to, t); }

    public static TweenAlpha Begin(GameObject go, float duration, float value)
    {
        TweenAlpha tween = Get<TweenAlpha>(go);
        tween.from = tween.alpha;
        tween.to = value;
        tween.Run(duration);
        return tween;
    }
}

public class TweenColor : UITweener
{
    public Color from, to;

    protected override void Sample(float t)
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w != null) w.color = Color.Lerp(from, to, t);
    }

    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor tween = Get<TweenColor>(go);
        UIWidget w = go.GetComponent<UIWidget>();
        tween.from = w != null ? w.color : color;
        tween.to = color;
        tween.Run(duration);
        return tween;
    }
}

/// <summary>Plays the tweens of its target: forward shows the target first, back hides it at the end.</summary>
public class UIButtonTween : MonoBehaviour
{
    public GameObject tweenTarget;

    public void Play(bool forward)
    {
        GameObject target = tweenTarget ?? gameObject;
        if (forward) target.SetActive(true);
        foreach (UITweener tw in target.GetComponents<UITweener>())
        {
            tw.onReverseFinished = forward ? (System.Action)null : () => target.SetActive(false);
            tw.Play(forward);
        }
    }
}

/// <summary>Moves its object to the target with a spring of the given strength.</summary>
public class SpringPanel : MonoBehaviour
{
    public Vector3 target;
    public float strength = 10f;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }

    private void Update()
    {
        transform.localPosition = Vector3.Lerp(transform.localPosition, target, strength * Time.deltaTime);
        if (transform.localPosition == target) enabled = false;
    }
}
