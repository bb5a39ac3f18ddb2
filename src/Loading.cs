using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Changes scene through a loading scene: the loading scene comes at once, the scene asked for a
/// frame later. The object doing it outlives the first load and goes after the second.
/// </summary>
public class Loading : MonoBehaviour
{
    public string targetScene;
    private int frames;

    public static void LoadScene(string sceneName, string loadingSceneName)
    {
        Loading loading = new GameObject("Loading").AddComponent<Loading>();
        loading.targetScene = sceneName;
        DontDestroyOnLoad(loading.gameObject);
        SceneManager.LoadScene(loadingSceneName);
    }

    void Update()
    {
        // A Loading placed in the loading scene itself has no target and waits there.
        if (string.IsNullOrEmpty(targetScene))
        {
            return;
        }
        // The first frame shows the loading scene; the second loads the target.
        if (++frames < 2)
        {
            return;
        }
        SceneManager.LoadScene(targetScene);
        Destroy(gameObject);
    }
}
