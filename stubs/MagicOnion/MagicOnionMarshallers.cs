// Replacement for the MagicOnion client library: gRPC carries the MessagePack bytes as they are.
using Grpc.Core;

namespace MagicOnion
{
    public static class MagicOnionMarshallers
    {
        public static readonly Marshaller<byte[]> ThroughMarshaller = new Marshaller<byte[]>(bytes => bytes, bytes => bytes);
    }
}
