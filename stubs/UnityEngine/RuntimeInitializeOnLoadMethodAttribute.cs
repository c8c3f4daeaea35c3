// Stand-in for the Unity engine: the attribute that marks a static method for the engine to run at
// start, and the engine's part of running those methods.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum RuntimeInitializeLoadType
    {
        BeforeSceneLoad
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
        static readonly HashSet<Assembly> started = new HashSet<Assembly>();

        public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType)
        {
        }

        /// <summary>
        /// Runs every static method of the assembly that carries this attribute, once a process,
        /// as the engine does before the first scene loads; a later call for the same assembly
        /// does nothing.
        /// </summary>
        public static void RunMethods(Assembly assembly)
        {
            lock (started)
            {
                if (!started.Add(assembly))
                {
                    return;
                }
                foreach (var type in assembly.GetTypes())
                {
                    foreach (var method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (method.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute)))
                        {
                            method.Invoke(null, null);
                        }
                    }
                }
            }
        }
    }
}
