/*
 * Reply with an error code and an item-to-count dictionary. Because there is no constructor,
 * ItemDict stays null until it is set or deserialized.
 */
using MessagePack;
using System.Collections.Generic;

namespace MatchThree.Shared
{
    [MessagePackObject(false)]
    public class UseBundleResponse
    {
        /// <summary>
        /// 错误码
        /// </summary>
        [Key(0)]
        public ErrorCode ErrorCode { get; set; }

        /// <summary>
        /// 可用道具
        /// </summary>
        [Key(1)]
        public Dictionary<ItemType, int> ItemDict { get; set; }
    }
}
