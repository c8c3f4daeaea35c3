/*
 * Recharge choices sent with RechargeAsync, encoded by position from 0.
 */
namespace MatchThree.Shared
{
    public enum RechargeType
    {
        Recharge6,
        Recharge30,
        Recharge98,
        Recharge328,
        Recharge648
    }
}
