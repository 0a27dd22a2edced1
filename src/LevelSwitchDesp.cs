/*
 * Puts a text mesh on a named sorting layer, drawn in front, and refreshes its text with the
 * current level and global best time each time it becomes visible.
 */
using UnityEngine;

public class LevelSwitchDesp : MonoBehaviour {

    TextMesh textMash;
    MeshRenderer meshRenderer;
    // Use this for initialization
    void Start () {
        meshRenderer = GetComponent<MeshRenderer>();
        meshRenderer.sortingLayerName = "veryForground";
        meshRenderer.sortingOrder = 1001;
        textMash = GetComponent<TextMesh>();
    }

    void OnBecameVisible() {
        // The text is rebuilt on every visibility change, so it shows whatever the current level
        // is at that moment.
        textMash.text = "第" + ApplicationModel.currentLevel.Desc() + "关" + "\n" + "全网最好成绩为: " + ApplicationModel.currentLevel.BestTimeGlobal + "秒" + "\n" + "由xxxxx 在 xxx 设备上创造";
    }
}
