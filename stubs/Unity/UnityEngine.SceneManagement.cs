/*
 * A stand-in for Unity's scene manager (UnityEngine.SceneManagement), not the engine. A load takes
 * effect at the next frame: the old scene's scripts get OnDisable while it is still the active
 * scene, its objects go, and sceneLoaded lets the host lay out the new one.
 */
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }

        public GameObject[] GetRootGameObjects()
        {
            return Engine.objects.Where(o => o.transform.parent == null).ToArray();
        }
    }

    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        static Scene active;
        static int pending = -1;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return active;
        }

        public static void LoadSceneAsync(string sceneName)
        {
            LoadSceneAsync(Array.IndexOf(Engine.buildOrder, sceneName));
        }

        public static void LoadSceneAsync(int sceneBuildIndex)
        {
            pending = sceneBuildIndex;
        }

        internal static void Load()
        {
            if (pending < 0)
            {
                return;
            }
            foreach (GameObject root in active.GetRootGameObjects())
            {
                Object.Destroy(root);
            }
            active = new Scene { name = Engine.buildOrder[pending], buildIndex = pending };
            pending = -1;
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
