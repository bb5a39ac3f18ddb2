using DarkTonic.MasterAudio;
using UnityEngine;
using Xunit;

// The stand-in engine and the game's singletons are static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Every test starts from an empty engine (no objects, no saved data, time at zero) and clean stand-in records.</summary>
    public abstract class EngineTest
    {
        protected EngineTest()
        {
            EngineHost.Reset();
            Debug.quiet = true;
            SDKManager.ResetTestState();
            MasterAudio.PlayedSounds.Clear();
            AnalyticsEvent.Logged.Clear();
        }

        /// <summary>The engine catches what a game callback throws, as Unity does; a test wants none.</summary>
        protected static void AssertNoErrors()
        {
            Assert.Empty(EngineHost.Errors);
        }

        protected static T Make<T>(string name = null, Transform parent = null) where T : Component
        {
            GameObject obj = new GameObject(name ?? typeof(T).Name);
            if (parent != null)
                obj.transform.SetParent(parent, false);
            return obj.AddComponent<T>();
        }
    }
}
