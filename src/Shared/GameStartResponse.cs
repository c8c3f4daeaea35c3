/*
 * Struct reply with an error code, a life count and the life restore time. A default instance has
 * zero lives and DateTime.MinValue as the time.
 */
using MessagePack;
using System;

namespace MatchThree.Shared
{
    [MessagePackObject(false)]
    public struct GameStartResponse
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
    }
}
