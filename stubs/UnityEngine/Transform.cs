// A stand-in for Unity's engine: where an object stands.
namespace UnityEngine
{
    public class Transform
    {
        public Vector3 position;
    }
}
