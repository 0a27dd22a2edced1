/*
 * Shows the stored Tongqian total as a TextMesh drawn on top and pops it whenever the total
 * changes. FixedUpdate compares ApplicationModel.Tongqian with the last shown value. On a change
 * it starts ChangeValueTo, which enlarges the text 1.2 times, updates it, plays the coin sound and
 * restores the scale after 0.1 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TongqianBagDespInSuccessInfoController : MonoBehaviour {

	private MeshRenderer meshRenderer;
	private TextMesh textMesh;
    private Vector3 originTextScale;
    private int current;
	// Use this for initialization
	void Start () {
		meshRenderer = GetComponent<MeshRenderer> ();
		meshRenderer.sortingLayerName = "veryForground";
		meshRenderer.sortingOrder = 1001;
		textMesh = GetComponent<TextMesh> ();
        current = ApplicationModel.Tongqian;
        textMesh.text = current+"";
        originTextScale = transform.localScale;
    }

    private IEnumerator ChangeValueTo(int value)
    {
        transform.localScale = originTextScale * 1.2f;
        textMesh.text = value + "";
        WidgetSoundController.instance.playMoneyCollection();
        // current is updated before the wait, so the next FixedUpdate does not start a second pop
        // for the same value.
        current = value;
        yield return new WaitForSeconds(0.1f);
        transform.localScale = originTextScale;
    }

	void FixedUpdate () {
        int _current = ApplicationModel.Tongqian;
        if (_current != current)
        {
            StartCoroutine(ChangeValueTo(_current));
        }
	}
}
