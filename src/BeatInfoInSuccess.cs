/*
 * When the text becomes visible, it shows the share of players beaten, on a high sorting order so
 * it draws above other sprites.
 */
using UnityEngine;

public class BeatInfoInSuccess : MonoBehaviour {

    private MeshRenderer meshRenderer;
    private TextMesh textMesh;

    // Use this for initialization
    void Start () {
        meshRenderer = GetComponent<MeshRenderer>();
        meshRenderer.sortingLayerName = "veryForground";
        meshRenderer.sortingOrder = 1001;
        textMesh = GetComponent<TextMesh>();
    }

    private void OnBecameVisible()
    {
        
        float beat = SceneController.instance.GetBeat();
        // GetBeat is scaled as a fraction, so 0.4567 becomes 45.67, because the F format gives two
        // decimals.
        string beatResult = string.Format("{0:F}", beat*100);
		textMesh.text = "您打败了<color=#ff7171>"+beatResult+"%</color>的小主";
    }

    void FixedUpdate () {
		
	}
}
