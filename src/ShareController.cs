/*
 * Builds a social share of the current run and opens the ShareSDK platform picker. The first
 * instance is kept across scene loads. Start takes the ShareSDK component on the same object and
 * routes its results to ShareResultHandler, which logs them and hands them on to
 * SceneController. DoShare reads the step count,
 * beat fraction and dead flag from SceneController and the character from ApplicationModel. It
 * then picks a name and picture for "Boy" or "Girl", formats the text and title, and sends a
 * webpage share.
 */
using System.Collections;
using cn.sharesdk.unity3d;
using UnityEngine;

public class ShareController : MonoBehaviour{
	private ShareSDK ssdk;

    public static ShareController instance;

    private void Awake()
    {
        // Only the first copy is kept across scene loads; a later one is destroyed.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    void Start () {
		ssdk = GetComponent<ShareSDK>();
		ssdk.shareHandler = ShareResultHandler;
	}

	void ShareResultHandler (int reqID, ResponseState state, PlatformType type, Hashtable result)
	{		
		if (state == ResponseState.Success)
		{
			print("share successfully - share result :");
			print(MiniJSON.jsonEncode(result));
		}
		else if (state == ResponseState.Fail)
		{
			print ("fail! throwable stack = " + result["stack"] + "; error msg = " + result["msg"]);
		}
		else if (state == ResponseState.Cancel) 
		{
			print ("share cancel !");
		}
		SceneController.ShareDone(reqID, state, type, result);
	}
	
	public void DoShare() {
        Debug.LogWarning("shared btn clicked");
        string gameName = "娘娘快跑";
        int step = SceneController.instance.GetStep();
        // A beat of 0.734 becomes 73, because the cast truncates rather than rounds.
        int defeatPercent = (int)(SceneController.instance.GetBeat() * 100);
        string npcName = "宫";
        string pictureUrl = "http://cdn.game.example/nnkp/success_girl.png";
        string gameUrl = "http://game.example/game/nnkp";
        string curCharacter = ApplicationModel.currentCharacter;
        bool isDead = SceneController.instance.isDead;
        // Any other character keeps the defaults set above, so it gets the girl name and success
        // picture even when dead.
        switch (curCharacter)
        {
            case "Boy":
                npcName = "宝宝";
                if(isDead)
                {
                    pictureUrl = "http://cdn.game.example/nnkp/fail_boy.png";
                }
                else
                {
                    pictureUrl = "http://cdn.game.example/nnkp/success_boy.png";
                }
                break;
            case "Girl":
                npcName = "宫";
                if (isDead)
                {
                    pictureUrl = "http://cdn.game.example/nnkp/fail_girl.png";
                }
                else
                {
                    pictureUrl = "http://cdn.game.example/nnkp/success_girl.png";
                }
                break;
        }
        string contextContent = string.Format("《{0}》这个让人无语魔性的游戏本{1}已经跳了{2}步, 打败了{3}% 的小伙伴,你能打败我么？", gameName, npcName,step,defeatPercent);
        string shareTilte = string.Format("{0}这个让人无语魔性的游戏本{1}已经跳了{2}步, 你能打败我么？", gameName, npcName, step);
        // A dead run replaces both texts with versions that leave out the defeat percentage.
        if (isDead)
        {
            contextContent = string.Format("《{0}》这个让人无语魔性的小游戏本{1}才跳了{2}步 π_π，你一定比我跑的还快吧？", gameName, npcName, step, defeatPercent);
            shareTilte = string.Format("{0}这个让人无语魔性的小游戏本{1}才跳了{2}步 π_π, 你一定比我跑的快", gameName, npcName, step);
        }
        Debug.LogWarning(contextContent);
        Debug.LogWarning(shareTilte);
        Debug.LogWarning(gameUrl);
        ShareContent content = new ShareContent();
		content.SetText(contextContent);
		content.SetImageUrl(pictureUrl);
		content.SetTitle(shareTilte);
        content.SetTitleUrl(gameUrl);
        content.SetSite(gameUrl);
        content.SetSiteUrl(gameUrl);
        content.SetUrl(gameUrl);
        content.SetShareType(ContentType.Webpage);
		// The handler is set again here, so results go to ShareResultHandler even if Start's
		// assignment was replaced.
		ssdk.shareHandler = ShareResultHandler;
		ssdk.ShowPlatformList (null, content, 100, 100);
	}

}
