// Stand-in for UnityEngine.SceneManagement: the scene swap itself is the runner's (Engine.cs).
// LoadSceneAsync reports progress 0.9 while allowSceneActivation is false, as Unity does, and loads
// the scene at the end of the first frame that allows it.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static Scene active;
        public static Scene GetActiveScene() => active;
        public static void LoadScene(string name) { Engine.pendingScene = name; }
        public static AsyncOperation LoadSceneAsync(string name)
        {
            var op = new SceneLoad { scene = name };
            Engine.pendingLoad = op;
            return op;
        }
    }

    class SceneLoad : AsyncOperation
    {
        internal string scene;
    }
}
