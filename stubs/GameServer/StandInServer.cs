// Stand-in for the game server: a gRPC server on loopback that answers the client's hub and its
// two unary services, with the resolvers that the client's InitialSettings registers.
using System;
using System.Linq;
using System.Threading.Tasks;
using Grpc.Core;
using MagicOnion;
using MatchThree;
using MessagePack;
using UnityEngine;

namespace GameServer
{
    public sealed class StandInServer
    {
        readonly Server server;
        readonly GameState state = new GameState();

        StandInServer(int port)
        {
            var hub = new GameHub(state);
            var services = ServerServiceDefinition.CreateBuilder()
                .AddMethod(new Method<byte[], byte[]>(MethodType.DuplexStreaming, "IGameHub", "Connect", MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller), hub.Connect)
                .AddMethod(Method("IGameService", "SendReportAsync"), Unary<string, Nil>(report =>
                {
                    Console.WriteLine($"Report: {report}");
                    return Nil.Default;
                }))
                .AddMethod(Method("IGameService", "GetPlacardAsync"), Unary<Nil, string>(_ => state.Placard))
                // Sign-in checks: the stand-in always refuses.
                .AddMethod(Method("IGameService", "CheckUserInfo"), Unary<DynamicArgumentTuple<string, string, string>, string>(_ => "0"))
                .AddMethod(Method("IGameService", "UCCheckUser"), Unary<string, string>(_ => "0"))
                .AddMethod(Method("IGameService", "GenerateException"), Unary<string, Nil>(message => throw new RpcException(new Status(StatusCode.Unknown, message))))
                .AddMethod(Method("IGMService", "GM_SavePlayerInfos"), Unary<Nil, string>(_ => state.PlayerCount.ToString()))
                .AddMethod(Method("IGMService", "GM_OnlinePlayersCount"), Unary<Nil, int>(_ => hub.OnlineCount))
                .AddMethod(Method("IGMService", "GM_EditPlaycard"), Unary<string, int>(txt =>
                {
                    state.Placard = txt;
                    return 1;
                }))
                .AddMethod(Method("IGMService", "GM_SendMail"), Unary<DynamicArgumentTuple<string, string, string, string>, int>(a => state.SendMail(a.Item1, a.Item2, a.Item3, a.Item4)))
                .Build();
            server = new Server
            {
                Services = { services },
                Ports = { new ServerPort("127.0.0.1", port, ServerCredentials.Insecure) },
            };
        }

        /// <summary>
        /// The port it listens on, the one bound when it was started on port 0.
        /// </summary>
        public int Port => server.Ports.Single().BoundPort;

        public static StandInServer Start(int port)
        {
            RuntimeInitializeOnLoadMethodAttribute.RunMethods(typeof(PlayerData).Assembly);
            var standIn = new StandInServer(port);
            standIn.server.Start();
            return standIn;
        }

        public Task StopAsync()
        {
            return server.KillAsync();
        }

        /// <summary>
        /// For a test only: the payment of this order has come in.
        /// </summary>
        public void MarkOrderPaid(string orderid)
        {
            lock (state)
            {
                state.MarkOrderPaid(orderid);
            }
        }

        static Method<byte[], byte[]> Method(string service, string name)
        {
            return new Method<byte[], byte[]>(MethodType.Unary, service, name, MagicOnionMarshallers.ThroughMarshaller, MagicOnionMarshallers.ThroughMarshaller);
        }

        UnaryServerMethod<byte[], byte[]> Unary<TRequest, TResponse>(Func<TRequest, TResponse> handle)
        {
            return (request, context) =>
            {
                var argument = MessagePackSerializer.Deserialize<TRequest>(request);
                lock (state)
                {
                    return Task.FromResult(MessagePackSerializer.Serialize(handle(argument)));
                }
            };
        }
    }
}
