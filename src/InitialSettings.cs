/*
 * Registers MessagePack resolvers once before the first scene loads, so every later serialization
 * through the default options can find formatters for MagicOnion, the generated shared types and
 * Unity types.
 */
using MagicOnion.Resolvers;
using MessagePack;
using MessagePack.Resolvers;
using UnityEngine;

namespace MatchThree
{
    /// <summary>
    /// 主要用作解析器的设置
    /// </summary>
    internal static class InitialSettings
    {
        /// <summary>
        /// 注册解析器，一定要注册。不注册解析器，代码肯定会报错
        /// </summary>
        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.BeforeSceneLoad)]
        static void RegisterResolvers()
        {
            // The composite resolver asks these resolvers in the order given and uses the first
            // formatter that is not null.
            StaticCompositeResolver.Instance.Register(
                MagicOnionResolver.Instance,
                GeneratedResolver.Instance,
                BuiltinResolver.Instance,
                PrimitiveObjectResolver.Instance,
                MessagePack.Unity.UnityResolver.Instance
            );

            // Without this line, MessagePackSerializer calls that use default options would not
            // see the registered resolvers.
            MessagePackSerializer.DefaultOptions = MessagePackSerializer.DefaultOptions.WithResolver(StaticCompositeResolver.Instance);//Resolver 解决器
        }
    }
}
