/*
 * Struct reply with an error code and an int coin amount, keyed 0 and 1.
 */
using MessagePack;

namespace MatchThree.Shared
{
    [MessagePackObject(false)]
    public struct RechargeResponse
    {
        /// <summary>
        /// 错误码
        /// </summary>
        [Key(0)]
        public ErrorCode ErrorCode { get; set; }

        [Key(1)]
        public int Coin { get; set; }
    }
}
