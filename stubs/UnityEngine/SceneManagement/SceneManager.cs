// Stands in for UnityEngine.SceneManagement: scenes have no content here; loading a scene destroys the root objects
// not kept with DontDestroyOnLoad and calls sceneLoaded.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// A scene is only a handle and a name, and the load itself runs when the returned operation
    /// calls m_OnFinish; unlike Unity's, Scene exposes no name, path or isLoaded.
    /// </summary>
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene : IEquatable<Scene>
    {
        internal int m_Handle;
        internal string m_Name;
        public int handle => m_Handle;
        public bool IsValid() => m_Handle != 0;
        public static bool operator ==(Scene a, Scene b) => a.m_Handle == b.m_Handle;
        public static bool operator !=(Scene a, Scene b) => a.m_Handle != b.m_Handle;
        public bool Equals(Scene o) => m_Handle == o.m_Handle;
        public override bool Equals(object o) => o is Scene s && Equals(s);
        public override int GetHashCode() => m_Handle;
    }

    public static class SceneManager
    {
        static int s_NextHandle = 1;
        static readonly List<Scene> s_Loaded = new List<Scene> { new Scene { m_Handle = s_NextHandle++, m_Name = "Launcher" } };

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetSceneByName(string name) { foreach (var s in s_Loaded) if (s.m_Name == name) return s; return default; }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            op.m_OnFinish = () => DoLoad(sceneName, mode);
            return op;
        }

        static void DoLoad(string sceneName, LoadSceneMode mode)
        {
            var scene = new Scene { m_Handle = s_NextHandle++, m_Name = sceneName };
            if (mode == LoadSceneMode.Single)
            {
                EngineLoop.UnloadSceneObjects();
                s_Loaded.Clear();
            }
            s_Loaded.Add(scene);
            sceneLoaded?.Invoke(scene, mode);
        }
    }
}
