/*
 * Calls the remote IGameService. Each public method turns its arguments into a single request
 * value: Nil when there are none, the string itself for one, and a DynamicArgumentTuple for three.
 * It hands that value to the base InvokeAsync with its path and a static delegate. The base runs
 * the client filters, then the delegate sends the request over its unary descriptor and decodes
 * the reply. Descriptors and delegates are built once per type and shared, while per-call settings
 * live on instances and change only through the Clone copies made by the With methods.
 */
using Grpc.Core;
using MagicOnion;
using MagicOnion.Client;
using MessagePack;
using System;
using System.Threading;

namespace MatchThree.Server
{
    [Ignore]
    public class GameServiceClient : MagicOnionClientBase<global::MatchThree.Server.IGameService>, global::MatchThree.Server.IGameService
    {
    
        /// <summary>
        /// These are pass-through marshallers: MagicOnion's MessagePack step produces and reads the
        /// request and reply bytes, not gRPC.
        /// </summary>
        static readonly Method<byte[], byte[]> GenerateExceptionMethod;
        /// <summary>
        /// Invoked at the end of the filter chain to make the actual call for GenerateException.
        /// </summary>
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> GenerateExceptionDelegate;
        static readonly Method<byte[], byte[]> SendReportAsyncMethod;
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> SendReportAsyncDelegate;
        static readonly Method<byte[], byte[]> GetPlacardAsyncMethod;
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> GetPlacardAsyncDelegate;
        static readonly Method<byte[], byte[]> CheckUserInfoMethod;
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> CheckUserInfoDelegate;
        static readonly Method<byte[], byte[]> UCCheckUserMethod;
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> UCCheckUserDelegate;
        
        /// <summary>
        /// Runs once before first use. Each name pair builds the gRPC path, which must match the
        /// server interface and the path string used in the matching public method.
        /// </summary>
        static GameServiceClient()
        {
            GenerateExceptionMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "GenerateException", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
            GenerateExceptionDelegate = new System.Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext>(_GenerateException);
            SendReportAsyncMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "SendReportAsync", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
            SendReportAsyncDelegate = new System.Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext>(_SendReportAsync);
            GetPlacardAsyncMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "GetPlacardAsync", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
            GetPlacardAsyncDelegate = new System.Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext>(_GetPlacardAsync);
            CheckUserInfoMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "CheckUserInfo", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
            CheckUserInfoDelegate = new System.Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext>(_CheckUserInfo);
            UCCheckUserMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGameService", "UCCheckUser", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
            UCCheckUserDelegate = new System.Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext>(_UCCheckUser);
        }
        
        /// <summary>
        /// Only Clone uses this constructor, and Clone fills every base field afterwards.
        /// </summary>
        GameServiceClient()
        {
        }
        
        /// <summary>
        /// The invoker, serializer options and filters given here are what Clone later copies.
        /// </summary>
        public GameServiceClient(CallInvoker callInvoker, MessagePackSerializerOptions serializerOptions, MagicOnion.Client.IClientFilter[] filters) : base(callInvoker, serializerOptions, filters)
        {
    
        }
        
        /// <summary>
        /// Copies each field. filters is the same array reference, so editing its elements on one
        /// client also affects the clone.
        /// </summary>
        protected override MagicOnionClientBase<global::MatchThree.Server.IGameService> Clone()
        {
            var clone = new GameServiceClient();
            clone.host = this.host;
            clone.option = this.option;
            clone.callInvoker = this.callInvoker;
            clone.serializerOptions = this.serializerOptions;
            clone.filters = this.filters;
            return clone;
        }
    
        #region IGameService
    
        /// <summary>
        /// The With methods forward to the base, which works on a clone, so the original keeps its
        /// own headers, token, deadline, host and options.
        /// </summary>
        public new global::MatchThree.Server.IGameService WithHeaders(Metadata headers)
        {
            return base.WithHeaders(headers);
        }
    
