// A stand-in for Unity's engine: the game asks to quit here, and the player ends.
namespace UnityEngine
{
    public static class Application
    {
        public static bool quitRequested;

        public static void Quit()
        {
            // Only sets a flag here; in Unity, Quit closes the running player.
            quitRequested = true;
        }
    }
}
