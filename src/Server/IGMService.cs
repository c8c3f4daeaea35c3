using MagicOnion;

namespace MatchThree.Server
{
    /// <summary>
    /// The game master's unary service; GMServiceClient is its client.
    /// </summary>
    public interface IGMService : IService<IGMService>
    {
        UnaryResult<string> GM_SavePlayerInfos();

        UnaryResult<int> GM_OnlinePlayersCount();

        UnaryResult<int> GM_EditPlaycard(string txt);

        UnaryResult<int> GM_SendMail(string title, string content, string items, string username = null);
    }
}
