/*
 * Struct reply with an error code and a life count, serialized as an integer-keyed MessagePack
 * array.
 */
using MessagePack;

namespace MatchThree.Shared
{
    [MessagePackObject(false)]
    public struct ADRewardResponse
    {
        /// <summary>
        /// 错误码
        /// </summary>
        [Key(0)]
        public ErrorCode ErrorCode { get; set; }

        [Key(1)]
        public int Lives { get; set; }
    }
}
