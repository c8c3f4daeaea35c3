/*
 * Awake publishes the component as Instance. LoginAsync then builds the gRPC channel, the game
 * service client and the hub client on first use, connects this component as the hub's receiver,
 * and marks PlayerData as connected. Every later call checks that flag and awaits one hub method;
 * only when the reply's ErrorCode passes does it copy the returned lives, coins, items or times
 * into the shared PlayerData, and otherwise it returns false, -1 or null and leaves PlayerData as
 * it was. OnJoin, OnLeave and OnSendMessage receive the hub's pushes and only log them. OnDestroy
 * clears the flag and then closes the hub and, after it, the channel.
 */
using Grpc.Core;
using MagicOnion.Client;
using MatchThree.Server;
using MatchThree.Shared;
using MessagePack;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

namespace MatchThree
{
    /// <summary>
    /// The client's connection to the game server: the hub and the game service on one channel,
    /// and the player's data kept up to date from their replies. Every hub reply's ErrorCode goes
    /// through NetworkHelper.ErrorCodeHandler; a failed call returns its failure value.
    /// </summary>
    public class NetworkComponent : MonoBehaviour, IGameHubReceiver
    {
        /// <summary>
        /// Set by the most recent Awake and never cleared, so it is null before any Awake runs and
        /// still points at a destroyed component afterwards.
        /// </summary>
        public static NetworkComponent Instance { get; private set; }

        /// <summary>
        /// The game server's address.
        /// </summary>
        public string Host = "localhost";

        /// <summary>
        /// Host and Port are read only when LoginAsync first builds the channel, so changing them
        /// later has no effect on an open connection.
        /// </summary>
        public int Port = 12345;

        /// <summary>
        /// One PlayerData lives as long as the component, and every reply handler writes into it.
        /// </summary>
        public PlayerData PlayerData { get; } = new PlayerData();

        Channel channel;
        GameServiceClient gameService;
        GameHubClient gameHub;

        void Awake()
        {
            Instance = this;
        }

        async void OnDestroy()
        {
            // Because the flag is cleared first, calls that start during the awaits below already
            // report Disconnect.
            PlayerData.SetIsConnect(false);
            if (gameHub != null)
            {
                // The hub is disposed before the channel it runs on is shut down.
                await gameHub.DisposeAsync();
            }
            if (channel != null)
            {
                await channel.ShutdownAsync();
            }
        }

        public void OnJoin(string name)
        {
            Debug.Log($"{name} joined.");
        }

        public void OnLeave(string name)
        {
            Debug.Log($"{name} left.");
        }

        public void OnSendMessage(MessageResponse response)
        {
            Debug.Log($"{response.Username}: {response.Message}");
        }

        /// <summary>
        /// Opens the channel, the game service and the hub when they are not open yet, then logs
        /// in.
        /// </summary>
        public async Task<bool> LoginAsync(string username, string channel)
        {
            // The clients are built only once, so a repeated LoginAsync reuses the same channel
            // and hub.
            if (gameHub == null)
            {
                // Inside this method, channel is the string argument sent to the hub, so the
                // Channel field has to be reached through this.channel.
                this.channel = new Channel(Host, Port, ChannelCredentials.Insecure);
                var callInvoker = new DefaultCallInvoker(this.channel);
                gameService = new GameServiceClient(callInvoker, MessagePackSerializer.DefaultOptions, new IClientFilter[0]);
                gameHub = new GameHubClient(callInvoker, null, new CallOptions(), MessagePackSerializer.DefaultOptions, GrpcEnvironment.Logger);
                // Registers this component as the hub's receiver, which is why it implements
                // IGameHubReceiver.
                gameHub.Connect(this);
            }
            // There is no IsConnected check here, because this call is what sets the flag.
            var response = await gameHub.LoginAsync(username, channel);
            // Login is the only call that passes DefrostTime to the handler along with the code.
            if (!NetworkHelper.ErrorCodeHandler(response.ErrorCode, response.DefrostTime))
            {
                return false;
            }
            PlayerData.Account = username;
            PlayerData.SetIsConnect(true);
            return true;
        }

