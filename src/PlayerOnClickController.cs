/*
 * Before play starts, clicking the player opens character selection and hides its ClickToChange
 * child.
 */
using UnityEngine;

public class PlayerOnClickController : MonoBehaviour,IInputBehavior
{
    public void OnClick()
    {
        if (!SceneController.instance.isPlaying)
        {            
            SceneController.instance.DesplayCharacterSelectBox();
            transform.Find("ClickToChange").gameObject.SetActive(false);
        }
    }
}
