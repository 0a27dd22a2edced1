// The start: does Unity's part (scenes in Scenes.cs, frames, input) and turns typed commands into
// input, printing what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using cn.sharesdk.unity3d;
using GoogleMobileAds;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public const string Help = "commands: click NAME | wait SECONDS | show | where NAME | qr TEXT | drag FROM TO | ad watch|close|fail | share PLATFORM|cancel | load SCENE | quit";

    public static void Main(string[] args)
    {
        PlayerPrefs.Path = args.Length > 1 ? args[1] : "playerprefs.txt";
        Start(args.Length > 0 ? args[0] : "http://127.0.0.1:8080");
        if (ApplicationModel.levels.Count == 0)
        {
            Console.WriteLine("no levels came from " + Scenes.ServerUrl + ": start the server stand-in first");
        }
        Console.WriteLine(Help);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.WriteLine(Do(line));
        }
    }

    /// <summary>Starts the game on Home, against the server stand-in at serverUrl.</summary>
    public static void Start(string serverUrl)
    {
        Scenes.Install(serverUrl);
        Load("Home");
    }

    static string Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Run(0.1f);
        return "scene " + Engine.SceneName;
    }

    /// <summary>Carries out one typed command and tells what came of it.</summary>
    public static string Do(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words.Length > 0 ? words[0] : "")
        {
            case "click": return Click(arg);
            case "wait":
                float seconds;
                if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                {
                    return "wait takes seconds";
                }
                Engine.Run(seconds);
                return "waited " + seconds + " s";
            case "show": return Show();
            case "where":
                GameObject go = Find(arg);
                return go == null ? "no " + arg + " in the scene" : arg + " at " + go.transform.position;
            case "qr": return Qr(arg);
            case "drag": return Drag(arg.Split(' '));
            case "ad": return Ad(arg);
            case "share": return Share(arg);
            case "load": return Load(arg);
            default: return "unknown command; " + Help;
        }
    }

    static GameObject Find(string name)
    {
        return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    static void Press(Vector3 screen)
    {
        Input.SetMouse(screen, true);
        Engine.Frame();
        Input.SetMouse(screen, false);
        Engine.Frame();
    }

    static Vector3 ScreenOf(GameObject go)
    {
        BoxCollider2D box = go.GetComponent<BoxCollider2D>();
        return UnityEngine.Camera.main.WorldToScreenPoint(go.transform.position + (Vector3)(box == null ? Vector2.zero : box.offset));
    }

    static string Click(string name)
    {
        GameObject go = Find(name);
        if (go != null && go.GetComponent<Button>() != null)
        {
            go.GetComponent<Button>().onClick.Invoke();
            Engine.Frame();
            return "clicked " + name;
        }
        if (go != null && go.GetComponent<BoxCollider2D>() != null)
        {
            Press(ScreenOf(go));
            return "clicked " + name;
        }
        foreach (var drawn in GUI.Drawn.Where(d => d.button && d.text == name).ToList())
        {
            Press(new Vector3(drawn.rect.x + drawn.rect.width / 2, Screen.height - drawn.rect.y - drawn.rect.height / 2, 0));
            return "clicked " + name;
        }
        return "no button " + name + " on the screen";
    }

    static string Show()
    {
        StringBuilder text = new StringBuilder("scene " + Engine.SceneName + "\n");
        foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            string shown = go.GetComponent<TextMesh>() != null ? go.GetComponent<TextMesh>().text : go.GetComponent<Text>() != null ? go.GetComponent<Text>().text : null;
            if (!string.IsNullOrEmpty(shown))
            {
                text.AppendLine("  " + go.name + ": " + shown.Replace("\n", " / "));
            }
            if (go.transform.parent != null && go.transform.parent.name == "Tips")
            {
                text.AppendLine("  tip " + go.name);
            }
            if (go.CompareTag("clone"))
            {
                text.AppendLine("  copy of a brick at " + go.transform.position);
            }
        }
        foreach (var drawn in GUI.Drawn.Where(d => !string.IsNullOrEmpty(d.text)))
        {
            text.AppendLine("  " + (drawn.button ? "[" + drawn.text + "]" : drawn.text));
        }
        text.Append("  yuanbao " + ApplicationModel.Yuanbao + ", tongqian " + ApplicationModel.Tongqian + ", character " + ApplicationModel.currentCharacter
            + ", unlocked level " + ApplicationModel.unlockedLevel + ", level " + (ApplicationModel.currentLevel == null ? "none" : ApplicationModel.currentLevel.Desc()));
        SceneController game = SceneController.instance;
        if (game != null)
        {
            text.Append("\n  steps " + game.GetStep() + ", time " + game.GetTimeEslaped() + ", coins " + game.GetTongqian() + (game.isDead ? ", dead" : "")
                + (game.success ? ", cleared" : "") + (game.isPause ? ", paused" : "") + ", player at " + game.GetPlayer().transform.position);
        }
        WidgetSoundController sound = WidgetSoundController.instance;
        if (sound != null && sound.GetComponent<AudioSource>().lastOneShot != null)
        {
            text.Append("\n  last sound " + sound.GetComponent<AudioSource>().lastOneShot.name);
        }
        if (RewardBasedVideoAd.Instance.IsPlaying)
        {
            text.Append("\n  a video ad is playing (ad watch | ad close | ad fail)");
        }
        foreach (ShareSDK sdk in Engine.Objects.Select(o => o.GetComponent<ShareSDK>()).Where(s => s != null && s.Pending != null))
        {
            text.Append("\n  share to: " + string.Join(", ", sdk.Offered ?? (PlatformType[])Enum.GetValues(typeof(PlatformType))) + " (share PLATFORM | share cancel)");
        }
        QRCodeDecodeController scanner = Engine.Objects.Select(o => o.GetComponent<QRCodeDecodeController>()).FirstOrDefault(q => q != null);
        if (scanner != null)
        {
            text.Append("\n  scanner " + (scanner.IsWorking ? "on" : "off"));
        }
        return text.ToString();
    }

    static string Qr(string content)
    {
        QRCodeDecodeController scanner = Engine.Objects.Select(o => o.GetComponent<QRCodeDecodeController>()).FirstOrDefault(q => q != null);
        if (scanner == null)
        {
            return "no QR scanner in this scene (load TestQR)";
        }
        scanner.ShowPicture(QRCodeDecodeController.Encode(content));
        Engine.Run(0.1f);
        return "showed the scanner a QR code of " + content + "; scene " + Engine.SceneName;
    }

    static string Drag(string[] names)
    {
        GameObject from = names.Length == 2 ? Find(names[0]) : null, to = names.Length == 2 ? Find(names[1]) : null;
        if (from == null || to == null)
        {
            return "drag takes two objects on the screen";
        }
        Vector3 start = ScreenOf(from), end = ScreenOf(to);
        Input.SetMouse(start, true);
        for (int i = 1; i <= 50; i++)
        {
            Engine.Frame();
            Input.SetMouse(Vector3.Lerp(start, end, i / 50f), true);
        }
        Engine.Run(1);
        Input.SetMouse(end, false);
        Engine.Run(1);
        return "dragged " + names[0] + " onto " + names[1];
    }

    static string Ad(string answer)
    {
        if (!RewardBasedVideoAd.Instance.IsPlaying)
        {
            return "no video ad is playing";
        }
        if (answer == "watch")
        {
            RewardBasedVideoAd.Instance.Watch();
        }
        else if (answer == "close")
        {
            RewardBasedVideoAd.Instance.Close();
        }
        else if (answer == "fail")
        {
            RewardBasedVideoAd.Instance.Fail("no fill");
        }
        else
        {
            return "ad watch | ad close | ad fail";
        }
        Engine.Frame();
        return "video ad: " + answer;
    }

    static string Share(string answer)
    {
        ShareSDK sdk = Engine.Objects.Select(o => o.GetComponent<ShareSDK>()).FirstOrDefault(s => s != null && s.Pending != null);
        PlatformType platform;
        if (sdk == null)
        {
            return "no share is waiting";
        }
        if (answer == "cancel")
        {
            sdk.Cancel();
        }
        else if (Enum.TryParse(answer, out platform))
        {
            sdk.Pick(platform);
        }
        else
        {
            return "share " + string.Join("|", Enum.GetNames(typeof(PlatformType))) + "|cancel";
        }
        Engine.Frame();
        return "share answered: " + answer;
    }
}
