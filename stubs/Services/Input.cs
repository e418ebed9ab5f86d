// Stand-in for the input package (UnityStandardAssets.CrossPlatformInput): the host sets the joystick
// axes and the scripts read them.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static void SetAxis(string name, float value) => axes[name] = value;
        public static float GetAxisRaw(string name) => axes.TryGetValue(name, out var v) ? v : 0;
    }
}
