/*
 * Player gender exchanged with the game server; None is 0, the default.
 */
namespace MatchThree.Shared
{
    public enum Gender
    {
        None,
        Male
    }
}
