/*
 * Hands MessagePack a formatter for each type on a fixed list, and null for every other type.
 * GetFormatter<T> reads FormatterCache<T>.Formatter, whose static constructor runs once per T and
 * asks the helper. The helper turns the type into an index through its dictionary, then a switch
 * on that index builds the formatter. So each type's lookup, construction and cast happen once,
 * and later requests for that type only read a field.
 */
using System;
using System.Collections.Generic;
using MessagePack;

namespace MagicOnion.Resolvers
{
    /// <summary>
    /// The client code's resolver: formatters for what the three clients send that neither
    /// GeneratedResolver nor BuiltinResolver covers, the argument tuples of methods with several
    /// parameters among them.
    /// </summary>
    public class MagicOnionResolver : global::MessagePack.IFormatterResolver
    {
        /// <summary>
        /// Shared by every caller; with the constructor private, no other instance can be made.
        /// </summary>
        public static readonly global::MessagePack.IFormatterResolver Instance = new MagicOnionResolver();

        MagicOnionResolver()
        {
        }

        public global::MessagePack.Formatters.IMessagePackFormatter<T> GetFormatter<T>()
        {
            return FormatterCache<T>.Formatter;
        }

        private static class FormatterCache<T>
        {
            /// <summary>
            /// Stays null for a type that this resolver does not list, so that the composite
            /// resolver tries the next one.
            /// </summary>
            internal static readonly global::MessagePack.Formatters.IMessagePackFormatter<T> Formatter;

            static FormatterCache()
            {
                // The helper returns object because one switch cannot be typed by T. The cast
                // below holds because each case builds the formatter for the type that keyed it;
                // for example, DealType gives 6 and so DealTypeFormatter.
                var f = MagicOnionResolverGetFormatterHelper.GetFormatter(typeof(T));
                if (f != null)
                {
                    Formatter = (global::MessagePack.Formatters.IMessagePackFormatter<T>)f;
                }
            }
        }
    }

    internal static class MagicOnionResolverGetFormatterHelper
    {
        /// <summary>
        /// The integers must match the case labels in GetFormatter one for one.
        /// </summary>
        private static readonly Dictionary<Type, int> lookup = new Dictionary<Type, int>(8)
        {
            {typeof(global::MagicOnion.DynamicArgumentTuple<string, string>), 0 },
            {typeof(global::MagicOnion.DynamicArgumentTuple<string, global::MatchThree.Shared.RechargeType>), 1 },
            {typeof(global::MagicOnion.DynamicArgumentTuple<string, int, string, long>), 2 },
            {typeof(global::MagicOnion.DynamicArgumentTuple<List<int>, Dictionary<int, string>>), 3 },
            {typeof(global::MagicOnion.DynamicArgumentTuple<string, string, string>), 4 },
            {typeof(global::MagicOnion.DynamicArgumentTuple<string, string, string, string>), 5 },
            {typeof(global::MatchThree.Shared.DealType), 6 },
            {typeof(Dictionary<int, string>), 7 },
        };

        internal static object GetFormatter(Type t)
        {
            int key;
            // A type missing from the dictionary, such as DynamicArgumentTuple<int, int>, ends
            // here with null, and no formatter is built.
            if (!lookup.TryGetValue(t, out key)) return null;

            // For example, DynamicArgumentTuple<string, RechargeType> has key 1 and gets the
            // two-argument tuple formatter with those same type arguments.
            switch (key)
            {
                case 0: return new global::MagicOnion.DynamicArgumentTupleFormatter<string, string>();
                case 1: return new global::MagicOnion.DynamicArgumentTupleFormatter<string, global::MatchThree.Shared.RechargeType>();
                case 2: return new global::MagicOnion.DynamicArgumentTupleFormatter<string, int, string, long>();
                case 3: return new global::MagicOnion.DynamicArgumentTupleFormatter<List<int>, Dictionary<int, string>>();
                case 4: return new global::MagicOnion.DynamicArgumentTupleFormatter<string, string, string>();
                case 5: return new global::MagicOnion.DynamicArgumentTupleFormatter<string, string, string, string>();
                case 6: return new global::MessagePack.Formatters.MatchThree.Shared.DealTypeFormatter();
                case 7: return new global::MessagePack.Formatters.DictionaryFormatter<int, string>();
                default: return null;
            }
        }
    }
}
