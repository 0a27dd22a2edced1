/*
 * Shows SceneController's currency count in a TextMesh at order 2010 on "veryForground", which is
 * above the 1001 used by the success-screen counters, and refreshes it on every fixed update.
 */
using UnityEngine;

public class YuanbaoTextDspInReviveBoxController : MonoBehaviour {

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
        textMesh.text = SceneController.instance.GetYuanbao().ToString();
    }
}
