/*
 * Converts the shared MatchThree request, response and data types to and from MessagePack. Each
 * type has its own formatter, with a Serialize that writes a value and a Deserialize that rebuilds
 * it from a reader. DropItemData and MailRewardData are written as maps keyed by property-name
 * strings, which are looked up on read through a prebuilt key table. The other types are written
 * as arrays, where an element's position alone decides which property it fills. Enums, DateTime,
 * strings, dictionaries and the DropItemData nested in GameOverResponse go through formatters
 * taken from options.Resolver, so their encoding depends on that resolver. Each Deserialize
 * brackets its reading with options.Security.DepthStep and a matching reader.Depth decrement,
 * leaves missing fields at their defaults and skips extra ones.
 */
using MessagePack;
using System;
using System.Buffers;
using MatchThree.Shared;

namespace MessagePack.Formatters.MatchThree.Shared
{
    /// <summary>
    /// Reads and writes DropItemData as a two-entry map keyed "Coin" and "ItemId". Because each
    /// value is found by its key, the order of the pairs on the wire does not matter when reading.
    /// Both values are 32-bit integers.
    /// </summary>
    public sealed class DropItemDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.DropItemData>
    {
        /// <summary>
        /// Maps the UTF-8 bytes of each known key to the case number used in Deserialize. These
        /// numbers must stay equal to the switch cases there, or values land in the wrong property.
        /// </summary>
        private readonly global::MessagePack.Internal.AutomataDictionary ____keyMapping;
        /// <summary>
        /// Holds the key strings already encoded as MessagePack strings, header included. They are
        /// indexed in the same order as the mapping numbers, so Serialize can emit each key with
        /// WriteRaw instead of encoding it on every call.
        /// </summary>
        private readonly byte[][] ____stringByteKeys;

        /// <summary>
        /// Builds both key tables once per formatter instance. Later Serialize and Deserialize
        /// calls only read them, so an instance can be reused for any number of values.
        /// </summary>
        public DropItemDataFormatter()
        {
            var ____keyMapping = new global::MessagePack.Internal.AutomataDictionary();
            // A new property needs four matching changes: a key here, its encoded bytes below, a
            // case in Deserialize and a write in Serialize. The map header count must also be
            // raised.
            ____keyMapping.Add("Coin", 0);
            ____keyMapping.Add("ItemId", 1);
            this.____keyMapping = ____keyMapping;
            // Entry 0 must hold the "Coin" bytes and entry 1 the "ItemId" bytes, because Serialize
            // picks keys by these indexes.
            this.____stringByteKeys = new byte[][]
            {
                global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("Coin"),
                global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("ItemId")
            };
        }

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::MatchThree.Shared.DropItemData value, global::MessagePack.MessagePackSerializerOptions options)
        {
            // A null value becomes a single nil, which Deserialize turns back into null, so null
            // survives the round trip.
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // The header count must equal the number of key/value pairs written after it.
            // Otherwise a reader would take the following bytes in the stream as part of this map,
            // or stop before its end.
            writer.WriteMapHeader(2);
            writer.WriteRaw(this.____stringByteKeys[0]);
            // Write picks the shortest integer encoding for the value. For example, a Coin of 5
            // takes one byte and a Coin of 300 takes three.
            writer.Write(value.Coin);
            writer.WriteRaw(this.____stringByteKeys[1]);
            writer.Write(value.ItemId);
        }

        public global::MatchThree.Shared.DropItemData Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            // On nil the reader consumes the nil and the method returns null, leaving the reader
            // at the next value.
            if (reader.TryReadNil())
            {
                return null;
            }

            // Raises the reader depth and checks it against the limit in the security options
            // before any nested content is read. The decrement before returning restores the depth
            // for the caller.
            options.Security.DepthStep(ref reader);
            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // The map header gives the number of key/value pairs, and each loop pass consumes
            // exactly one pair.
            int length = reader.ReadMapHeader();
            // Keys absent from the input leave these at 0. An empty map therefore yields a
            // DropItemData with Coin 0 and ItemId 0, not null.
            int __Coin__ = default(int);
            int __ItemId__ = default(int);

