/*
 * Adds a click sound to this object's Button when it wakes, chosen by tag. A button tagged
 * Level_Btn_Forbid logs a line and plays the forbid sound, while Level_Btn_Normal and any other
 * tag play the normal click sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnSoundController : MonoBehaviour {


	// Use this for initialization
    void Awake () {
        
        if (gameObject.CompareTag("Level_Btn_Normal"))
            GetComponent<Button>().onClick.AddListener(()=>WidgetSoundController.instance.playBtnClick());
        else if (gameObject.CompareTag("Level_Btn_Forbid"))
            GetComponent<Button>().onClick.AddListener(() => {
                                                            Debug.Log(" btn forbd was collected");
                                                            WidgetSoundController.instance.playBtnForbid();
                                                                });
        else
            GetComponent<Button>().onClick.AddListener(()=>WidgetSoundController.instance.playBtnClick());
       
    }
}
