/*
 * Awake turns ApplicationModel's current level into a doubly linked list of Brick nodes, one per
 * entry, placed oneStep apart starting at the player's position, and places a coin prefab above
 * each index listed in level.coins. While a run goes on, the static instance carries the run state
 * through its public methods: steps, the brick a fall began on, coins, death and revive, and best
 * times. Static events tell listeners about start, game over, success, step and character changes.
 * Update runs the clock only while playing and not dead, succeeded or paused. LateUpdate keeps the
 * camera at its starting horizontal offset from the player.
 */
using System.Collections;
using System.Collections.Generic;
using cn.sharesdk.unity3d;
using Umeng;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The Game scene's controller: builds the brick chain of the current level, keeps the run (steps,
/// clock, coins, revives, bests), shows tips and messages, moves the camera and raises the scene's
/// events.
/// </summary>
public class SceneController : MonoBehaviour
{
    /// <summary>
    /// Set in every Awake without a check, so the newest Game scene's controller replaces the last
    /// one; unlike NetwrokController it is not kept across scenes.
    /// </summary>
    public static SceneController instance;

    public delegate void CharacterChange(string to);
    public delegate void RewardVideoEnded(bool success, string reason);
    public delegate void ShareDoneHandler(int reqID, ResponseState state, PlatformType type, Hashtable result);
    public delegate void GameEvent();
    public delegate void StepChange(int step);

    /// <summary>
    /// These events are static, so handlers stay attached across scene loads such as Replay until
    /// they are removed.
    /// </summary>
    public static event CharacterChange OnCharacterChange;
    /// <summary>
    /// 视频广告结束; reason is "closed" when the video was closed before its end.
    /// </summary>
    public static event RewardVideoEnded OnRewardVideoEnd;
    public static event ShareDoneHandler OnShareDone;
    public static event GameEvent OnGameStart;
    public static event GameEvent OnGameOver;
    public static event GameEvent OnGameSucess;
    public static event StepChange OnStepChange;

    [SerializeField]
    Character character;
    [SerializeField]
    GameObject player;
    /// <summary>
    /// Root of the tips (DeadInfo, ReviveConfirm, SuccessInfo, ...), under the camera.
    /// </summary>
    [SerializeField]
    GameObject tips;
    [SerializeField]
    GameObject messages;
    [SerializeField]
    FlyOut[] flyOuts = new FlyOut[0];
    [SerializeField]
    Vector3 oneStep = new Vector3(1.5f, 0, 0);
    /// <summary>
    /// Fly bricks wait this high above their place until FlyBrick brings them in.
    /// </summary>
    [SerializeField]
    float flyHeight = 6f;

    public Level level;

    public bool isPlaying;
    public bool isDead;
    public bool isPause;
    public bool disableBtn;
    public bool unhookCamera;
    public bool LockUIBtn;

    bool _success;
    /// <summary>
    /// Setting true raises OnGameSucess each time, including a repeat set; setting false raises
    /// nothing.
    /// </summary>
    public bool success
    {
        get { return _success; }
        set
        {
            _success = value;
            if (value && OnGameSucess != null)
            {
                OnGameSucess();
            }
        }
    }

    /// <summary>
    /// Head of the chain, the brick at the player's start; chainLength is the number of bricks in
    /// it.
    /// </summary>
    Brick brickChain;
    int chainLength;
    /// <summary>
    /// The brick Revive rebuilds, so setFallBrick has to be called before Revive.
    /// </summary>
    Brick fallBrick;
    Vector3 userPos;
    int step;
    int tongqian;
    /// <summary>
    /// Drives the revive cost and the stars shown, and only grows during a run.
    /// </summary>
    int reviveCount;
    float timeEslaped;
    bool newBest;
    float cameraOffsetX;

