// Stand-in for Unity's SceneManager: scenes are not files here; the host registers each one, in
// build order, with the method that builds it. A Single load destroys all but the objects kept
// with DontDestroyOnLoad, an Additive one adds to them; both load at once.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        internal static List<(string name, Action build)> scenes = new List<(string name, Action build)>();
        private static string active;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        internal static void clear()
        {
            scenes.Clear();
            active = null;
            sceneLoaded = null;
        }

        public static Scene GetActiveScene()
        {
            return GetSceneByName(active);
        }

        public static Scene GetSceneByName(string name)
        {
            return new Scene { name = name, buildIndex = scenes.FindIndex(s => s.name == name) };
        }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            LoadScene(scenes[sceneBuildIndex].name, mode);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            Action build = scenes.First(s => s.name == sceneName).build;
            if (mode == LoadSceneMode.Single)
            {
                Host.objects.Where(g => g.transform.parentTransform == null && g.sceneName != Host.keptScene).ToList().ForEach(Host.destroyNow);
                active = sceneName;
            }
            Host.loadingScene = sceneName;
            try
            {
                build();
            }
            finally
            {
                Host.loadingScene = null;
            }
            Host.objects.Where(g => g.sceneName == sceneName).ToList().ForEach(Host.awake);
            sceneLoaded?.Invoke(GetSceneByName(sceneName), mode);
        }

        /// <summary>
        /// Destroys the scene's objects at the end of the frame.
        /// </summary>
        public static void UnloadSceneAsync(string sceneName)
        {
            Host.destroyQueue.AddRange(Host.objects.Where(g => g.transform.parentTransform == null && g.sceneName == sceneName));
        }
    }
}
