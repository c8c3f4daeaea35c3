/*
 * Implements the client side of the IGameHub streaming hub on top of MagicOnion's
 * StreamingHubClientBase. Every call is written to a single duplex stream as a method id plus a
 * MessagePack payload. Calls that expect a reply register a pending task, and OnResponseEvent
 * later deserializes the reply and completes that task under the same id. Server broadcasts arrive
 * through OnBroadcastEvent and are passed on to the IGameHubReceiver callbacks. FireAndForget
 * exposes a second view of the same connection whose calls write without waiting for a reply. The
 * ids in the write calls, in the response switch and on the server must all agree, and so must
 * each id's payload type.
 */
using MessagePack;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MagicOnion;
using MagicOnion.Client;
using Grpc.Core;
using MagicOnion.Unity;
using UnityEngine.Scripting;
using UnityEngine;
using System.Buffers;

namespace MatchThree.Shared
{
    /// <summary>
    /// The connection state (stream, serializer options, receiver) lives in the base class. This
    /// class only maps each interface method to an id and a payload type.
    /// </summary>
    [Ignore]
    public class GameHubClient : StreamingHubClientBase<IGameHub, IGameHubReceiver>, IGameHub
    {
        /// <summary>
        /// Describes the one duplex-streaming gRPC method, IGameHub/Connect, that carries all hub
        /// traffic. The through marshallers pass raw byte arrays unchanged, because message framing
        /// and MessagePack serialization happen in the base class.
        /// </summary>
        static readonly Method<byte[], byte[]> method = new Method<byte[], byte[]>(MethodType.DuplexStreaming, "IGameHub", "Connect", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);

        /// <summary>
        /// The base class reads this override to open the stream, so every instance shares the one
        /// static descriptor.
        /// </summary>
        protected override Method<byte[], byte[]> DuplexStreamingAsyncMethod { get { return method; } }

        /// <summary>
        /// Created once in the constructor, so FireAndForget returns the same object on every call.
        /// </summary>
        readonly IGameHub __fireAndForgetClient;

        public GameHubClient(CallInvoker callInvoker, string host, CallOptions option, MessagePackSerializerOptions serializerOptions, Grpc.Core.Logging.ILogger logger)
            : base(callInvoker, host, option, serializerOptions, logger)
        {
            // The view keeps a reference back to this instance, so both views write to the same
            // connection.
            this.__fireAndForgetClient = new FireAndForgetClient(this);
        }
            
        /// <summary>
        /// Calls made through the returned object use this client's stream but do not wait for the
        /// server's reply.
        /// </summary>
        public IGameHub FireAndForget()
        {
            return __fireAndForgetClient;
        }

        /// <summary>
        /// The base class calls this for each server-pushed message that is not a reply to a call.
        /// The id selects both the payload type and the receiver method. For example, an id of
        /// 532410095 deserializes a string and passes it to OnLeave. The payload type for each id
        /// must match what the server sends under that id, or deserialization fails.
        /// </summary>
        protected override void OnBroadcastEvent(int methodId, ArraySegment<byte> data)
        {
            switch (methodId)
            {
                case -1297457280:
                {
                    // The join payload is a bare string, not a wrapper object, and it goes
                    // straight to OnJoin.
                    var ____result = MessagePackSerializer.Deserialize<System.String>(data, serializerOptions, default);
                    receiver.OnJoin(____result);
                    break;
                }
                case 532410095:
                {
                    var ____result = MessagePackSerializer.Deserialize<System.String>(data, serializerOptions, default);
                    receiver.OnLeave(____result);
                    break;
                }
                case -552695459:
                {
                    // MessageResponse uses integer keys, so Username and Message are read by
                    // position in the array.
                    var ____result = MessagePackSerializer.Deserialize<MessageResponse>(data, serializerOptions, default);
                    receiver.OnSendMessage(____result);
                    break;
                }
                // An id with no matching case is dropped without an error, so an unrecognized
                // broadcast is simply ignored.
                default:
                    break;
            }
        }