    void Awake()
    {
        instance = this;
        level = ApplicationModel.currentLevel;

        // 按关卡生成砖块链, the first brick under the player
        Vector3 start = player.transform.position;
        Brick last = null;
        for (int i = 0; i < level.bricks.Count; i++)
        {
            Vector3 pos = start + oneStep * i;
            // The node's name is the enum name of its type, such as "Glass".
            Brick brick = new Brick(level.bricks[i], CreateBrick(level.bricks[i], pos), pos, level.bricks[i].ToString());
            if (last == null)
            {
                brickChain = brick;
            }
            else
            {
                last.Next = brick;
                brick.Perviouse = last;
            }
            last = brick;
            // The coin goes at the brick's final place, half a unit up, so over a Fly brick it
            // does not sit above the raised object.
            if (level.coins.Contains(i))
            {
                Instantiate(Resources.Load<GameObject>("Prefabs/Tongqian"), pos + Vector3.up * 0.5f, Quaternion.identity);
            }
        }
        chainLength = level.bricks.Count;
    }

    GameObject CreateBrick(BrickType type, Vector3 pos)
    {
        // A Fly brick starts flyHeight above its place (6 units by default) until FlyBrick moves
        // it. The prefab path is the enum name, so each BrickType needs a Resources prefab such as
        // "Prefabs/Trap".
        Vector3 at = type == BrickType.Fly ? pos + Vector3.up * flyHeight : pos;
        GameObject obj = Instantiate(Resources.Load<GameObject>("Prefabs/" + type), at, Quaternion.identity);
        if (type == BrickType.Solid)
        {
            obj.GetComponent<BrickController>().SetSolid(true);
        }
        return obj;
    }

    void Start()
    {
        // Measured in Start, after every Awake has run, so LateUpdate can keep the camera's
        // starting distance from the player; only x follows, and the camera's y and z stay fixed.
        cameraOffsetX = Camera.main.transform.position.x - player.transform.position.x;
        player.GetComponent<PlayerController>().ShowInfo("ClickToChange");
    }

    void Update()
    {
        if (isPlaying && !isDead && !success && !isPause)
        {
            timeEslaped += Time.deltaTime;
        }
    }

    void LateUpdate()
    {
        if (!unhookCamera)
        {
            Transform cam = Camera.main.transform;
            cam.position = new Vector3(player.transform.position.x + cameraOffsetX, cam.position.y, cam.position.z);
        }
    }

    public Brick GetBrickChain()
    {
        return brickChain;
    }

    public Vector3 GetOneStep()
    {
        return oneStep;
    }

    public GameObject GetPlayer()
    {
        return player;
    }

    public string GetCurrentCharacterName()
    {
        return character.ToString();
    }

    public void ChangeCharacterTo(Character to)
    {
        player.GetComponent<PlayerController>().ChangeCharacterTo(to.ToString());
        ApplicationModel.StorePrefs();
        if (OnCharacterChange != null)
        {
            OnCharacterChange(to.ToString());
        }
    }

    public void StartPlaying()
    {
        // isPlaying starts the clock; listeners hear OnGameStart before the fly-outs are started.
        isPlaying = true;
        if (OnGameStart != null)
        {
            OnGameStart();
        }
        foreach (FlyOut flyOut in flyOuts)
        {
            flyOut.FlayOut();
        }
        GA.StartLevel(level.level.ToString());
    }

    public void AddStep(int n)
    {
        step += n;
        if (OnStepChange != null)
        {
            OnStepChange(step);
        }
    }

    public int GetStep()
    {
        return step;
    }

    public void SetUserPos(Vector3 pos)
    {
        userPos = pos;
    }

    public float GetProgress()
    {
        // Example: with 11 bricks and 5 steps, 5 / 10 gives 0.5; Clamp01 caps values past the gate
        // at 1.
        return Mathf.Clamp01((float)step / (chainLength - 1));
    }

