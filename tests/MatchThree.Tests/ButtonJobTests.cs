/*
 * Drives the GMTools buttons through a NetworkComponent connected to a StandInServer, then checks
 * both the captured log and the state left behind. Each test class instance starts its own server,
 * network component and GMTools, so every test begins without a login. The constructor points the
 * component at the server and sends Awake. Each test feeds a sequence of button names to Press,
 * which presses them one after another and returns everything they logged. The assertions then
 * read PlayerData through the component and the values mirrored into PlayerPrefs.
 */
using System;
using System.Threading.Tasks;
using Example;
using GameServer;
using MatchThree.Shared;
using UnityEngine;
using Xunit;

namespace MatchThree.Tests
{
    /// <summary>
    /// Jobs 1-10: the GMTools buttons, pressed as the example presses them, against the
    /// game-server stand-in; what they log, and what PlayerData and PlayerPrefs then hold.
    /// </summary>
    public sealed class ButtonJobTests : IDisposable
    {
        /// <summary>
        /// Start(0) is not relied on for a fixed port; the constructor copies whatever server.Port
        /// reports into the component.
        /// </summary>
        readonly StandInServer server = StandInServer.Start(0);
        readonly NetworkComponent network = new NetworkComponent();
        readonly GMTools tools = new GMTools();

        public ButtonJobTests()
        {
            // The port is assigned before Awake is sent, so Awake already sees the server's port.
            network.Port = server.Port;
            network.SendMessage("Awake");
        }

        public void Dispose()
        {
            // OnDestroy runs on MainThread before the server is stopped, so the component is torn
            // down while its server still answers.
            MainThread.Run(() => network.SendMessage("OnDestroy"));
            server.StopAsync().Wait();
        }

        PlayerData Player => network.PlayerData;

        /// <summary>
        /// Presses run in the order given inside a single Harness.Log call, so the returned text is
        /// one combined log for the whole sequence and can be checked with Contains.
        /// </summary>
        string Press(params string[] buttons)
        {
            return Harness.Log(() =>
            {
                foreach (var button in buttons)
                {
                    MainThread.Press(tools, button);
                }
            });
        }

        [Fact]
        public void LoginConnectsThePlayer()
        {
            Assert.Contains("登录结果：True", Press("Login"));
            Assert.Equal("demo_user", Player.Account);
            Assert.True(Player.IsConnect);
        }

        [Fact]
        public void AButtonBeforeLoginReportsTheDisconnect()
        {
            // Nothing logs in first, so each button runs against a disconnected component; no coin
            // line appears, and the player stays unconnected.
            var log = Press("GetGamer", "UseItem", "CheckUserInfo");
            Assert.Contains("Warning: 和服务器断开连接。", log);
            Assert.DoesNotContain("金币数量", log);
            Assert.Contains("道具使用失败", log);
            Assert.False(Player.IsConnect);
        }

        [Fact]
        public async Task GetGamerCopiesThePlayerAndUpdateGamerStoresTheGender()
        {
            // GetGamer copies the server's 1000 coins and 5 lives into PlayerData and mirrors the
            // coins into num_coins. UpdateGamer's Male gender is then confirmed by a fresh
            // GetGamerAsync read from the server.
            var log = Press("Login", "GetGamer", "UpdateGamer");
            Assert.Contains("金币数量：1000", log);
            Assert.Contains("体力值：5", log);
            Assert.Contains("玩家信息更新成功：True", log);
            Assert.Equal((1000, 5), (Player.Coins, Player.Lives));
            Assert.Equal(1000, PlayerPrefs.GetInt("num_coins"));
            Assert.Equal(Gender.Male, Player.Gender);
            Assert.Equal(Gender.Male, (await network.GetGamerAsync()).Gender);
        }

        [Fact]
        public void APlayedLevelCostsALifeAndKeepsItsStars()
        {
            // Set to 0 first, so the 3 read afterwards can only come from this run's GameOver
            // save.
            PlayerPrefs.SetInt("level_stars_1", 0);
            var log = Press("Login", "GameStart", "GameOver", "GetGamer");
            Assert.Contains("剩余体力：4", log);
            Assert.Contains("服务器存档是否成功：True", log);
            Assert.Equal(4, Player.Lives);
            Assert.Equal(3, PlayerPrefs.GetInt("level_stars_1"));
        }

