using System.Collections.Generic;


/// <summary>
/// 数据实体：全局成绩
/// </summary>
public class BestGloabl
{
    /// <summary>
    /// The distribution.
    /// a 为level level对应的成绩 
    /// 对于关卡level 时间在【0，a】之间的玩家占比
    /// </summary>
   
    public int level;//关卡
    public float best;//最好成绩
    /// <summary>
    /// Maps a time a to the share of players who finished this level in a time between 0 and a.
    /// </summary>
    public Dictionary<float,float>  distribution;


    public BestGloabl(int level, float best, Dictionary<float, float> distribution)
    {
        this.level = level;
        this.best = best;
        this.distribution = distribution;
    }
}
