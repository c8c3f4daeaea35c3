/*
 * Reply holding only an error code, serialized as an integer-keyed MessagePack array.
 */
using MessagePack;

namespace MatchThree.Shared
{
    [MessagePackObject(false)]
    public class BuyCoinsResponse
    {
        /// <summary>
        /// 错误码
        /// </summary>
        [Key(0)]
        public ErrorCode ErrorCode { get; set; }
    }
}
