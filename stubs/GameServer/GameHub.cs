// Stand-in for the game server: the IGameHub side of the duplex stream. It reads the framing of
// the MagicOnion replacement, dispatches each call by the method id that GameHubClient sends, and
// pushes the chat room's events to its members.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Grpc.Core;
using MagicOnion;
using MatchThree.Shared;
using MessagePack;

namespace GameServer
{
    public sealed class GameHub
    {
        // The ids of IGameHubReceiver's methods, as GameHubClient.OnBroadcastEvent reads them.
        const int OnJoin = -1297457280;
        const int OnLeave = 532410095;
        const int OnSendMessage = -552695459;

        sealed class Connection
        {
            public Connection(StreamingHubWriter writer)
            {
                Writer = writer;
            }

            public readonly StreamingHubWriter Writer;
            public Player Player;
            public string Room;
            public string RoomUser;
        }

        static readonly byte[] NilReply = MessagePackSerializer.Serialize(Nil.Default);

        readonly GameState state;
        readonly List<Connection> connections = new List<Connection>();

        public GameHub(GameState state)
        {
            this.state = state;
        }

        /// <summary>
        /// The connections whose player has logged in.
        /// </summary>
        public int OnlineCount
        {
            get
            {
                lock (state)
                {
                    return connections.Count(c => c.Player != null);
                }
            }
        }

        public async Task Connect(IAsyncStreamReader<byte[]> requestStream, IServerStreamWriter<byte[]> responseStream, ServerCallContext context)
        {
            var connection = new Connection(new StreamingHubWriter(responseStream));
            lock (state)
            {
                connections.Add(connection);
            }
            try
            {
                while (await requestStream.MoveNext())
                {
                    var message = StreamingHubMessage.Parse(requestStream.Current);
                    byte[] reply;
                    try
                    {
                        reply = await Dispatch(connection, message);
                    }
                    catch (Exception e)
                    {
                        if (message.MessageId.HasValue)
                        {
                            await connection.Writer.WriteAsync(StreamingHubMessage.BuildError(message.MessageId.Value, message.MethodId, e.Message));
                        }
                        continue;
                    }
                    if (message.MessageId.HasValue)
                    {
                        await connection.Writer.WriteAsync(StreamingHubMessage.Build(message.MessageId.Value, message.MethodId, reply));
                    }
                }
            }
            catch (Exception) when (context.CancellationToken.IsCancellationRequested)
            {
                // The client closed the call.
            }
            finally
            {
                lock (state)
                {
                    connections.Remove(connection);
                }
            }
        }

