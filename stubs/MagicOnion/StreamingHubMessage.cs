// Replacement for the MagicOnion client library: the framing of a hub's duplex stream, used by
// StreamingHubClientBase and by the game-server stand-in alike. Each gRPC message is one
// MessagePack array:
//   [methodId, body]                   a call that awaits no reply, or a push from the server
//   [messageId, methodId, body]        a call that awaits its reply, and that reply
//   [messageId, methodId, nil, error]  the server's error in place of that reply
// body is the argument or the result, serialised on its own.
using System;
using System.Buffers;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using MessagePack;

namespace MagicOnion
{
    public readonly struct StreamingHubMessage
    {
        StreamingHubMessage(int? messageId, int methodId, ArraySegment<byte> body, string error)
        {
            MessageId = messageId;
            MethodId = methodId;
            Body = body;
            Error = error;
        }

        /// <summary>
        /// Set on a call that awaits its reply and on that reply; null on the others.
        /// </summary>
        public int? MessageId { get; }

        public int MethodId { get; }

        public ArraySegment<byte> Body { get; }

        /// <summary>
        /// The server's error message, or null.
        /// </summary>
        public string Error { get; }

        public static byte[] Build(int? messageId, int methodId, byte[] body)
        {
            var buffer = new ArrayBufferWriter<byte>();
            var writer = new MessagePackWriter(buffer);
            writer.WriteArrayHeader(messageId.HasValue ? 3 : 2);
            if (messageId.HasValue)
            {
                writer.Write(messageId.Value);
            }
            writer.Write(methodId);
            writer.WriteRaw(body);
            writer.Flush();
            return buffer.WrittenSpan.ToArray();
        }

        public static byte[] BuildError(int messageId, int methodId, string error)
        {
            var buffer = new ArrayBufferWriter<byte>();
            var writer = new MessagePackWriter(buffer);
            writer.WriteArrayHeader(4);
            writer.Write(messageId);
            writer.Write(methodId);
            writer.WriteNil();
            writer.Write(error);
            writer.Flush();
            return buffer.WrittenSpan.ToArray();
        }

        public static StreamingHubMessage Parse(byte[] data)
        {
            var reader = new MessagePackReader(data);
            var length = reader.ReadArrayHeader();
            int? messageId = length >= 3 ? reader.ReadInt32() : (int?)null;
            var methodId = reader.ReadInt32();
            var start = (int)reader.Consumed;
            reader.Skip();
            var body = new ArraySegment<byte>(data, start, (int)reader.Consumed - start);
            var error = length == 4 ? reader.ReadString() : null;
            return new StreamingHubMessage(messageId, methodId, body, error);
        }
    }

    /// <summary>
    /// gRPC takes one write at a time on a stream; this queues the writes of every caller.
    /// </summary>
    public sealed class StreamingHubWriter
    {
        readonly IAsyncStreamWriter<byte[]> stream;
        readonly SemaphoreSlim gate = new SemaphoreSlim(1, 1);

        public StreamingHubWriter(IAsyncStreamWriter<byte[]> stream)
        {
            this.stream = stream;
        }

        public async Task WriteAsync(byte[] message)
        {
            await gate.WaitAsync().ConfigureAwait(false);
            try
            {
                await stream.WriteAsync(message).ConfigureAwait(false);
            }
            finally
            {
                gate.Release();
            }
        }
    }
}
