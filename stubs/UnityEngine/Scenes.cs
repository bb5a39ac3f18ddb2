// Stand-in for Unity's engine: Application level loading, SceneManager, Scene, LoadSceneMode, AsyncOperation.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName
        {
            get { return EngineHost.ActiveScene; }
        }

        public static void LoadLevel(string name)
        {
            EngineHost.RequestLoad(name, false, false);
        }

        public static void LoadLevelAdditive(string name)
        {
            EngineHost.RequestLoad(name, true, false);
        }

        public static AsyncOperation LoadLevelAdditiveAsync(string name)
        {
            return EngineHost.RequestLoad(name, true, true);
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool additive;

        public bool isDone { get; private set; }
        public float progress { get; private set; }
        public bool allowSceneActivation { get; set; } = true;
        public event Action<AsyncOperation> completed;

        internal void Finish()
        {
            isDone = true;
            progress = 1f;
            if (completed != null)
            {
                completed(this);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal string sceneName;

        public string name
        {
            get { return sceneName; }
        }

        public bool isLoaded
        {
            get { return true; }
        }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            Scene s = new Scene();
            s.sceneName = EngineHost.ActiveScene;
            return s;
        }

        public static void LoadScene(string sceneName)
        {
            EngineHost.RequestLoad(sceneName, false, false);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            EngineHost.RequestLoad(sceneName, mode == LoadSceneMode.Additive, false);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return EngineHost.RequestLoad(sceneName, false, true);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            return EngineHost.RequestLoad(sceneName, mode == LoadSceneMode.Additive, true);
        }
    }
}
