/*
 * Loads scenes additively and tracks the current scene through its SceneItem. Before a different
 * scene loads, the current SceneItem's GameObject is destroyed. A single instance lives on a
 * persistent GameObject that GetSingle creates, and each SceneItem registers itself there in
 * Awake. The static nowSceneName records the last scene requested for loading.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class MultiSceneManage : MonoBehaviour {

    public static string nowSceneName = "scene1";
    private SceneItem now_Scene;
    public SceneItem nowScene
    {
        get
        {
            // When no SceneItem has registered, this searches for any SceneItem and caches the
            // result.
            if (now_Scene == null)
            {
                now_Scene = FindObjectOfType<SceneItem>();
            }
            return now_Scene;
        }
        set
        {
            now_Scene = value;
        }
    }
    public List<GameDataEditor.GDESceneDataData> sceneDataDatas;
    static MultiSceneManage single;

    private void Start()
    {

    }

    public AsyncOperation LoadScene(string _sceneName = "scene1")
    {
        AsyncOperation asyncOperation = null;

        if (nowScene != null)
        {
            // If the name is the same, nothing is destroyed or loaded and null is returned, so
            // callers must handle a null operation.
            if (now_Scene.sceneName != _sceneName)
            {
                Destroy(now_Scene.gameObject);
                asyncOperation = LoadOneScene(_sceneName);
            }
            else
            {

            }
        }
        else
        {
            asyncOperation = LoadOneScene(_sceneName);
        }
        return asyncOperation;
    }

    public void LoadSceneWithoutAsync(string _sceneName = "scene1")
    {
        if (nowScene != null)
        {
            if (now_Scene.sceneName != _sceneName)
            {
                Destroy(now_Scene.gameObject);
                LoadOneSceneWithoutAsync(_sceneName);
            }
            else
            {

            }
        }
        else
        {
            LoadOneSceneWithoutAsync(_sceneName);
        }
    }

    public bool CheckDestroyScene(string _sceneName = "scene1")
    {
        // The assignment sits inside the test: the found SceneItem replaces the cached one, and
        // Unity's object-to-bool conversion lets the branch run only if one exists.
        if (now_Scene = FindObjectOfType<SceneItem>())
        {
            if (now_Scene.sceneName != _sceneName)
            {
                Destroy(now_Scene.gameObject);
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    AsyncOperation LoadOneScene(string _sceneName = "scene1")
    {
        nowSceneName = _sceneName;
        // Adds the scene alongside the scenes already loaded instead of replacing them.
        return Application.LoadLevelAdditiveAsync(_sceneName);
    }

    void LoadOneSceneWithoutAsync(string _sceneName = "scene1")
    {
        nowSceneName = _sceneName;
        Application.LoadLevelAdditive(_sceneName);
    }

    /// <summary>
    /// The first call creates the instance on a new GameObject that is kept across scene loads;
    /// later calls return that same instance.
    /// </summary>
    public static MultiSceneManage GetSingle()
    {
        if (single == null)
        {
            GameObject _object = new GameObject();
            _object.name = "MultiSceneManage";
            DontDestroyOnLoad(_object);
            single = _object.AddComponent<MultiSceneManage>();
            return single;
        }
        else
        {
            return single;
        }
    }

    public IEnumerator DestroyObj(Transform _target)
    {
        var childen = new List<GameObject>();
        yield return new WaitForFixedUpdate();
        for (int i = 0; i < _target.childCount; i++)
        {
            childen.Add(_target.GetChild(i).gameObject);
        }
    }
}
