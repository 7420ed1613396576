/*
 * Shakes this transform around its local position for mDuration seconds. Other code reaches it
 * through the static INSTANCE set in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public static CameraShake INSTANCE;
    public float mMagnitude = 10f;
    public float mDuration = 1.0f;

    private void Awake()
    {
        INSTANCE = this;
    }
    public void GoShake()
    {
        StartCoroutine(Shake());
    }

    IEnumerator Shake()
    {

        float elapsed = 0.0f;

        Vector3 originalCamPos = transform.localPosition;

        while (elapsed < mDuration)
        {

            elapsed += Time.deltaTime;

            float percentComplete = elapsed / mDuration;
            // The damper stays at 1 for the first 75% of the shake, then falls linearly to 0. For
            // example, at 87.5% complete the clamp gives 0.5, so the damper is 0.5.
            float damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 1.0f);

            // map value to [-1, 1]
            float x = Random.value * 2.0f - 1.0f;
            float y = Random.value * 2.0f - 1.0f;
            x *= mMagnitude * damper;
            y *= mMagnitude * damper;

            transform.localPosition = new Vector3(originalCamPos.x + x, originalCamPos.y + y, originalCamPos.z);

            yield return null;
        }

        // Restores the position captured when this coroutine began. A shake started during another
        // captures the already displaced position.
        transform.localPosition = originalCamPos;
    }


}
