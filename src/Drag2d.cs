/*
 * Lets the player drag bricks. A press or touch on an object tagged "brick" spawns a copy tagged
 * "clone" with a dynamic Rigidbody2D that can't rotate. A SpringJoint2D on the "Drag2d" object
 * then pulls the copy toward the pointer. Slots report themselves through SetAimed and
 * SetDetachAimed. On release, the copy snaps to the aimed slot and loses its body, or it falls if
 * no slot is aimed. isDragging blocks new pickups until the release.
 */
using UnityEngine;
using UnityEngine.UI;

public class Drag2d : MonoBehaviour {

    private Vector3 inputPosition;
    private SpringJoint2D dragger;
    private bool isDragging;

    /// <summary>
    /// Reassigned in every Awake, so the last instance to wake is the one that callers reach.
    /// </summary>
    public static Drag2d instance;

    /// <summary>
    /// The slot currently under the dragged copy; it is set and cleared only from outside this
    /// class.
    /// </summary>
    private GameObject aimed;

    private GameObject currentObj;
    private Vector3 oldScaleOfCurrentObj;


    private void Awake()
    {
        instance = this;
    }


    public bool isDraggingNow()
    {
        return isDragging;
    }

    /// <summary>
    /// Clears aimed only if the caller is the object recorded there, so a slot that is left after
    /// another slot took over can't erase the newer one; returns whether it cleared.
    /// </summary>
    public bool SetDetachAimed(GameObject gameObject)
    {
        if (aimed == gameObject) {
            aimed = null;
            return true;
        }
        return false;
    }

    public void SetAimed(GameObject gameObject)
    {
        aimed = gameObject;
    }
    // Use this for initialization
    void Start () {
        // Needs a scene object named "Drag2d" with a SpringJoint2D. Moving that object's transform
        // is what pulls the copy.
        dragger = GameObject.Find("Drag2d").GetComponent<SpringJoint2D>();
    }
	
	// Update is called once per frame
	void Update () {

        // Computed once per frame and reused below by both the mouse move step and the touch move
        // step.
        inputPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        //form for mouse
        if (Input.GetMouseButtonDown(0)&&!isDragging) {

            Vector2 mPosition = new Vector2(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y);



            // A zero-length ray returns every collider that overlaps the point, not only the top
            // one.
            RaycastHit2D[] hits = Physics2D.RaycastAll(mPosition, Vector2.zero, 0f);

            //if hit something
            if (hits.Length!=0 )
            {
                // Only the first brick under the point is cloned; currentObj and the joint go to
                // its copy.
                foreach(var hit in hits)
                {
                    if(hit.transform.gameObject.CompareTag("brick"))
                    {
                        Debug.Log(hit.transform.gameObject.tag);
                        Debug.Log(hit.transform.GetComponent<Rigidbody2D>());

                        // The original brick stays where it is and only the copy moves; the new
                        // tag keeps the copy from being picked up again as a brick.
                        GameObject thisClone = Instantiate(hit.transform.gameObject, hit.transform.position, Quaternion.identity);
                        thisClone.tag = "clone";
                        Rigidbody2D cloneRigidbody2D = thisClone.AddComponent<Rigidbody2D>();
                        cloneRigidbody2D.bodyType = RigidbodyType2D.Dynamic;
                        cloneRigidbody2D.simulated = true;
                        cloneRigidbody2D.mass = 1f;
                        cloneRigidbody2D.gravityScale = 1f;
                        cloneRigidbody2D.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                        cloneRigidbody2D.sleepMode = RigidbodySleepMode2D.NeverSleep;
                        cloneRigidbody2D.angularDrag = 1f;
                        thisClone.GetComponent<Rigidbody2D>().freezeRotation = true;

                        currentObj = thisClone;
                        oldScaleOfCurrentObj = thisClone.transform.localScale;
                        // The anchor is the pointer position in the copy's local space, so the
                        // spring pulls from the point that was grabbed rather than from the
                        // centre.
                        dragger.connectedAnchor = thisClone.transform.InverseTransformPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
                        dragger.connectedBody = thisClone.transform.GetComponent<Rigidbody2D>();
                        dragger.enabled = true;

                        isDragging = true;
                        break;
                    }
                }
            }

            
        }

        //form for iphone

        if (Input.touchCount > 0 && !isDragging)
        {
            // Mirrors the mouse branch for the first touch. It runs in any touch phase while
            // nothing is being dragged, so a held finger that missed a brick is tested again each
            // frame.
            Vector2 mPosition = new Vector2(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).x, Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position).y);



