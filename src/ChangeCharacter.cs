using UnityEngine;

public class ChangeCharacter : MonoBehaviour, IInputBehavior {

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Shows the character select box and hides this button.
    /// </summary>
    public void OnClick()
    {
        SceneController.instance.DesplayCharacterSelectBox ();
        gameObject.SetActive(false);
    }
}
