/*
 * Slides the shared "SelectBorder" sibling under the clicked character entry, then switches
 * character and closes the selection panel. OnClick starts the coroutine, which hides the border's
 * "SelectedBtn" child during the slide and shows it again at the end. It then calls
 * SceneController.ChangeCharacterTo, waits half a second, clears LockUIBtn and deactivates this
 * entry's parent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelectCharacter : MonoBehaviour, IInputBehavior {

    [SerializeField]
    private Character character;

	private IEnumerator moveLocalPosOverSeconds ( GameObject obj, Vector3 end, float seconds)
    {
        GameObject selectBtn = obj.transform.Find("SelectedBtn").gameObject;
        selectBtn.SetActive(false);
        float elapsedTime = 0;
        Vector3 start = obj.transform.localPosition;
        while (elapsedTime < seconds)
        {
            elapsedTime += Time.deltaTime;
            obj.transform.localPosition = Vector3.Lerp(start, end, (elapsedTime / seconds));
            yield return new WaitForEndOfFrame();
        }
        obj.transform.localPosition = new Vector3(end.x, end.y, end.z);
        selectBtn.SetActive(true);
        SceneController.instance.ChangeCharacterTo(character);
        // The half-second pause lets the selected mark show before UI input is unlocked and the
        // panel is hidden.
        yield return new WaitForSeconds(0.5f);
        SceneController.instance.LockUIBtn = false;
        gameObject.transform.parent.gameObject.SetActive(false);
    }
      

    public void OnClick()
    {
        GameObject border = transform.parent.Find("SelectBorder").gameObject;
        // Only x comes from this entry, so the border keeps its own row height and depth.
        Vector3 end = new Vector3(transform.localPosition.x, border.transform.localPosition.y, border.transform.localPosition.z);
        StartCoroutine(moveLocalPosOverSeconds(border, end, 0.2f));
    }
}