        /// <summary>
        /// The base class calls this when a reply arrives for a call made with
        /// WriteMessageWithResponseAsync, passing the pending completion source registered for that
        /// call. Each case deserializes the payload into the type its write method declared and
        /// completes the caller's task. For example, a reply under -1228616698 becomes a
        /// LoginResponse that finishes the task LoginAsync returned.
        /// </summary>
        protected override void OnResponseEvent(int methodId, object taskCompletionSource, ArraySegment<byte> data)
        {
            switch (methodId)
            {
                case -1228616698:
                {
                    // The cast must match the response type the call was written with. If an id
                    // were paired with a different type here, the cast would throw
                    // InvalidCastException instead of completing the task. TrySetResult does not
                    // throw if the task is already complete.
                    var result = MessagePackSerializer.Deserialize<LoginResponse>(data, serializerOptions, default);
                    ((TaskCompletionSource<LoginResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case 426503511:
                {
                    var result = MessagePackSerializer.Deserialize<GetGamerResponse>(data, serializerOptions, default);
                    ((TaskCompletionSource<GetGamerResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case -578906728:
                {
                    var result = MessagePackSerializer.Deserialize<UpdateGamerResponse>(data, serializerOptions, default);
                    ((TaskCompletionSource<UpdateGamerResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case 833535687:
                {
                    var result = MessagePackSerializer.Deserialize<GameStartResponse>(data, serializerOptions, default);
                    ((TaskCompletionSource<GameStartResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case -2114569449:
                {
                    var result = MessagePackSerializer.Deserialize<GameOverResponse>(data, serializerOptions, default);
                    ((TaskCompletionSource<GameOverResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case -1607082472:
                {
                    var result = MessagePackSerializer.Deserialize<UseBundleResponse>(data, serializerOptions, default);
                    ((TaskCompletionSource<UseBundleResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case -163179593:
                {
                    var result = MessagePackSerializer.Deserialize<ADRewardResponse>(data, serializerOptions, default);
                    ((TaskCompletionSource<ADRewardResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case -207663358:
                {
                    var result = MessagePackSerializer.Deserialize<CoinConvertLivesResponse>(data, serializerOptions, default);
                    ((TaskCompletionSource<CoinConvertLivesResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case -1839398602:
                {
                    var result = MessagePackSerializer.Deserialize<GetStepsResponse>(data, serializerOptions, default);
                    ((TaskCompletionSource<GetStepsResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case -2031213536:
                {
                    var result = MessagePackSerializer.Deserialize<RechargeResponse>(data, serializerOptions, default);
                    ((TaskCompletionSource<RechargeResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case -61350144:
                {
                    var result = MessagePackSerializer.Deserialize<ConvertItemResponse>(data, serializerOptions, default);
                    ((TaskCompletionSource<ConvertItemResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case -436752771:
                {
                    var result = MessagePackSerializer.Deserialize<UseItemResponse>(data, serializerOptions, default);
                    ((TaskCompletionSource<UseItemResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                // Each case keeps the same three steps: deserialize into the declared type, cast
                // the source to that type, then complete it.
                case 2136784692:
                {
                    var result = MessagePackSerializer.Deserialize<RestoreLivesResponse>(data, serializerOptions, default);
                    ((TaskCompletionSource<RestoreLivesResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case -846477666:
                {
                    var result = MessagePackSerializer.Deserialize<AdDoubleResponse>(data, serializerOptions, default);
                    ((TaskCompletionSource<AdDoubleResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case 679032372:
                {
                    var result = MessagePackSerializer.Deserialize<AdConvertItemResponse>(data, serializerOptions, default);
                    ((TaskCompletionSource<AdConvertItemResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case 2080620009:
                {
                    var result = MessagePackSerializer.Deserialize<BuyCoinsResponse>(data, serializerOptions, default);
                    ((TaskCompletionSource<BuyCoinsResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case -1336283680:
                {
                    var result = MessagePackSerializer.Deserialize<FindOrderStatusResponse>(data, serializerOptions, default);
                    ((TaskCompletionSource<FindOrderStatusResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case -1405417251:
                {
                    var result = MessagePackSerializer.Deserialize<BudanResponse>(data, serializerOptions, default);
                    ((TaskCompletionSource<BudanResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case -596309035:
                {
                    var result = MessagePackSerializer.Deserialize<ValidMailResponse>(data, serializerOptions, default);
                    ((TaskCompletionSource<ValidMailResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case -1786779447:
                {
                    var result = MessagePackSerializer.Deserialize<GetMailRewardResponse>(data, serializerOptions, default);
                    ((TaskCompletionSource<GetMailRewardResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case 630316596:
                {
                    var result = MessagePackSerializer.Deserialize<MoveAdLimitResponse>(data, serializerOptions, default);
                    ((TaskCompletionSource<MoveAdLimitResponse>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                // The five ids from here on belong to methods that return a plain Task. The server
                // answers those with Nil, and completing the Nil source is what lets the caller's
                // awaited Task finish.
                case -733403293:
                {
                    var result = MessagePackSerializer.Deserialize<Nil>(data, serializerOptions, default);
                    ((TaskCompletionSource<Nil>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case 1368362116:
                {
                    var result = MessagePackSerializer.Deserialize<Nil>(data, serializerOptions, default);
                    ((TaskCompletionSource<Nil>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case -601690414:
                {
                    var result = MessagePackSerializer.Deserialize<Nil>(data, serializerOptions, default);
                    ((TaskCompletionSource<Nil>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case 517938971:
                {
                    var result = MessagePackSerializer.Deserialize<Nil>(data, serializerOptions, default);
                    ((TaskCompletionSource<Nil>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                case -852153394:
                {
                    var result = MessagePackSerializer.Deserialize<Nil>(data, serializerOptions, default);
                    ((TaskCompletionSource<Nil>)taskCompletionSource).TrySetResult(result);
                    break;
                }
                // A reply under an unrecognized id is ignored, so any task waiting on that id is
                // not completed here.
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Both arguments go into one DynamicArgumentTuple payload. The server reads them in the
        /// same order, so swapping username and channel here would swap them on the server.
        /// </summary>
        public Task<LoginResponse> LoginAsync(string username, string channel)
        {
            return WriteMessageWithResponseAsync<DynamicArgumentTuple<System.String, System.String>, LoginResponse>(-1228616698, new DynamicArgumentTuple<System.String, System.String>(username, channel));
        }

        public Task<GetGamerResponse> GetGamerAsync()
        {
            // A call with no parameters still sends a payload: Nil.Default serves as the empty
            // argument list.
            return WriteMessageWithResponseAsync<Nil, GetGamerResponse>(426503511, Nil.Default);
        }

        public Task<UpdateGamerResponse> UpdateGamerAsync(Gender gender)
        {
            // A single enum argument such as Gender is sent as a bare value, without a tuple.
            return WriteMessageWithResponseAsync<Gender, UpdateGamerResponse>(-578906728, gender);
        }

        public Task<GameStartResponse> GameStartAsync(int levelId)
        {
            return WriteMessageWithResponseAsync<System.Int32, GameStartResponse>(833535687, levelId);
        }

        public Task<GameOverResponse> GameOverAsync(int stars)
        {
            return WriteMessageWithResponseAsync<System.Int32, GameOverResponse>(-2114569449, stars);
        }

        public Task<UseBundleResponse> UseBundleAsync(string codeKey)
        {
            return WriteMessageWithResponseAsync<System.String, UseBundleResponse>(-1607082472, codeKey);
        }

        public Task<ADRewardResponse> GetADRewardAsync()
        {
            return WriteMessageWithResponseAsync<Nil, ADRewardResponse>(-163179593, Nil.Default);
        }

        public Task<CoinConvertLivesResponse> CoinConvertLivesAsync()
        {
            return WriteMessageWithResponseAsync<Nil, CoinConvertLivesResponse>(-207663358, Nil.Default);
        }

        public Task<GetStepsResponse> GetStepsAsync(DealType dealType)
        {
            // DealType is sent as a single enum value, and the reply completes as GetStepsResponse
            // in OnResponseEvent.
            return WriteMessageWithResponseAsync<DealType, GetStepsResponse>(-1839398602, dealType);
        }

        public Task<RechargeResponse> RechargeAsync(string orderid, RechargeType rechargeType)
        {
            // The tuple's generic types must match the server's parameter types. The order id
            // string is written first, then the RechargeType enum.
            return WriteMessageWithResponseAsync<DynamicArgumentTuple<System.String, RechargeType>, RechargeResponse>(-2031213536, new DynamicArgumentTuple<System.String, RechargeType>(orderid, rechargeType));
        }

        public Task<ConvertItemResponse> CoinConvertItemAsync(ItemType itemType)
        {
            return WriteMessageWithResponseAsync<ItemType, ConvertItemResponse>(-61350144, itemType);
        }

        public Task<UseItemResponse> UseItemAsync(ItemType itemType)
        {
            return WriteMessageWithResponseAsync<ItemType, UseItemResponse>(-436752771, itemType);
        }

        public Task<RestoreLivesResponse> RestoreLivesAsync()
        {
            return WriteMessageWithResponseAsync<Nil, RestoreLivesResponse>(2136784692, Nil.Default);
        }

        /// <summary>
        /// DropItemData is keyed by property name, so Coin and ItemId go on the wire under their
        /// names.
        /// </summary>
        public Task<AdDoubleResponse> AdDoubleRewardAsync(DropItemData dropItemData)
        {
            return WriteMessageWithResponseAsync<DropItemData, AdDoubleResponse>(-846477666, dropItemData);
        }

        public Task<AdConvertItemResponse> AdConvertItemAsync(DropItemData dropItemData)
        {
            return WriteMessageWithResponseAsync<DropItemData, AdConvertItemResponse>(679032372, dropItemData);
        }

        public Task<BuyCoinsResponse> BuyCoinsAsync(string productName, int rechargeType, string orderid, long amount)
        {
            // Four arguments go into one tuple in declaration order: productName, rechargeType,
            // orderid, amount. amount is a 64-bit value, so the server's matching parameter must
            // also be a long.
            return WriteMessageWithResponseAsync<DynamicArgumentTuple<System.String, System.Int32, System.String, System.Int64>, BuyCoinsResponse>(2080620009, new DynamicArgumentTuple<System.String, System.Int32, System.String, System.Int64>(productName, rechargeType, orderid, amount));
        }

        public Task<FindOrderStatusResponse> FindOrderStatusAsync(string orderid)
        {
            return WriteMessageWithResponseAsync<System.String, FindOrderStatusResponse>(-1336283680, orderid);
        }

        /// <summary>
        /// Sends the id with an empty Nil payload, and the reply completes as BudanResponse under
        /// the same id.
        /// </summary>
        public Task<BudanResponse> BudanAsync()
        {
            return WriteMessageWithResponseAsync<Nil, BudanResponse>(-1405417251, Nil.Default);
        }

        public Task<ValidMailResponse> FindValidMailAsync()
        {
            return WriteMessageWithResponseAsync<Nil, ValidMailResponse>(-596309035, Nil.Default);
        }

        public Task<GetMailRewardResponse> GetMailRewardAsync(string mailId)
        {
            return WriteMessageWithResponseAsync<System.String, GetMailRewardResponse>(-1786779447, mailId);
        }

        public Task<MoveAdLimitResponse> MoveAdLimitAsync(int level)
        {
            // level travels as a bare int payload, just as in GameStartAsync.
            return WriteMessageWithResponseAsync<System.Int32, MoveAdLimitResponse>(630316596, level);
        }

        /// <summary>
        /// Returns a plain Task, but the call still waits for the server's Nil reply, which
        /// OnResponseEvent completes under -733403293.
        /// </summary>
        public Task JoinAsync(JoinRequest request)
        {
            return WriteMessageWithResponseAsync<JoinRequest, Nil>(-733403293, request);
        }

        public Task LeaveAsync()
        {
            return WriteMessageWithResponseAsync<Nil, Nil>(1368362116, Nil.Default);
        }

        public Task SendMessageAsync(string message)
        {
            return WriteMessageWithResponseAsync<System.String, Nil>(-601690414, message);
        }

        /// <summary>
        /// Sends the string with Nil as its response type, so the returned task finishes when that
        /// reply arrives, as with JoinAsync.
        /// </summary>
        public Task GenerateException(string message)
        {
            return WriteMessageWithResponseAsync<System.String, Nil>(517938971, message);
        }

        public Task SampleMethod(List<int> sampleList, Dictionary<int, string> sampleDictionary)
        {
            // The list and the dictionary are serialized together as one tuple payload, so large
            // collections make this single message larger.
            return WriteMessageWithResponseAsync<DynamicArgumentTuple<List<int>, Dictionary<int, string>>, Nil>(-852153394, new DynamicArgumentTuple<List<int>, Dictionary<int, string>>(sampleList, sampleDictionary));
        }

        /// <summary>
        /// A thin view over the parent client. Each method sends the same id and payload as the
        /// parent's version, but through a write helper that does not wait for the server's reply.
        /// </summary>
        private class FireAndForgetClient : IGameHub
        {
            /// <summary>
            /// Every write goes through the parent, so this view shares its stream and keeps no
            /// state of its own.
            /// </summary>
            readonly GameHubClient __parent;

            public FireAndForgetClient(GameHubClient parentClient)
            {
                this.__parent = parentClient;
            }
            
            /// <summary>
            /// This view offers no fire-and-forget view of itself; call FireAndForget on the
            /// parent.
            /// </summary>
            public IGameHub FireAndForget()
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Disposal belongs to the parent client, which owns the connection.
            /// </summary>
            public Task DisposeAsync()
            {
                throw new NotSupportedException();
            }

            /// <summary>
            /// Waiting for a disconnect must also be done on the parent client.
            /// </summary>
            public Task WaitForDisconnect()
            {
                throw new NotSupportedException();
            }
            
            public Task<LoginResponse> LoginAsync(string username, string channel)
            {
                // Typed calls keep their response type parameter so the signatures still satisfy
                // IGameHub. Even so, the returned task comes from the fire-and-forget write and
                // does not wait for the server's reply.
                return __parent.WriteMessageAsyncFireAndForget<DynamicArgumentTuple<System.String, System.String>, LoginResponse>(-1228616698, new DynamicArgumentTuple<System.String, System.String>(username, channel));
            }

            public Task<GetGamerResponse> GetGamerAsync()
            {
                return __parent.WriteMessageAsyncFireAndForget<Nil, GetGamerResponse>(426503511, Nil.Default);
            }

            public Task<UpdateGamerResponse> UpdateGamerAsync(Gender gender)
            {
                return __parent.WriteMessageAsyncFireAndForget<Gender, UpdateGamerResponse>(-578906728, gender);
            }

            public Task<GameStartResponse> GameStartAsync(int levelId)
            {
                return __parent.WriteMessageAsyncFireAndForget<System.Int32, GameStartResponse>(833535687, levelId);
            }

            public Task<GameOverResponse> GameOverAsync(int stars)
            {
                return __parent.WriteMessageAsyncFireAndForget<System.Int32, GameOverResponse>(-2114569449, stars);
            }

            public Task<UseBundleResponse> UseBundleAsync(string codeKey)
            {
                return __parent.WriteMessageAsyncFireAndForget<System.String, UseBundleResponse>(-1607082472, codeKey);
            }

            public Task<ADRewardResponse> GetADRewardAsync()
            {
                return __parent.WriteMessageAsyncFireAndForget<Nil, ADRewardResponse>(-163179593, Nil.Default);
            }

            public Task<CoinConvertLivesResponse> CoinConvertLivesAsync()
            {
                return __parent.WriteMessageAsyncFireAndForget<Nil, CoinConvertLivesResponse>(-207663358, Nil.Default);
            }

            public Task<GetStepsResponse> GetStepsAsync(DealType dealType)
            {
                return __parent.WriteMessageAsyncFireAndForget<DealType, GetStepsResponse>(-1839398602, dealType);
            }

            public Task<RechargeResponse> RechargeAsync(string orderid, RechargeType rechargeType)
            {
                return __parent.WriteMessageAsyncFireAndForget<DynamicArgumentTuple<System.String, RechargeType>, RechargeResponse>(-2031213536, new DynamicArgumentTuple<System.String, RechargeType>(orderid, rechargeType));
            }

            public Task<ConvertItemResponse> CoinConvertItemAsync(ItemType itemType)
            {
                return __parent.WriteMessageAsyncFireAndForget<ItemType, ConvertItemResponse>(-61350144, itemType);
            }

            public Task<UseItemResponse> UseItemAsync(ItemType itemType)
            {
                return __parent.WriteMessageAsyncFireAndForget<ItemType, UseItemResponse>(-436752771, itemType);
            }

            public Task<RestoreLivesResponse> RestoreLivesAsync()
            {
                return __parent.WriteMessageAsyncFireAndForget<Nil, RestoreLivesResponse>(2136784692, Nil.Default);
            }

            public Task<AdDoubleResponse> AdDoubleRewardAsync(DropItemData dropItemData)
            {
                return __parent.WriteMessageAsyncFireAndForget<DropItemData, AdDoubleResponse>(-846477666, dropItemData);
            }

            public Task<AdConvertItemResponse> AdConvertItemAsync(DropItemData dropItemData)
            {
                return __parent.WriteMessageAsyncFireAndForget<DropItemData, AdConvertItemResponse>(679032372, dropItemData);
            }

            public Task<BuyCoinsResponse> BuyCoinsAsync(string productName, int rechargeType, string orderid, long amount)
            {
                // Packs the same four-argument tuple, in the same order, as the parent's
                // BuyCoinsAsync, so a change to one must be copied to the other.
                return __parent.WriteMessageAsyncFireAndForget<DynamicArgumentTuple<System.String, System.Int32, System.String, System.Int64>, BuyCoinsResponse>(2080620009, new DynamicArgumentTuple<System.String, System.Int32, System.String, System.Int64>(productName, rechargeType, orderid, amount));
            }

            public Task<FindOrderStatusResponse> FindOrderStatusAsync(string orderid)
            {
                return __parent.WriteMessageAsyncFireAndForget<System.String, FindOrderStatusResponse>(-1336283680, orderid);
            }

            public Task<BudanResponse> BudanAsync()
            {
                return __parent.WriteMessageAsyncFireAndForget<Nil, BudanResponse>(-1405417251, Nil.Default);
            }

            public Task<ValidMailResponse> FindValidMailAsync()
            {
                return __parent.WriteMessageAsyncFireAndForget<Nil, ValidMailResponse>(-596309035, Nil.Default);
            }

            public Task<GetMailRewardResponse> GetMailRewardAsync(string mailId)
            {
                return __parent.WriteMessageAsyncFireAndForget<System.String, GetMailRewardResponse>(-1786779447, mailId);
            }

            public Task<MoveAdLimitResponse> MoveAdLimitAsync(int level)
            {
                return __parent.WriteMessageAsyncFireAndForget<System.Int32, MoveAdLimitResponse>(630316596, level);
            }

            /// <summary>
            /// Methods that return a plain Task use WriteMessageAsync, which takes only the request
            /// type because no response type is involved.
            /// </summary>
            public Task JoinAsync(JoinRequest request)
            {
                return __parent.WriteMessageAsync<JoinRequest>(-733403293, request);
            }

            public Task LeaveAsync()
            {
                // Sends Nil.Default as its payload, the same as the parent's LeaveAsync.
                return __parent.WriteMessageAsync<Nil>(1368362116, Nil.Default);
            }

            public Task SendMessageAsync(string message)
            {
                return __parent.WriteMessageAsync<System.String>(-601690414, message);
            }

            public Task GenerateException(string message)
            {
                return __parent.WriteMessageAsync<System.String>(517938971, message);
            }

            public Task SampleMethod(List<int> sampleList, Dictionary<int, string> sampleDictionary)
            {
                // The id here must stay equal to the one in the parent's SampleMethod and in
                // OnResponseEvent, as must every id in this view.
                return __parent.WriteMessageAsync<DynamicArgumentTuple<List<int>, Dictionary<int, string>>>(-852153394, new DynamicArgumentTuple<List<int>, Dictionary<int, string>>(sampleList, sampleDictionary));
            }
        }
    }
}