    /// <summary>
    /// Shows the tip of that name and lets it enter the stage; false when there is no such tip.
    /// </summary>
    public bool ShowTip(string name)
    {
        // Transform.Find with a plain name looks only at direct children of tips.
        Transform tip = tips.transform.Find(name);
        if (tip == null)
        {
            return false;
        }
        tip.gameObject.SetActive(true);
        IEnterStageBehaviour stage = tip.GetComponent<IEnterStageBehaviour>();
        if (stage != null)
        {
            stage.EnterStage();
        }
        return true;
    }

    public void ShowMessage(string name)
    {
        // Unlike ShowTip, a message gets no EnterStage call and the caller gets no result.
        Transform message = messages.transform.Find(name);
        if (message != null)
        {
            message.gameObject.SetActive(true);
        }
    }

    public void PauseWithOutTip()
    {
        // Stops the clock only; this class never sets isPause back to false.
        isPause = true;
    }

    public void FlyBrick(GameObject obj, Brick from, Vector3 oneStep, float time)
    {
        // The target is the place one step after from. The oneStep parameter hides the field of
        // the same name.
        StartCoroutine(MoveTo(obj, from.Pos + oneStep, time));
    }

    IEnumerator MoveTo(GameObject obj, Vector3 end, float time)
    {
        Vector3 start = obj.transform.position;
        float elapsedTime = 0;
        while (elapsedTime < time)
        {
            elapsedTime += Time.deltaTime;
            // On the last frame elapsedTime / time can pass 1, and Vector3.Lerp clamps it. When
            // time is 0 or less, the loop is skipped and the object jumps straight to end.
            obj.transform.position = Vector3.Lerp(start, end, elapsedTime / time);
            yield return null;
        }
        obj.transform.position = end;
    }

    public void setFallBrick(Brick brick)
    {
        fallBrick = brick;
    }

    public void Dead()
    {
        // isDead stops the clock before listeners run and before the DeadInfo tip appears.
        isDead = true;
        if (OnGameOver != null)
        {
            OnGameOver();
        }
        ShowTip("DeadInfo");
    }

    /// <summary>
    /// The brick the player fell from becomes a solid one in its place and the player stands on it
    /// again.
    /// </summary>
    public void Revive()
    {
        // Counted first: after the first revive, GetReviveCostYuanbao gives 2 and GetStarToShow
        // gives 2.
        reviveCount++;
        // The node keeps its place in the chain. Only its type, name and object change, so the new
        // brick is built at the same place with SetSolid(true).
        Destroy(fallBrick.ObjectRef);
        fallBrick.Type = BrickType.Solid;
        fallBrick.Name = BrickType.Solid.ToString();
        fallBrick.ObjectRef = CreateBrick(BrickType.Solid, fallBrick.Pos);

        player.transform.position = fallBrick.Pos;
        // Clears any leftover fall speed and turns the collider back on so the player lands on the
        // new brick.
        player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        player.GetComponent<BoxCollider2D>().enabled = true;
        PlayerController playerController = player.GetComponent<PlayerController>();
        playerController.ResetCheckLock();
        playerController.ShowBornEffect();
        WidgetSoundController.instance.PlayReviveSound();

        isDead = false;
        tips.transform.Find("DeadInfo").gameObject.SetActive(false);
        tips.transform.Find("ReviveConfirm").gameObject.SetActive(false);
    }

    /// <summary>
    /// 1 for the first revive of the run, one more for each revive used.
    /// </summary>
    public int GetReviveCostYuanbao()
    {
        return reviveCount + 1;
    }

    public int GetStarToShow()
    {
        // Example: 0 revives give 3 stars and 4 give -1; GetYuanbaoReward turns negatives into 0.
        return 3 - reviveCount;
    }

    public int GetYuanbaoReward()
    {
        return Mathf.Max(0, GetStarToShow());
    }

    public void CollectTongqian()
    {
        tongqian++;
    }

    public int GetTongqian()
    {
        return tongqian;
    }

    public int GetYuanbao()
    {
        return ApplicationModel.Yuanbao;
    }

