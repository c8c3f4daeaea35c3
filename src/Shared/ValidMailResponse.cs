/*
 * Reply with an error code and a list of MailRewardData entries. The list is null unless it is set
 * or deserialized.
 */
using MessagePack;
using System.Collections.Generic;

namespace MatchThree.Shared
{
    [MessagePackObject(false)]
    public class ValidMailResponse
    {
        /// <summary>
        /// 错误码
        /// </summary>
        [Key(0)]
        public ErrorCode ErrorCode { get; set; }

        [Key(1)]
        public List<MailRewardData> MailRewardList { get; set; }
    }
}