        public new global::MatchThree.Server.IGameService WithCancellationToken(CancellationToken cancellationToken)
        {
            return base.WithCancellationToken(cancellationToken);
        }
    
        public new global::MatchThree.Server.IGameService WithDeadline(DateTime deadline)
        {
            return base.WithDeadline(deadline);
        }
    
        public new global::MatchThree.Server.IGameService WithHost(string host)
        {
            return base.WithHost(host);
        }
    
        public new global::MatchThree.Server.IGameService WithOptions(CallOptions option)
        {
            return base.WithOptions(option);
        }
    
        /// <summary>
        /// The request type is string and the reply type is Nil. The reply carries no data, so
        /// awaiting the call only reports success or an error.
        /// </summary>
        static ResponseContext _GenerateException(RequestContext __context)
        {
            return MagicOnionClientBase.CreateResponseContext<string, global::MessagePack.Nil>(__context, GenerateExceptionMethod);
        }
    
        /// <summary>
        /// Exception Method
        /// </summary>
        public global::MagicOnion.UnaryResult<global::MessagePack.Nil> GenerateException(string message)
        {
            // The message string is the whole request, and a null message is sent as nil.
            return base.InvokeAsync<string, global::MessagePack.Nil>("IGameService/GenerateException", message, GenerateExceptionDelegate);
        }
        
        static ResponseContext _SendReportAsync(RequestContext __context)
        {
            return MagicOnionClientBase.CreateResponseContext<string, global::MessagePack.Nil>(__context, SendReportAsyncMethod);
        }
    
        /// <summary>
        /// report Method
        /// </summary>
        public global::MagicOnion.UnaryResult<global::MessagePack.Nil> SendReportAsync(string message)
        {
            // Same request and reply shape as GenerateException, under its own path.
            return base.InvokeAsync<string, global::MessagePack.Nil>("IGameService/SendReportAsync", message, SendReportAsyncDelegate);
        }
        
        static ResponseContext _GetPlacardAsync(RequestContext __context)
        {
            // Only the reply type is named, because the request is always Nil.
            return MagicOnionClientBase.CreateResponseContext<string>(__context, GetPlacardAsyncMethod);
        }
    
        /// <summary>
        /// placard Method
        /// </summary>
        public global::MagicOnion.UnaryResult<string> GetPlacardAsync()
        {
            // Sends Nil.Default because the call takes no arguments.
            return base.InvokeAsync<global::MessagePack.Nil, string>("IGameService/GetPlacardAsync", global::MessagePack.Nil.Default, GetPlacardAsyncDelegate);
        }
        
        static ResponseContext _CheckUserInfo(RequestContext __context)
        {
            // Three strings travel as one tuple, so its type arguments must match the server
            // method's parameters in count, order and type.
            return MagicOnionClientBase.CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<string, string, string>, string>(__context, CheckUserInfoMethod);
        }
    
        /// <summary>
        /// 验证token
        /// </summary>
        public global::MagicOnion.UnaryResult<string> CheckUserInfo(string token, string uid, string channel_code)
        {
            // Packs the arguments in the order token, uid, channel_code. Because all three are
            // strings, swapping them sends values to the wrong server parameters without any
            // error.
            return base.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<string, string, string>, string>("IGameService/CheckUserInfo", new global::MagicOnion.DynamicArgumentTuple<string, string, string>(token, uid, channel_code), CheckUserInfoDelegate);
        }
        
        static ResponseContext _UCCheckUser(RequestContext __context)
        {
            // A single argument needs no tuple, so the string itself is the request type.
            return MagicOnionClientBase.CreateResponseContext<string, string>(__context, UCCheckUserMethod);
        }
    
        /// <summary>
        /// UC接入平台
        /// </summary>
        public global::MagicOnion.UnaryResult<string> UCCheckUser(string sid)
        {
            return base.InvokeAsync<string, string>("IGameService/UCCheckUser", sid, UCCheckUserDelegate);
        }
    
    
        #endregion
    }
}
