/// <summary>
/// Server record of a level's global best time, with its holder's name and device, plus the
/// response wrapper for it.
/// </summary>
public class LevelBestDesc
{
    public int level;
    public float BestTimeGlobal;
    public string bestTimeGlobalUserName;
    public string bestTimeGlobalDevice;
}


public class ResponseLevelBest
{

    public int status;
    public LevelBestDesc data;
    public string msg;

}
