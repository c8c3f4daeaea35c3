using MessagePack;

namespace MatchThree.Shared
{
    /// <summary>
    /// Steps bought with coin; Coin is the balance left after the purchase.
    /// </summary>
    [MessagePackObject(false)]
    public class GetStepsResponse
    {
        /// <summary>
        /// 错误码
        /// </summary>
        [Key(0)]
        public ErrorCode ErrorCode { get; set; }

        /// <summary>
        /// 步数
        /// </summary>
        [Key(1)]
        public int Steps { get; set; }

        /// <summary>
        /// coin
        /// </summary>
        [Key(2)]
        public long Coin { get; set; }

    }

}
