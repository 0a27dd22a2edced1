using UnityEngine;

public class DeadInfoText : MonoBehaviour {


    MeshRenderer meshRenderer;
    TextMesh textMesh;
	// Use this for initialization
	void Start () {
        meshRenderer = GetComponent<MeshRenderer>();
        meshRenderer.sortingLayerName = "veryForground"; ;
		meshRenderer.sortingOrder = 1001;
        textMesh = GetComponent<TextMesh>();
	}
	
	/// <summary>
	/// money is read but not shown.
	/// </summary>
	void FixedUpdate () {
        int step = SceneController.instance.GetStep();
        int bestStep = SceneController.instance.level.BestStep;
        int money = SceneController.instance.GetYuanbao();
        textMesh.text = "步数: " + step + "\n最佳: " + bestStep ;
	}
}
