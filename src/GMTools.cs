/*
 * A MonoBehaviour whose public methods each send one fixed request through the shared
 * NetworkComponent.Instance and write the reply to the Unity console. Int results use -1 for a
 * failed call, and object results use null. The methods are async void, so whatever invokes them
 * gets no task back and cannot await or observe completion. The class keeps no state of its own;
 * everything goes through the singleton, so it must exist before any method here runs.
 */
using MatchThree.Server;
using MatchThree.Shared;
using System;
using UnityEngine;

namespace MatchThree
{
    /// <summary>
    /// 仅用于测试【可删除】
    /// </summary>
    public class GMTools : MonoBehaviour
    {
        #region 登录

        /// <summary>
        /// 登录按钮
        /// </summary>
        public async void Login()
        {
            // Logs in with a fixed user name and the string "0", then logs whatever the call
            // returns.
            var response = await NetworkComponent.Instance.LoginAsync("demo_user", "0");
            Debug.Log($"登录结果：{response}");
        }

        #endregion

        #region 玩家信息

        /// <summary>
        /// 获取玩家信息
        /// </summary>
        public async void GetGamer()
        {
            var response = await NetworkComponent.Instance.GetGamerAsync();
            // A null reply means no player data came back, so nothing is logged.
            if (response != null)
            {
                Debug.Log($"金币数量：{response.Coin}");
                Debug.Log($"体力值：{response.Lives}");
            }
        }

        /// <summary>
        /// 更新玩家信息
        /// </summary>
        public async void UpdateGamer()
        {
            // Sends Gender.Male as the only field to update and logs the returned value directly.
            var response = await NetworkComponent.Instance.UpdateGamerAsync(Gender.Male);
            Debug.Log($"玩家信息更新成功：{response}");
        }

        #endregion

        #region 游戏逻辑

        /// <summary>
        /// 开始游戏按钮
        /// </summary>
        public async void GameStart()
        {
            // Passes 1 as the call's only argument; the int reply is the remaining lives, and -1
            // means the start failed and is not logged.
            var response = await NetworkComponent.Instance.GameStartAsync(1);
            if (response != -1)
            {
                Debug.Log($"剩余体力：{response}");
            }
        }

        /// <summary>
        /// 游戏结束按钮
        /// </summary>
        public async void GameOver()
        {
            // Passes 3 as the only argument; the reply tells whether the server saved the result.
            var response = await NetworkComponent.Instance.GameOverAsync(3);
            Debug.Log($"服务器存档是否成功：{response}");
        }

        #endregion

        #region 道具礼包

