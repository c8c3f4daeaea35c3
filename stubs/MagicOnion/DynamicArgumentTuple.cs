// Replacement for the MagicOnion client library: the arguments of a method with more than one
// parameter travel as one tuple, written as a MessagePack array in parameter order.
using System;
using MessagePack;
using MessagePack.Formatters;

namespace MagicOnion
{
    public struct DynamicArgumentTuple<T1, T2>
    {
        public T1 Item1;
        public T2 Item2;

        public DynamicArgumentTuple(T1 item1, T2 item2)
        {
            Item1 = item1;
            Item2 = item2;
        }
    }

    public struct DynamicArgumentTuple<T1, T2, T3>
    {
        public T1 Item1;
        public T2 Item2;
        public T3 Item3;

        public DynamicArgumentTuple(T1 item1, T2 item2, T3 item3)
        {
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
        }
    }

    public struct DynamicArgumentTuple<T1, T2, T3, T4>
    {
        public T1 Item1;
        public T2 Item2;
        public T3 Item3;
        public T4 Item4;

        public DynamicArgumentTuple(T1 item1, T2 item2, T3 item3, T4 item4)
        {
            Item1 = item1;
            Item2 = item2;
            Item3 = item3;
            Item4 = item4;
        }
    }

    public sealed class DynamicArgumentTupleFormatter<T1, T2> : IMessagePackFormatter<DynamicArgumentTuple<T1, T2>>
    {
        public void Serialize(ref MessagePackWriter writer, DynamicArgumentTuple<T1, T2> value, MessagePackSerializerOptions options)
        {
            writer.WriteArrayHeader(2);
            options.Resolver.GetFormatterWithVerify<T1>().Serialize(ref writer, value.Item1, options);
            options.Resolver.GetFormatterWithVerify<T2>().Serialize(ref writer, value.Item2, options);
        }

        public DynamicArgumentTuple<T1, T2> Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            var length = DynamicArgumentTupleReader.ReadHeader(ref reader, options);
            // Items beyond the end of a shorter array stay at default(T) in this stub.
            // MagicOnion's formatter instead takes a default value for each item in its
            // constructor and fills those in.
            var result = new DynamicArgumentTuple<T1, T2>();
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        result.Item1 = options.Resolver.GetFormatterWithVerify<T1>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        result.Item2 = options.Resolver.GetFormatterWithVerify<T2>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }
            reader.Depth--;
            return result;
        }
    }

    public sealed class DynamicArgumentTupleFormatter<T1, T2, T3> : IMessagePackFormatter<DynamicArgumentTuple<T1, T2, T3>>
    {
        public void Serialize(ref MessagePackWriter writer, DynamicArgumentTuple<T1, T2, T3> value, MessagePackSerializerOptions options)
        {
            writer.WriteArrayHeader(3);
            options.Resolver.GetFormatterWithVerify<T1>().Serialize(ref writer, value.Item1, options);
            options.Resolver.GetFormatterWithVerify<T2>().Serialize(ref writer, value.Item2, options);
            options.Resolver.GetFormatterWithVerify<T3>().Serialize(ref writer, value.Item3, options);
        }

        public DynamicArgumentTuple<T1, T2, T3> Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            var length = DynamicArgumentTupleReader.ReadHeader(ref reader, options);
            var result = new DynamicArgumentTuple<T1, T2, T3>();
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        result.Item1 = options.Resolver.GetFormatterWithVerify<T1>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        result.Item2 = options.Resolver.GetFormatterWithVerify<T2>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        result.Item3 = options.Resolver.GetFormatterWithVerify<T3>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }
            reader.Depth--;
            return result;
        }
    }

    public sealed class DynamicArgumentTupleFormatter<T1, T2, T3, T4> : IMessagePackFormatter<DynamicArgumentTuple<T1, T2, T3, T4>>
    {
        public void Serialize(ref MessagePackWriter writer, DynamicArgumentTuple<T1, T2, T3, T4> value, MessagePackSerializerOptions options)
        {
            writer.WriteArrayHeader(4);
            options.Resolver.GetFormatterWithVerify<T1>().Serialize(ref writer, value.Item1, options);
            options.Resolver.GetFormatterWithVerify<T2>().Serialize(ref writer, value.Item2, options);
            options.Resolver.GetFormatterWithVerify<T3>().Serialize(ref writer, value.Item3, options);
            options.Resolver.GetFormatterWithVerify<T4>().Serialize(ref writer, value.Item4, options);
        }

        public DynamicArgumentTuple<T1, T2, T3, T4> Deserialize(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            var length = DynamicArgumentTupleReader.ReadHeader(ref reader, options);
            var result = new DynamicArgumentTuple<T1, T2, T3, T4>();
            for (int i = 0; i < length; i++)
            {
                switch (i)
                {
                    case 0:
                        result.Item1 = options.Resolver.GetFormatterWithVerify<T1>().Deserialize(ref reader, options);
                        break;
                    case 1:
                        result.Item2 = options.Resolver.GetFormatterWithVerify<T2>().Deserialize(ref reader, options);
                        break;
                    case 2:
                        result.Item3 = options.Resolver.GetFormatterWithVerify<T3>().Deserialize(ref reader, options);
                        break;
                    case 3:
                        result.Item4 = options.Resolver.GetFormatterWithVerify<T4>().Deserialize(ref reader, options);
                        break;
                    default:
                        reader.Skip();
                        break;
                }
            }
            reader.Depth--;
            return result;
        }
    }

    static class DynamicArgumentTupleReader
    {
        /// <summary>
        /// A tuple is a struct, so nil is refused; a shorter array leaves the last items at their
        /// defaults. Takes one depth step, which the caller gives back.
        /// </summary>
        internal static int ReadHeader(ref MessagePackReader reader, MessagePackSerializerOptions options)
        {
            if (reader.TryReadNil())
            {
                throw new InvalidOperationException("typecode is null, struct not supported");
            }
            options.Security.DepthStep(ref reader);
            return reader.ReadArrayHeader();
        }
    }
}
