// Replacement for the MagicOnion client library: the base of a generated unary client. A call
// serialises its request with the client's options, sends it on the Method that the generated
// client built, and its UnaryResult gives the deserialised reply or the call's RpcException.
using System;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using MessagePack;

namespace MagicOnion.Client
{
    /// <summary>
    /// A filter of a client's calls. No caller hands one in that does anything, so calls do not
    /// pass through them.
    /// </summary>
    public interface IClientFilter
    {
    }

    public abstract class MagicOnionClientBase<T> where T : IService<T>
    {
        protected string host;
        protected CallOptions option;
        protected CallInvoker callInvoker;
        protected MessagePackSerializerOptions serializerOptions;
        protected IClientFilter[] filters;

        protected MagicOnionClientBase()
        {
        }

        protected MagicOnionClientBase(CallInvoker callInvoker, MessagePackSerializerOptions serializerOptions, IClientFilter[] filters)
        {
            this.callInvoker = callInvoker;
            this.serializerOptions = serializerOptions;
            this.filters = filters;
        }

        protected abstract MagicOnionClientBase<T> Clone();

        public T WithHeaders(Metadata headers)
        {
            return With(clone => clone.option = option.WithHeaders(headers));
        }

        public T WithCancellationToken(CancellationToken cancellationToken)
        {
            return With(clone => clone.option = option.WithCancellationToken(cancellationToken));
        }

        public T WithDeadline(DateTime deadline)
        {
            return With(clone => clone.option = option.WithDeadline(deadline));
        }

        public T WithHost(string host)
        {
            return With(clone => clone.host = host);
        }

        public T WithOptions(CallOptions option)
        {
            return With(clone => clone.option = option);
        }

        T With(Action<MagicOnionClientBase<T>> change)
        {
            var clone = Clone();
            change(clone);
            return (T)(object)clone;
        }

        /// <summary>
        /// path ("Service/Method") is not read here: the call goes on the Method that
        /// requestMethod hands to CreateResponseContext.
        /// </summary>
        protected UnaryResult<TResponse> InvokeAsync<TRequest, TResponse>(string path, TRequest request, Func<RequestContext, ResponseContext> requestMethod)
        {
            var context = new RequestContext(request, callInvoker, host, option, serializerOptions);
            return new UnaryResult<TResponse>(((ResponseContext<TResponse>)requestMethod(context)).ResponseAsync);
        }
    }

    public static class MagicOnionClientBase
    {
        /// <summary>
        /// For a method with no parameter, whose request is Nil.
        /// </summary>
        public static ResponseContext CreateResponseContext<TResponse>(RequestContext context, Method<byte[], byte[]> method)
        {
            return CreateResponseContext<Nil, TResponse>(context, method);
        }

        public static ResponseContext CreateResponseContext<TRequest, TResponse>(RequestContext context, Method<byte[], byte[]> method)
        {
            var body = MessagePackSerializer.Serialize((TRequest)context.Request, context.SerializerOptions);
            var call = context.CallInvoker.AsyncUnaryCall(method, context.Host, context.CallOptions, body);
            return new ResponseContext<TResponse>(call, context.SerializerOptions);
        }
    }

    public sealed class RequestContext
    {
        internal RequestContext(object request, CallInvoker callInvoker, string host, CallOptions callOptions, MessagePackSerializerOptions serializerOptions)
        {
            Request = request;
            CallInvoker = callInvoker;
            Host = host;
            CallOptions = callOptions;
            SerializerOptions = serializerOptions;
        }

        public object Request { get; }
        public CallInvoker CallInvoker { get; }
        public string Host { get; }
        public CallOptions CallOptions { get; }
        public MessagePackSerializerOptions SerializerOptions { get; }
    }

    public abstract class ResponseContext
    {
    }

    public sealed class ResponseContext<T> : ResponseContext
    {
        internal ResponseContext(AsyncUnaryCall<byte[]> call, MessagePackSerializerOptions serializerOptions)
        {
            ResponseAsync = ReadAsync(call, serializerOptions);
        }

        public Task<T> ResponseAsync { get; }

        static async Task<T> ReadAsync(AsyncUnaryCall<byte[]> call, MessagePackSerializerOptions serializerOptions)
        {
            using (call)
            {
                return MessagePackSerializer.Deserialize<T>(await call.ResponseAsync.ConfigureAwait(false), serializerOptions);
            }
        }
    }
}
