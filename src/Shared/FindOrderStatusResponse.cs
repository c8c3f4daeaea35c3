/*
 * Reply with an error code, an integer status and a RechargeType. The last two are public fields
 * under keys 1 and 2.
 */
using MessagePack;

namespace MatchThree.Shared
{
    [MessagePackObject(false)]
    public class FindOrderStatusResponse
    {
        /// <summary>
        /// 错误码
        /// </summary>
        [Key(0)]
        public ErrorCode ErrorCode { get; set; }

        [Key(1)]
        public int status;

        [Key(2)]
        public RechargeType rechargeType;
    }
}
