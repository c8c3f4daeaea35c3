/*
 * Supplies MessagePack formatters for a fixed set of 32 types: the collections, enums and request
 * and response classes of the shared game code. A requested type is looked up in a dictionary that
 * gives an integer key, a switch turns that key into a new formatter, and a generic static cache
 * keeps the result so this work runs once per type. Any type outside the table yields null, which
 * lets a composite resolver go on to its next resolver.
 */
using System;
using System.Collections.Generic;
using MessagePack;
using MessagePack.Formatters;
using MessagePack.Formatters.MatchThree.Shared;
using MessagePack.Resolvers;

namespace MessagePack.Resolvers
{
    /// <summary>
    /// A Composite resolver with generated resolver.
    /// </summary>
    public class GeneratedResolver : global::MessagePack.IFormatterResolver
    {
        /// <summary>
        /// The only instance, since the constructor is private; InitialSettings registers this
        /// instance.
        /// </summary>
        public static readonly global::MessagePack.IFormatterResolver Instance = new GeneratedResolver();

        GeneratedResolver()
        {
        }

        /// <summary>
        /// Returns the cached formatter for T, which is null when T is not in the lookup table.
        /// </summary>
        public global::MessagePack.Formatters.IMessagePackFormatter<T> GetFormatter<T>()
        {
            return FormatterCache<T>.Formatter;
        }

        /// <summary>
        /// The runtime runs this static constructor once for each closed type T, so each type is
        /// looked up only the first time it is requested and later calls just read the field.
        /// </summary>
        private static class FormatterCache<T>
        {
            internal static readonly global::MessagePack.Formatters.IMessagePackFormatter<T> Formatter;

            static FormatterCache()
            {
                var f = GeneratedResolverGetFormatterHelper.GetFormatter(typeof(T));
                // When the helper returns null, Formatter keeps its default null value, which
                // signals that this resolver cannot handle T.
                if (f != null)
                {
                    // The cast holds because every key in the helper builds a formatter for
                    // exactly the type it was looked up with.
                    Formatter = (global::MessagePack.Formatters.IMessagePackFormatter<T>)f;
                }
            }
        }
    }
}

namespace MessagePack.Resolvers
{
    using System;
    using MessagePack;

    internal static class GeneratedResolverGetFormatterHelper
    {
        /// <summary>
        /// Maps each supported type to the case number in GetFormatter. The two must stay in step:
        /// adding a type needs both a table entry and a matching case.
        /// </summary>
        private static readonly global::System.Collections.Generic.Dictionary<Type, int> lookup;

        static GeneratedResolverGetFormatterHelper()
        {
            // The initial capacity of 32 equals the number of entries, so the dictionary never has
            // to grow.
            lookup = new global::System.Collections.Generic.Dictionary<Type, int>(32)
            {
                {typeof(global::System.Collections.Generic.Dictionary<global::MatchThree.Shared.ItemType, int>), 0 },
                {typeof(global::System.Collections.Generic.Dictionary<int, int>), 1 },
                {typeof(global::System.Collections.Generic.List<global::MatchThree.Shared.MailRewardData>), 2 },
                {typeof(global::MatchThree.Shared.ErrorCode), 3 },
                {typeof(global::MatchThree.Shared.Gender), 4 },
                {typeof(global::MatchThree.Shared.ItemType), 5 },
                {typeof(global::MatchThree.Shared.RechargeType), 6 },
                {typeof(global::MatchThree.Shared.AdConvertItemResponse), 7 },
                {typeof(global::MatchThree.Shared.AdDoubleResponse), 8 },
                {typeof(global::MatchThree.Shared.ADRewardResponse), 9 },
                {typeof(global::MatchThree.Shared.BudanResponse), 10 },
                {typeof(global::MatchThree.Shared.BuyCoinsResponse), 11 },
                {typeof(global::MatchThree.Shared.CoinConvertLivesResponse), 12 },
                {typeof(global::MatchThree.Shared.ConvertItemResponse), 13 },
                {typeof(global::MatchThree.Shared.DropItemData), 14 },
                {typeof(global::MatchThree.Shared.FindOrderStatusResponse), 15 },
                {typeof(global::MatchThree.Shared.GameOverResponse), 16 },
                {typeof(global::MatchThree.Shared.GameStartResponse), 17 },
                {typeof(global::MatchThree.Shared.GetGamerResponse), 18 },
                {typeof(global::MatchThree.Shared.GetMailRewardResponse), 19 },
                {typeof(global::MatchThree.Shared.GetStepsResponse), 20 },
                {typeof(global::MatchThree.Shared.JoinRequest), 21 },
                {typeof(global::MatchThree.Shared.LoginResponse), 22 },
                {typeof(global::MatchThree.Shared.MailRewardData), 23 },
                {typeof(global::MatchThree.Shared.MessageResponse), 24 },
                {typeof(global::MatchThree.Shared.MoveAdLimitResponse), 25 },
                {typeof(global::MatchThree.Shared.RechargeResponse), 26 },
                {typeof(global::MatchThree.Shared.RestoreLivesResponse), 27 },
                {typeof(global::MatchThree.Shared.UpdateGamerResponse), 28 },
                {typeof(global::MatchThree.Shared.UseBundleResponse), 29 },
                {typeof(global::MatchThree.Shared.UseItemResponse), 30 },
                {typeof(global::MatchThree.Shared.ValidMailResponse), 31 },
            };
        }

