/*
 * Reply with an error code, the life count and the life restore time. It has the same three keys
 * and types as GameStartResponse, but is a class.
 */
using MessagePack;
using System;

namespace MatchThree.Shared
{
    [MessagePackObject(false)]
    public class RestoreLivesResponse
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
