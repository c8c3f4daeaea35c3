/*
 * Declares the game service's calls; each returns a UnaryResult that, once awaited, gives the
 * server's reply or throws the call's RpcException.
 */
using MagicOnion;
using MessagePack;

namespace MatchThree.Server
{
    /// <summary>
    /// The game's unary service; GameServiceClient is its client.
    /// </summary>
    public interface IGameService : IService<IGameService>
    {
        UnaryResult<Nil> GenerateException(string message);

        UnaryResult<Nil> SendReportAsync(string message);

        UnaryResult<string> GetPlacardAsync();

        UnaryResult<string> CheckUserInfo(string token, string uid, string channel_code);

        UnaryResult<string> UCCheckUser(string sid);
    }
}
