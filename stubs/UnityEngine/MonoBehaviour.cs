// A stand-in for Unity's engine: the base class of the game's scripts.
namespace UnityEngine
{
    public class MonoBehaviour
    {
        public static void Destroy(GameObject obj)
        {
            // Removes at once; Unity destroys after the current Update.
            GameObject.scene.Remove(obj);
        }
    }
}
