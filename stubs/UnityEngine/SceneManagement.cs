// Plain stand-in for the Unity engine's scene manager: scenes are not part of this project, so a loaded scene is empty.
namespace UnityEngine
{
    public class AsyncOperation
    {
        volatile bool done;
        public bool isDone { get => done; internal set => done = value; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
        public string name;
    }

    /// <summary>A load takes effect at the end of the frame: the scene's objects are destroyed and the new scene is active.</summary>
    public static class SceneManager
    {
        static Scene active;
        static Scene? loading;
        static AsyncOperation operation;

        internal static void Reset()
        {
            active = new Scene { buildIndex = 0, name = "" };
            loading = null;
        }

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex) => LoadSceneAsync(sceneBuildIndex);
        public static void LoadScene(string sceneName) => LoadSceneAsync(sceneName);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Load(new Scene { buildIndex = sceneBuildIndex, name = "" });
        public static AsyncOperation LoadSceneAsync(string sceneName) => Load(new Scene { buildIndex = -1, name = sceneName });

        static AsyncOperation Load(Scene scene)
        {
            loading = scene;
            return operation = new AsyncOperation();
        }

        internal static void FinishLoad()
        {
            if (loading is Scene scene)
            {
                foreach (GameObject go in Host.objects.ToArray())
                {
                    if (!go.destroyed)
                    {
                        Host.DestroyNow(go);
                    }
                }
                active = scene;
                loading = null;
                operation.isDone = true;
            }
        }
    }
}