        public async Task<GetGamerResponse> GetGamerAsync()
        {
            if (!IsConnected())
            {
                return null;
            }
            var response = await gameHub.GetGamerAsync();
            if (!NetworkHelper.ErrorCodeHandler(response.ErrorCode))
            {
                return null;
            }
            PlayerData.Gender = response.Gender;
            PlayerData.SetLives(response.Lives);
            PlayerData.LivesTime = response.LivesTime;
            PlayerData.SetCoins((int)response.Coin);
            PlayerData.ItemDict = response.ItemDict;
            PlayerData.LevelDict = response.LevelDict;
            PlayerData.LevelLimit = response.LevelLimit;
            PlayerData.MoveAdLimit = response.MoveAdLimit;
            PlayerData.AdViewLimit = response.AdViewLimit;
            // ItemSync and LevelStarSync run after every field above is assigned, so they work on
            // this reply's items and levels.
            PlayerData.ItemSync();
            PlayerData.LevelStarSync();
            return response;
        }

        public async Task<bool> UpdateGamerAsync(Gender gender)
        {
            // The || short-circuits: when not connected, the hub is never called, and the gender
            // is stored only after the server accepts it.
            if (!IsConnected() || !NetworkHelper.ErrorCodeHandler((await gameHub.UpdateGamerAsync(gender)).ErrorCode))
            {
                return false;
            }
            PlayerData.Gender = gender;
            return true;
        }

        /// <summary>
        /// Returns the lives left, or -1.
        /// </summary>
        public async Task<int> GameStartAsync(int levelId)
        {
            if (!IsConnected())
            {
                return -1;
            }
            var response = await gameHub.GameStartAsync(levelId);
            if (!NetworkHelper.ErrorCodeHandler(response.ErrorCode))
            {
                return -1;
            }
            PlayerData.SetLives(response.Lives);
            PlayerData.LivesTime = response.LivesTime;
            return response.Lives;
        }

        public async Task<bool> GameOverAsync(int stars)
        {
            if (!IsConnected())
            {
                return false;
            }
            var response = await gameHub.GameOverAsync(stars);
            if (!NetworkHelper.ErrorCodeHandler(response.ErrorCode))
            {
                return false;
            }
            PlayerData.SetLives(response.Lives);
            PlayerData.LivesTime = response.LivesTime;
            return true;
        }

        /// <summary>
        /// Returns the items gained, or null.
        /// </summary>
        public async Task<Dictionary<ItemType, int>> UseBundleAsync(string codeKey)
        {
            if (!IsConnected())
            {
                return null;
            }
            var response = await gameHub.UseBundleAsync(codeKey);
            if (!NetworkHelper.ErrorCodeHandler(response.ErrorCode))
            {
                return null;
            }
            // The bundle's counts are added to what the player already holds, so the returned
            // dictionary lists gains, not totals.
            AddItems(response.ItemDict);
            return response.ItemDict;
        }

        /// <summary>
        /// Returns the lives after the ad's reward, or -1.
        /// </summary>
        public async Task<int> GetADRewardAsync()
        {
            if (!IsConnected())
            {
                return -1;
            }
            var response = await gameHub.GetADRewardAsync();
            if (!NetworkHelper.ErrorCodeHandler(response.ErrorCode))
            {
                return -1;
            }
            // Only Lives is taken from this reply; LivesTime keeps its earlier value.
            PlayerData.SetLives(response.Lives);
            return response.Lives;
        }

        public async Task<CoinConvertLivesResponse> CoinConvertLivesAsync()
        {
            if (!IsConnected())
            {
                return null;
            }
            var response = await gameHub.CoinConvertLivesAsync();
            if (!NetworkHelper.ErrorCodeHandler(response.ErrorCode))
            {
                return null;
            }
            PlayerData.SetLives(response.Lives);
            PlayerData.LivesTime = response.LivesTime;
            // Coin is a long in this reply, and the cast narrows it to int.
            PlayerData.SetCoins((int)response.Coin);
            return response;
        }