            for (int i = 0; i < length; i++)
            {
                // Each pass first reads the key as raw UTF-8 bytes, which are matched against the
                // table without building a string.
                ReadOnlySpan<byte> stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                int keyMapping;
                // An unknown key, such as a field this code does not know, has its value skipped
                // whole, nested content included. The next pass then starts exactly at the
                // following key.
                if (!____keyMapping.TryGetValue(stringKey, out keyMapping))
                {
                    reader.Skip();
                    continue;
                }

                // A key seen twice is assigned twice, so the later value wins. For example,
                // {"Coin":1,"Coin":7} gives Coin 7.
                switch (keyMapping)
                {
                    case 0:
                        // ReadInt32 accepts any MessagePack integer encoding whose value fits in
                        // 32 bits and throws for larger values.
                        __Coin__ = reader.ReadInt32();
                        continue;
                    case 1:
                        __ItemId__ = reader.ReadInt32();
                        continue;
                    // Reached only if the key table holds a number with no case here. The value is
                    // still consumed, so the stream stays aligned for the next key.
                    default:
                        reader.Skip();
                        continue;
                }
            }

            // The object is created only after every pair has been read, then filled from the
            // locals.
            var ____result = new global::MatchThree.Shared.DropItemData();
            ____result.Coin = __Coin__;
            ____result.ItemId = __ItemId__;
            // Undoes the DepthStep above. It must run once for each DepthStep, so that sibling
            // values are checked at the right depth.
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Writes FindOrderStatusResponse as a three-element array in the order ErrorCode, status,
    /// rechargeType. Reading goes by position only, so this order is the wire contract between
    /// writer and reader.
    /// </summary>
    public sealed class FindOrderStatusResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.FindOrderStatusResponse>
    {
        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::MatchThree.Shared.FindOrderStatusResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // The array format carries no keys. The header count and the order of the three writes
            // below must therefore match the case numbers in Deserialize.
            writer.WriteArrayHeader(3);
            // Both enums are written by the formatter the resolver supplies, and
            // GetFormatterWithVerify throws if the resolver has none for the type.
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>(formatterResolver).Serialize(ref writer, value.ErrorCode, options);
            // status is written in Write's shortest integer form and read back with ReadInt32.
            writer.Write(value.status);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.RechargeType>(formatterResolver).Serialize(ref writer, value.rechargeType, options);
        }

        public global::MatchThree.Shared.FindOrderStatusResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // An array shorter than three leaves the trailing fields at their defaults. For
            // example, a one-element array sets only ErrorCode and leaves status 0 and
            // rechargeType at its default value.
            int length = reader.ReadArrayHeader();
            global::MatchThree.Shared.ErrorCode __ErrorCode__ = default(global::MatchThree.Shared.ErrorCode);
            int __status__ = default(int);
            global::MatchThree.Shared.RechargeType __rechargeType__ = default(global::MatchThree.Shared.RechargeType);

            for (int i = 0; i < length; i++)
            {
                // The loop index is the field index: element 0 is ErrorCode, 1 is status and 2 is
                // rechargeType.
                switch (i)
                {
                    case 0:
                        __ErrorCode__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    case 1:
                        __status__ = reader.ReadInt32();
                        continue;
                    case 2:
                        __rechargeType__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.RechargeType>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    // Elements past index 2 are skipped, so an array with extra trailing elements
                    // is still read correctly.
                    default:
                        reader.Skip();
                        continue;
                }
            }

            var ____result = new global::MatchThree.Shared.FindOrderStatusResponse();
            ____result.ErrorCode = __ErrorCode__;
            ____result.status = __status__;
            ____result.rechargeType = __rechargeType__;
            // Restores the depth raised by DepthStep before the finished object is handed back.
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Writes GameOverResponse as a four-element array of ErrorCode, Lives, LivesTime and
    /// DropItemData, and reads it back by position. The nested DropItemData is handed to whatever
    /// formatter the resolver returns for that type.
    /// </summary>
    public sealed class GameOverResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.GameOverResponse>
    {
        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::MatchThree.Shared.GameOverResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // Four matches the four values written below, with one element per property.
            writer.WriteArrayHeader(4);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>(formatterResolver).Serialize(ref writer, value.ErrorCode, options);
            writer.Write(value.Lives);
            // The DateTime encoding is whatever the resolver's DateTime formatter produces, so
            // writer and reader must use resolvers that agree on it.
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.DateTime>(formatterResolver).Serialize(ref writer, value.LivesTime, options);
            // A null DropItemData is passed to the nested formatter as it is; how it appears on
            // the wire is decided there.
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.DropItemData>(formatterResolver).Serialize(ref writer, value.DropItemData, options);
        }