        /// <summary>
        /// 开启礼包按钮
        /// </summary>
        public async void UseBundle()
        {
            // Redeems a fixed bundle code and gets back a dictionary from item type to amount, or
            // null when nothing was granted.
            var dict = await NetworkComponent.Instance.UseBundleAsync("PI97BR9UHKKDSYUFA");
            if (dict == null)
            {
                return;
            }
            foreach (var kv in dict)
            {
                // Every listed item type has its own message, and ItemType.None is logged as an
                // error. A key outside these enum values throws ArgumentOutOfRangeException, which
                // escapes the async void method instead of reaching the caller.
                switch (kv.Key)
                {
                    case ItemType.Coin:
                        Debug.Log($"获得金币：{kv.Value}");
                        break;
                    case ItemType.HorizontalBomb:
                        Debug.Log($"获得水平炸弹：{kv.Value} 个");
                        break;
                    case ItemType.VerticalBomb:
                        Debug.Log($"获得竖直炸弹：{kv.Value} 个");
                        break;
                    case ItemType.Dynamite:
                        Debug.Log($"获得区域炸弹：{kv.Value} 个");
                        break;
                    case ItemType.ColorBomb:
                        Debug.Log($"获得同色炸弹：{kv.Value} 个");
                        break;
                    case ItemType.None:
                        Debug.LogError("通知师弟修BUG。");
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        #endregion

        #region 获取体力

        /// <summary>
        /// 广告获取体力
        /// </summary>
        public async void GetADReward()
        {
            // The int reply is the lives gained; -1 marks failure and skips the log.
            var response = await NetworkComponent.Instance.GetADRewardAsync();
            if (response != -1)
            {
                Debug.Log($"获取体力值：{response}点。");
            }
        }

        #endregion

        #region 兑换功能

        /// <summary>
        /// 金币兑换体力
        /// </summary>
        public async void CoinConvertLives()
        {
            // A non-null reply carries both the lives gained and the coins spent.
            var response = await NetworkComponent.Instance.CoinConvertLivesAsync();
            if (response == null)
            {
                return;
            }

            Debug.Log($"获取体力值：{response.Lives}点。");
            Debug.Log($"扣除金币：{response.Coin}");
        }
        /// <summary>
        /// 广告获得步数
        /// </summary>
        public async void GetStepsAD()
        {
            // The same GetStepsAsync endpoint serves both ad and coin purchases; only the DealType
            // differs.
            var response = await NetworkComponent.Instance.GetStepsAsync(DealType.Ad);
            if (response == null)
            {
                return;
            }

            Debug.Log($"获得的步数：{response.Steps}步。");

        }
        /// <summary>
        /// 金币获得步数
        /// </summary>
        public async void GetStepsCoin()
        {
            // Paying with coins also fills the Coin field of the reply, which the ad path above
            // does not log.
            var response = await NetworkComponent.Instance.GetStepsAsync(DealType.Coin);
            if (response == null)
            {
                return;
            }
            Debug.Log($"注意，这个发送的是玩家总金币：{response.Coin}点。");
            Debug.Log($"获得的步数：{response.Steps}步。");
        }


        /// <summary>
        /// 充值【占位参数】 
        /// </summary>
        /// <param name="index"></param>
        public void Recharge(int index)
        {
            // Maps 1 to 5 onto the five RechargeType values in ascending order, so Recharge(3)
            // sends Recharge98. Any other index matches no case and does nothing.
            switch (index)
            {
                case 1:
                    // An enum argument selects the private Recharge(RechargeType) overload, so
                    // this does not recurse into Recharge(int).
                    Recharge(RechargeType.Recharge6);
                    break;
                case 2:
                    Recharge(RechargeType.Recharge30);
                    break;
                case 3:
                    Recharge(RechargeType.Recharge98);
                    break;
                case 4:
                    Recharge(RechargeType.Recharge328);
                    break;
                case 5:
                    Recharge(RechargeType.Recharge648);
                    break;
            }
        }

        /// <summary>
        /// 充值
        /// </summary>
        /// <param name="rechargeType">充值类型</param>
        private static async void Recharge(RechargeType rechargeType)
        {
            // The first argument is an empty string; the int reply is the coins granted, and -1
            // means failure.
            var response = await NetworkComponent.Instance.RechargeAsync("", rechargeType);
            if (response != -1)
            {
                Debug.Log($"获得金币：{response}。");
            }
        }

        /// <summary>
        /// 购买道具【占位参数】
        /// </summary>
        /// <param name="index"></param>
        public void BuyItem(int index)
        {
            // Maps 101 to 104 onto the four bomb item types, so BuyItem(102) buys a VerticalBomb;
            // other values are ignored.
            switch (index)
            {
                case 101:
                    CoinConvertItem(ItemType.HorizontalBomb);
                    break;
                case 102:
                    CoinConvertItem(ItemType.VerticalBomb);
                    break;
                case 103:
                    CoinConvertItem(ItemType.Dynamite);
                    break;
                case 104:
                    CoinConvertItem(ItemType.ColorBomb);
                    break;
            }
        }

        /// <summary>
        /// 金币换物品的接口
        /// </summary>
        /// <param name="itemType"></param>
        private static async void CoinConvertItem(ItemType itemType)
        {
            // Returns the purchased items as item type to count, or null on failure.
            var dict = await NetworkComponent.Instance.CoinConvertItem(itemType);
            if (dict == null)
            {
                return;
            }
            foreach (var kv in dict)
            {
                // Unlike UseBundle, a Coin key is logged as an error here, because buying an item
                // with coins is not expected to grant coins.
                switch (kv.Key)
                {
                    case ItemType.Coin:
                        Debug.LogError("通知师弟修BUG。");
                        break;
                    case ItemType.HorizontalBomb:
                        Debug.Log($"获得水平炸弹：{kv.Value} 个");
                        break;
                    case ItemType.VerticalBomb:
                        Debug.Log($"获得竖直炸弹：{kv.Value} 个");
                        break;
                    case ItemType.Dynamite:
                        Debug.Log($"获得区域炸弹：{kv.Value} 个");
                        break;
                    case ItemType.ColorBomb:
                        Debug.Log($"获得同色炸弹：{kv.Value} 个");
                        break;
                    case ItemType.None:
                        Debug.LogError("通知师弟修BUG。");
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        #endregion

        #region 服务器验证

        /// <summary>
        /// 服务器验证按钮
        /// </summary>
        public async void CheckUserInfo()
        {
            // The token stays empty and is sent as the third argument.
            string token = string.Empty;
            //发送给服务器验证信息。并且接受返回的结果信息
            string result = await NetworkComponent.Instance.CheckUserInfo(
                "@178@83@173@158@157@88@108@86@118@98@117@107@105@106@108@99@104@120@108@103@112@123@125@106@96@101@104@110@104@115@105@101@169@187@175@156@163@183@152@164@101@155@134@217@160@158@157@87@115@103@102@105@101@99@105@99@99@110@105@92@85@154@157@152@165@163@158@163@121@151@90@112@90@100@102@87@157@151@219@196@217@215@134@165@121@163@225",
                "YOUR_APP_KEY",
                token);
            //返回值有一个规定，只有发送的验证值是在规定内，服务器给的回应才会返回1,其余任何值均为非法调用(测试和调用均为非法)
            Debug.Log("返回的结果为1时，表示验证成功，其余值均为失败。当前返回值:" + result);
        }

        #endregion

        #region 使用道具

        /// <summary>
        /// 使用道具按钮
        /// </summary>
        public async void UseItem()
        {
            // The reply is a bool; on success the local inventory is not updated here.
            var response = await NetworkComponent.Instance.UseItem(ItemType.HorizontalBomb);
            if (response)
            {
                Debug.Log($"道具使用成功。客户端需要修改一下背包。");
            }
            else
            {
                Debug.LogWarning($"道具使用失败。详情请查看 ERROR_CODE ");
            }
        }
        #endregion
    }
}
