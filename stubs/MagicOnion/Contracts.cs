// Replacement for the MagicOnion client library: the interfaces that a service and a hub contract
// derive from.
using System.Threading.Tasks;

namespace MagicOnion
{
    /// <summary>
    /// A unary service; its methods return UnaryResult.
    /// </summary>
    public interface IService<TSelf>
    {
    }

    /// <summary>
    /// A hub on one duplex stream, whose server pushes reach a TReceiver.
    /// </summary>
    public interface IStreamingHub<TSelf, TReceiver>
    {
        TSelf FireAndForget();
        Task DisposeAsync();
        Task WaitForDisconnect();
    }
}

namespace MagicOnion.Unity
{
    /// <summary>
    /// The client's files name this namespace in a using and use nothing in it, so it holds only
    /// this marker to exist.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}
