// Stand-in for the game server: its players, orders, mails and placard, in memory, with one plain
// rule a call. It is not the real server's logic.
using System;
using System.Collections.Generic;
using System.Linq;
using MatchThree.Shared;
using MessagePack;

namespace GameServer
{
    public sealed class Player
    {
        public Player(string name)
        {
            Name = name;
        }

        public readonly string Name;
        public Gender Gender;
        public long Coin = GameState.StartCoins;
        public int Lives = GameState.MaxLives;
        public DateTime LivesTime = DateTime.UtcNow;
        public readonly Dictionary<ItemType, int> Items = new Dictionary<ItemType, int>();
        public readonly Dictionary<int, int> Stars = new Dictionary<int, int>();
        public readonly Dictionary<int, int> MoveAdLimit = new Dictionary<int, int>();
        public readonly HashSet<string> UsedBundles = new HashSet<string>();
        public readonly List<MailRewardData> Mails = new List<MailRewardData>();
        public int? StartedLevel;
    }

    /// <summary>
    /// The callers hold the lock on this object around each call.
    /// </summary>
    public sealed class GameState
    {
        public const int MaxLives = 5;
        public const long StartCoins = 1000;
        const long LivesPrice = 100;
        const int Steps = 5;
        const long StepsPrice = 50;
        const int ItemPrice = 100;

        static readonly Dictionary<string, Dictionary<ItemType, int>> Bundles = new Dictionary<string, Dictionary<ItemType, int>>
        {
            { "PI97BR9UHKKDSYUFA", new Dictionary<ItemType, int> { { ItemType.Coin, 100 }, { ItemType.VerticalBomb, 2 }, { ItemType.ColorBomb, 1 } } },
            { "WELCOME", new Dictionary<ItemType, int> { { ItemType.Dynamite, 1 } } },
        };

        static readonly Dictionary<RechargeType, long> RechargeCoins = new Dictionary<RechargeType, long>
        {
            { RechargeType.Recharge6, 60 },
            { RechargeType.Recharge30, 300 },
            { RechargeType.Recharge98, 980 },
            { RechargeType.Recharge328, 3280 },
            { RechargeType.Recharge648, 6480 },
        };

        sealed class Order
        {
            public Player Owner;
            public RechargeType Type;
            public long Amount;
            public bool Paid;
            public bool Credited;
        }

        readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
        readonly Dictionary<string, Order> orders = new Dictionary<string, Order>();

        public string Placard = "";

        public int PlayerCount => players.Count;

        /// <summary>
        /// A reply that carries only this code; a call that returns Nil fails with it instead.
        /// </summary>
        public static T Failed<T>(ErrorCode code)
        {
            if (typeof(T) == typeof(Nil))
            {
                throw new InvalidOperationException(code.ToString());
            }
            object response = Activator.CreateInstance<T>();
            typeof(T).GetProperty(nameof(LoginResponse.ErrorCode)).SetValue(response, code);
            return (T)response;
        }

        public LoginResponse Login(string username, out Player player)
        {
            player = null;
            if (string.IsNullOrEmpty(username))
            {
                return Failed<LoginResponse>(ErrorCode.ClientError);
            }
            var first = !players.TryGetValue(username, out player);
            if (first)
            {
                players[username] = player = new Player(username);
            }
            return new LoginResponse { ErrorCode = ErrorCode.Success, FirstLogin = first ? 1 : 0 };
        }

        public GetGamerResponse GetGamer(Player p)
        {
            return new GetGamerResponse
            {
                ErrorCode = ErrorCode.Success,
                Gender = p.Gender,
                Coin = p.Coin,
                Lives = p.Lives,
                LivesTime = p.LivesTime,
                ItemDict = p.Items,
                LevelDict = p.Stars,
                MoveAdLimit = p.MoveAdLimit,
            };
        }

        public UpdateGamerResponse UpdateGamer(Player p, Gender gender)
        {
            p.Gender = gender;
            return new UpdateGamerResponse { ErrorCode = ErrorCode.Success };
        }

        public GameStartResponse GameStart(Player p, int levelId)
        {
            if (p.Lives == 0)
            {
                return Failed<GameStartResponse>(ErrorCode.LivesNotEnough);
            }
            p.Lives--;
            p.StartedLevel = levelId;
            return new GameStartResponse { ErrorCode = ErrorCode.Success, Lives = p.Lives, LivesTime = p.LivesTime };
        }

