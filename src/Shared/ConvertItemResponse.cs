/*
 * Reply with an error code, an int coin amount and an item-to-count dictionary, each under a fixed
 * integer key.
 */
using MessagePack;
using System.Collections.Generic;

namespace MatchThree.Shared
{
    [MessagePackObject(false)]
    public class ConvertItemResponse
    {
        /// <summary>
        /// 错误码
        /// </summary>
        [Key(0)]
        public ErrorCode ErrorCode { get; set; }

        /// <summary>
        /// 金币
        /// </summary>
        [Key(1)]
        public int Coin { get; set; }

        /// <summary>
        /// 可用道具
        /// </summary>
        [Key(2)]
        public Dictionary<ItemType, int> ItemDict { get; set; }

        /// <summary>
        /// Starts with ErrorCode.None, zero coins and an empty item dictionary, so a newly built
        /// reply never has a null ItemDict.
        /// </summary>
        public ConvertItemResponse()
        {
            ErrorCode = ErrorCode.None;
            Coin = 0;
            ItemDict = new Dictionary<ItemType, int> ();
        }
    }
}