        internal static object GetFormatter(Type t)
        {
            int key;
            // The lookup needs an exact Type match, so a subclass or a differently closed generic
            // such as Dictionary<int, long> misses and returns null.
            if (!lookup.TryGetValue(t, out key)) return null;

            // Each call builds a new formatter, but FormatterCache calls this only once per type.
            // For example, Dictionary<ItemType, int> gives key 0 and therefore
            // DictionaryFormatter<ItemType, int>.
            switch (key)
            {
                case 0: return new global::MessagePack.Formatters.DictionaryFormatter<global::MatchThree.Shared.ItemType, int>();
                case 1: return new global::MessagePack.Formatters.DictionaryFormatter<int, int>();
                case 2: return new global::MessagePack.Formatters.ListFormatter<global::MatchThree.Shared.MailRewardData>();
                case 3: return new global::MessagePack.Formatters.MatchThree.Shared.ErrorCodeFormatter();
                case 4: return new global::MessagePack.Formatters.MatchThree.Shared.GenderFormatter();
                case 5: return new global::MessagePack.Formatters.MatchThree.Shared.ItemTypeFormatter();
                case 6: return new global::MessagePack.Formatters.MatchThree.Shared.RechargeTypeFormatter();
                case 7: return new global::MessagePack.Formatters.MatchThree.Shared.AdConvertItemResponseFormatter();
                case 8: return new global::MessagePack.Formatters.MatchThree.Shared.AdDoubleResponseFormatter();
                case 9: return new global::MessagePack.Formatters.MatchThree.Shared.ADRewardResponseFormatter();
                case 10: return new global::MessagePack.Formatters.MatchThree.Shared.BudanResponseFormatter();
                case 11: return new global::MessagePack.Formatters.MatchThree.Shared.BuyCoinsResponseFormatter();
                case 12: return new global::MessagePack.Formatters.MatchThree.Shared.CoinConvertLivesResponseFormatter();
                case 13: return new global::MessagePack.Formatters.MatchThree.Shared.ConvertItemResponseFormatter();
                case 14: return new global::MessagePack.Formatters.MatchThree.Shared.DropItemDataFormatter();
                case 15: return new global::MessagePack.Formatters.MatchThree.Shared.FindOrderStatusResponseFormatter();
                case 16: return new global::MessagePack.Formatters.MatchThree.Shared.GameOverResponseFormatter();
                case 17: return new global::MessagePack.Formatters.MatchThree.Shared.GameStartResponseFormatter();
                case 18: return new global::MessagePack.Formatters.MatchThree.Shared.GetGamerResponseFormatter();
                case 19: return new global::MessagePack.Formatters.MatchThree.Shared.GetMailRewardResponseFormatter();
                case 20: return new global::MessagePack.Formatters.MatchThree.Shared.GetStepsResponseFormatter();
                case 21: return new global::MessagePack.Formatters.MatchThree.Shared.JoinRequestFormatter();
                case 22: return new global::MessagePack.Formatters.MatchThree.Shared.LoginResponseFormatter();
                case 23: return new global::MessagePack.Formatters.MatchThree.Shared.MailRewardDataFormatter();
                case 24: return new global::MessagePack.Formatters.MatchThree.Shared.MessageResponseFormatter();
                case 25: return new global::MessagePack.Formatters.MatchThree.Shared.MoveAdLimitResponseFormatter();
                case 26: return new global::MessagePack.Formatters.MatchThree.Shared.RechargeResponseFormatter();
                case 27: return new global::MessagePack.Formatters.MatchThree.Shared.RestoreLivesResponseFormatter();
                case 28: return new global::MessagePack.Formatters.MatchThree.Shared.UpdateGamerResponseFormatter();
                case 29: return new global::MessagePack.Formatters.MatchThree.Shared.UseBundleResponseFormatter();
                case 30: return new global::MessagePack.Formatters.MatchThree.Shared.UseItemResponseFormatter();
                case 31: return new global::MessagePack.Formatters.MatchThree.Shared.ValidMailResponseFormatter();
                // Returns null for any key outside 0 to 31, the same answer as a type missing from
                // the table.
                default: return null;
            }
        }
    }
}