        public GameOverResponse GameOver(Player p, int stars)
        {
            if (!p.StartedLevel.HasValue)
            {
                return Failed<GameOverResponse>(ErrorCode.ClientError);
            }
            p.Stars.TryGetValue(p.StartedLevel.Value, out var best);
            p.Stars[p.StartedLevel.Value] = Math.Max(best, stars);
            return new GameOverResponse { ErrorCode = ErrorCode.Success, Lives = p.Lives, LivesTime = p.LivesTime };
        }

        public UseBundleResponse UseBundle(Player p, string codeKey)
        {
            if (!Bundles.TryGetValue(codeKey, out var items))
            {
                return Failed<UseBundleResponse>(ErrorCode.BundleNotExist);
            }
            if (!p.UsedBundles.Add(codeKey))
            {
                return Failed<UseBundleResponse>(ErrorCode.BundleUsed);
            }
            Give(p, items);
            return new UseBundleResponse { ErrorCode = ErrorCode.Success, ItemDict = items };
        }

        public ADRewardResponse GetADReward(Player p)
        {
            if (p.Lives >= MaxLives)
            {
                return Failed<ADRewardResponse>(ErrorCode.LivesFull);
            }
            p.Lives++;
            return new ADRewardResponse { ErrorCode = ErrorCode.Success, Lives = p.Lives };
        }

        public CoinConvertLivesResponse CoinConvertLives(Player p)
        {
            if (p.Lives > 1)
            {
                return Failed<CoinConvertLivesResponse>(ErrorCode.LivesMoreThanOne);
            }
            if (p.Coin < LivesPrice)
            {
                return Failed<CoinConvertLivesResponse>(ErrorCode.CoinNotEnough);
            }
            p.Coin -= LivesPrice;
            p.Lives = MaxLives;
            return new CoinConvertLivesResponse { ErrorCode = ErrorCode.Success, Lives = p.Lives, Coin = p.Coin, LivesTime = p.LivesTime };
        }

        public RestoreLivesResponse RestoreLives(Player p)
        {
            if (p.Lives >= MaxLives)
            {
                return Failed<RestoreLivesResponse>(ErrorCode.LivesFull);
            }
            p.Lives++;
            return new RestoreLivesResponse { ErrorCode = ErrorCode.Success, Lives = p.Lives, LivesTime = p.LivesTime };
        }

        public GetStepsResponse GetSteps(Player p, DealType dealType)
        {
            if (dealType == DealType.Coin)
            {
                if (p.Coin < StepsPrice)
                {
                    return Failed<GetStepsResponse>(ErrorCode.CoinNotEnough);
                }
                p.Coin -= StepsPrice;
            }
            return new GetStepsResponse { ErrorCode = ErrorCode.Success, Steps = Steps, Coin = p.Coin };
        }

        public ConvertItemResponse CoinConvertItem(Player p, ItemType itemType)
        {
            if (p.Coin < ItemPrice)
            {
                return Failed<ConvertItemResponse>(ErrorCode.CoinNotEnough);
            }
            p.Coin -= ItemPrice;
            var items = new Dictionary<ItemType, int> { { itemType, 1 } };
            Give(p, items);
            return new ConvertItemResponse { ErrorCode = ErrorCode.Success, Coin = (int)p.Coin, ItemDict = items };
        }

        public UseItemResponse UseItem(Player p, ItemType itemType)
        {
            if (!p.Items.TryGetValue(itemType, out var count) || count == 0)
            {
                return Failed<UseItemResponse>(ErrorCode.ItemNotEnough);
            }
            p.Items[itemType] = count - 1;
            return new UseItemResponse { ErrorCode = ErrorCode.Success };
        }

        public AdDoubleResponse AdDoubleReward(Player p, DropItemData dropItemData)
        {
            p.Coin += dropItemData.Coin;
            return new AdDoubleResponse { ErrorCode = ErrorCode.Success };
        }

        public AdConvertItemResponse AdConvertItem(Player p, DropItemData dropItemData)
        {
            Give(p, new Dictionary<ItemType, int> { { (ItemType)dropItemData.ItemId, 1 } });
            return new AdConvertItemResponse { ErrorCode = ErrorCode.Success };
        }

        public MoveAdLimitResponse MoveAdLimit(Player p, int level)
        {
            p.MoveAdLimit.TryGetValue(level, out var count);
            p.MoveAdLimit[level] = count + 1;
            return new MoveAdLimitResponse { ErrorCode = ErrorCode.Success };
        }

        /// <summary>
        /// Payments stay unpaid: only a test's own call marks an order paid. An order unknown
        /// until then is made unpaid, with no owner.
        /// </summary>
        public void MarkOrderPaid(string orderid)
        {
            OrderOf(orderid).Paid = true;
        }

