/*
 * Struct reply holding only an error code under key 0.
 */
using MessagePack;

namespace MatchThree.Shared
{
    [MessagePackObject(false)]
    public struct UpdateGamerResponse
    {
        /// <summary>
        /// 错误码
        /// </summary>
        [Key(0)]
        public ErrorCode ErrorCode { get; set; }
    }
}
