/*
 * As a coroutine, sets this object's x to a random value between -magnitude and magnitude on each
 * frame for duration seconds, then puts back the position it had at the start.
 */
using UnityEngine;

public class ToShake : MonoBehaviour
{
    public System.Collections.IEnumerator Shake(float duration, float magnitude)
    {
        Vector3 originalPosition = transform.position;

        float elapsed = 0.0f;

        while(elapsed < duration)
        {
            float x = Random.Range(-1f, 1f) * magnitude;

            transform.position = new Vector3(x, transform.position.y, transform.position.z);

            elapsed += Time.deltaTime;

            yield return 0;
        }
        transform.position = originalPosition;
    }
}
