/*
 * Each game server response becomes a MessagePack array and back, with one formatter per response
 * type and each property at a fixed index: ErrorCode is always at 0, followed by the type's other
 * values in order. Serialize writes the array header with the exact count and then the values.
 * Deserialize reads the header, fills locals by index, skips any extra element, leaves missing
 * ones at their defaults, and only then builds the object and copies the locals in. Nested values
 * such as ErrorCode, DateTime and the item dictionary go to whatever formatter options.Resolver
 * returns, and GetFormatterWithVerify throws when the resolver has none. Depth is raised on entry
 * and lowered before a successful return, so options.Security limits how deep nesting may go.
 */
namespace MessagePack.Formatters.MatchThree.Shared
{
    using System;
    using MessagePack;

    /// <summary>
    /// Writes ErrorCode and Lives as a two-element array; unlike the other formatters here, it has
    /// no nil case on either side.
    /// </summary>
    public sealed class ADRewardResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.ADRewardResponse>
    {

        public void Serialize(ref MessagePackWriter writer, global::MatchThree.Shared.ADRewardResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            var formatterResolver = options.Resolver;
            // The count 2 must equal the number of writes that follow, because a reader relies on
            // the header to know where this object ends.
            writer.WriteArrayHeader(2);
            // Index 0 goes through the resolver's formatter for ErrorCode, which writes an int
            // when the resolver maps it to ErrorCodeFormatter.
            formatterResolver.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>().Serialize(ref writer, value.ErrorCode, options);
            // Index 1 is Lives, written in the shortest integer form; 3 lives takes a single byte.
            writer.Write(value.Lives);
        }

        public global::MatchThree.Shared.ADRewardResponse Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            // A nil in place of the array is rejected with InvalidOperationException instead of
            // being mapped to null, as the other Deserialize methods here do.
            if (reader.TryReadNil())
            {
                throw new global::System.InvalidOperationException("typecode is null, struct not supported");
            }

            // Raises reader.Depth and throws once it passes the maximum object graph depth in the
            // security settings; the Depth-- before the return undoes it.
            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            // Throws when the next value is not an array.
            var length = reader.ReadArrayHeader();
            var __ErrorCode__ = default(global::MatchThree.Shared.ErrorCode);
            var __Lives__ = default(int);

