/*
 * Gives buttons click feedback. OnClickEffect plays the click sound through WidgetSoundController,
 * then runs a coroutine that swells the scale along half a sine wave and returns it to the size
 * captured in Start.
 */
using System.Collections;
using UnityEngine;

public interface IBtnBehavior
{
    void OnClickEffect();
    void OnClickEffect(float duration, float maxScaleFactor);
}

public class BtnClickToScale: MonoBehaviour, IBtnBehavior
{
    Vector3 originScale;

    float scaleTime = 0.2f;

    float maxScaleFactor = 0.2f;



    // Use this for initialization
    void Start () {
        originScale = transform.localScale;
	}

    /// <summary>
    /// With the default values, the scale peaks at 1.2× near 0.1 s and ends exactly at originScale.
    /// </summary>
    IEnumerator scale()
    {
        WidgetSoundController.instance.playBtnClick();
        float eslapedTime = 0f;
        while (eslapedTime < scaleTime)
        {
            eslapedTime += Time.deltaTime;
            transform.localScale = originScale * (1 + maxScaleFactor * Mathf.Sin(Mathf.PI* eslapedTime / scaleTime));
            yield return null;
        }
        transform.localScale = originScale;
    }

    public void OnClickEffect()
    {
        Debug.Log("show Btn On Click Effect");
        StartCoroutine(scale());
    }


    /// <summary>
    /// Stores its arguments in the fields, so later parameterless calls reuse this duration and
    /// factor.
    /// </summary>
    public void OnClickEffect(float duration, float maxScaleFactor)
    {
        scaleTime = duration;
        this.maxScaleFactor = maxScaleFactor;
        StartCoroutine(scale());
    }

}
