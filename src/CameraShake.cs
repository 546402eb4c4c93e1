using UnityEngine;

/// <summary>
/// Shakes the camera by up to shakeAmount around the position it had when enabled, for
/// shakeDuration seconds.
/// </summary>
public class CameraShake : MonoBehaviour {

    public static float shakeAmount;
    public static float shakeDuration;

    Vector3 originalPos;

    void OnEnable()
    {
        originalPos = transform.position;
    }

    /// <summary>
    /// Puts the camera back, so a shake cut short does not stay in the position kept next time.
    /// </summary>
    void OnDisable()
    {
        transform.position = originalPos;
    }

    void Update()
    {
        if (shakeDuration > 0)
        {
            transform.position = originalPos + Random.insideUnitSphere * shakeAmount;
            shakeDuration -= Time.deltaTime;
        }
        else
        {
            shakeDuration = 0f;
            transform.position = originalPos;
        }
    }
}
