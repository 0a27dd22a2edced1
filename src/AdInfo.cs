/// <summary>
/// 广告配置: whether reward videos are shown and with what probability (0..1).
/// </summary>
public class AdInfo
{
    public bool ShowReward;
    public float rewardRatio;
}
