using System.Collections;
using UnityEngine;

/// <summary>
/// The ingot icon in the revive box; Shake swings it left and right when the yuanbao are too few.
/// </summary>
public class YuanbaoIconInRevieController : MonoBehaviour
{
    float shakeTime = 0.5f;//抖动持续时间
    float shakeFactor = 0.3f;//抖动幅度
    float shakePeriod = 3;//抖动周期数

    IEnumerator shake()
    {
        Vector3 originPos = transform.localPosition;
        float eslapedTime = 0.0f;
        while (eslapedTime < shakeTime)
        {
            eslapedTime += Time.deltaTime;
            transform.localPosition = originPos + Vector3.right * shakeFactor * Mathf.Sin(Mathf.PI * shakePeriod * 2.0f * eslapedTime / shakeTime);
            yield return null;
        }
        transform.localPosition = originPos;
    }

    public void Shake()
    {
        StartCoroutine(shake());
    }
}
