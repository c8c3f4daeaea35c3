// Stand-in for the Unity engine: its player preferences, kept in memory for the life of the process.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value)
        {
            lock (ints)
            {
                ints[key] = value;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            lock (ints)
            {
                return ints.TryGetValue(key, out var value) ? value : defaultValue;
            }
        }
    }
}
