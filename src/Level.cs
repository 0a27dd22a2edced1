using System.Collections.Generic;

/// <summary>
/// 数据实体：关卡. Comes from the server as JSON; bricks is the chain from the start brick to the
/// gate, coins holds the indices of the bricks that carry a coin.
/// </summary>
public class Level
{
    public int level;
    public float brickFallTime;
    public List<BrickType> bricks = new List<BrickType>();
    public List<int> coins = new List<int>();
    public int BestStep;
    public float BestTime;
    public float BestTimeGlobal;

    public string Desc()
    {
        return level.ToString();
    }
}
