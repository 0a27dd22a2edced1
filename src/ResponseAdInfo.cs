/// <summary>
/// 响应广告信息
/// </summary>
public class ResponseAdInfo
{

    /// <summary>
    /// Server reply holding the ad settings in data.
    /// </summary>
    public int status;
    public AdInfo data;
    public string msg;

}
