/*
 * The first physics step in which its renderer is visible, gives the lamp's Rigidbody2D a single
 * rightward impulse of 100 to start it swinging.
 */
using UnityEngine;

public class LampSwing : MonoBehaviour
{
    bool isForceAdded = false;
    Renderer renderer;
    // Start is called before the first frame update
    void Start()
    {
        renderer = GetComponent<Renderer>();
    }

    private void FixedUpdate() {
        // The flag means the impulse is applied only once, even if the lamp leaves and re-enters
        // view.
        if(!isForceAdded && renderer.isVisible)
        {
            Debug.Log("add Force");            
            Rigidbody2D rigidbody = GetComponent<Rigidbody2D>();
            rigidbody.AddForce(new Vector2(100,0), ForceMode2D.Impulse);
            isForceAdded = true;
        }
    }
}
