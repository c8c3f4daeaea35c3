// Stand-in for MessagePack's Unity resolver, which the package registry does not serve. It formats
// Unity's own types; no type of the client's contracts is one, so it gives no formatter.
using MessagePack.Formatters;

namespace MessagePack.Unity
{
    public sealed class UnityResolver : IFormatterResolver
    {
        public static readonly UnityResolver Instance = new UnityResolver();

        UnityResolver()
        {
        }

        public IMessagePackFormatter<T> GetFormatter<T>()
        {
            return null;
        }
    }
}
