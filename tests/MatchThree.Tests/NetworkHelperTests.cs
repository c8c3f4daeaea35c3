/*
 * Checks how NetworkHelper.ErrorCodeHandler turns an ErrorCode into a log line and a pass/fail
 * result. Success logs nothing and returns true. A warning code logs its message and returns
 * false. Frost includes the supplied time in its log, and a code with no case throws.
 */
using System;
using MatchThree.Shared;
using Xunit;

namespace MatchThree.Tests
{
    public class NetworkHelperTests
    {
        [Fact]
        public void SuccessPassesWithoutALog()
        {
            var passed = false;
            Assert.Equal("", Harness.Log(() => passed = NetworkHelper.ErrorCodeHandler(ErrorCode.Success)));
            Assert.True(passed);
        }

        [Fact]
        public void AWarningCodeIsLoggedAndFails()
        {
            var passed = true;
            Assert.Contains("礼包已被使用", Harness.Log(() => passed = NetworkHelper.ErrorCodeHandler(ErrorCode.BundleUsed)));
            Assert.False(passed);
        }

        [Fact]
        public void FrostPrintsItsTime()
        {
            var log = Harness.Log(() => NetworkHelper.ErrorCodeHandler(ErrorCode.Frost, new DateTime(2030, 1, 2)));
            Assert.Contains("当前账号已被冻结", log);
            // The expected text is built with the same DateTime.ToString, so it matches under the
            // current culture, whatever that is.
            Assert.Contains(new DateTime(2030, 1, 2).ToString(), log);
        }

        [Fact]
        public void ACodeWithNoCaseThrows()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => NetworkHelper.ErrorCodeHandler(ErrorCode.None));
        }
    }
}
