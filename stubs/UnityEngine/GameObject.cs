// A stand-in for Unity's engine: an object of the scene, with its name, its position and whether it is active.
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject
    {
        // The objects of the loaded scene; the player empties it when it loads a scene.
        public static readonly List<GameObject> scene = new List<GameObject>();

        public string name;
        public Transform transform = new Transform();
        public bool activeSelf = true;

        public GameObject()
        {
            scene.Add(this);
        }

        public GameObject gameObject => this;

        public void SetActive(bool value)
        {
            // Unity also runs OnEnable or OnDisable here.
            activeSelf = value;
        }
    }
}
