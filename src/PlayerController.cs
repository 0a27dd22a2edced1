/*
 * Moves the player character along the brick chain by one or two bricks per tap, animating an
 * arc-shaped hop between positions. setOneStep and setTwoStep check the UI lock and ground
 * contact, trigger effects on the upcoming bricks (glass turning transparent, fly bricks
 * launching, traps disappearing), advance brickCursor and then start MoveToPosition, which reports
 * the step to SceneController and may pause the game for a brick tutorial. Death comes either from
 * FixedUpdate noticing the body has dropped below its starting height or from StabToDie, and both
 * paths run Dead, which waits for the death sound before notifying SceneController. Character
 * switching works by activating one child object and taking its Animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    [SerializeField]
    AudioClip[] AudioClips;

    [SerializeField]
    float timeToTravel;

    Animator animator;
    AudioSource aSource;

    float initY;
    /// <summary>
    /// World offset for a single brick, read from SceneController; a two-brick hop adds it twice.
    /// </summary>
    Vector3 oneStep;

    /// <summary>
    /// Ground height recorded in Start; onGround, isDead and the hop arc are all measured against
    /// it.
    /// </summary>
    float originY;

    Rigidbody2D rigidbody2d;

    GameObject currentCharacterGameObject;

    /// <summary>
    /// While true, FixedUpdate watches for a fall death; it is cleared once death is handled so
    /// Dead starts only once, and ResetCheckLock re-arms it.
    /// </summary>
    private bool checkLock = true;
    /// <summary>
    /// Only y is used, as the peak height of a one-brick hop.
    /// </summary>
    private Vector3 bending = new Vector3(0, 1, 0);

    /// <summary>
    /// Per-scene tutorial record keyed by brick name; a false entry makes MoveToPosition stop
    /// before asking ApplicationModel again.
    /// </summary>
    private Dictionary<string,bool> brickTutorialCache = new Dictionary<string, bool>();

    /// <summary>
    /// Planned landing position; each hop adds oneStep times the step count to this value, not to
    /// the current transform position.
    /// </summary>
    private Vector3 userCurrentPos;

    private Brick brickChain;
    /// <summary>
    /// Brick the player is on, starting at the chain head; moves advance it before the hop
    /// animation runs.
    /// </summary>
    private Brick brickCursor;

    void Awake()
    {
        //把所有角色置位非激活状态
        for (int i = 0; i < transform.childCount; i++)
        {
            // Every child starts inactive so that Start can enable only the chosen character.
            transform.GetChild(i).gameObject.SetActive(false);
            Debug.Log("set this not active" + transform.GetChild(i).gameObject.name);
        }
    }

    void Start()
    {
        oneStep = SceneController.instance.GetOneStep();
        brickChain = SceneController.instance.GetBrickChain();
        brickCursor = brickChain;

        originY = transform.position.y;

        aSource = GetComponent<AudioSource>();
        rigidbody2d = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();

        userCurrentPos = transform.position;

       

        // The character named by SceneController is shown first; the next call may replace it with
        // ApplicationModel's choice.
        currentCharacterGameObject = transform.Find(SceneController.instance.GetCurrentCharacterName()).gameObject; //获取子节点对象
        currentCharacterGameObject.SetActive(true);
        animator = currentCharacterGameObject.GetComponent<Animator>();

        ChangeCharacterTo(ApplicationModel.currentCharacter);
    }

    IEnumerator ShowBornEffectCoroutine()
    {
        GameObject go = transform.Find("UserBornParticle").gameObject;
        if (go != null)
        {
            go.SetActive(true);
        }

        yield return new WaitForSeconds(2.0f);

        go.SetActive(false);
    }

    public Animator GetAnimator()
    {
        return this.animator;
    }

    public void ShowBornEffect()
    {
        StartCoroutine(ShowBornEffectCoroutine());
    }

    public bool ShowInfo(string childName)
    {
        // Returns false with no side effects when no child has this name; otherwise it shows the
        // child and hides the banner.
        GameObject go = transform.Find(childName)?.gameObject; //获取子节点对象

        if (go != null)
        {
            Debug.Log(" try to show info :" + childName);
            go.SetActive(true);
            AdConttoler.instance.hideBanner();
            return true;
        }
        return false;
    }

    public bool ChangeCharacterTo(string to)
    {

        Debug.Log("change characterTo :" + to);

        GameObject go = transform.Find(to)?.gameObject; //获取子节点对象

        Debug.Log("target child is: " + go);

        // The choice is stored even when no matching child exists, in which case the displayed
        // character stays unchanged.
        ApplicationModel.currentCharacter = to;
        if (go == null)
        {
            return false;
        }
        currentCharacterGameObject.SetActive(false);

        currentCharacterGameObject = go;
        go.SetActive(true);

        // Later animation triggers go to the Animator of the visible character.
        animator = go.GetComponent<Animator>();

        return true;

    }

    public void ResetCheckLock()
    {
        checkLock = true;
    }

    bool isDead()
    {

        float currentY = transform.position.y;
        // With originY 1.0, the player counts as dead once y is 0.8 or lower.
        return currentY <= originY - 0.2f;
    }

    IEnumerator MoveToPosition(int step, float timeToTrivel)
    {
        Vector3 startPos = this.transform.position;

        // The end point comes from the planned position, so the hop lands on exact step multiples
        // rather than wherever the transform happens to be.
        Vector3 endPos = userCurrentPos + oneStep * step;

        // Updated before animating so that the next move already builds on this landing spot.
        userCurrentPos = endPos;

        float elapsedTime = 0;
        while (elapsedTime < timeToTrivel)
        {
            elapsedTime += Time.deltaTime;
            Vector3 currentPos = Vector3.Lerp(startPos, endPos, (elapsedTime / timeToTrivel));
            // The lerped y is replaced by an arc: the sine of the horizontal fraction is 0 at both
            // ends and peaks halfway. The height is bending.y × (1 + (step−1)×0.5), so 1 for one
            // brick and 1.5 for two. This relies on the hop having a nonzero x distance.
            currentPos.y = originY + bending.y * (1 + (step - 1) * 0.5f) * Mathf.Sin(Mathf.PI * (currentPos.x - startPos.x) / (endPos.x - startPos.x));
            transform.position = currentPos;
            yield return null;
        }

        // Snaps to the exact target, because the last frame's lerp fraction can exceed 1.
        this.transform.position = endPos;

        SceneController.instance.AddStep(step);
        SceneController.instance.SetUserPos(endPos);


        //检查是否需要显示文本提示

        string nextBrickName = "none";
        // At the end of the chain the name stays "none".
        if (brickCursor.Next != null)
        {
            nextBrickName = brickCursor.Next.Name;
        }


        //如果该块在提示序列中
        if (ApplicationModel.BrickTipList.Contains(nextBrickName.ToLower()))
        {
            //在当前场景中查看是否已经提示过
            if (brickTutorialCache.ContainsKey(nextBrickName))
            {
                //如果已经提示过,则在此场景中不再提示
                if (!brickTutorialCache[nextBrickName])
                {
                    // A false entry means the tip applies to this brick but was already seen
                    // earlier, so the rest of the check is skipped.
                    yield break;
                }
            }

            //如果以往没有提示该砖块
            if (ApplicationModel.RequireToShowTip(brickCursor.Next.Name.ToLower()))
            {
                brickTutorialCache[nextBrickName] = true;
                SceneController.instance.ShowTip("BrickTutorial");

                brickCursor.ObjectRef.GetComponent<BrickController>().SetSolid(true);

                Debug.Log("next brick is :" + nextBrickName);

                BrickTutorialController.instance.PlayAnimation(nextBrickName.ToLower());

                SceneController.instance.PauseWithOutTip();

            }
            else //需要提示但是之前已经提示过
            {
                // Remembered so that later hops in this scene stop at the cache check.
                brickTutorialCache[nextBrickName] = false;
            }


        }


    }

    bool onGround()
    {
        float currentY = transform.position.y;
        float offset = currentY - originY;
        // The window is open below and above: with originY 1.0, only y strictly between 0.9 and
        // 1.2 counts, so taps during a hop's arc are ignored.
        return offset < 0.2f && offset > -0.1f;
    }

    IEnumerator tryToShowCoolStep()
    {
        // Waits 0.2 s and shows the message only if the player has not died in the meantime.
        yield return new WaitForSeconds(0.2f);
        if (!SceneController.instance.isDead)
            SceneController.instance.ShowMessage("CoolStep");
    }

    public void setOneStep()
    {
        Debug.Log("one step");
        Debug.Log("Btn lock status: " + SceneController.instance.LockUIBtn);

        // Each tap brings the banner back if it was hidden, for example by ShowInfo.
        if (!AdConttoler.instance.isBannerShowing())
        {
            AdConttoler.instance.reshowBanner();
        }

        if(SceneController.instance.LockUIBtn)
        {
            Debug.Log("UI Btn is locked, unlock and return");
            return;
        }

        // The first move starts the game and resyncs the planned position with the actual one;
        // this happens before the ground check here, but after it in setTwoStep.
        if (!SceneController.instance.isPlaying)
        {
            userCurrentPos = transform.position;
            SceneController.instance.StartPlaying();
        }

        //如果没有在地上,则不做任何操作
        if (!onGround())
        {
            return;
        }


        // The CoolStep message follows leaving a Solid, Trap or Fly brick.
        if (brickCursor.Type == BrickType.Solid || brickCursor.Type == BrickType.Trap || brickCursor.Type == BrickType.Fly)
        {
            StartCoroutine(tryToShowCoolStep());
        }



        //如果是玻璃块接玻璃块,玻璃块透明

        if (brickCursor.Type == BrickType.Glass && brickCursor.Next.Type == BrickType.Glass)
        {
            brickCursor.Next.ObjectRef.GetComponent<BrickGlassController>().SetTransparent();
        }


        // A fly brick ahead is launched with half the hop time.
        if (brickCursor.Next.Type == BrickType.Fly)
        {
            SceneController.instance.FlyBrick(brickCursor.Next.ObjectRef, brickCursor, oneStep, 0.5f * timeToTravel);
        }


        // The trap being landed on disappears, leaving the player to fall.
        if (brickCursor.Next.Type == BrickType.Trap)
        {
            brickCursor.Next.ObjectRef.GetComponent<BrickTrapController>().Disappear();
        }


        // The cursor advances before the hop, so Dead and the tutorial check use the landing
        // brick.
        brickCursor = brickCursor.Next;

        // AudioClips needs indices 0, 1 and 2: single hop, double hop and death.
        aSource.clip = AudioClips[0];
        aSource.Play();
        animator.SetTrigger("xiaotiao");

        StartCoroutine(MoveToPosition(1, 1 * timeToTravel));
    }

    public void setTwoStep()
    {
        if(SceneController.instance.LockUIBtn)
        {
            Debug.Log("UI Btn is locked, unlock and return");
            return;
        }

        //如果没有在地上,则不做任何操作
        if (!onGround())
        {
            return;
        }

        if (!SceneController.instance.isPlaying)
        {
            userCurrentPos = transform.position;
            SceneController.instance.StartPlaying();
        }


        if (brickCursor.Type == BrickType.Solid || brickCursor.Type == BrickType.Trap || brickCursor.Type == BrickType.Fly)
        {
            StartCoroutine(tryToShowCoolStep());
        }

        //如果是玻璃块接玻璃块,玻璃块透明

        if (brickCursor.Type == BrickType.Glass && brickCursor.Next.Type == BrickType.Glass)
        {
            brickCursor.Next.ObjectRef.GetComponent<BrickGlassController>().SetTransparent();
        }



        // Fly checks look only at the next brick, even though a double hop passes over it.
        if (brickCursor.Next.Type == BrickType.Fly)
        {
            SceneController.instance.FlyBrick(brickCursor.Next.ObjectRef, brickCursor, oneStep, 0.5f * timeToTravel);
        }




        // Only a trap on the landing brick, two ahead, disappears; a trap on the skipped brick is
        // left alone.
        if (brickCursor.Next!=null && brickCursor.Next.Next != null && brickCursor.Next.Next.Type == BrickType.Trap)
        {
            brickCursor.Next.Next.ObjectRef.GetComponent<BrickTrapController>().Disappear();
        }

        brickCursor = brickCursor.Next;
        brickCursor = brickCursor.Next;


        aSource.clip = AudioClips[1];
        aSource.Play();
        animator.SetTrigger("datiao");

        Debug.Log("user pos start :" + transform.position);

        // A two-brick hop takes 1.5 times the single-hop time.
        StartCoroutine(MoveToPosition(2, 1.5f * timeToTravel));
    }

    /// <summary>
    /// Moves the player frame by frame as a projectile with gravity 10: x speed stays constant and
    /// y speed is YSpeed − g·elapsed. For example, speed 10 at 60° gives XSpeed 5 and YSpeed ≈8.66,
    /// rising for about 0.87 s.
    /// </summary>
    IEnumerator Parabola(Vector2 startPos, float shotSpeed, float angle, float time)
    {


        float elapsedTime = 0;
        float g = 10;
        float XSpeed = shotSpeed * Mathf.Cos(angle / 180f * Mathf.PI);//角度制转弧度制 
        float YSpeed = shotSpeed * Mathf.Sin(angle / 180f * Mathf.PI);//角度制转弧度制

        while (elapsedTime < time)
        {
            elapsedTime += Time.deltaTime;

            float newX = transform.position.x + XSpeed * Time.deltaTime;
            float newY = transform.position.y + (YSpeed - g * elapsedTime) * Time.deltaTime;

            this.transform.position = new Vector3(newX, newY, this.transform.position.z);

            yield return null;
        }

    }

    public void WalkAnimation()
    {
        animator.SetTrigger("walk");
    }

    public void ExitClearence()
    {
        Debug.Log("trigger animation exit");
        animator.SetTrigger("exit");
    }

    public void StabToDie()
    {

        Debug.Log("stab to die");
        // Stops FixedUpdate from starting a second Dead coroutine.
        checkLock = false;

        SceneController.instance.isDead = true;
        animator.SetTrigger("stab");

        // With the collider off, the body no longer rests on bricks during the death arc.
        GetComponent<BoxCollider2D>().enabled = false;

        // The arc and the death sequence run at the same time.
        StartCoroutine(Parabola(transform.position, 10, 60, 1.5f));

        StartCoroutine(Dead());
        //dead slowly when character stab plank
    }

    IEnumerator Dead()
    {
        Debug.Log("dead");
        Debug.Log("dead at pos: " + brickCursor.Pos);
        // Passes the brick the player died on to SceneController before the death sound plays.
        SceneController.instance.setFallBrick(brickCursor);
        aSource.clip = AudioClips[2];
        aSource.Play();
        // Yields every frame until the death clip finishes, then reports death.
        while (aSource.isPlaying)
        {
            yield return 0;
        }
        SceneController.instance.Dead();
    }

    void FixedUpdate()
    {
        if (checkLock && isDead())
        {
            // Forces a fast downward fall once, then starts the death sequence.
            rigidbody2d.velocity = new Vector2(0, -20);
            Debug.Log(rigidbody2d.velocity);
            checkLock = false;

            StartCoroutine(Dead());
        }

    }
}