        public RechargeResponse Recharge(Player p, string orderid, RechargeType rechargeType)
        {
            var order = PlaceOrder(p, orderid, rechargeType, RechargeCoins[rechargeType]);
            return Credit(p, order) ? new RechargeResponse { ErrorCode = ErrorCode.Success, Coin = (int)order.Amount } : Failed<RechargeResponse>(ErrorCode.OrderError);
        }

        public BuyCoinsResponse BuyCoins(Player p, string productName, int rechargeType, string orderid, long amount)
        {
            var order = PlaceOrder(p, orderid, (RechargeType)rechargeType, amount);
            return new BuyCoinsResponse { ErrorCode = Credit(p, order) ? ErrorCode.Success : ErrorCode.OrderError };
        }

        public FindOrderStatusResponse FindOrderStatus(string orderid)
        {
            if (!orders.TryGetValue(orderid, out var order))
            {
                return Failed<FindOrderStatusResponse>(ErrorCode.OrderError);
            }
            return new FindOrderStatusResponse { ErrorCode = ErrorCode.Success, status = order.Paid ? 1 : 0, rechargeType = order.Type };
        }

        /// <summary>
        /// Credits the player's first order that is paid and not credited yet.
        /// </summary>
        public BudanResponse Budan(Player p)
        {
            var order = orders.Values.FirstOrDefault(o => o.Owner == p && o.Paid && !o.Credited);
            if (order == null || !Credit(p, order))
            {
                return Failed<BudanResponse>(ErrorCode.BudanError);
            }
            return new BudanResponse { ErrorCode = ErrorCode.Success, coins = (int)order.Amount };
        }

        Order OrderOf(string orderid)
        {
            if (!orders.TryGetValue(orderid, out var order))
            {
                orders[orderid] = order = new Order();
            }
            return order;
        }

        Order PlaceOrder(Player p, string orderid, RechargeType rechargeType, long amount)
        {
            var order = OrderOf(orderid);
            order.Owner = order.Owner ?? p;
            order.Type = rechargeType;
            order.Amount = amount;
            return order;
        }

        /// <summary>
        /// A paid order credits its amount once.
        /// </summary>
        static bool Credit(Player p, Order order)
        {
            if (!order.Paid || order.Credited)
            {
                return false;
            }
            order.Credited = true;
            p.Coin += order.Amount;
            return true;
        }

        public ValidMailResponse FindValidMail(Player p)
        {
            return new ValidMailResponse { ErrorCode = ErrorCode.Success, MailRewardList = p.Mails };
        }

        public GetMailRewardResponse GetMailReward(Player p, string mailId)
        {
            var mail = p.Mails.Find(m => m.MailId == mailId);
            if (mail == null)
            {
                return Failed<GetMailRewardResponse>(ErrorCode.MailError);
            }
            if (mail.ItemDict.Count == 0)
            {
                return Failed<GetMailRewardResponse>(ErrorCode.MailEmptyError);
            }
            Give(p, mail.ItemDict);
            p.Mails.Remove(mail);
            return new GetMailRewardResponse { ErrorCode = ErrorCode.Success, ItemDict = mail.ItemDict };
        }

        /// <summary>
        /// Gives a mail to the named player, or to every player when the name is null. Its items
        /// are "ItemType:count" pairs separated by commas. Answers how many got it, 0 when the
        /// items are unreadable.
        /// </summary>
        public int SendMail(string title, string content, string items, string username)
        {
            var itemDict = new Dictionary<ItemType, int>();
            foreach (var pair in (items ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                var parts = pair.Split(':');
                if (parts.Length != 2 || !Enum.TryParse(parts[0].Trim(), out ItemType itemType) || !int.TryParse(parts[1], out var count))
                {
                    return 0;
                }
                itemDict[itemType] = count;
            }
            var receivers = players.Values.Where(p => username == null || p.Name == username).ToList();
            foreach (var p in receivers)
            {
                p.Mails.Add(new MailRewardData
                {
                    MailId = Guid.NewGuid().ToString("N"),
                    Title = title,
                    Content = content,
                    SendTime = DateTime.UtcNow,
                    ItemDict = new Dictionary<ItemType, int>(itemDict),
                });
            }
            return receivers.Count;
        }

        static void Give(Player p, Dictionary<ItemType, int> items)
        {
            foreach (var item in items)
            {
                if (item.Key == ItemType.Coin)
                {
                    p.Coin += item.Value;
                    continue;
                }
                p.Items.TryGetValue(item.Key, out var count);
                p.Items[item.Key] = count + item.Value;
            }
        }
    }
}