        [Fact]
        public void ABundleGivesItsItemsOnce()
        {
            // Starting from the 1000 coins GetGamer copied, the bundle gives 100 coins (1000 to
            // 1100) and fills booster slots 1 and 3. The second press is refused and leaves both
            // values unchanged.
            var log = Press("Login", "GetGamer", "UseBundle");
            Assert.Contains("获得金币：100", log);
            Assert.Contains("获得竖直炸弹：2 个", log);
            Assert.Equal(1100, Player.Coins);
            Assert.Equal(2, PlayerPrefs.GetInt("num_boosters_1"));
            Assert.Equal(1, PlayerPrefs.GetInt("num_boosters_3"));

            Assert.Contains("Warning: 礼包已被使用。", Press("UseBundle"));
            Assert.Equal(1100, Player.Coins);
            Assert.Equal(2, PlayerPrefs.GetInt("num_boosters_1"));
        }

        [Fact]
        public void LivesComeFromAnAdOrFromCoins()
        {
            // The first ad is refused because lives are full. The first coin conversion is refused
            // at 5 lives. GameStart drops lives to 4, and the second ad restores them to 5.
            var log = Press("Login", "GetGamer", "GetADReward", "CoinConvertLives", "GameStart", "GetADReward");
            Assert.Contains("Warning: 体力值已满。", log);
            Assert.Contains("Warning: 当前体力值大于1点。", log);
            Assert.Contains("获取体力值：5点。", log);

            // Four more GameStarts take lives from 5 down to 1, and only then does the coin
            // conversion succeed: lives return to 5 and coins go from 1000 to 900, so the
            // conversion costs 100.
            log = Press("GameStart", "GameStart", "GameStart", "GameStart", "CoinConvertLives");
            Assert.Contains("获取体力值：5点。", log);
            Assert.Contains("扣除金币：900", log);
            Assert.Equal((5, 900), (Player.Lives, Player.Coins));
            Assert.Equal(900, PlayerPrefs.GetInt("num_coins"));
        }

        [Fact]
        public void StepsComeFromAnAdOrFromCoins()
        {
            // No GetGamer is pressed, yet Player.Coins reads 950, so the coin-bought steps both
            // cost 50 of the 1000 coins and update PlayerData themselves.
            var log = Press("Login", "GetStepsAD", "GetStepsCoin");
            Assert.Contains("获得的步数：5步。", log);
            Assert.Contains("玩家总金币：950点。", log);
            Assert.Equal(950, Player.Coins);
            Assert.Equal(950, PlayerPrefs.GetInt("num_coins"));
        }

        [Fact]
        public void ARechargeStaysUnpaidUntilTheTestMarksItsOrderPaid()
        {
            // The order is still unpaid, so the recharge is refused and the coins stay at 1000.
            Assert.Contains("Warning: 订单号错误", Press("Login", "GetGamer", "Recharge:1"));
            Assert.Equal(1000, Player.Coins);

            server.MarkOrderPaid("");
            // Once the order is marked paid, recharge option 1 credits 60 coins (1000 to 1060).
            // Pressing it again is refused, so a paid order credits only once.
            Assert.Contains("获得金币：60。", Press("Recharge:1"));
            Assert.Equal(1060, Player.Coins);
            Assert.Equal(1060, PlayerPrefs.GetInt("num_coins"));
            Assert.Contains("Warning: 订单号错误", Press("Recharge:1"));
        }

        [Fact]
        public void AnItemIsBoughtWithCoinsAndUsed()
        {
            // UseItem fails with no items held. BuyItem:101 then costs 100 coins (1000 to 900) and
            // puts one horizontal bomb into booster slot 0.
            var log = Press("Login", "UseItem", "BuyItem:101");
            Assert.Contains("Warning: 道具数量不足。", log);
            Assert.Contains("获得水平炸弹：1 个", log);
            Assert.Equal(900, Player.Coins);
            Assert.Equal(1, PlayerPrefs.GetInt("num_boosters_0"));

            // Using the bought bomb brings both the dictionary count and slot 0 back to 0.
            Assert.Contains("道具使用成功", Press("UseItem"));
            Assert.Equal(0, Player.ItemDict[ItemType.HorizontalBomb]);
            Assert.Equal(0, PlayerPrefs.GetInt("num_boosters_0"));
        }

        [Fact]
        public void TheSignInCheckIsRefused()
        {
            // The sign-in check returns 0 and is logged as the current return value.
            Assert.Contains("当前返回值:0", Press("Login", "CheckUserInfo"));
        }
    }
}
