/*
 * Shakes the camera: Awake records the rest position and sets the static instance, and the shake
 * coroutine moves the camera by a random x and y offset within shakeAmount each frame for
 * shakeTime seconds, then puts it back.
 */
using System.Collections;
using UnityEngine;

public class MyCamera : MonoBehaviour
{
    public static MyCamera instance;
    public float shakeAmount = 0.2f;
    public float shakeTime = 0.3f;
    private Vector3 restPosition;

    void Awake()
    {
        instance = this;
        restPosition = transform.localPosition;
    }

    /// <summary>Jolts the camera for a moment, then puts it back where it rests.</summary>
    public void Shake()
    {
        // Stopping first means a second Shake restarts the timer instead of running two shakes at
        // once.
        StopCoroutine("ShakeCamera");
        StartCoroutine("ShakeCamera");
    }

    IEnumerator ShakeCamera()
    {
        for (float t = 0f; t < shakeTime; t += Time.deltaTime)
        {
            transform.localPosition = restPosition + new Vector3(Random.Range(-shakeAmount, shakeAmount), Random.Range(-shakeAmount, shakeAmount), 0f);
            yield return 0;
        }
        transform.localPosition = restPosition;
    }
}
