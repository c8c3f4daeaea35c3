// Stand-in for the Unity engine: the base class of a component.
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        /// <summary>
        /// Calls this object's method of that name, private ones included, as Unity calls Awake and
        /// OnDestroy; does nothing when the object has no such method.
        /// </summary>
        public void SendMessage(string methodName)
        {
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }
}
