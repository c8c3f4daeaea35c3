/*
 * Reply with an error code and an item-to-count dictionary. With no constructor, ItemDict starts
 * null.
 */
using MessagePack;
using System.Collections.Generic;

namespace MatchThree.Shared
{
    [MessagePackObject(false)]
    public class GetMailRewardResponse
    {
        /// <summary>
        /// 错误码
        /// </summary>
        [Key(0)]
        public ErrorCode ErrorCode { get; set; }

        [Key(1)]
        public Dictionary<ItemType, int> ItemDict { get; set; }
    }
}
