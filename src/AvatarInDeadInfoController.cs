/*
 * Shows a crying sprite for the current character on this object's SpriteRenderer. It is picked at
 * Start from ApplicationModel.currentCharacter and swapped whenever the static
 * SceneController.OnCharacterChange event fires, until OnDestroy unsubscribes.
 */
using UnityEngine;

public class AvatarInDeadInfoController : MonoBehaviour {

    private SpriteRenderer render;
    private Sprite boyCry;
    private Sprite girlCry;

    /// <summary>
    /// Sprites load in Awake so they exist before Start or any change event assigns them.
    /// </summary>
    private void Awake() {
        render = GetComponent<SpriteRenderer> ();
        girlCry = Resources.Load<Sprite> ("Images/Player/Girl/cry_girl");
        boyCry = Resources.Load<Sprite> ("Images/Player/Boy/cry_boy");
    }

	// Use this for initialization
	void Start () {
        SceneController.OnCharacterChange += changingCharacter;
        switch (ApplicationModel.currentCharacter)
        {
            case "Boy":
                render.sprite = boyCry;
                break;
            case "Girl":
                render.sprite = girlCry;
                break;
        }
	}

    private void changingCharacter(string to)
    {
        // Names other than "Boy" or "Girl" leave the current sprite as it is.
        switch (to)
        {
            case "Boy":
                render.sprite = boyCry;
                break;
            case "Girl":
                render.sprite = girlCry;
                break;
        }
    }
    private void OnDestroy()
    {
        SceneController.OnCharacterChange -= changingCharacter;
    }
}
