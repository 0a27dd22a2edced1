/// <summary>
/// A panel that animates in when shown and out when left.
/// </summary>
public interface IEnterStageBehaviour
{
    void EnterStage();
    void ExitStage();
}
