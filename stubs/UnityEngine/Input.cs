// A plain stand-in for the Unity engine, not Unity: the players' buttons and axes, as the host feeds them.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<string> held = new HashSet<string>();
        private static HashSet<string> heldLastFrame = new HashSet<string>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        // The host says what is held; mouse button 0 is the button "Mouse0"
        public static void SetButton(string buttonName, bool isHeld)
        {
            if (isHeld)
                held.Add(buttonName);
            else
                held.Remove(buttonName);
        }

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        public static bool GetButton(string buttonName) => held.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => held.Contains(buttonName) && !heldLastFrame.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => !held.Contains(buttonName) && heldLastFrame.Contains(buttonName);
        public static bool GetMouseButtonUp(int button) => GetButtonUp("Mouse" + button);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;

        internal static void EndFrame() => heldLastFrame = new HashSet<string>(held);

        internal static void Clear()
        {
            held.Clear();
            heldLastFrame.Clear();
            axes.Clear();
        }
    }
}
