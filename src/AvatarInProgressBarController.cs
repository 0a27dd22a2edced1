/*
 * Shows the current character's avatar on a UI Image, chosen at Start from
 * ApplicationModel.currentCharacter and replaced on each SceneController.OnCharacterChange event
 * until the object is destroyed. The override sprite is set, so the Image's own sprite field is
 * left untouched. After each swap, the Image is resized to the new sprite's native size.
 */
using UnityEngine;
using UnityEngine.UI;

public class AvatarInProgressBarController : MonoBehaviour {

    private Sprite avatarBoy;
    private Sprite avatarGirl;
    private Image img;
    private void Awake()
    {
        img = GetComponent<Image> ();
        avatarGirl = Resources.Load<Sprite>("Images/Player/Girl/avatar_girl");
        avatarBoy = Resources.Load<Sprite>("Images/Player/Boy/avatar_boy");
    }


	// Use this for initialization
	void Start () {
        Debug.LogWarning("hahahahah");
        SceneController.OnCharacterChange += changingCharacter;
        switch (ApplicationModel.currentCharacter)
        {
            case "Boy":
                img.overrideSprite = avatarBoy;
                img.SetNativeSize ();
                break;
            case "Girl":
                img.overrideSprite = avatarGirl;
                img.SetNativeSize ();
                break;
        }
	}


    private void changingCharacter(string to)
    {
        switch (to)
        {
            case "Boy":
                img.overrideSprite = avatarBoy;
                img.SetNativeSize();
                break;
            case "Girl":
                img.overrideSprite = avatarGirl;
                img.SetNativeSize();
                break;
        }
    }

    /// <summary>
    /// Unsubscribing stops the static event from calling back into a destroyed Image.
    /// </summary>
    private void OnDestroy()
    {
        SceneController.OnCharacterChange -= changingCharacter;
    }
}
