/*
 * Shrinks the object's x and z scale toward one unit below its current scale, and can remove the
 * object after a one-second delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectScaleAnimation : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    public void LerpScale(float time)
    {
        Vector3 start = transform.localScale;

        Vector3 end = start - new Vector3(1, 0, 1);

        float duration = time;

        while (time > 0f)
        {
            time -= Time.deltaTime;

            // Because start is re-read from the current scale on every call, each call shrinks
            // relative to where the last one left off.
            transform.localScale = Vector3.Lerp(end, start, time / duration);

            break;
        }
    }

    IEnumerator DestroyObj()
    {
        yield return new WaitForSeconds(1.0f);

        Destroy(gameObject);

        StopCoroutine("DestroyObj");
    }
}
