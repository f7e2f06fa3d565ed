// A stand-in for Unity's engine: the keys pressed in this frame, which the player sets.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        UpArrow,
        DownArrow,
        LeftArrow,
        RightArrow,
        Space,
        Escape
    }

    public static class Input
    {
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }
    }
}
