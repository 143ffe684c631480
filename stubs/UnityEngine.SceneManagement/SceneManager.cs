// Stand-in for UnityEngine.SceneManagement: a scene is built by the builder the host registered
// under its name; loading destroys what is not kept across loads. Not Unity's code.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public class SceneManager
    {
        /// <summary>The load happens at the end of the current frame, as in the engine.</summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Engine.activeScene };
    }
}
