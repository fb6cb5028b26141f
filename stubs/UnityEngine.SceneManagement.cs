// Stand-in for the Unity engine (UnityEngine.SceneManagement namespace): plain working code written from what the game calls; not Unity.
namespace UnityEngine.SceneManagement
{
    // The game only imports this namespace.
    public static class SceneManager
    {
    }
}
