// Stand-in for the analytics service (UnityEngine.Analytics): events are only reported to the output.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string name, IDictionary<string, object> data) =>
            Engine.Log("analytics: " + name + " " + string.Join(", ", data.Select(kv => kv.Key + "=" + kv.Value)));
    }
}
