/*
 * Shows the current step count and the level's best step count on two lines of a TextMesh on the
 * veryForground layer, rewritten on every physics step.
 */
using UnityEngine;

public class DeadInfoText : MonoBehaviour {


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
        int step = SceneController.instance.GetStep();
        int bestStep = SceneController.instance.level.BestStep;
        textMesh.text = "步数: " + step + "\n最佳: " + bestStep ;
	}
}
