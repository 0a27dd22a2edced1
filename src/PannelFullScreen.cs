/*
 * Once, at start, rewrites the anchors of the attached RectTransform and centres its pivot; Update
 * does nothing.
 */
using UnityEngine;

/// <summary>
/// 全屏界面
/// </summary>
public class PannelFullScreen : MonoBehaviour {

    RectTransform panelRectTransform;

	void Start () {
        panelRectTransform = GetComponent<RectTransform>();
        panelRectTransform.anchorMin = new Vector2(0,0);
        panelRectTransform.anchorMax = new Vector2(1,1);
        panelRectTransform.pivot = new Vector2(0.5f,0.5f);
    }
	
	void Update () {
	}
}
