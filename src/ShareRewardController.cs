/*
 * Shows a floating reward message after a successful share. Start caches its components and draws
 * the text on "veryForground" at order 3100. It then subscribes to SceneController.OnShareDone and
 * hides itself, so it waits inactive for the event. On Success the handler reactivates it and runs
 * a coroutine that grants Yuanbao, calls ApplicationModel.StorePrefs, plays a sound, pulses the
 * scale for two seconds and hides again.
 */
using System.Collections;
using System.Collections.Generic;
using cn.sharesdk.unity3d;
using UnityEngine;

public class ShareRewardController : MonoBehaviour {

	private MeshRenderer meshRenderer;
	private TextMesh textMesh;
	private AudioSource audioSource;

    private float playtime = 2f;

    private float startScale = 0.8f;
    private float endScale = 1.4f;

    // Use this for initialization
    void Start () {
        audioSource = GetComponent<AudioSource>();
		meshRenderer = GetComponentInChildren<MeshRenderer> ();
		meshRenderer.sortingLayerName = "veryForground";
		meshRenderer.sortingOrder = 3100;
		textMesh = GetComponentInChildren<TextMesh> ();
        SceneController.OnShareDone += showAwardOnShareDone;
        transform.localScale = Vector3.one * startScale;
        gameObject.SetActive(false);
	}

    private IEnumerator doRewardAndPlayingAnimation()
    {
		
		// Random.Range with int bounds excludes the upper bound, so the reward is 1 or 2.
		int yuanbao = Random.Range(1,3);
		ApplicationModel.Yuanbao += yuanbao;
		ApplicationModel.StorePrefs ();
		textMesh.text = "恭喜您捡到"+yuanbao+"个元宝\n(￣３￣)a";
        float eslapedTime = 0;
        audioSource.Play();
        while (eslapedTime < playtime)
        {
            eslapedTime += Time.deltaTime;
            // The sine argument runs from 0 to 1 radian, so the scale grows from 0.8 to about
            // 0.8+0.6*0.84≈1.30 by the end, then snaps back to 0.8 below.
            transform.localScale = Vector3.one * (startScale + (endScale - startScale) * Mathf.Sin(eslapedTime / playtime));
            yield return null;
        }
        transform.localScale = Vector3.one * startScale;
        audioSource.Pause();
        gameObject.SetActive(false);
    }
    private void showAwardOnShareDone(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (state == ResponseState.Success)
        {
            gameObject.SetActive(true);
            StartCoroutine(doRewardAndPlayingAnimation());
        }
        else {
            Debug.Log("share :" + state + "|" + type + "|result");
        }
    }

    private void OnDestroy()
    {
        // OnShareDone is static, so without this it would keep calling into a destroyed object.
        SceneController.OnShareDone -= showAwardOnShareDone;
    }
}