        public async Task<GetStepsResponse> GetStepsAsync(DealType dealType)
        {
            if (!IsConnected())
            {
                return null;
            }
            var response = await gameHub.GetStepsAsync(dealType);
            if (!NetworkHelper.ErrorCodeHandler(response.ErrorCode))
            {
                return null;
            }
            PlayerData.SetCoins((int)response.Coin);
            return response;
        }

        /// <summary>
        /// Returns the coins that the order credits, or -1.
        /// </summary>
        public async Task<int> RechargeAsync(string orderid, RechargeType rechargeType)
        {
            if (!IsConnected())
            {
                return -1;
            }
            var response = await gameHub.RechargeAsync(orderid, rechargeType);
            if (!NetworkHelper.ErrorCodeHandler(response.ErrorCode))
            {
                return -1;
            }
            // Here Coin is the amount credited and is added to the current balance, whereas in
            // CoinConvertItem the reply's Coin replaces the balance.
            PlayerData.SetCoins(PlayerData.Coins + response.Coin);
            return response.Coin;
        }

        /// <summary>
        /// Buys an item with coins; returns the items gained, or null.
        /// </summary>
        public async Task<Dictionary<ItemType, int>> CoinConvertItem(ItemType itemType)
        {
            if (!IsConnected())
            {
                return null;
            }
            var response = await gameHub.CoinConvertItemAsync(itemType);
            if (!NetworkHelper.ErrorCodeHandler(response.ErrorCode))
            {
                return null;
            }
            // The balance is set before AddItems, so any Coin entry in ItemDict is added on top of
            // it: Coin 80 with {Coin: 5} leaves 85.
            PlayerData.SetCoins(response.Coin);
            AddItems(response.ItemDict);
            return response.ItemDict;
        }

        /// <summary>
        /// Has the game service check a sign-in; returns its answer, or null before LoginAsync.
        /// </summary>
        public async Task<string> CheckUserInfo(string token, string uid, string channel_code)
        {
            if (!IsConnected())
            {
                return null;
            }
            // The answer comes from the game service, not the hub, and is returned without going
            // through ErrorCodeHandler.
            return await gameService.CheckUserInfo(token, uid, channel_code);
        }

        public async Task<bool> UseItem(ItemType itemType)
        {
            if (!IsConnected() || !NetworkHelper.ErrorCodeHandler((await gameHub.UseItemAsync(itemType)).ErrorCode))
            {
                return false;
            }
            // Removes one of the item locally, so 3 ColorBombs become 2; an item not held yet
            // would go to -1.
            AddItems(new Dictionary<ItemType, int> { { itemType, -1 } });
            return true;
        }

        /// <summary>
        /// A call made before LoginAsync has connected reports Disconnect.
        /// </summary>
        bool IsConnected()
        {
            // The handler runs only when IsConnect is false, and its result then decides whether
            // the call goes on.
            return PlayerData.IsConnect || NetworkHelper.ErrorCodeHandler(ErrorCode.Disconnect);
        }

        /// <summary>
        /// Adds the counts to the player's items (coins to the coins), then mirrors the items.
        /// </summary>
        void AddItems(Dictionary<ItemType, int> items)
        {
            // Creating the dictionary here lets items be added before GetGamerAsync has filled it.
            if (PlayerData.ItemDict == null)
            {
                PlayerData.ItemDict = new Dictionary<ItemType, int>();
            }
            // items must not be null, because a foreach over null throws NullReferenceException.
            foreach (var item in items)
            {
                if (item.Key == ItemType.Coin)
                {
                    PlayerData.SetCoins(PlayerData.Coins + item.Value);
                    continue;
                }
                // TryGetValue leaves count at 0 for an item not held yet, so {HorizontalBomb: 2}
                // on an empty dictionary stores 2, and adding 2 more later gives 4.
                PlayerData.ItemDict.TryGetValue(item.Key, out var count);
                PlayerData.ItemDict[item.Key] = count + item.Value;
            }
            PlayerData.ItemSync();
        }
    }
}
