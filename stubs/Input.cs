// Stand-in for Unity's Input: the host sets the mouse position (pixels, y up from the bottom), the
// button and the keys held; each frame compares them with the frame before.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { E, R }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();

        private static bool s_wasHeld, s_isHeld;
        private static HashSet<KeyCode> s_lastKeys = new HashSet<KeyCode>(), s_keys = new HashSet<KeyCode>();

        internal static void NextFrame()
        {
            s_wasHeld = s_isHeld;
            s_isHeld = mouseHeld;
            s_lastKeys = s_keys;
            s_keys = new HashSet<KeyCode>(keysHeld);
        }

        public static bool GetMouseButtonDown(int button) { return button == 0 && s_isHeld && !s_wasHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !s_isHeld && s_wasHeld; }
        public static bool GetKey(KeyCode key) { return s_keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_keys.Contains(key) && !s_lastKeys.Contains(key); }
    }
}
