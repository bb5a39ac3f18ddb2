using DG.Tweening;
using UnityEngine.SceneManagement;

/// <summary>
/// Changes scene after a delay in seconds, leaving time for the screen's closing tweens.
/// </summary>
public static class ChangeScene
{
    public static void StartChange(string sceneName, float delay)
    {
        DOVirtual.DelayedCall(delay, delegate()
        {
            SceneManager.LoadScene(sceneName);
        });
    }
}
