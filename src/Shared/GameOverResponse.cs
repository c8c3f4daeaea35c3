/*
 * Reply with an error code, a life count, the life restore time and a DropItemData value, in key
 * order 0 to 3.
 */
using MessagePack;
using System;

namespace MatchThree.Shared
{
    [MessagePackObject(false)]
    public class GameOverResponse
    {
        /// <summary>
        /// 错误码
        /// </summary>
        [Key(0)]
        public ErrorCode ErrorCode { get; set; }

        /// <summary>
        /// 生命
        /// </summary>
        [Key(1)]
        public int Lives { get; set; }

        /// <summary>
        /// 生命恢复时间
        /// </summary>
        [Key(2)]
        public DateTime LivesTime { get; set; }

        /// <summary>
        /// Key 3 must stay last and unchanged, because MessagePack reads members by array position.
        /// </summary>
        [Key(3)]
        public DropItemData DropItemData { get; set; }
    }
}
