/*
 * Pays the revive cost from the Yuanbao balance and revives the player, or shakes the balance icon
 * when funds fall short.
 */
using UnityEngine;

public class ReviveConfirmBoxConsumeYuanbaoBtnController : MonoBehaviour,IInputBehavior {

    [SerializeField]
    GameObject yuanbaoDesp;


    public void OnClick()
    {
        // A balance equal to the cost is enough: 5 with a cost of 5 leaves 0.
        if(ApplicationModel.Yuanbao >= SceneController.instance.GetReviveCostYuanbao())
        {
            ApplicationModel.Yuanbao -= SceneController.instance.GetReviveCostYuanbao();
            //复活角色
            SceneController.instance.LockUIBtn = false;
            SceneController.instance.Revive();
        }
        else
        {
            yuanbaoDesp.GetComponent<YuanbaoIconInRevieController>().Shake();
        }
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
