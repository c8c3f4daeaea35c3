/*
 * Calls the MagicOnion hub and unary services directly over a gRPC channel to a StandInServer,
 * covering calls no GMTools button makes. Each test logs in one or more GameHubClient connections
 * through LogIn, which asserts the login succeeded. Each test then checks either the error codes
 * the server returns or the player state read back with GetGamerAsync. Push messages from the hub
 * reach a Receiver, which queues them as text so a test can take them in the order they arrived.
 * Dispose shuts the channel before stopping the server.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using GameServer;
using Grpc.Core;
using MagicOnion.Client;
using MatchThree.Server;
using MatchThree.Shared;
using MessagePack;
using Xunit;

namespace MatchThree.Tests
{
    /// <summary>
    /// Jobs 11-14: the generated clients' calls that no button uses, against the game-server
    /// stand-in.
    /// </summary>
    public sealed class HubJobTests : IDisposable
    {
        readonly StandInServer server = StandInServer.Start(0);
        readonly Channel channel;
        readonly CallInvoker callInvoker;

        public HubJobTests()
        {
            // An insecure loopback channel to the server's reported port; every client in the
            // class shares it through callInvoker.
            channel = new Channel("127.0.0.1", server.Port, ChannelCredentials.Insecure);
            callInvoker = new DefaultCallInvoker(channel);
        }

        public void Dispose()
        {
            channel.ShutdownAsync().Wait();
            server.StopAsync().Wait();
        }

        /// <summary>
        /// Turns each hub push into one line of text and queues it, so a test can compare pushes as
        /// plain strings in arrival order.
        /// </summary>
        sealed class Receiver : IGameHubReceiver
        {
            readonly BlockingCollection<string> events = new BlockingCollection<string>();

            public void OnJoin(string name) => events.Add("join " + name);
            public void OnLeave(string name) => events.Add("leave " + name);
            public void OnSendMessage(MessageResponse response) => events.Add(response.Username + ": " + response.Message);

            public string Next()
            {
                // Waits up to 5000 ms for the next push and fails the test if none arrives,
                // instead of blocking forever.
                Assert.True(events.TryTake(out var next, 5000), "no push came");
                return next;
            }
        }

        GameHubClient Connect(IGameHubReceiver receiver = null)
        {
            var hub = new GameHubClient(callInvoker, null, new CallOptions(), MessagePackSerializer.DefaultOptions, GrpcEnvironment.Logger);
            // Without a receiver argument, a fresh Receiver is attached whose pushes nobody reads.
            hub.Connect(receiver ?? new Receiver());
            return hub;
        }

        async Task<GameHubClient> LogIn(string username, IGameHubReceiver receiver = null)
        {
            var hub = Connect(receiver);
            Assert.Equal(ErrorCode.Success, (await hub.LoginAsync(username, "0")).ErrorCode);
            return hub;
        }

        [Fact]
        public async Task LivesAdRewardsAndMoveLimitChangeThePlayer()
        {
            var hub = await LogIn("ann");
            // A new player starts at full lives, so restoring is refused until GameStart(1) has
            // spent one; the restore then reports 5.
            Assert.Equal(ErrorCode.LivesFull, (await hub.RestoreLivesAsync()).ErrorCode);
            await hub.GameStartAsync(1);
            var restored = await hub.RestoreLivesAsync();
            Assert.Equal((ErrorCode.Success, 5), (restored.ErrorCode, restored.Lives));

            // The ad reward with Coin 30 takes the coins from 1000 to 1030. The converted dynamite
            // is the first one held, so its count reads 1.
            Assert.Equal(ErrorCode.Success, (await hub.AdDoubleRewardAsync(new DropItemData { Coin = 30 })).ErrorCode);
            Assert.Equal(ErrorCode.Success, (await hub.AdConvertItemAsync(new DropItemData { ItemId = (int)ItemType.Dynamite })).ErrorCode);
            // MoveAdLimit(4) is called twice, and the level-4 counter reads 2, so each call adds
            // one.
            await hub.MoveAdLimitAsync(4);
            Assert.Equal(ErrorCode.Success, (await hub.MoveAdLimitAsync(4)).ErrorCode);

            var gamer = await hub.GetGamerAsync();
            Assert.Equal(1030, gamer.Coin);
            Assert.Equal(1, gamer.ItemDict[ItemType.Dynamite]);
            Assert.Equal(2, gamer.MoveAdLimit[4]);
        }

        [Fact]
        public async Task PaymentsStayUnpaidUntilTheTestMarksThemPaidAndCreditOnce()
        {
            var hub = await LogIn("ann");
            // Buying coins against an unpaid order is refused, and its status reads 0. An order
            // the server never saw is refused too.
            Assert.Equal(ErrorCode.OrderError, (await hub.BuyCoinsAsync("coins", (int)RechargeType.Recharge30, "o1", 500)).ErrorCode);
            Assert.Equal(0, (await hub.FindOrderStatusAsync("o1")).status);
            Assert.Equal(ErrorCode.OrderError, (await hub.FindOrderStatusAsync("unknown")).ErrorCode);
            server.MarkOrderPaid("o1");
            // After o1 is marked paid, the purchase credits 500 coins once, and repeating it is
            // refused.
            Assert.Equal(ErrorCode.Success, (await hub.BuyCoinsAsync("coins", (int)RechargeType.Recharge30, "o1", 500)).ErrorCode);
            Assert.Equal(ErrorCode.OrderError, (await hub.BuyCoinsAsync("coins", (int)RechargeType.Recharge30, "o1", 500)).ErrorCode);

            // The Recharge6 order is unpaid, so recharging is refused and Budan has nothing to
            // credit. After o2 is paid, its status reads 1 with the same recharge type, and Budan
            // credits 60 coins once.
            Assert.Equal(ErrorCode.OrderError, (await hub.RechargeAsync("o2", RechargeType.Recharge6)).ErrorCode);
            Assert.Equal(ErrorCode.BudanError, (await hub.BudanAsync()).ErrorCode);
            server.MarkOrderPaid("o2");
            var status = await hub.FindOrderStatusAsync("o2");
            Assert.Equal((1, RechargeType.Recharge6), (status.status, status.rechargeType));
            var budan = await hub.BudanAsync();
            Assert.Equal((ErrorCode.Success, 60), (budan.ErrorCode, budan.coins));
            Assert.Equal(ErrorCode.BudanError, (await hub.BudanAsync()).ErrorCode);

            // 1000 starting coins, plus 500 from o1, plus 60 from Budan, gives 1560.
            Assert.Equal(1560, (await hub.GetGamerAsync()).Coin);
        }

        [Fact]
        public async Task AMailSentByTheGameMasterIsFoundAndClaimedOnce()
        {
            var hub = await LogIn("ann");
            await LogIn("bob");
            var gm = new GMServiceClient(callInvoker, MessagePackSerializer.DefaultOptions, null);
            // GM_SendMail returns 1 for a mail addressed to ann. It returns 2 when no recipient is
            // named while ann and bob are both logged in. It returns 0 when the reward text uses
            // "=" in place of ":".
            Assert.Equal(1, await gm.GM_SendMail("Gift", "For you", "Coin:50,ColorBomb:2", "ann"));
            Assert.Equal(2, await gm.GM_SendMail("Empty", "Nothing", "", null));
            Assert.Equal(0, await gm.GM_SendMail("Broken", "Unreadable", "Coin=50", "ann"));

            var mails = (await hub.FindValidMailAsync()).MailRewardList;
            // The two valid mails come back in sending order; the refused mail is absent.
            Assert.Equal(new[] { "Gift", "Empty" }, mails.ConvertAll(m => m.Title));
            // Claiming Gift gives 2 colour bombs and 50 coins (1000 to 1050). A second claim
            // returns MailError, and the mail with no reward returns MailEmptyError.
            var claimed = await hub.GetMailRewardAsync(mails[0].MailId);
            Assert.Equal(ErrorCode.Success, claimed.ErrorCode);
            Assert.Equal(2, claimed.ItemDict[ItemType.ColorBomb]);
            Assert.Equal(ErrorCode.MailError, (await hub.GetMailRewardAsync(mails[0].MailId)).ErrorCode);
            Assert.Equal(ErrorCode.MailEmptyError, (await hub.GetMailRewardAsync(mails[1].MailId)).ErrorCode);

            var gamer = await hub.GetGamerAsync();
            Assert.Equal(1050, gamer.Coin);
            Assert.Equal(2, gamer.ItemDict[ItemType.ColorBomb]);
        }

        [Fact]
        public async Task FireAndForgetSendsWithoutAReply()
        {
            var hub = await LogIn("ann");
            // A fire-and-forget call returns null instead of the server's response, and the
            // exception it triggers never reaches the test. The item is still credited, as the
            // later GetGamer shows.
            Assert.Null(await hub.FireAndForget().AdConvertItemAsync(new DropItemData { ItemId = (int)ItemType.ColorBomb }));
            await hub.FireAndForget().GenerateException("nobody waits for this");
            Assert.Equal(1, (await hub.GetGamerAsync()).ItemDict[ItemType.ColorBomb]);
        }

        [Fact]
        public async Task RoomMembersGetEachOthersPushes()
        {
            Receiver annEvents = new Receiver(), bobEvents = new Receiver();
            var ann = await LogIn("ann", annEvents);
            var bob = await LogIn("bob", bobEvents);
            // The joining player also receives its own join push. Bob's later join reaches both
            // members.
            await ann.JoinAsync(new JoinRequest { RoomName = "lobby", UserName = "ann" });
            Assert.Equal("join ann", annEvents.Next());
            await bob.JoinAsync(new JoinRequest { RoomName = "lobby", UserName = "bob" });
            Assert.Equal("join bob", annEvents.Next());
            Assert.Equal("join bob", bobEvents.Next());

            await ann.SendMessageAsync("hi");
            await bob.SendMessageAsync("yo");
            // Each member receives both messages, its own included, in the order they were sent.
            Assert.Equal(new[] { "ann: hi", "bob: yo" }, new[] { annEvents.Next(), annEvents.Next() });
            Assert.Equal(new[] { "ann: hi", "bob: yo" }, new[] { bobEvents.Next(), bobEvents.Next() });

            await bob.LeaveAsync();
            // The leave push reaches the leaver as well as the member who stays.
            Assert.Equal("leave bob", annEvents.Next());
            Assert.Equal("leave bob", bobEvents.Next());
            await ann.SampleMethod(new List<int> { 1 }, new Dictionary<int, string> { { 1, "one" } });
        }

        [Fact]
        public async Task HubErrorsReachTheCaller()
        {
            // A connection that never logged in gets ClientError as a response code from GetGamer.
            // From Join it gets an RpcException whose detail names ClientError.
            var stranger = Connect();
            Assert.Equal(ErrorCode.ClientError, (await stranger.GetGamerAsync()).ErrorCode);
            Assert.Contains("ClientError", (await Assert.ThrowsAsync<RpcException>(() => stranger.JoinAsync(new JoinRequest { RoomName = "lobby" }))).Status.Detail);
            Assert.Equal(ErrorCode.ClientError, (await stranger.LoginAsync("", "0")).ErrorCode);

            var hub = await LogIn("ann");
            // A server-side exception arrives as an RpcException carrying its message as the
            // status detail, and the hub keeps answering afterwards.
            Assert.Equal("boom", (await Assert.ThrowsAsync<RpcException>(() => hub.GenerateException("boom"))).Status.Detail);
            Assert.Equal(ErrorCode.Success, (await hub.GetGamerAsync()).ErrorCode);

            await hub.DisposeAsync();
            await hub.WaitForDisconnect();
            // After DisposeAsync and WaitForDisconnect, any further call throws.
            await Assert.ThrowsAnyAsync<Exception>(() => hub.GetGamerAsync());
        }

        [Fact]
        public async Task TheUnaryServicesAnswer()
        {
            await LogIn("ann");
            var game = new GameServiceClient(callInvoker, MessagePackSerializer.DefaultOptions, new IClientFilter[0]);
            var gm = new GMServiceClient(callInvoker, MessagePackSerializer.DefaultOptions, new IClientFilter[0]);
            await game.SendReportAsync("a report");
            // The placard saved by GM_EditPlaycard is what GetPlacardAsync returns, read here
            // under a 10-second deadline.
            Assert.Equal(1, await gm.GM_EditPlaycard("Welcome back"));
            Assert.Equal("Welcome back", await game.WithDeadline(DateTime.UtcNow.AddSeconds(10)).GetPlacardAsync());
            Assert.Equal("0", await game.UCCheckUser("sid"));
            Assert.Equal("0", await game.CheckUserInfo("token", "uid", "channel"));
            Assert.Equal("boom", (await Assert.ThrowsAsync<RpcException>(async () => await game.GenerateException("boom"))).Status.Detail);
            // Only ann has logged in during this test, so the online count reads 1.
            Assert.Equal(1, await gm.GM_OnlinePlayersCount());
            Assert.Equal("1", await gm.GM_SavePlayerInfos());
        }
    }
}
