using UnityEngine;

public class ClickToStart : MonoBehaviour, IInputBehavior {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /**
     * the start button
     * 
     */
    public void OnClick()
    {
        // The parent object must have an IEnterStageBehaviour component.
        GameObject parent = this.transform.parent.gameObject;
        parent.GetComponent<IEnterStageBehaviour>().ExitStage();
    }
}
