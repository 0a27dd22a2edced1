/*
 * Animates a currency reward on a TextMesh. ShowYuanbao asks SceneController for the reward size
 * and starts a coroutine that counts up one unit every 0.2 seconds. Each unit is added to
 * ApplicationModel.Yuanbao as it is shown, so the stored total grows with the animation. The
 * static instance is the first one to run Start.
 */
using System.Collections;
using UnityEngine;

public class YuanbaoInSuccessDespController : MonoBehaviour {

    MeshRenderer meshRenderer;
    TextMesh textMesh;

    public static YuanbaoInSuccessDespController instance;


    float animation_time = 1f;
    // Use this for initialization
    void Start () {
        if (instance == null)
        {
            instance = this;
        }

        meshRenderer = GetComponent<MeshRenderer>();
        meshRenderer.sortingLayerName = "veryForground";
        meshRenderer.sortingOrder = 1001;
        textMesh = GetComponent<TextMesh>();
    }
	
    /// <summary>
    /// Pulses every axis by up to 20% of the x scale along half a sine wave, then restores the
    /// starting scale; with animation_time 1, the bump reaches its peak of 0.2 × base at 0.5 s.
    /// </summary>
    IEnumerator ScaleSin()
    {
        float eslapedTime = 0f;
        Vector3 originScale = transform.localScale;
        float scale_base = transform.localScale.x;
        while (eslapedTime < animation_time)
        {
            eslapedTime += Time.deltaTime;
            transform.localScale = originScale + Vector3.one * scale_base * 0.2f * Mathf.Sin(Mathf.PI * eslapedTime / animation_time);
            yield return null;
        }
        transform.localScale = originScale;
    }

    /// <summary>
    /// For a reward of 3, the label reads +1, +2, +3 over about 0.6 s and the total rises by 3. For
    /// zero or less, the loop is skipped and the last line shows +0.
    /// </summary>
    IEnumerator _ShowYuanbao(int yuanbaoCnt)
    {
        int _yuanbao = 0;
        while (_yuanbao < yuanbaoCnt)
        {
            _yuanbao += 1;
            textMesh.text = "元宝: +" + _yuanbao;
            ApplicationModel.Yuanbao += 1;
            yield return new WaitForSeconds(0.2f);
        }

        textMesh.text = "元宝: +" + _yuanbao;
    }

	public void ShowYuanbao()
    {
        int animaCnt = SceneController.instance.GetYuanbaoReward();
        StartCoroutine(_ShowYuanbao(animaCnt));
    }
}
