/*
 * Calls the remote IGMService through gRPC unary calls. Each public method packs its arguments
 * into one MessagePack request value and passes it, with its path and response delegate, to the
 * base InvokeAsync. The base runs the client filters, then calls that delegate to send the request
 * and decode the reply. The method descriptors and delegates are built once in the static
 * constructor and shared by all instances. The With methods go through Clone, so each returns a
 * separately configured client and leaves the original unchanged.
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
    public class GMServiceClient : MagicOnionClientBase<global::MatchThree.Server.IGMService>, global::MatchThree.Server.IGMService
    {
    
        /// <summary>
        /// Both marshallers pass byte arrays through untouched, because MagicOnion serializes
        /// requests and replies itself with the client's MessagePack options.
        /// </summary>
        static readonly Method<byte[], byte[]> GM_SavePlayerInfosMethod;
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> GM_SavePlayerInfosDelegate;
        static readonly Method<byte[], byte[]> GM_OnlinePlayersCountMethod;
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> GM_OnlinePlayersCountDelegate;
        static readonly Method<byte[], byte[]> GM_EditPlaycardMethod;
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> GM_EditPlaycardDelegate;
        static readonly Method<byte[], byte[]> GM_SendMailMethod;
        static readonly Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext> GM_SendMailDelegate;
        
        /// <summary>
        /// The service and method names here form the gRPC path. They must agree with the server's
        /// interface and with the path strings passed to InvokeAsync below.
        /// </summary>
        static GMServiceClient()
        {
            GM_SavePlayerInfosMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGMService", "GM_SavePlayerInfos", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
            GM_SavePlayerInfosDelegate = new System.Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext>(_GM_SavePlayerInfos);
            GM_OnlinePlayersCountMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGMService", "GM_OnlinePlayersCount", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
            GM_OnlinePlayersCountDelegate = new System.Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext>(_GM_OnlinePlayersCount);
            GM_EditPlaycardMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGMService", "GM_EditPlaycard", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
            GM_EditPlaycardDelegate = new System.Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext>(_GM_EditPlaycard);
            GM_SendMailMethod = new Method<byte[], byte[]>(MethodType.Unary, "IGMService", "GM_SendMail", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
            GM_SendMailDelegate = new System.Func<MagicOnion.Client.RequestContext, MagicOnion.Client.ResponseContext>(_GM_SendMail);
        }
        
        /// <summary>
        /// Used only by Clone, which then copies in all the base state itself.
        /// </summary>
        GMServiceClient()
        {
        }
        
        public GMServiceClient(CallInvoker callInvoker, MessagePackSerializerOptions serializerOptions, MagicOnion.Client.IClientFilter[] filters) : base(callInvoker, serializerOptions, filters)
        {
    
        }
        
        /// <summary>
        /// Copies host, call options, invoker, serializer options and filters. The filters array is
        /// assigned, not copied, so both clients share the same array.
        /// </summary>
        protected override MagicOnionClientBase<global::MatchThree.Server.IGMService> Clone()
        {
            var clone = new GMServiceClient();
            clone.host = this.host;
            clone.option = this.option;
            clone.callInvoker = this.callInvoker;
            clone.serializerOptions = this.serializerOptions;
            clone.filters = this.filters;
            return clone;
        }
    
        #region IGMService
    
        /// <summary>
        /// Each With method forwards to the base, which applies the setting to a clone and returns
        /// that clone as the interface type.
        /// </summary>
        public new global::MatchThree.Server.IGMService WithHeaders(Metadata headers)
        {
            return base.WithHeaders(headers);
        }
    
        public new global::MatchThree.Server.IGMService WithCancellationToken(CancellationToken cancellationToken)
        {
            return base.WithCancellationToken(cancellationToken);
        }
    
        public new global::MatchThree.Server.IGMService WithDeadline(DateTime deadline)
        {
            return base.WithDeadline(deadline);
        }
    
        public new global::MatchThree.Server.IGMService WithHost(string host)
        {
            return base.WithHost(host);
        }
    
        public new global::MatchThree.Server.IGMService WithOptions(CallOptions option)
        {
            return base.WithOptions(option);
        }
    
        /// <summary>
        /// Only the reply type is named because the request is always Nil. The string reply is
        /// decoded with the client's serializer options.
        /// </summary>
        static ResponseContext _GM_SavePlayerInfos(RequestContext __context)
        {
            return MagicOnionClientBase.CreateResponseContext<string>(__context, GM_SavePlayerInfosMethod);
        }
    
        /// <summary>
        /// Takes no arguments, so Nil.Default is sent as the request body.
        /// </summary>
        public global::MagicOnion.UnaryResult<string> GM_SavePlayerInfos()
        {
            return base.InvokeAsync<global::MessagePack.Nil, string>("IGMService/GM_SavePlayerInfos", global::MessagePack.Nil.Default, GM_SavePlayerInfosDelegate);
        }
        
        static ResponseContext _GM_OnlinePlayersCount(RequestContext __context)
        {
            return MagicOnionClientBase.CreateResponseContext<int>(__context, GM_OnlinePlayersCountMethod);
        }
    
        public global::MagicOnion.UnaryResult<int> GM_OnlinePlayersCount()
        {
            return base.InvokeAsync<global::MessagePack.Nil, int>("IGMService/GM_OnlinePlayersCount", global::MessagePack.Nil.Default, GM_OnlinePlayersCountDelegate);
        }
        
        static ResponseContext _GM_EditPlaycard(RequestContext __context)
        {
            // Names both the string request type and the int reply type.
            return MagicOnionClientBase.CreateResponseContext<string, int>(__context, GM_EditPlaycardMethod);
        }
    
        /// <summary>
        /// Edit Placard Method
        /// </summary>
        public global::MagicOnion.UnaryResult<int> GM_EditPlaycard(string txt)
        {
            return base.InvokeAsync<string, int>("IGMService/GM_EditPlaycard", txt, GM_EditPlaycardDelegate);
        }
        
        static ResponseContext _GM_SendMail(RequestContext __context)
        {
            // The four strings travel as one DynamicArgumentTuple, so its type arguments must
            // match the server method's parameters in count, order and type.
            return MagicOnionClientBase.CreateResponseContext<global::MagicOnion.DynamicArgumentTuple<string, string, string, string>, int>(__context, GM_SendMailMethod);
        }
    
        /// <summary>
        /// username defaults to null, so GM_SendMail("t", "c", "i") sends the tuple ("t", "c", "i",
        /// null).
        /// </summary>
        public global::MagicOnion.UnaryResult<int> GM_SendMail(string title, string content, string items, string username = null)
        {
            return base.InvokeAsync<global::MagicOnion.DynamicArgumentTuple<string, string, string, string>, int>("IGMService/GM_SendMail", new global::MagicOnion.DynamicArgumentTuple<string, string, string, string>(title, content, items, username), GM_SendMailDelegate);
        }
    
    
        #endregion
    }
}
