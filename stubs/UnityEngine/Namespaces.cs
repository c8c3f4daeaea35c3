// Stand-in for the Unity engine: the client's files name these namespaces in their usings and use
// nothing in them, so each holds only this marker to exist.
namespace UnityEngine.UI
{
    internal static class NamespaceMarker
    {
    }
}

namespace UnityEngine.SceneManagement
{
    internal static class NamespaceMarker
    {
    }
}

namespace UnityEngine.Scripting
{
    internal static class NamespaceMarker
    {
    }
}
