using UnityEngine;

public class RevieCostController : MonoBehaviour {

    MeshRenderer meshRenderer;

	// Use this for initialization
	void Start () {
        meshRenderer = GetComponent<MeshRenderer>();

        // A high sorting order on this layer draws the cost text above the sprites of the dialog.
        meshRenderer.sortingLayerName = "veryForground";
        meshRenderer.sortingOrder = 1001;

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
