/*
 * Carries the login result to the client as a MessagePack array ordered by the Key indexes.
 */
using System;
using MessagePack;

namespace MatchThree.Shared
{
    [MessagePackObject]
    public class LoginResponse   
    {
        [Key(0)]
        public ErrorCode ErrorCode { get; set; }
        [Key(1)]
        public DateTime DefrostTime { get; set; }
        [Key(2)]
        public int FirstLogin { get; set; }
    }
}
