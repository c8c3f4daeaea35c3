/*
 * Reply holding only an error code, serialized as a one-element array.
 */
using MessagePack;

namespace MatchThree.Shared
{
    [MessagePackObject(false)]
    public class MoveAdLimitResponse
    {
        [Key(0)]
        public ErrorCode ErrorCode { get; set; }
    }
}