            // Arrays of any length are accepted. With length 1, only ErrorCode is read and Lives
            // stays 0; with length 3, the third element is skipped.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __ErrorCode__ = formatterResolver.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        // ReadInt32 takes any integer encoding whose value fits an int and throws
                        // OverflowException otherwise.
                        __Lives__ = reader.ReadInt32();
                        break;
                    default:
                        // Skip steps over one whole value, nested arrays and maps included, so the
                        // reads that follow stay aligned.
                        reader.Skip();
                        break;
                }
            }

            // The object is created only after the loop, so a read that throws part way through
            // leaves no half-filled response behind.
            var ____result = new global::MatchThree.Shared.ADRewardResponse();
            ____result.ErrorCode = __ErrorCode__;
            ____result.Lives = __Lives__;
            // This balances DepthStep; an exception thrown above leaves Depth raised.
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Holds only ErrorCode in a one-element array; a null response travels as nil and comes back
    /// as null.
    /// </summary>
    public sealed class AdConvertItemResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.AdConvertItemResponse>
    {

        public void Serialize(ref MessagePackWriter writer, global::MatchThree.Shared.AdConvertItemResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            // Null is written as a single nil instead of an array, and Deserialize turns that nil
            // back into null.
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            var formatterResolver = options.Resolver;
            writer.WriteArrayHeader(1);
            formatterResolver.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>().Serialize(ref writer, value.ErrorCode, options);
        }

        public global::MatchThree.Shared.AdConvertItemResponse Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __ErrorCode__ = default(global::MatchThree.Shared.ErrorCode);

            // Only index 0 is read, so an empty array leaves ErrorCode at the enum's zero value.
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __ErrorCode__ = formatterResolver.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            var ____result = new global::MatchThree.Shared.AdConvertItemResponse();
            ____result.ErrorCode = __ErrorCode__;
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Uses the same one-element layout as AdConvertItemResponse, so equal codes produce the same
    /// bytes; only the type the caller asks for tells them apart.
    /// </summary>
    public sealed class AdDoubleResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.AdDoubleResponse>
    {

        public void Serialize(ref MessagePackWriter writer, global::MatchThree.Shared.AdDoubleResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            var formatterResolver = options.Resolver;
            writer.WriteArrayHeader(1);
            formatterResolver.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>().Serialize(ref writer, value.ErrorCode, options);
        }

        public global::MatchThree.Shared.AdDoubleResponse Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __ErrorCode__ = default(global::MatchThree.Shared.ErrorCode);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __ErrorCode__ = formatterResolver.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            var ____result = new global::MatchThree.Shared.AdDoubleResponse();
            ____result.ErrorCode = __ErrorCode__;
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Writes ErrorCode and then the lower-case coins property at index 1.
    /// </summary>
    public sealed class BudanResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.BudanResponse>
    {

        public void Serialize(ref MessagePackWriter writer, global::MatchThree.Shared.BudanResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            var formatterResolver = options.Resolver;
            writer.WriteArrayHeader(2);
            formatterResolver.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>().Serialize(ref writer, value.ErrorCode, options);
            // coins is read back with ReadInt32, so any value written here fits on the way back.
            writer.Write(value.coins);
        }

        public global::MatchThree.Shared.BudanResponse Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __ErrorCode__ = default(global::MatchThree.Shared.ErrorCode);
            var __coins__ = default(int);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __ErrorCode__ = formatterResolver.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        __coins__ = reader.ReadInt32();
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            var ____result = new global::MatchThree.Shared.BudanResponse();
            ____result.ErrorCode = __ErrorCode__;
            ____result.coins = __coins__;
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// Carries only ErrorCode, in the same one-element layout and nil handling as
    /// AdConvertItemResponse.
    /// </summary>
    public sealed class BuyCoinsResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.BuyCoinsResponse>
    {

        public void Serialize(ref MessagePackWriter writer, global::MatchThree.Shared.BuyCoinsResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            var formatterResolver = options.Resolver;
            writer.WriteArrayHeader(1);
            formatterResolver.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>().Serialize(ref writer, value.ErrorCode, options);
        }

        public global::MatchThree.Shared.BuyCoinsResponse Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __ErrorCode__ = default(global::MatchThree.Shared.ErrorCode);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __ErrorCode__ = formatterResolver.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            var ____result = new global::MatchThree.Shared.BuyCoinsResponse();
            ____result.ErrorCode = __ErrorCode__;
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// A four-element array of ErrorCode, Lives, Coin and LivesTime, in that order.
    /// </summary>
    public sealed class CoinConvertLivesResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.CoinConvertLivesResponse>
    {

        public void Serialize(ref MessagePackWriter writer, global::MatchThree.Shared.CoinConvertLivesResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            var formatterResolver = options.Resolver;
            writer.WriteArrayHeader(4);
            formatterResolver.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>().Serialize(ref writer, value.ErrorCode, options);
            writer.Write(value.Lives);
            // Coin is a long. The writer still picks the smallest form for its value, so 1500
            // takes three bytes, and Deserialize reads it with ReadInt64.
            writer.Write(value.Coin);
            // LivesTime goes through the resolver's DateTime formatter, so its encoding depends on
            // options.Resolver.
            formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Serialize(ref writer, value.LivesTime, options);
        }

        public global::MatchThree.Shared.CoinConvertLivesResponse Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __ErrorCode__ = default(global::MatchThree.Shared.ErrorCode);
            var __Lives__ = default(int);
            var __Coin__ = default(long);
            // If index 3 is missing, LivesTime stays default(DateTime), which is
            // DateTime.MinValue.
            var __LivesTime__ = default(global::System.DateTime);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __ErrorCode__ = formatterResolver.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        __Lives__ = reader.ReadInt32();
                        break;
                    case 2:
                        // ReadInt64 accepts the smaller integer forms too, so a small coin count
                        // written in one byte still reads back.
                        __Coin__ = reader.ReadInt64();
                        break;
                    case 3:
                        __LivesTime__ = formatterResolver.GetFormatterWithVerify<global::System.DateTime>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            var ____result = new global::MatchThree.Shared.CoinConvertLivesResponse();
            ____result.ErrorCode = __ErrorCode__;
            ____result.Lives = __Lives__;
            ____result.Coin = __Coin__;
            ____result.LivesTime = __LivesTime__;
            reader.Depth--;
            return ____result;
        }
    }

    /// <summary>
    /// A three-element array of ErrorCode, an int Coin, and a dictionary from ItemType to count.
    /// </summary>
    public sealed class ConvertItemResponseFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.ConvertItemResponse>
    {

        public void Serialize(ref MessagePackWriter writer, global::MatchThree.Shared.ConvertItemResponse value, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (value == null)
            {
                writer.WriteNil();
                return;
            }

            var formatterResolver = options.Resolver;
            writer.WriteArrayHeader(3);
            formatterResolver.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>().Serialize(ref writer, value.ErrorCode, options);
            writer.Write(value.Coin);
            // The dictionary goes to the resolver's formatter for Dictionary<ItemType, int>, which
            // also decides how a null dictionary is written.
            formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<global::MatchThree.Shared.ItemType, int>>().Serialize(ref writer, value.ItemDict, options);
        }

        public global::MatchThree.Shared.ConvertItemResponse Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                return null;
            }

            options.Security.DepthStep(ref reader);
            var formatterResolver = options.Resolver;
            var length = reader.ReadArrayHeader();
            var __ErrorCode__ = default(global::MatchThree.Shared.ErrorCode);
            var __Coin__ = default(int);
            // ItemDict starts as null, so an array with fewer than three elements yields a
            // response whose ItemDict is null.
            var __ItemDict__ = default(global::System.Collections.Generic.Dictionary<global::MatchThree.Shared.ItemType, int>);

            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        __ErrorCode__ = formatterResolver.GetFormatterWithVerify<global::MatchThree.Shared.ErrorCode>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        __Coin__ = reader.ReadInt32();
                        break;
                    case 2:
                        // Keys come back through the ItemType formatter the resolver supplies;
                        // with ItemTypeFormatter, a key of 5 becomes ItemType.ColorBomb.
                        __ItemDict__ = formatterResolver.GetFormatterWithVerify<global::System.Collections.Generic.Dictionary<global::MatchThree.Shared.ItemType, int>>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }

            var ____result = new global::MatchThree.Shared.ConvertItemResponse();
            ____result.ErrorCode = __ErrorCode__;
            ____result.Coin = __Coin__;
            ____result.ItemDict = __ItemDict__;
            reader.Depth--;
            return ____result;
        }
    }
}
