// Stand-in for UnityEngine.SceneManagement: one scene at a time. LoadScene ends the objects of the
// scene before and makes the named scene the active one; the host builds its objects, watching
// loadCount. Not Unity's code.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;

        public static int loadCount { get; private set; }

        public static void LoadScene(string sceneName)
        {
            foreach (var go in GameObject.live.ToArray())
                go.DestroyTree();
            active = new Scene { name = sceneName };
            loadCount++;
        }

        public static Scene GetActiveScene() => active;

        public static Scene GetSceneAt(int index) => active;
    }
}