    public float GetTimeEslapedRawSeconds()
    {
        return timeEslaped;
    }

    public string GetTimeEslaped()
    {
        // Example: 75.34 seconds gives "01:15.3". mm holds only the minutes part, so 3725 seconds
        // gives "02:05.0".
        return System.TimeSpan.FromSeconds(timeEslaped).ToString(@"mm\:ss\.f");
    }

    /// <summary>
    /// Keeps the level's best steps and time and decides IsNewBest against the global best, before
    /// the time is posted.
    /// </summary>
    public void tryToSetBestTime()
    {
        // A BestTimeGlobal of 0 means no global time yet, so any run counts as new. Example:
        // global 30.5 and a run of 28.0 gives true.
        newBest = level.BestTimeGlobal == 0 || timeEslaped < level.BestTimeGlobal;
        if (step > level.BestStep)
        {
            level.BestStep = step;
        }
        // The local best time also treats 0 as unset; BestStep only rises.
        if (level.BestTime == 0 || timeEslaped < level.BestTime)
        {
            level.BestTime = timeEslaped;
        }
        ApplicationModel.StorePrefs();
    }

    public bool IsNewBest()
    {
        return newBest;
    }

    /// <summary>
    /// Share of players beaten: 1 less the share who finished in [0, time], read from the level's
    /// distribution at the largest time not above this run's; 0 without one.
    /// </summary>
    public float GetBeat()
    {
        BestGloabl best;
        if (!NetwrokController.instance.bestGloabls.TryGetValue(level.level, out best) || best.distribution == null || best.distribution.Count == 0)
        {
            return 0;
        }
        float at = -1;
        float share = 0;
        // Example: a distribution {20: 0.25, 30: 0.75, 40: 1} and a run of 33 s pick the key 30,
        // giving 1 - 0.75 = 0.25. A run below every key leaves share at 0 and gives 1. at starts
        // at -1 so that a key of 0 can still be chosen.
        foreach (KeyValuePair<float, float> point in best.distribution)
        {
            if (point.Key <= timeEslaped && point.Key > at)
            {
                at = point.Key;
                share = point.Value;
            }
        }
        return 1 - share;
    }

    public void ShowUpdateNameDialog()
    {
        ShowTip("NameInput");
    }

    public void DesplayCharacterSelectBox()
    {
        // This class never sets LockUIBtn back to false.
        LockUIBtn = true;
        ShowTip("CharacterSelect");
    }

    public void Replay()
    {
        // A fresh controller's Awake rebuilds the chain from ApplicationModel.currentLevel, and
        // steps, clock, coins and revives all start again at zero.
        SceneManager.LoadScene("Game");
    }

    /// <summary>
    /// A new cloud just right of the view, at a random height.
    /// </summary>
    public void GenerateNewCloud()
    {
        Camera cam = Camera.main;
        // orthographicSize * aspect is half the view's width, so the cloud starts one unit beyond
        // the right edge. For example, size 5 and aspect 1.6 put it 9 units right of the camera's
        // centre, 1 to 4 units above the camera's y, with z set to 0.
        Vector3 pos = cam.transform.position + new Vector3(cam.orthographicSize * cam.aspect + 1, Random.Range(1f, 4f), 0);
        pos.z = 0;
        Instantiate(Resources.Load<GameObject>("Prefabs/Cloud"), pos, Quaternion.identity);
    }

    /// <summary>
    /// Static, so plug-in callbacks can reach the listeners without holding the scene's instance.
    /// </summary>
    public static void RewardVideoEnd(bool success, string reason)
    {
        if (OnRewardVideoEnd != null)
        {
            OnRewardVideoEnd(success, reason);
        }
    }

    public static void ShareDone(int reqID, ResponseState state, PlatformType type, Hashtable result)
    {
        if (OnShareDone != null)
        {
            OnShareDone(reqID, state, type, result);
        }
    }
}
