/*
 * Reply with an error code, a life count, a long coin total and the life restore time, serialized
 * as an array keyed 0 to 3.
 */
using MessagePack;
using System;

namespace MatchThree.Shared
{
    [MessagePackObject(false)]
    public class CoinConvertLivesResponse
    {
        /// <summary>
        /// 错误码
        /// </summary>
        [Key(0)]
        public ErrorCode ErrorCode { get; set; }

        [Key(1)]
        public int Lives { get; set; }

        [Key(2)]
        public long Coin { get; set; }

        /// <summary>
        /// 生命恢复时间
        /// </summary>
        [Key(3)]
        public DateTime LivesTime { get; set; }
    }
}
