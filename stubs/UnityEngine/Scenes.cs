// Stand-in for Unity's engine: Application level loading, SceneManager, AsyncOperation.

namespace UnityEngine
{
    public static class Application
    {
        public static string loadedLevelName
        {
            get { return EngineHost.ActiveScene; }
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

        internal void Finish()
        {
            isDone = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            EngineHost.RequestLoad(sceneName, false, false);
        }
    }
}
