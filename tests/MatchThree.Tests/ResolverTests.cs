/*
 * Round-trips shared response types, MagicOnion argument tuples and enums through
 * MessagePackSerializer with its default options, after Harness.Start has run. xUnit builds a new
 * instance for each test, so Harness.Start runs before every test. The tests check that field
 * values survive the round trip. They also check that Nil deserializes to null for a class type
 * and throws for a struct type.
 */
using System.Collections.Generic;
using MagicOnion;
using MatchThree.Shared;
using MessagePack;
using Xunit;

namespace MatchThree.Tests
{
    public class ResolverTests
    {
        public ResolverTests()
        {
            Harness.Start();
        }

        static T RoundTrip<T>(T value)
        {
            // Serializes and deserializes with the default options, so a type with no formatter
            // reachable from those options fails here.
            return MessagePackSerializer.Deserialize<T>(MessagePackSerializer.Serialize(value));
        }

        [Fact]
        public void AddedFormattersRoundTripThroughTheRegisteredResolvers()
        {
            var converted = RoundTrip(new ConvertItemResponse { ErrorCode = ErrorCode.CoinNotEnough, Coin = 7, ItemDict = { { ItemType.Dynamite, 2 } } });
            Assert.Equal(ErrorCode.CoinNotEnough, converted.ErrorCode);
            Assert.Equal(7, converted.Coin);
            Assert.Equal(2, converted.ItemDict[ItemType.Dynamite]);

            var reward = RoundTrip(new ADRewardResponse { ErrorCode = ErrorCode.LivesFull, Lives = 5 });
            Assert.Equal(ErrorCode.LivesFull, reward.ErrorCode);
            Assert.Equal(5, reward.Lives);

            // 1L << 40 lies outside the int range, so the fourth item proves that a full long
            // value survives the round trip.
            var tuple = RoundTrip(new DynamicArgumentTuple<string, int, string, long>("coins", 2, "order", 1L << 40));
            Assert.Equal(("coins", 2, "order", 1L << 40), (tuple.Item1, tuple.Item2, tuple.Item3, tuple.Item4));

            var sample = RoundTrip(new DynamicArgumentTuple<List<int>, Dictionary<int, string>>(new List<int> { 3 }, new Dictionary<int, string> { { 1, "one" } }));
            Assert.Equal(3, sample.Item1[0]);
            Assert.Equal("one", sample.Item2[1]);

            // An enum travels as its integer.
            Assert.Equal(MessagePackSerializer.Serialize((int)DealType.Coin), MessagePackSerializer.Serialize(DealType.Coin));
            Assert.Equal(RechargeType.Recharge98, RoundTrip(RechargeType.Recharge98));
        }

        [Fact]
        public void NilIsNullForAClassAndRefusedForAStruct()
        {
            var nil = MessagePackSerializer.Serialize(Nil.Default);
            // A null class instance comes back as null, while the Nil bytes cannot be read as
            // ADRewardResponse or as an argument tuple and raise
            // MessagePackSerializationException.
            Assert.Null(RoundTrip<BudanResponse>(null));
            Assert.Throws<MessagePackSerializationException>(() => MessagePackSerializer.Deserialize<ADRewardResponse>(nil));
            Assert.Throws<MessagePackSerializationException>(() => MessagePackSerializer.Deserialize<DynamicArgumentTuple<string, string>>(nil));
        }
    }
}