            RaycastHit2D[] hits = Physics2D.RaycastAll(mPosition, Vector2.zero, 0f);

            //if hit something
            if (hits.Length != 0)
            {
                foreach (var hit in hits)
                {
                    if (hit.transform.gameObject.CompareTag("brick"))
                    {
                        Debug.Log(hit.transform.gameObject.tag);
                        Debug.Log(hit.transform.GetComponent<Rigidbody2D>());

                        GameObject thisClone = Instantiate(hit.transform.gameObject, hit.transform.position, Quaternion.identity);
                        thisClone.tag = "clone";
                        Rigidbody2D cloneRigidbody2D = thisClone.AddComponent<Rigidbody2D>();
                        cloneRigidbody2D.bodyType = RigidbodyType2D.Dynamic;
                        cloneRigidbody2D.simulated = true;
                        cloneRigidbody2D.mass = 1f;
                        cloneRigidbody2D.gravityScale = 1f;
                        cloneRigidbody2D.collisionDetectionMode = CollisionDetectionMode2D.Discrete;
                        cloneRigidbody2D.sleepMode = RigidbodySleepMode2D.NeverSleep;
                        cloneRigidbody2D.angularDrag = 1f;
                        thisClone.GetComponent<Rigidbody2D>().freezeRotation = true;

                        currentObj = thisClone;
                        oldScaleOfCurrentObj = thisClone.transform.localScale;
                        dragger.connectedAnchor = thisClone.transform.InverseTransformPoint(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position));
                        dragger.connectedBody = thisClone.transform.GetComponent<Rigidbody2D>();
                        dragger.enabled = true;

                        isDragging = true;
                        break;
                    }
                }
            }

        }

        //drag form mouse on any platform
        if (Input.GetMouseButton(0) && isDragging)
        {
            // Moving the joint's transform drags the copy by spring force for each frame the
            // button is held.
            dragger.transform.position = inputPosition;
        }

        //drag from iphone
        if (Input.touchCount > 0)
        {

            // Moves the joint only on frames where the touch phase is Moved, and uses
            // inputPosition, which was taken from the mouse position.
            if (Input.GetTouch(0).phase == TouchPhase.Moved && isDragging)
            {
                dragger.transform.position = inputPosition;
            }
        }

        //release on any platform
        if (Input.GetMouseButtonUp(0) && isDragging)
        {
            //try sucess
            if (aimed != null)
            {
                //fall into specific place
                currentObj.transform.position = aimed.transform.position;
                // Removing the body stops gravity so the copy stays on the slot; with no slot, the
                // body remains and the copy falls once the joint is off.
                Destroy(currentObj.GetComponent<Rigidbody2D>());
            }

            // Disabled on every release so that the next pickup starts with no spring attached.
            dragger.enabled = false;
            isDragging = false;
        }

        //release from iphone
        if (Input.touchCount > 0)
        {

            // Same release handling as the mouse branch, triggered by the first touch ending.
            if (Input.GetTouch(0).phase == TouchPhase.Ended && isDragging)
            {
                if (aimed != null)
                {
                    //fall into specific place
                    currentObj.transform.position = aimed.transform.position;
                    Destroy(currentObj.GetComponent<Rigidbody2D>());
                }

                dragger.enabled = false;
                isDragging = false;
            }
        }

        // While a copy is held over a slot, it is drawn at a fixed scale of 0.8 on every axis,
        // whatever its original size; held elsewhere it has its own scale.
        if (isDragging&&aimed!=null&&currentObj!=null)
        {
            currentObj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

        }
        else if (isDragging&&currentObj!=null)
        {
            currentObj.transform.localScale = oldScaleOfCurrentObj;
        }
	}
}
