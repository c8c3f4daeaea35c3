/*
 * Reply with an error code and a coin amount. coins is a public field, serialized under key 1 like
 * a property.
 */
using MessagePack;

namespace MatchThree.Shared
{
    [MessagePackObject(false)]
    public class BudanResponse
    {
        /// <summary>
        /// 错误码
        /// </summary>
        [Key(0)]
        public ErrorCode ErrorCode { get; set; }

        [Key(1)]
        public int coins;
    }
}
