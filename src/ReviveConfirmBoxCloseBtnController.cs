using UnityEngine;

public class ReviveConfirmBoxCloseBtnController : MonoBehaviour,IInputBehavior {

    public void OnClick()
    {
        // Closes the dialog root three levels up, then falls back to the death info screen.
        transform.parent.parent.parent.gameObject.SetActive(false);
        SceneController.instance.ShowTip("DeadInfo");
    }

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
