/*
 * Shows the live step count, visible only during play. Start caches the text and base scale,
 * subscribes to OnGameStart and deactivates the object. The step, game-over and success events are
 * bound only while it is enabled, so a hidden display ignores step changes. Each change sets the
 * number and runs a short scale pulse.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class StepDespController : MonoBehaviour {

	private Text text;
    private Vector3 originScale;
    private RectTransform rectTransform;

    private float changingTime = .350f;
    private float changingFactor = 0.3f;
    // Use this for initialization
    void Start () {
		text = GetComponent<Text> ();
        rectTransform = GetComponent<RectTransform>();
        originScale = rectTransform.localScale;
        SceneController.OnGameStart += showSelf;
        // Deactivating fires OnDisable, which removes the subscriptions OnEnable made before Start
        // ran.
        gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        SceneController.OnStepChange += ChangeStepDesp;
        SceneController.OnGameOver += hideSelf;
        SceneController.OnGameSucess += hideSelf;
    }

    private void hideSelf()
    {
        gameObject.SetActive(false);
    }
    private void showSelf()
    {
        gameObject.SetActive(true);
    }

    private void OnDisable()
    {
        SceneController.OnStepChange -= ChangeStepDesp;
        SceneController.OnGameOver -= hideSelf;
        SceneController.OnGameSucess -= hideSelf;
    }

    void ChangeStepDesp (int to) {
        StartCoroutine(changingAnimtion());
        text.text = to+"";

	}
    void OnDestroy()
    {
        // The OnGameStart subscription has to survive disabling, so it is removed only here.
        SceneController.OnGameStart -= showSelf;
    }

    private IEnumerator  changingAnimtion()
    {
        float eslapedTime = 0;
        while (eslapedTime < changingTime)
        {
            eslapedTime += Time.deltaTime;
            // The pulse peaks at 1.3 times the original scale at 0.175 s and returns to it at 0.35
            // s.
            rectTransform.localScale = originScale * (1+changingFactor * Mathf.Sin( Mathf.PI * eslapedTime / changingTime));
            yield return null;
        }
        rectTransform.localScale = originScale;
    }
}
