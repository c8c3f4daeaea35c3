/*
 * Reply holding only an error code, serialized under integer key 0.
 */
using MessagePack;

namespace MatchThree.Shared
{
    [MessagePackObject(false)]
    public class AdConvertItemResponse
    {
        /// <summary>
        /// 错误码
        /// </summary>
        [Key(0)]
        public ErrorCode ErrorCode { get; set; }
    }
}
