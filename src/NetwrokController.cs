using System.Collections;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Talks to the game server: at start it loads the stored state and fetches the levels, the ad
/// settings and the global time distributions; updateBestGlobal posts a cleared level's time. The
/// first instance is kept across scenes.
/// </summary>
public class NetwrokController : MonoBehaviour
{
    public static NetwrokController instance;

    /// <summary>
    /// 服务器地址, set in the scene (no address is written in code).
    /// </summary>
    public string serverUrl;

    /// <summary>
    /// 各关卡的全球成绩分布, by level.
    /// </summary>
    public Dictionary<int, BestGloabl> bestGloabls = new Dictionary<int, BestGloabl>();

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        ApplicationModel.Load();
    }

    void Start()
    {
        StartCoroutine(FetchAll());
    }

    IEnumerator FetchAll()
    {
        WWW www = new WWW(serverUrl + "/levels");
        yield return www;
        if (www.error != null)
        {
            Debug.LogWarning("get levels failed: " + www.error);
            yield break;
        }
        ApplicationModel.SetLevels(JsonConvert.DeserializeObject<ResposeLevelInfo>(www.text).data);

        www = new WWW(serverUrl + "/ad");
        yield return www;
        if (www.error == null)
        {
            ApplicationModel.adInfo = JsonConvert.DeserializeObject<ResponseAdInfo>(www.text).data;
        }

        www = new WWW(serverUrl + "/best");
        yield return www;
        if (www.error == null)
        {
            Respose resp = JsonConvert.DeserializeObject<Respose>(www.text);
            foreach (BestGloabl best in JsonConvert.DeserializeObject<List<BestGloabl>>(resp.data.ToString()))
            {
                bestGloabls[best.level] = best;
            }
        }
    }

    public void updateBestGlobal(Level level)
    {
        StartCoroutine(PostBest(level, SceneController.instance.GetTimeEslapedRawSeconds()));
    }

    IEnumerator PostBest(Level level, float time)
    {
        string body = JsonConvert.SerializeObject(new { level = level.level, time = time, userName = ApplicationModel.userName });
        WWW www = new WWW(serverUrl + "/best", Encoding.UTF8.GetBytes(body));
        yield return www;
        if (www.error != null)
        {
            Debug.LogWarning("post best failed: " + www.error);
            yield break;
        }
        ResponseLevelBest resp = JsonConvert.DeserializeObject<ResponseLevelBest>(www.text);
        level.BestTimeGlobal = resp.data.BestTimeGlobal;
    }
}
