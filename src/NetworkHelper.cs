/*
 * Turns a server error code into a go/no-go flag for the caller. Success returns true. Every other
 * listed code logs a Unity warning and returns false. A code with no case throws. Only the Frost
 * case reads the optional userData, which it prints as the unfreeze time.
 */
using MatchThree.Shared;
using System;
using Grpc.Core;
using UnityEngine;
using UnityEngine.UI;

namespace MatchThree
{
    /// <summary>
    /// 网络相关Helper类。
    /// </summary>
    public static class NetworkHelper
    {
        /// <summary>
        /// userData is only read by the Frost case, so callers can leave it null for every other
        /// code.
        /// </summary>
        public static bool ErrorCodeHandler(ErrorCode errorCode, object userData = null)
        {
            switch (errorCode)
            {
                case ErrorCode.Success:
                    // This is the only path that returns true, and it returns before reaching the
                    // shared false at the end.
                    return true;
                case ErrorCode.Online:
                    Debug.LogWarning($"当前账号已在线。");
                    break;
                case ErrorCode.Seal:
                    Debug.LogWarning($"当前账号已被封。");
                    break;
                case ErrorCode.Frost:
                    // userData goes through string interpolation, so any object prints via
                    // ToString, and null prints as an empty gap.
                    Debug.LogWarning($"当前账号已被冻结，解封时间：{userData}。");
                    break;
                case ErrorCode.Disconnect:
                    Debug.LogWarning($"和服务器断开连接。");
                    break;
                case ErrorCode.LivesNotEnough:
                    Debug.LogWarning($"体力不足。");
                    break;
                case ErrorCode.ClientError:
                    Debug.LogWarning("客户端数据异常。");
                    break;
                case ErrorCode.BundleNotExist:
                    Debug.LogWarning("礼包不存在。");
                    break;
                case ErrorCode.BundleUsed:
                    Debug.LogWarning("礼包已被使用。");
                    break;
                case ErrorCode.LivesMoreThanOne:
                    Debug.LogWarning("当前体力值大于1点。");
                    break;
                case ErrorCode.LivesFull:
                    Debug.LogWarning("体力值已满。");
                    break;
                case ErrorCode.CoinNotEnough:
                    Debug.LogWarning("金币不足。");
                    break;
                case ErrorCode.BundleTypeUsed:
                    Debug.LogWarning("已使用同类型礼包。");
                    break;
                case ErrorCode.ItemNotEnough:
                    Debug.LogWarning("道具数量不足。");
                    break;
                case ErrorCode.TimeException:
                    Debug.LogWarning($"liveTime时间错误");
                    break;
                case ErrorCode.OrderError:
                    Debug.LogWarning($"订单号错误");
                    break;
                case ErrorCode.BudanError:
                    Debug.LogWarning($"没有可补订单");
                    break;
                 case ErrorCode.MailError:
                    Debug.LogWarning($"邮件领取错误");
                    break;
                case ErrorCode.MailEmptyError:
                    Debug.LogWarning($"邮件道具为空");
                    break;
                default:
                    // Any ErrorCode value without a case here, including an integer cast outside
                    // the enum, throws instead of returning false. Callers that pass raw server
                    // values must be ready for this exception.
                    throw new ArgumentOutOfRangeException(nameof(errorCode), errorCode, null);
            }
            // Every warning case breaks to this line, so each known failure code returns false
            // after logging.
            return false;
        }

    }
}
