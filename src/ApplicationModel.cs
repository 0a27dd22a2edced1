using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// State kept for the whole app: the levels and the current one, the ad settings, the bags, the
/// character, the user name and the brick tutorials seen. Load reads it from PlayerPrefs once (the
/// first NetwrokController does it); StorePrefs writes it back.
/// </summary>
public static class ApplicationModel
{
    public static List<Level> levels = new List<Level>();
    public static Level currentLevel;
    public static AdInfo adInfo = new AdInfo();

    static int yuanbao;
    static int tongqian;

    /// <summary>
    /// The bags: stored as soon as they are set.
    /// </summary>
    public static int Yuanbao
    {
        get { return yuanbao; }
        set { yuanbao = value; PlayerPrefs.SetInt("Yuanbao", value); PlayerPrefs.Save(); }
    }

    public static int Tongqian
    {
        get { return tongqian; }
        set { tongqian = value; PlayerPrefs.SetInt("Tongqian", value); PlayerPrefs.Save(); }
    }

    public static string currentCharacter = "Girl";
    public static string userName = "player";
    public static int unlockedLevel = 1;

    /// <summary>
    /// 有教学动画的特殊砖块
    /// </summary>
    public static List<string> BrickTipList = new List<string> { "glass", "trap", "stab", "fly" };
    static List<string> tipsShown = new List<string>();

    public static void Load()
    {
        Yuanbao = PlayerPrefs.GetInt("Yuanbao", 0);
        Tongqian = PlayerPrefs.GetInt("Tongqian", 0);
        currentCharacter = PlayerPrefs.GetString("Character", "Girl");
        userName = PlayerPrefs.GetString("UserName", "player");
        unlockedLevel = PlayerPrefs.GetInt("UnlockedLevel", 1);
        tipsShown = new List<string>(PlayerPrefs.GetString("TipsShown", "").Split(','));
    }

    /// <summary>
    /// Takes the server's levels, puts the stored bests on them and makes the unlocked one current.
    /// </summary>
    public static void SetLevels(List<Level> list)
    {
        levels = list;
        foreach (Level l in levels)
        {
            l.BestStep = PlayerPrefs.GetInt("BestStep" + l.level, 0);
            l.BestTime = PlayerPrefs.GetFloat("BestTime" + l.level, 0);
        }
        currentLevel = levels.Find(l => l.level == unlockedLevel) ?? (levels.Count > 0 ? levels[0] : null);
    }

    /// <summary>
    /// True only the first time ever that it is asked for a name.
    /// </summary>
    public static bool RequireToShowTip(string name)
    {
        if (tipsShown.Contains(name))
        {
            return false;
        }
        tipsShown.Add(name);
        return true;
    }

    public static void StorePrefs()
    {
        PlayerPrefs.SetInt("Yuanbao", Yuanbao);
        PlayerPrefs.SetInt("Tongqian", Tongqian);
        PlayerPrefs.SetString("Character", currentCharacter);
        PlayerPrefs.SetString("UserName", userName);
        PlayerPrefs.SetInt("UnlockedLevel", unlockedLevel);
        PlayerPrefs.SetString("TipsShown", string.Join(",", tipsShown));
        if (currentLevel != null)
        {
            PlayerPrefs.SetInt("BestStep" + currentLevel.level, currentLevel.BestStep);
            PlayerPrefs.SetFloat("BestTime" + currentLevel.level, currentLevel.BestTime);
        }
        PlayerPrefs.Save();
    }

    public static void UnlockNextLevel()
    {
        if (currentLevel.level + 1 > unlockedLevel && levels.Exists(l => l.level == currentLevel.level + 1))
        {
            unlockedLevel = currentLevel.level + 1;
        }
        StorePrefs();
    }

    /// <summary>
    /// After the last level the current level stays.
    /// </summary>
    public static void NextLevel()
    {
        currentLevel = levels.Find(l => l.level == currentLevel.level + 1) ?? currentLevel;
    }
}
