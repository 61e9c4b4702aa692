using UnityEngine;

/// <summary>On the store's environment picture: pops it in once when RunOnce is set, then clears the flag.</summary>
public class EnvironmentAnimation : MonoBehaviour
{
    public static bool RunOnce;
    private Vector3 fullScale;

    void Awake()
    {
        fullScale = transform.localScale;
    }

    void Update()
    {
        if (!RunOnce) return;
        RunOnce = false;
        TweenScale.Begin(gameObject, 0f, Vector3.zero);
        TweenScale.Begin(gameObject, 1f, fullScale);
    }
}
