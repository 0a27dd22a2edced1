using UnityEngine;

/// <summary>
/// One per scene: on a press, finds the colliders under the pointer and hands the click to their
/// IBtnBehavior (click effect) and IInputBehavior (action).
/// </summary>
public class InputController : MonoBehaviour
{
    void Update()
    {
        if (!Input.GetMouseButtonDown(0))
        {
            return;
        }
        Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        foreach (RaycastHit2D hit in Physics2D.RaycastAll(point, Vector2.zero, 0f))
        {
            IBtnBehavior effect = hit.transform.GetComponent<IBtnBehavior>();
            if (effect != null)
            {
                effect.OnClickEffect();
            }
            IInputBehavior input = hit.transform.GetComponent<IInputBehavior>();
            if (input != null)
            {
                input.OnClick();
            }
        }
    }
}
