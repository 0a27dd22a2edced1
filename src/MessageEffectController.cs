/*
 * Plays a pop-up effect whenever the object is enabled. OnEnable starts the splash coroutine,
 * which eases the object up from one unit below its resting position while it shrinks back to its
 * base scale. After a further second the coroutine hides the object. Start hides the object too,
 * so it stays invisible until something activates it, and each activation replays the effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MessageEffectController : MonoBehaviour {

    [SerializeField]
    Vector3 originScale = new Vector3(1, 1, 1);
    [SerializeField]
    float splashTime = .4f;
    [SerializeField]
    Vector3 originPos = new Vector3(3, 2.7f, 10);
    float Scalefactor = 1.5f;

    Vector3 driftStart = new Vector3(0, -1, 0);

    void Start () {
        gameObject.SetActive(false);
	}

    IEnumerator wave() {
        while (true) {
            gameObject.SetActive(!this.gameObject.activeSelf);
            yield return new WaitForSeconds(2f);
        }
    }

    IEnumerator splash() {
        var eslapedTime = 0f;
        var startPos = originPos + driftStart; 
        transform.localPosition = startPos;
        var startScale = originScale * Scalefactor;
        while (eslapedTime < splashTime) {
            eslapedTime += Time.deltaTime;
            // delta rises from 0 to 1 along a quarter sine, quickly at first and then slowly;
            // halfway through it is sin(π/4) ≈ 0.71.
            var delta = Mathf.Sin(0.5f * Mathf.PI * (eslapedTime / splashTime));
            transform.localPosition = startPos - delta * driftStart;
            // With the default values, each axis starts at 1 + 1.5 = 2.5 and falls to 1 as delta
            // reaches 1.
            transform.localScale = originScale + Vector3.one * Scalefactor * (1 - delta);
            yield return null;
        }
        // Snaps to the exact end values, because the last frame's elapsed time rarely lands
        // exactly on splashTime.
        transform.localPosition = originPos;
        transform.localScale = originScale;
        Debug.LogWarning("localPos :" + transform.localPosition);
        Debug.LogWarning("localScale :" + transform.localScale);
        yield return new WaitForSeconds(1);
        gameObject.SetActive(false);
    }

    IEnumerator newSplash() {
        var eslapedTime = 0f;
        while (eslapedTime < splashTime) {
            eslapedTime += Time.deltaTime;
            transform.localPosition = originPos + Vector3.right * Mathf.Sin((Mathf.PI) * eslapedTime / splashTime);
            yield return null;
        }
        Debug.LogWarning("will set active false");
    }

    void OnEnable() {
        Debug.LogWarning("originPos :" + originPos +" originScale :" + originScale + "" + Random.Range(0,1f));
        Debug.LogWarning("in onEnable");
        StartCoroutine(splash());
    }
}