        public global::MatchThree.Shared.GameOverResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            // If the resolver supplies DropItemDataFormatter, that formatter's own DepthStep
            // counts one level deeper than this one.
            options.Security.DepthStep(ref reader);
            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            int length = reader.ReadArrayHeader();
            global::MatchThree.Shared.ErrorCode __ErrorCode__ = default(global::MatchThree.Shared.ErrorCode);
            int __Lives__ = default(int);
            System.DateTime __LivesTime__ = default(System.DateTime);
            // Stays null when the array has fewer than four elements.
            global::MatchThree.Shared.DropItemData __DropItemData__ = default(global::MatchThree.Shared.DropItemData);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __ErrorCode__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    case 1:
                        __Lives__ = reader.ReadInt32();
                        continue;
                    case 2:
                        __LivesTime__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.DateTime>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    case 3:
                        // The nested formatter consumes the entire DropItemData value before the
                        // loop moves to the next index.
                        __DropItemData__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.DropItemData>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    default:
                        reader.Skip();
                        continue;
                }
            }

            var ____result = new global::MatchThree.Shared.GameOverResponse();
            ____result.ErrorCode = __ErrorCode__;
            ____result.Lives = __Lives__;
            ____result.LivesTime = __LivesTime__;
            // DropItemData is assigned exactly as the nested formatter returned it, null included.
            ____result.DropItemData = __DropItemData__;
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Writes GameStartResponse as a three-element array of ErrorCode, Lives and LivesTime.
    /// Serialize has no nil path, and Deserialize throws on nil instead of returning null.
    /// </summary>
    public sealed class GameStartResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.GameStartResponse>
    {
        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::MatchThree.Shared.GameStartResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            // No null check precedes the writes, so every call emits the three-element array from
            // value's members.
            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(3);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>(formatterResolver).Serialize(ref writer, value.ErrorCode, options);
            writer.Write(value.Lives);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.DateTime>(formatterResolver).Serialize(ref writer, value.LivesTime, options);
        }

        public global::MatchThree.Shared.GameStartResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            // Nil cannot become a GameStartResponse here, so this raises
            // InvalidOperationException, which propagates to the caller.
            if (reader.TryReadNil())
            {
                throw new InvalidOperationException("typecode is null, struct not supported");
            }

            options.Security.DepthStep(ref reader);
            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // Missing trailing elements keep their defaults, for example Lives 0 and LivesTime
            // DateTime.MinValue for a one-element array.
            int length = reader.ReadArrayHeader();
            global::MatchThree.Shared.ErrorCode __ErrorCode__ = default(global::MatchThree.Shared.ErrorCode);
            int __Lives__ = default(int);
            System.DateTime __LivesTime__ = default(System.DateTime);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __ErrorCode__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    case 1:
                        __Lives__ = reader.ReadInt32();
                        continue;
                    case 2:
                        // LivesTime must be read by a DateTime formatter that agrees with the one
                        // used in Serialize.
                        __LivesTime__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.DateTime>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    default:
                        reader.Skip();
                        continue;
                }
            }

            var ____result = new global::MatchThree.Shared.GameStartResponse();
            ____result.ErrorCode = __ErrorCode__;
            ____result.Lives = __Lives__;
            ____result.LivesTime = __LivesTime__;
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Writes GetGamerResponse as a ten-element array: ErrorCode, Gender, Coin, Lives, LivesTime
    /// and five dictionaries. Every value except Coin and Lives goes through a resolver formatter.
    /// </summary>
    public sealed class GetGamerResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.GetGamerResponse>
    {
        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::MatchThree.Shared.GetGamerResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // Ten matches the ten writes below. A value appended at index 10 would be skipped by
            // the Deserialize below, because it skips positions it has no case for.
            writer.WriteArrayHeader(10);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>(formatterResolver).Serialize(ref writer, value.ErrorCode, options);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.Gender>(formatterResolver).Serialize(ref writer, value.Gender, options);
            // Coin is read back with ReadInt64, so values beyond the 32-bit range survive the
            // round trip.
            writer.Write(value.Coin);
            writer.Write(value.Lives);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.DateTime>(formatterResolver).Serialize(ref writer, value.LivesTime, options);
            // Each dictionary is written by the resolver's formatter for its exact generic type.
            // ItemDict and AdViewLimit share one type, while LevelDict, LevelLimit and MoveAdLimit
            // share another.
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.Collections.Generic.Dictionary<global::MatchThree.Shared.ItemType, int>>(formatterResolver).Serialize(ref writer, value.ItemDict, options);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.Collections.Generic.Dictionary<int, int>>(formatterResolver).Serialize(ref writer, value.LevelDict, options);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.Collections.Generic.Dictionary<int, int>>(formatterResolver).Serialize(ref writer, value.LevelLimit, options);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.Collections.Generic.Dictionary<int, int>>(formatterResolver).Serialize(ref writer, value.MoveAdLimit, options);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.Collections.Generic.Dictionary<global::MatchThree.Shared.ItemType, int>>(formatterResolver).Serialize(ref writer, value.AdViewLimit, options);
        }

        public global::MatchThree.Shared.GetGamerResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // Positions follow the write order: 0 ErrorCode, 1 Gender, 2 Coin, 3 Lives, 4
            // LivesTime, 5 ItemDict, 6 LevelDict, 7 LevelLimit, 8 MoveAdLimit, 9 AdViewLimit.
            int length = reader.ReadArrayHeader();
            global::MatchThree.Shared.ErrorCode __ErrorCode__ = default(global::MatchThree.Shared.ErrorCode);
            global::MatchThree.Shared.Gender __Gender__ = default(global::MatchThree.Shared.Gender);
            // Coin is held as a long, unlike Lives, to match the ReadInt64 at index 2.
            long __Coin__ = default(long);
            int __Lives__ = default(int);
            System.DateTime __LivesTime__ = default(System.DateTime);
            // Dictionaries missing from a short array stay null rather than empty, so readers of
            // the result may see null here.
            System.Collections.Generic.Dictionary<global::MatchThree.Shared.ItemType, int> __ItemDict__ = default(System.Collections.Generic.Dictionary<global::MatchThree.Shared.ItemType, int>);
            System.Collections.Generic.Dictionary<int, int> __LevelDict__ = default(System.Collections.Generic.Dictionary<int, int>);
            System.Collections.Generic.Dictionary<int, int> __LevelLimit__ = default(System.Collections.Generic.Dictionary<int, int>);
            System.Collections.Generic.Dictionary<int, int> __MoveAdLimit__ = default(System.Collections.Generic.Dictionary<int, int>);
            System.Collections.Generic.Dictionary<global::MatchThree.Shared.ItemType, int> __AdViewLimit__ = default(System.Collections.Generic.Dictionary<global::MatchThree.Shared.ItemType, int>);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __ErrorCode__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    case 1:
                        __Gender__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.Gender>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    case 2:
                        // Accepts any integer encoding that fits a long. For example, a Coin of
                        // 5000000000 is encoded as a 64-bit value and is read back intact.
                        __Coin__ = reader.ReadInt64();
                        continue;
                    case 3:
                        __Lives__ = reader.ReadInt32();
                        continue;
                    case 4:
                        __LivesTime__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.DateTime>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    case 5:
                        __ItemDict__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.Collections.Generic.Dictionary<global::MatchThree.Shared.ItemType, int>>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    case 6:
                        __LevelDict__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.Collections.Generic.Dictionary<int, int>>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    case 7:
                        // LevelLimit and MoveAdLimit use the same formatter type as LevelDict;
                        // only their positions, 7 and 8, tell them apart.
                        __LevelLimit__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.Collections.Generic.Dictionary<int, int>>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    case 8:
                        __MoveAdLimit__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.Collections.Generic.Dictionary<int, int>>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    case 9:
                        __AdViewLimit__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.Collections.Generic.Dictionary<global::MatchThree.Shared.ItemType, int>>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    default:
                        reader.Skip();
                        continue;
                }
            }

            var ____result = new global::MatchThree.Shared.GetGamerResponse();
            ____result.ErrorCode = __ErrorCode__;
            ____result.Gender = __Gender__;
            ____result.Coin = __Coin__;
            ____result.Lives = __Lives__;
            ____result.LivesTime = __LivesTime__;
            ____result.ItemDict = __ItemDict__;
            ____result.LevelDict = __LevelDict__;
            ____result.LevelLimit = __LevelLimit__;
            ____result.MoveAdLimit = __MoveAdLimit__;
            ____result.AdViewLimit = __AdViewLimit__;
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Writes GetMailRewardResponse as a two-element array of ErrorCode and an ItemType-to-int
    /// dictionary, and reads it back by position.
    /// </summary>
    public sealed class GetMailRewardResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.GetMailRewardResponse>
    {
        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::MatchThree.Shared.GetMailRewardResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(2);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>(formatterResolver).Serialize(ref writer, value.ErrorCode, options);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.Collections.Generic.Dictionary<global::MatchThree.Shared.ItemType, int>>(formatterResolver).Serialize(ref writer, value.ItemDict, options);
        }

        public global::MatchThree.Shared.GetMailRewardResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // A zero-length array gives a response with the default ErrorCode and a null ItemDict.
            int length = reader.ReadArrayHeader();
            global::MatchThree.Shared.ErrorCode __ErrorCode__ = default(global::MatchThree.Shared.ErrorCode);
            System.Collections.Generic.Dictionary<global::MatchThree.Shared.ItemType, int> __ItemDict__ = default(System.Collections.Generic.Dictionary<global::MatchThree.Shared.ItemType, int>);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __ErrorCode__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    case 1:
                        // The resolver's formatter consumes the whole dictionary as one array
                        // element, however many entries it has.
                        __ItemDict__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.Collections.Generic.Dictionary<global::MatchThree.Shared.ItemType, int>>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    default:
                        reader.Skip();
                        continue;
                }
            }

            var ____result = new global::MatchThree.Shared.GetMailRewardResponse();
            ____result.ErrorCode = __ErrorCode__;
            ____result.ItemDict = __ItemDict__;
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Writes GetStepsResponse as a three-element array of ErrorCode, Steps and Coin. Steps is read
    /// back as a 32-bit integer and Coin as a 64-bit one.
    /// </summary>
    public sealed class GetStepsResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.GetStepsResponse>
    {
        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::MatchThree.Shared.GetStepsResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // Steps and Coin are written directly with Write, and only ErrorCode goes through the
            // resolver.
            writer.WriteArrayHeader(3);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>(formatterResolver).Serialize(ref writer, value.ErrorCode, options);
            writer.Write(value.Steps);
            writer.Write(value.Coin);
        }

        public global::MatchThree.Shared.GetStepsResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // For example, the array [e, 12, 900] gives ErrorCode from e, Steps 12 and Coin 900,
            // and a fourth element would be skipped.
            int length = reader.ReadArrayHeader();
            global::MatchThree.Shared.ErrorCode __ErrorCode__ = default(global::MatchThree.Shared.ErrorCode);
            int __Steps__ = default(int);
            long __Coin__ = default(long);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __ErrorCode__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    case 1:
                        // A Steps value outside the 32-bit range makes ReadInt32 throw, even
                        // though Coin at index 2 would accept it.
                        __Steps__ = reader.ReadInt32();
                        continue;
                    case 2:
                        __Coin__ = reader.ReadInt64();
                        continue;
                    default:
                        reader.Skip();
                        continue;
                }
            }

            var ____result = new global::MatchThree.Shared.GetStepsResponse();
            ____result.ErrorCode = __ErrorCode__;
            ____result.Steps = __Steps__;
            ____result.Coin = __Coin__;
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Writes JoinRequest as a two-element array of RoomName then UserName. Like GameStartResponse,
    /// it writes no nil and throws when reading one.
    /// </summary>
    public sealed class JoinRequestFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.JoinRequest>
    {
        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::MatchThree.Shared.JoinRequest value, global::MessagePack.MessagePackSerializerOptions options)
        {
            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            writer.WriteArrayHeader(2);
            // RoomName must come before UserName, because the reader assigns by position only;
            // swapping these writes would swap the two names on the other side.
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.RoomName, options);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.UserName, options);
        }

        public global::MatchThree.Shared.JoinRequest Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            // A nil in place of a JoinRequest raises InvalidOperationException instead of
            // producing null.
            if (reader.TryReadNil())
            {
                throw new InvalidOperationException("typecode is null, struct not supported");
            }

            options.Security.DepthStep(ref reader);
            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            int length = reader.ReadArrayHeader();
            // A missing element leaves the corresponding name null.
            string __RoomName__ = default(string);
            string __UserName__ = default(string);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __RoomName__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    case 1:
                        __UserName__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    default:
                        reader.Skip();
                        continue;
                }
            }

            var ____result = new global::MatchThree.Shared.JoinRequest();
            ____result.RoomName = __RoomName__;
            ____result.UserName = __UserName__;
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Writes LoginResponse as a three-element array of ErrorCode, DefrostTime and FirstLogin.
    /// FirstLogin is read back with ReadInt32.
    /// </summary>
    public sealed class LoginResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.LoginResponse>
    {
        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::MatchThree.Shared.LoginResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // Three matches the writes below, and their order defines positions 0 to 2 for
            // Deserialize.
            writer.WriteArrayHeader(3);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>(formatterResolver).Serialize(ref writer, value.ErrorCode, options);
            // DefrostTime is written by the resolver's DateTime formatter, the same kind used for
            // LivesTime in the other responses.
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.DateTime>(formatterResolver).Serialize(ref writer, value.DefrostTime, options);
            writer.Write(value.FirstLogin);
        }

        public global::MatchThree.Shared.LoginResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            int length = reader.ReadArrayHeader();
            global::MatchThree.Shared.ErrorCode __ErrorCode__ = default(global::MatchThree.Shared.ErrorCode);
            System.DateTime __DefrostTime__ = default(System.DateTime);
            // If the array ends before index 2, FirstLogin is left at 0.
            int __FirstLogin__ = default(int);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __ErrorCode__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    case 1:
                        __DefrostTime__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.DateTime>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    case 2:
                        __FirstLogin__ = reader.ReadInt32();
                        continue;
                    default:
                        reader.Skip();
                        continue;
                }
            }

            var ____result = new global::MatchThree.Shared.LoginResponse();
            ____result.ErrorCode = __ErrorCode__;
            ____result.DefrostTime = __DefrostTime__;
            ____result.FirstLogin = __FirstLogin__;
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Reads and writes MailRewardData as a five-entry map keyed by property name, so keys may
    /// arrive in any order and unknown keys are skipped. MailId, Title and Content are strings,
    /// SendTime is a DateTime and ItemDict is a dictionary.
    /// </summary>
    public sealed class MailRewardDataFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.MailRewardData>
    {
        /// <summary>
        /// Key-to-case table. The numbers 0 to 4 here, the byte-key indexes and the switch cases in
        /// Deserialize must all agree.
        /// </summary>
        private readonly global::MessagePack.Internal.AutomataDictionary ____keyMapping;
        private readonly byte[][] ____stringByteKeys;

        /// <summary>
        /// Both tables are built once per instance, before any Serialize or Deserialize call uses
        /// them.
        /// </summary>
        public MailRewardDataFormatter()
        {
            var ____keyMapping = new global::MessagePack.Internal.AutomataDictionary();
            ____keyMapping.Add("MailId", 0);
            ____keyMapping.Add("Title", 1);
            ____keyMapping.Add("Content", 2);
            ____keyMapping.Add("SendTime", 3);
            ____keyMapping.Add("ItemDict", 4);
            this.____keyMapping = ____keyMapping;
            // Kept in the same order as the Add calls above, so index n holds the key whose
            // mapping value is n.
            this.____stringByteKeys = new byte[][]
            {
                global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("MailId"),
                global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("Title"),
                global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("Content"),
                global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("SendTime"),
                global::MessagePack.Internal.CodeGenHelpers.GetEncodedStringBytes("ItemDict")
            };
        }

        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::MatchThree.Shared.MailRewardData value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // Five pairs follow, each a raw pre-encoded key followed by its value. The count must
            // change together with the number of pairs.
            writer.WriteMapHeader(5);
            writer.WriteRaw(this.____stringByteKeys[0]);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.MailId, options);
            writer.WriteRaw(this.____stringByteKeys[1]);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.Title, options);
            writer.WriteRaw(this.____stringByteKeys[2]);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.Content, options);
            writer.WriteRaw(this.____stringByteKeys[3]);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.DateTime>(formatterResolver).Serialize(ref writer, value.SendTime, options);
            writer.WriteRaw(this.____stringByteKeys[4]);
            // The dictionary is written through the resolver, and its entries form one map nested
            // inside this one.
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.Collections.Generic.Dictionary<global::MatchThree.Shared.ItemType, int>>(formatterResolver).Serialize(ref writer, value.ItemDict, options);
        }

        public global::MatchThree.Shared.MailRewardData Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // The map size comes from the input, not from the five known keys, so partial or
            // extended maps are accepted.
            int length = reader.ReadMapHeader();
            string __MailId__ = default(string);
            string __Title__ = default(string);
            string __Content__ = default(string);
            System.DateTime __SendTime__ = default(System.DateTime);
            System.Collections.Generic.Dictionary<global::MatchThree.Shared.ItemType, int> __ItemDict__ = default(System.Collections.Generic.Dictionary<global::MatchThree.Shared.ItemType, int>);

            for (int i = 0; i < length; i++)
            {
                ReadOnlySpan<byte> stringKey = global::MessagePack.Internal.CodeGenHelpers.ReadStringSpan(ref reader);
                int keyMapping;
                // For example, the map {"Title":"Hi","Extra":1} sets Title and skips Extra's
                // value. MailId, Content and ItemDict stay null, and SendTime stays
                // DateTime.MinValue.
                if (!____keyMapping.TryGetValue(stringKey, out keyMapping))
                {
                    reader.Skip();
                    continue;
                }

                // Case numbers come from the key table, not from the order of the pairs, so
                // SendTime may arrive before MailId.
                switch (keyMapping)
                {
                    case 0:
                        __MailId__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    case 1:
                        __Title__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    case 2:
                        __Content__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    case 3:
                        __SendTime__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.DateTime>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    case 4:
                        __ItemDict__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<System.Collections.Generic.Dictionary<global::MatchThree.Shared.ItemType, int>>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    default:
                        reader.Skip();
                        continue;
                }
            }

            // Fields never seen in the input keep the defaults set before the loop.
            var ____result = new global::MatchThree.Shared.MailRewardData();
            ____result.MailId = __MailId__;
            ____result.Title = __Title__;
            ____result.Content = __Content__;
            ____result.SendTime = __SendTime__;
            ____result.ItemDict = __ItemDict__;
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Writes MessageResponse as a two-element array of Username then Message, with no nil form in
    /// either direction.
    /// </summary>
    public sealed class MessageResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.MessageResponse>
    {
        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::MatchThree.Shared.MessageResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // Username must be written first and Message second, because the reader uses positions
            // 0 and 1 in that order.
            writer.WriteArrayHeader(2);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.Username, options);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Serialize(ref writer, value.Message, options);
        }

        public global::MatchThree.Shared.MessageResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                // Throws rather than returning null, and the exception propagates to the caller.
                throw new InvalidOperationException("typecode is null, struct not supported");
            }

            options.Security.DepthStep(ref reader);
            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            int length = reader.ReadArrayHeader();
            string __Username__ = default(string);
            string __Message__ = default(string);

            // Any element after Message is skipped, and a missing one leaves that string null.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __Username__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    case 1:
                        __Message__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<string>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    default:
                        reader.Skip();
                        continue;
                }
            }

            var ____result = new global::MatchThree.Shared.MessageResponse();
            ____result.Username = __Username__;
            ____result.Message = __Message__;
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Writes MoveAdLimitResponse as a one-element array holding only ErrorCode. An empty array
    /// yields the default ErrorCode, and extra elements are skipped.
    /// </summary>
    public sealed class MoveAdLimitResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.MoveAdLimitResponse>
    {
        public void Serialize(ref global::MessagePack.MessagePackWriter writer, global::MatchThree.Shared.MoveAdLimitResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // The value is still wrapped in an array header, so the reader must expect an array
            // and not a bare ErrorCode.
            writer.WriteArrayHeader(1);
            global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>(formatterResolver).Serialize(ref writer, value.ErrorCode, options);
        }

        public global::MatchThree.Shared.MoveAdLimitResponse Deserialize(ref global::MessagePack.MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            global::MessagePack.IFormatterResolver formatterResolver = options.Resolver;
            // With length 0 the loop does not run, and a response with the default ErrorCode is
            // returned.
            int length = reader.ReadArrayHeader();
            global::MatchThree.Shared.ErrorCode __ErrorCode__ = default(global::MatchThree.Shared.ErrorCode);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __ErrorCode__ = global::MessagePack.FormatterResolverExtensions.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>(formatterResolver).Deserialize(ref reader, options);
                        continue;
                    default:
                        reader.Skip();
                        continue;
                }
            }

            var ____result = new global::MatchThree.Shared.MoveAdLimitResponse();
            ____result.ErrorCode = __ErrorCode__;
            // Restores the depth raised by DepthStep before returning the result.
            reader.Depth--;
            return ____result;
        }
    }

}
