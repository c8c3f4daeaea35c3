/*
 * Kinds of player items; ColorBomb travels on the wire as 5.
 */
namespace MatchThree.Shared
{
    public enum ItemType
    {
        None,
        Coin,
        HorizontalBomb,
        VerticalBomb,
        Dynamite,
        ColorBomb,
        Live
    }
}
