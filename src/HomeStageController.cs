using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The Home screen's stage: leaving it (the start button) loads the Game scene on the current level.
/// </summary>
public class HomeStageController : MonoBehaviour, IEnterStageBehaviour
{
    public void EnterStage()
    {
    }

    public void ExitStage()
    {
        SceneManager.LoadScene("Game");
    }
}
