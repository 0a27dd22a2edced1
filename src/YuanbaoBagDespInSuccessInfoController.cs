/*
 * Shows ApplicationModel.Yuanbao on a TextMesh that is drawn on the "veryForground" sorting layer
 * at order 1001 and refreshed on every physics step.
 */
using UnityEngine;
using UnityEngine.UI;

public class YuanbaoBagDespInSuccessInfoController : MonoBehaviour {

    MeshRenderer meshRenderer;
    TextMesh textMesh;
    // Use this for initialization
    void Start () {
        meshRenderer = GetComponent<MeshRenderer>();
        meshRenderer.sortingLayerName = "veryForground";
        meshRenderer.sortingOrder = 1001;
        textMesh = GetComponent<TextMesh>();
    }
	
	void FixedUpdate () {
        textMesh.text = ApplicationModel.Yuanbao.ToString();
	}
}
