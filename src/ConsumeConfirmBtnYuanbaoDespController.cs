/*
 * Shows the scene's current revive cost as text on the veryForground layer at order 2010. It
 * rereads the cost on every physics step, so changes show without an event.
 */
using UnityEngine;

public class ConsumeConfirmBtnYuanbaoDespController : MonoBehaviour {

    MeshRenderer meshRenderer;
    TextMesh textMesh;
	// Use this for initialization
	void Start () {
        meshRenderer = GetComponent<MeshRenderer>();
        meshRenderer.sortingLayerName = "veryForground";
		meshRenderer.sortingOrder = 2010;
        textMesh = GetComponent<TextMesh>();
	}

	void FixedUpdate () {
        int cost = SceneController.instance.GetReviveCostYuanbao();
        textMesh.text = cost.ToString();
	}
}
