namespace GameVanilla.Game.Common
{
    /// <summary>
    /// An entry of PlayerData.Rewards; nothing reads its members.
    /// </summary>
    public class RewardItem
    {
    }
}
