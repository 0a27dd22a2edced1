/*
 * Counts up the run's Tongqian on the results panel and adds them to the stored total. Start
 * registers the static instance that SuccessInfoStageController calls, draws the text on top and
 * caches the TextMesh. ShowTongqian reads the run's count from SceneController and starts a
 * coroutine that adds one coin every 0.2 s. Each coin raises ApplicationModel.Tongqian, so the bag
 * display pops once per coin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TongqianInSucessInfoDespController : MonoBehaviour {
    public static TongqianInSucessInfoDespController instance;

    private MeshRenderer meshRenderer;
    private TextMesh textMesh;

    private float animation_time = 1f;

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

    private IEnumerator ScaleSin()
    {
        float eslapedTime = 0;
        Vector3 originScale = transform.localScale;
        float scale_base = transform.localScale.x;
        while (eslapedTime < animation_time )
        {
            eslapedTime += Time.deltaTime;
            transform.localScale = originScale + Vector3.one * scale_base * 0.2f * (Mathf.Sin(Mathf.PI * (eslapedTime / animation_time)));
            yield return null;
        }
        transform.localScale = originScale;
    }

    private IEnumerator _ShowTongqian( int tongqianCtn)
    {
        int _tongqian = 0;
        // A count of 5 adds 5 to the stored total over about one second; zero or a negative count
        // adds nothing and only the final line writes "+0".
        while (_tongqian < tongqianCtn)
        {
            _tongqian += 1;
            textMesh.text = "铜钱: +" + _tongqian + "";
            ApplicationModel.Tongqian += 1;
            yield return new WaitForSeconds(0.2f);
        }
        textMesh.text = "铜钱: +" + _tongqian + "";
    }

    public void ShowTongqian()
    {
        int _tongqian = SceneController.instance.GetTongqian();
        StartCoroutine( _ShowTongqian(_tongqian));
    }
}
