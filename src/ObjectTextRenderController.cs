using UnityEngine;

public class ObjectTextRenderController : MonoBehaviour
{
    MeshRenderer meshRenderer;
    TextMesh textMesh;
    // Start is called before the first frame update
    void Start()
    {
        meshRenderer = this.GetComponent<MeshRenderer>();
        meshRenderer.sortingLayerName="veryForground";
        // Order 3003 on the veryForground layer draws this text above the revive box text at 2010.
        meshRenderer.sortingOrder=3003;

    }
}
