namespace MatchThree.Shared
{
    /// <summary>
    /// What the player gives for steps: watching an ad, or coins.
    /// </summary>
    public enum DealType
    {
        Ad,
        Coin
    }
}
