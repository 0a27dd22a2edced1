/*
 * Watches ApplicationModel.Yuanbao on each fixed update. Whenever the value differs from the one
 * last shown, it displays the new number with a 20% scale bump for 0.1 s and a money sound.
 * current starts at the value read in Start, so only later changes animate.
 */
using System.Collections;
using UnityEngine;

public class YunbaoBagDespInSuccessInfoController : MonoBehaviour {

    MeshRenderer meshRenderer;
    TextMesh textMesh;
    int current;
    Vector3 originTextScale;
    // Use this for initialization
    void Start()
    {
        meshRenderer = GetComponent<MeshRenderer>();
        meshRenderer.sortingLayerName = "veryForground";
        meshRenderer.sortingOrder = 1001;
        textMesh = GetComponent<TextMesh>();
        originTextScale = transform.localScale;
        current = ApplicationModel.Yuanbao;
    }

    /// <summary>
    /// current is updated before the wait, so the next fixed update doesn't start another coroutine
    /// for the same value.
    /// </summary>
    IEnumerator ChangeValueTo(int value)
    {
        transform.localScale = originTextScale * 1.2f;
        textMesh.text = value.ToString();
        current = value;
        WidgetSoundController.instance.playMoneyCollection();
        yield return new WaitForSeconds(0.1f);
        transform.localScale = originTextScale;
    }

    void FixedUpdate()
    {
        int newValueTo = ApplicationModel.Yuanbao;
        if (newValueTo != current)
        {
            StartCoroutine(ChangeValueTo(newValueTo));
        }
    }
}
