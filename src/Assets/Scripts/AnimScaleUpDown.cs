/*
 * Pulses its object's scale around the scale captured in Awake; StartScaleChange cancels any
 * running pulse first so only one coroutine runs, and CancelScaleChange restores that scale.
 */
using System.Collections;
using UnityEngine;

public class AnimScaleUpDown : MonoBehaviour
{
    public float ScaleAmount = 0.1f;
    public float ScaleSpeed = 4f;

    private Vector3 _firstScale;
    private Coroutine _scaleCoroutine;

    void Awake()
    {
        _firstScale = transform.localScale;
    }

    public void StartScaleChange()
    {
        CancelScaleChange();
        _scaleCoroutine = StartCoroutine(ScaleUpDownIEnumerator());
    }

    public void CancelScaleChange()
    {
        if (_scaleCoroutine != null)
        {
            StopCoroutine(_scaleCoroutine);
            _scaleCoroutine = null;
        }
        transform.localScale = _firstScale;
    }

    IEnumerator ScaleUpDownIEnumerator()
    {
        float time = 0;
        while (true)
        {
            time += Time.deltaTime;
            // With the defaults the factor climbs at 0.4 per second to 1.1 at 0.25 s and is back
            // at 1 at 0.5 s.
            transform.localScale = _firstScale * (1 + Mathf.PingPong(time * ScaleSpeed * ScaleAmount, ScaleAmount));
            yield return null;
        }
    }
}
