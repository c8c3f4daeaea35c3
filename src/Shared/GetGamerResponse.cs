/*
 * Reply describing a player's state: gender, coin total, lives and their restore time, and
 * dictionaries for items, per-level scores, per-level step limits and two further limits. Each
 * member sits under a fixed integer key from 0 to 9, and that key sets its array position, so
 * renumbering breaks data already written by the other side.
 */
using MessagePack;
using System;
using System.Collections.Generic;

namespace MatchThree.Shared
{
    [MessagePackObject(false)]
    public class GetGamerResponse
    {
        /// <summary>
        /// 错误码
        /// </summary>
        [Key(0)]
        public ErrorCode ErrorCode { get; set; }

        [Key(1)]
        public Gender Gender { get; set; }
        /// <summary>
        /// 金币
        /// </summary>
        [Key(2)]
        public long Coin { get; set; }

        /// <summary>
        /// 生命
        /// </summary>
        [Key(3)]
        public int Lives { get; set; }

        /// <summary>
        /// 生命恢复时间
        /// </summary>
        [Key(4)]
        public DateTime LivesTime { get; set; }

        /// <summary>
        /// 可用道具
        /// </summary>
        [Key(5)]
        public Dictionary<ItemType, int> ItemDict { get; set; }

        /// <summary>
        /// 记录各关卡的分数
        /// </summary>
        [Key(6)]
        public Dictionary<int, int> LevelDict { get; set; }

        /// <summary>
        /// 记录各关卡的步数限制
        /// </summary>
        [Key(7)]
        public Dictionary<int, int> LevelLimit { get; set; }

        [Key(8)]
        public Dictionary<int, int> MoveAdLimit { get; set; }

        [Key(9)]
        public Dictionary<ItemType, int> AdViewLimit { get; set; }

        /// <summary>
        /// Starts with ErrorCode.None, Gender.None, no coins or lives, LivesTime at the current
        /// local time, and empty dictionaries. The exception is AdViewLimit, which starts at 10 for
        /// each of the five listed item types; any other ItemType is absent from it, so a lookup
        /// for one would fail.
        /// </summary>
        public GetGamerResponse()
        {
            ErrorCode = ErrorCode.None;
            Gender = Gender.None;
            Coin = 0;
            Lives = 0;
            LivesTime = DateTime.Now;
            ItemDict = new Dictionary<ItemType, int>();
            LevelDict = new Dictionary<int, int> ();
            LevelLimit = new Dictionary<int, int>();
            MoveAdLimit = new Dictionary<int, int>();           
            AdViewLimit = new Dictionary<ItemType, int>
            {
                { ItemType.HorizontalBomb, 10 },
                { ItemType.VerticalBomb, 10 },
                { ItemType.Dynamite, 10 },
                { ItemType.ColorBomb, 10 },
                { ItemType.Live, 10 }
            };
        }     
    }
}
