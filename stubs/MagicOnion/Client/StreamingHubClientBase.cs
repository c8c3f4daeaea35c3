// Replacement for the MagicOnion client library: the base of a generated hub client. Every call
// of the hub travels on one duplex gRPC call, framed by StreamingHubMessage.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using Grpc.Core.Logging;
using MessagePack;

namespace MagicOnion.Client
{
    public abstract class StreamingHubClientBase<THub, TReceiver> where THub : IStreamingHub<THub, TReceiver>
    {
        readonly CallInvoker callInvoker;
        readonly string host;
        readonly CallOptions option;
        readonly ILogger logger;
        protected readonly MessagePackSerializerOptions serializerOptions;
        protected TReceiver receiver;

        /// <summary>
        /// The calls that await their reply, by message id: the TaskCompletionSource that
        /// OnResponseEvent completes, and how to fail it.
        /// </summary>
        readonly Dictionary<int, (object Future, Action<Exception> Fail)> responseFutures = new Dictionary<int, (object, Action<Exception>)>();
        readonly TaskCompletionSource<bool> disconnected = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        AsyncDuplexStreamingCall<byte[], byte[]> call;
        StreamingHubWriter writer;
        int messageId;

        protected StreamingHubClientBase(CallInvoker callInvoker, string host, CallOptions option, MessagePackSerializerOptions serializerOptions, ILogger logger)
        {
            this.callInvoker = callInvoker;
            this.host = host;
            this.option = option;
            this.serializerOptions = serializerOptions;
            this.logger = logger;
        }

        protected abstract Method<byte[], byte[]> DuplexStreamingAsyncMethod { get; }

        protected abstract void OnBroadcastEvent(int methodId, ArraySegment<byte> data);

        protected abstract void OnResponseEvent(int methodId, object taskCompletionSource, ArraySegment<byte> data);

        /// <summary>
        /// Opens the duplex call, with the receiver that the server's pushes go to, and starts
        /// reading it. The hub's calls can be sent from then on.
        /// </summary>
        public void Connect(TReceiver receiver)
        {
            this.receiver = receiver;
            call = callInvoker.AsyncDuplexStreamingCall(DuplexStreamingAsyncMethod, host, option);
            writer = new StreamingHubWriter(call.RequestStream);
            _ = ReadAsync();
        }

        async Task ReadAsync()
        {
            Exception error = null;
            try
            {
                while (await call.ResponseStream.MoveNext(CancellationToken.None).ConfigureAwait(false))
                {
                    var message = StreamingHubMessage.Parse(call.ResponseStream.Current);
                    if (message.MessageId.HasValue)
                    {
                        Complete(message.MessageId.Value, message);
                        continue;
                    }
                    try
                    {
                        OnBroadcastEvent(message.MethodId, message.Body);
                    }
                    catch (Exception e)
                    {
                        // The receiver's fault does not end the connection.
                        logger?.Error(e, "A hub receiver failed.");
                    }
                }
            }
            catch (Exception e)
            {
                error = e;
            }
            lock (responseFutures)
            {
                foreach (var pending in responseFutures.Values)
                {
                    pending.Fail(error ?? new RpcException(new Status(StatusCode.Unavailable, "The hub's stream has ended.")));
                }
                responseFutures.Clear();
            }
            disconnected.TrySetResult(true);
        }

        void Complete(int id, StreamingHubMessage message)
        {
            (object Future, Action<Exception> Fail) pending;
            lock (responseFutures)
            {
                if (!responseFutures.Remove(id, out pending))
                {
                    return;
                }
            }
            if (message.Error != null)
            {
                pending.Fail(new RpcException(new Status(StatusCode.Unknown, message.Error)));
                return;
            }
            try
            {
                OnResponseEvent(message.MethodId, pending.Future, message.Body);
            }
            catch (Exception e)
            {
                pending.Fail(e);
            }
        }

        protected async Task<TResponse> WriteMessageWithResponseAsync<TRequest, TResponse>(int methodId, TRequest message)
        {
            var future = new TaskCompletionSource<TResponse>(TaskCreationOptions.RunContinuationsAsynchronously);
            var id = Interlocked.Increment(ref messageId);
            lock (responseFutures)
            {
                responseFutures[id] = (future, e => future.TrySetException(e));
            }
            await writer.WriteAsync(StreamingHubMessage.Build(id, methodId, MessagePackSerializer.Serialize(message, serializerOptions))).ConfigureAwait(false);
            return await future.Task.ConfigureAwait(false);
        }

        /// <summary>
        /// Sends a call that awaits no reply; the task ends once it is written.
        /// </summary>
        protected Task WriteMessageAsync<T>(int methodId, T message)
        {
            return writer.WriteAsync(StreamingHubMessage.Build(null, methodId, MessagePackSerializer.Serialize(message, serializerOptions)));
        }

        /// <summary>
        /// Sends a call whose reply is not awaited; the result is always default.
        /// </summary>
        protected async Task<TResponse> WriteMessageAsyncFireAndForget<TRequest, TResponse>(int methodId, TRequest message)
        {
            await WriteMessageAsync(methodId, message).ConfigureAwait(false);
            return default;
        }

        /// <summary>
        /// Closes the call; ends when the stream has ended.
        /// </summary>
        public Task DisposeAsync()
        {
            if (call == null)
            {
                return Task.CompletedTask;
            }
            call.Dispose();
            return disconnected.Task;
        }

        /// <summary>
        /// Ends when the stream has ended, from either side.
        /// </summary>
        public Task WaitForDisconnect()
        {
            return disconnected.Task;
        }
    }
}
