/*
 * Revive prompt that shows the cost, reports a level failure each time it becomes visible, and on
 * click swaps its panel for the revive confirmation.
 */
using UnityEngine;

public class ReviveController : MonoBehaviour,IInputBehavior {

    TextMesh textMesh;

	// Use this for initialization
	void Start () {

        GameObject go = transform.Find("ReviveCost").gameObject;
        textMesh = go.GetComponent<TextMesh>();

        // A cost of 10 displays as "(10  )".
        textMesh.text = "("+ SceneController.instance.GetReviveCostYuanbao()+"  )";
	}

    private void OnBecameVisible()
    {
        Umeng.GA.FailLevel(ApplicationModel.currentLevel.level.ToString());
    }

    public void OnClick()
    {
        transform.parent.gameObject.SetActive(false);
        SceneController.instance.ShowTip("ReviveConfirm");
    }

}
