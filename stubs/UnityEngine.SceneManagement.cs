// Stand-in for the Unity engine (UnityEngine.SceneManagement namespace): plain working code written from what the game calls; not Unity.
namespace UnityEngine.SceneManagement
{
    // The game only imports this namespace; a load request is recorded for the host.
    public static class SceneManager
    {
        public static string requestedScene { get; private set; }
        public static void LoadScene(string sceneName) => requestedScene = sceneName;
    }
}
