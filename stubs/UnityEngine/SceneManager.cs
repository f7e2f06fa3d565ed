// A stand-in for Unity's engine: scene loading, which the player carries out when the frame ends.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string requested;

        public static void LoadScene(string sceneName)
        {
            requested = sceneName;
        }
    }
}

// The scripts say "using UnityEngine.UI;" and use nothing from it: one type lets the namespace exist.
namespace UnityEngine.UI
{
    internal class Placeholder
    {
    }
}
