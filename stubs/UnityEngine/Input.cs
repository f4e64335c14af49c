// A plain stand-in for the Unity engine, not Unity: the keys that the host says are held in each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Space,
        X,
        A,
        D,
        S,
        LeftArrow,
        RightArrow,
        DownArrow
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>();
        static HashSet<KeyCode> before = new HashSet<KeyCode>();

        internal static void Hold(IEnumerable<KeyCode> keys)
        {
            before = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKey(KeyCode key) => held.Contains(key);

        // Only on the first frame that the key is held.
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);

        // "Horizontal": Left/Right arrows or A/D; "Jump": Space.
        public static float GetAxis(string axisName)
        {
            if (axisName == "Jump")
            {
                return GetKey(KeyCode.Space) ? 1 : 0;
            }
            // Gives -1, 0 or 1 at once, unlike Unity's GetAxis, which smooths it.
            float right = GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1 : 0;
            float left = GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1 : 0;
            return right - left;
        }
    }
}
