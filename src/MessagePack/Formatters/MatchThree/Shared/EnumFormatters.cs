/*
 * Five formatters let MessagePack carry the shared game enums as plain integers: Serialize casts
 * the value to int and writes it, and Deserialize reads an int and casts it back. They keep no
 * state, so one instance can serve any number of calls. The response formatters reach them through
 * options.Resolver whenever a response holds one of these enums and the resolver returns them.
 */
namespace MessagePack.Formatters.MatchThree.Shared
{
    using MessagePack;

    // Each enum travels as its integer value.
    public sealed class DealTypeFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.DealType>
    {
        public void Serialize(ref MessagePackWriter writer, global::MatchThree.Shared.DealType value, global::MessagePack.MessagePackSerializerOptions options)
        {
            // The writer picks the shortest integer form, so values from 0 to 127 take a single
            // byte.
            writer.Write((int)value);
        }

        public global::MatchThree.Shared.DealType Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            // There is no range check here. ReadInt32 throws OverflowException only when the
            // number does not fit an int, and any int casts to the enum, whether or not it is
            // named.
            return (global::MatchThree.Shared.DealType)reader.ReadInt32();
        }
    }

    public sealed class ErrorCodeFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.ErrorCode>
    {
        public void Serialize(ref MessagePackWriter writer, global::MatchThree.Shared.ErrorCode value, global::MessagePack.MessagePackSerializerOptions options)
        {
            writer.Write((int)value);
        }

        public global::MatchThree.Shared.ErrorCode Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            return (global::MatchThree.Shared.ErrorCode)reader.ReadInt32();
        }
    }

    public sealed class GenderFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.Gender>
    {
        public void Serialize(ref MessagePackWriter writer, global::MatchThree.Shared.Gender value, global::MessagePack.MessagePackSerializerOptions options)
        {
            writer.Write((int)value);
        }

        public global::MatchThree.Shared.Gender Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            // With Gender, 1 reads back as Male, while 2 reads back as a Gender value that has no
            // name.
            return (global::MatchThree.Shared.Gender)reader.ReadInt32();
        }
    }

    public sealed class ItemTypeFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.ItemType>
    {
        public void Serialize(ref MessagePackWriter writer, global::MatchThree.Shared.ItemType value, global::MessagePack.MessagePackSerializerOptions options)
        {
            writer.Write((int)value);
        }

        public global::MatchThree.Shared.ItemType Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            return (global::MatchThree.Shared.ItemType)reader.ReadInt32();
        }
    }

    public sealed class RechargeTypeFormatter : global::MessagePack.Formatters.IMessagePackFormatter<global::MatchThree.Shared.RechargeType>
    {
        public void Serialize(ref MessagePackWriter writer, global::MatchThree.Shared.RechargeType value, global::MessagePack.MessagePackSerializerOptions options)
        {
            // The wire value is the member's position, not a number in its name, so Recharge30 is
            // written as 1.
            writer.Write((int)value);
        }

        public global::MatchThree.Shared.RechargeType Deserialize(ref MessagePackReader reader, global::MessagePack.MessagePackSerializerOptions options)
        {
            return (global::MatchThree.Shared.RechargeType)reader.ReadInt32();
        }
    }
}
