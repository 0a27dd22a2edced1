using UnityEngine;

/// <summary>
/// A place a dragged brick copy can be dropped on: reports itself to Drag2d while a "clone" is
/// inside its trigger.
/// </summary>
public class DragSlotController : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("clone"))
        {
            Drag2d.instance.SetAimed(gameObject);
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("clone"))
        {
            Drag2d.instance.SetDetachAimed(gameObject);
        }
    }
}
