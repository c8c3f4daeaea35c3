/*
 * Holds one player's state in memory (lives, coins, items, level stars, per-level and per-item
 * limits, mail rewards and profile text) and mirrors part of it into Unity PlayerPrefs under keys
 * the local game reads. Coins are written through on each SetCoins call. Items and level stars are
 * copied only when ItemSync or LevelStarSync runs, so those must be called after ItemDict or
 * LevelDict change for PlayerPrefs to match. Lives and Coins have private setters, so outside code
 * changes them only through their Set methods or the constructor.
 */
using GameVanilla.Game.Common;
using MatchThree.Shared;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace MatchThree
{
    public class PlayerData
    {
        /// <summary>
        /// 玩家性别。
        /// </summary>
        public Gender Gender { get; set; }

        /// <summary>
        /// 体力。
        /// </summary>
        public int Lives { get; private set; }

        /// <summary>
        /// No constructor sets Coins, so it stays 0 until SetCoins is called.
        /// </summary>
        public int Coins {  get; private set; }

        /// <summary>
        /// With this attribute the MongoDB BSON serializer handles LivesTime as a UTC DateTime.
        /// </summary>
        [BsonDateTimeOptions(Kind = DateTimeKind.Utc)]
        /// <summary>
        /// 体力恢复时间。
        /// </summary>
        public DateTime LivesTime { get; set; }

        /// <summary>
        /// 是否已连接服务器。
        /// </summary>
        public bool IsConnect { get; private set; }

        /// <summary>
        /// 玩家道具信息
        /// </summary>
        public Dictionary<ItemType, int> ItemDict { get; set; }

        /// <summary>
        /// 通关的关卡信息
        /// </summary>
        public Dictionary<int, int> LevelDict { get; set; }

        /// <summary>
        /// 关卡等级限制
        /// </summary>
        public Dictionary<int, int> LevelLimit { get; set; }

        /// <summary>
        /// 关卡移动上限
        /// </summary>
        public Dictionary<int, int> MoveAdLimit { get; set; }

        /// <summary>
        /// 道具看视频次数限制
        /// </summary>
        public Dictionary<ItemType, int> AdViewLimit { get; set; }

        // <summary>
        // 邮件
        // </summary>
        public List<RewardItem> Rewards { get; set; }

        // <summary>
        // 个性签名
        // </summary>
        public string Playcard { get; set; }

        // <summary>
        // 账号
        // </summary>
        public string Account { get; set; }

        /// <summary>
        /// Leaves every dictionary and list null, so GetMoveAdCount throws until MoveAdLimit is
        /// assigned.
        /// </summary>
        public PlayerData()
        {

        }

        /// <summary>
        /// Sets Lives in memory only and writes nothing to PlayerPrefs.
        /// </summary>
        public PlayerData(int lives)
        {
            this.Lives = lives;
        }

        /// <summary>
        /// 设置体力。
        /// </summary>
        /// <param name="livesnum">要设置的体力。</param>
        public void SetLives(int livesnum)
        {
            // Unlike SetCoins, this stores the value in memory only, with no PlayerPrefs write and
            // no range check.
            Lives = livesnum;
        }

        /// <summary>
        /// 设置金币
        /// </summary>
        /// <param name="coinsnum"></param>
        public void SetCoins(int coinsnum)
        {
            Coins = coinsnum;
            // Write-through to the local store, so the coin count under num_coins matches Coins
            // after each call.
            PlayerPrefs.SetInt("num_coins", coinsnum);
        }


        /// <summary>
        /// 获取关卡移动上限
        /// </summary>
        /// <returns></returns>
        public int GetMoveAdCount()
        {
            // Sums the values across every level entry; for example {1:2, 5:1} gives 3. An empty
            // dictionary gives 0, and a null MoveAdLimit makes the foreach throw.
            int num = 0;
            foreach (var item in MoveAdLimit)
            {
                num += item.Value;
            }
            return num;
        }


        /// <summary>
        /// 设置是否已连接服务器。
        /// </summary>
        /// <param name="isConnect">是否已连接服务器。</param>
        public void SetIsConnect(bool isConnect)
        {
            IsConnect = isConnect;
        }

        /// <summary>
        /// Copies four item counts into booster slots 0 to 3. A null ItemDict leaves PlayerPrefs
        /// untouched.
        /// </summary>
        public void ItemSync()
        {
            if (this.ItemDict != null)
            {
                // A missing item key writes 0 rather than skipping, so a booster count left from
                // earlier is cleared.
                if (ItemDict.ContainsKey(ItemType.HorizontalBomb))
                    PlayerPrefs.SetInt("num_boosters_0", ItemDict[ItemType.HorizontalBomb]);
                else PlayerPrefs.SetInt("num_boosters_0", 0);
                if (ItemDict.ContainsKey(ItemType.VerticalBomb))
                    PlayerPrefs.SetInt("num_boosters_1", ItemDict[ItemType.VerticalBomb]);
                else PlayerPrefs.SetInt("num_boosters_1", 0);
                if (ItemDict.ContainsKey(ItemType.Dynamite))
                    PlayerPrefs.SetInt("num_boosters_2", ItemDict[ItemType.Dynamite]);
                else PlayerPrefs.SetInt("num_boosters_2", 0);
                if (ItemDict.ContainsKey(ItemType.ColorBomb))
                    PlayerPrefs.SetInt("num_boosters_3", ItemDict[ItemType.ColorBomb]);
                else PlayerPrefs.SetInt("num_boosters_3", 0);
            }
        }

        public void LevelStarSync()
        {
            if (LevelDict != null)
            {
                foreach (var item in LevelDict)
                {
                    // Writes the key level_stars_ plus the level number; for example level 12 with
                    // 3 stars writes level_stars_12 = 3. Levels absent from LevelDict keep
                    // whatever value was stored before.
                    PlayerPrefs.SetInt("level_stars_" + item.Key, item.Value);
                }
            }
        }
    }
}