        async Task<byte[]> Dispatch(Connection c, StreamingHubMessage m)
        {
            switch (m.MethodId)
            {
                case -1228616698:
                    return Reply<DynamicArgumentTuple<string, string>, LoginResponse>(m, a =>
                    {
                        var response = state.Login(a.Item1, out var player);
                        c.Player = player;
                        return response;
                    });
                case 426503511: return Call<Nil, GetGamerResponse>(c, m, (p, _) => state.GetGamer(p));
                case -578906728: return Call<Gender, UpdateGamerResponse>(c, m, state.UpdateGamer);
                case 833535687: return Call<int, GameStartResponse>(c, m, state.GameStart);
                case -2114569449: return Call<int, GameOverResponse>(c, m, state.GameOver);
                case -1607082472: return Call<string, UseBundleResponse>(c, m, state.UseBundle);
                case -163179593: return Call<Nil, ADRewardResponse>(c, m, (p, _) => state.GetADReward(p));
                case -207663358: return Call<Nil, CoinConvertLivesResponse>(c, m, (p, _) => state.CoinConvertLives(p));
                case -1839398602: return Call<DealType, GetStepsResponse>(c, m, state.GetSteps);
                case -2031213536: return Call<DynamicArgumentTuple<string, RechargeType>, RechargeResponse>(c, m, (p, a) => state.Recharge(p, a.Item1, a.Item2));
                case -61350144: return Call<ItemType, ConvertItemResponse>(c, m, state.CoinConvertItem);
                case -436752771: return Call<ItemType, UseItemResponse>(c, m, state.UseItem);
                case 2136784692: return Call<Nil, RestoreLivesResponse>(c, m, (p, _) => state.RestoreLives(p));
                case -846477666: return Call<DropItemData, AdDoubleResponse>(c, m, state.AdDoubleReward);
                case 679032372: return Call<DropItemData, AdConvertItemResponse>(c, m, state.AdConvertItem);
                case 2080620009: return Call<DynamicArgumentTuple<string, int, string, long>, BuyCoinsResponse>(c, m, (p, a) => state.BuyCoins(p, a.Item1, a.Item2, a.Item3, a.Item4));
                case -1336283680: return Call<string, FindOrderStatusResponse>(c, m, (p, orderid) => state.FindOrderStatus(orderid));
                case -1405417251: return Call<Nil, BudanResponse>(c, m, (p, _) => state.Budan(p));
                case -596309035: return Call<Nil, ValidMailResponse>(c, m, (p, _) => state.FindValidMail(p));
                case -1786779447: return Call<string, GetMailRewardResponse>(c, m, state.GetMailReward);
                case 630316596: return Call<int, MoveAdLimitResponse>(c, m, state.MoveAdLimit);
                case -733403293:
                {
                    var request = Chat<JoinRequest>(c, m);
                    lock (state)
                    {
                        c.Room = request.RoomName;
                        c.RoomUser = request.UserName;
                    }
                    await Push(RoomOf(c), OnJoin, c.RoomUser);
                    return NilReply;
                }
                case 1368362116:
                {
                    Chat<Nil>(c, m);
                    await Push(RoomOf(c), OnLeave, c.RoomUser);
                    lock (state)
                    {
                        c.Room = null;
                        c.RoomUser = null;
                    }
                    return NilReply;
                }
                case -601690414:
                {
                    var text = Chat<string>(c, m);
                    await Push(RoomOf(c), OnSendMessage, new MessageResponse { Username = c.RoomUser, Message = text });
                    return NilReply;
                }
                case 517938971: return Call<string, Nil>(c, m, (p, message) => throw new InvalidOperationException(message));
                case -852153394: return Call<DynamicArgumentTuple<List<int>, Dictionary<int, string>>, Nil>(c, m, (p, _) => Nil.Default);
                default: throw new InvalidOperationException($"No hub method has the id {m.MethodId}.");
            }
        }

        /// <summary>
        /// Reads the argument, runs the rule under the state's lock and writes its reply.
        /// </summary>
        byte[] Reply<TRequest, TResponse>(StreamingHubMessage m, Func<TRequest, TResponse> rule)
        {
            var request = MessagePackSerializer.Deserialize<TRequest>(m.Body);
            lock (state)
            {
                return MessagePackSerializer.Serialize(rule(request));
            }
        }

        /// <summary>
        /// A call of the player who logged in on this connection; ClientError when none has.
        /// </summary>
        byte[] Call<TRequest, TResponse>(Connection c, StreamingHubMessage m, Func<Player, TRequest, TResponse> rule)
        {
            return Reply<TRequest, TResponse>(m, request => c.Player == null ? GameState.Failed<TResponse>(ErrorCode.ClientError) : rule(c.Player, request));
        }

        /// <summary>
        /// Reads a chat call's argument; as Call, it fails with ClientError when no player has
        /// logged in on this connection.
        /// </summary>
        T Chat<T>(Connection c, StreamingHubMessage m)
        {
            var argument = default(T);
            Call<T, Nil>(c, m, (p, request) =>
            {
                argument = request;
                return Nil.Default;
            });
            return argument;
        }

        /// <summary>
        /// The members of the connection's room; none when it is in no room.
        /// </summary>
        List<Connection> RoomOf(Connection c)
        {
            lock (state)
            {
                return connections.Where(member => c.Room != null && member.Room == c.Room).ToList();
            }
        }

        static async Task Push<T>(List<Connection> members, int methodId, T value)
        {
            var message = StreamingHubMessage.Build(null, methodId, MessagePackSerializer.Serialize(value));
            foreach (var member in members)
            {
                try
                {
                    await member.Writer.WriteAsync(message);
                }
                catch (Exception)
                {
                    // A member whose stream has ended is removed when its call ends.
                }
            }
        }
    }
}
