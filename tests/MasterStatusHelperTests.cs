/*
 * xUnit tests fix MasterStatusHelper's behaviour. One fact checks that each single-bit query reads
 * only its own bit, and two theories fix which raw byte values IsOnline and IsOffline accept.
 */
using System;
using Xunit;

namespace Torrimex.Navsuite.Common.Tests
{
    public class MasterStatusHelperTests
    {
        [Fact]
        public void EachBitCheckSeesItsOwnBitWhateverTheOthers()
        {
            // Pairs each of the eight flags with the helper meant to report it, so the loop
            // applies the same two probes to every one.
            var checks = new (MasterStatusFlags Bit, Func<MasterStatusFlags, bool> Check)[]
            {
                (MasterStatusFlags.MasterStatusIndeterminate, MasterStatusHelper.IsMasterStatusIndeterminate),
                (MasterStatusFlags.SingleMaster, MasterStatusHelper.IsSingleMaster),
                (MasterStatusFlags.MasterUnavailable, MasterStatusHelper.IsMasterUnvailable),
                (MasterStatusFlags.MasterSelectionRequired, MasterStatusHelper.IsMasterSelectionRequired),
                (MasterStatusFlags.MasterSelectionRequestedByThisNode, MasterStatusHelper.IsMasterSelectionRequestedByThisNode),
                (MasterStatusFlags.MasterSelectionRequestedByAnyNode, MasterStatusHelper.IsMasterSelectionRequestedByAnyNode),
                (MasterStatusFlags.SoftwareIncompatibleOld, MasterStatusHelper.IsSoftwareTooOld),
                (MasterStatusFlags.SoftwareIncompatibleNew, MasterStatusHelper.IsSoftwareTooNew),
            };

            foreach (var (bit, check) in checks)
            {
                // 0xFF sets all eight bits, so each check must be true when its bit is set among
                // all the others.
                Assert.True(check((MasterStatusFlags)0xFF), bit + " among all bits");
                // The complement clears only this bit and sets the rest, so a check that reacted
                // to any other bit would return true here.
                Assert.False(check(~bit), "every bit but " + bit);
            }
        }

        /// <summary>
        /// Only 0x02 on its own is online: 0x00 lacks it, and each of the seven other bits added to
        /// 0x02 makes the result false.
        /// </summary>
        [Theory]
        [InlineData(0x02, true)]
        [InlineData(0x00, false)]
        [InlineData(0x06, false)]
        [InlineData(0x03, false)]
        [InlineData(0x0A, false)]
        [InlineData(0x12, false)]
        [InlineData(0x22, false)]
        [InlineData(0x42, false)]
        [InlineData(0x82, false)]
        public void OnlineOnlyForASingleMasterWithNoProblemBit(byte value, bool online)
        {
            Assert.Equal(online, MasterStatusHelper.IsOnline((MasterStatusFlags)value));
        }

        /// <summary>
        /// 0x02 and 0x04 may be set alone or together, for example 0x06 is offline while 0x02 alone
        /// is not. Any of the other six bits makes it false.
        /// </summary>
        [Theory]
        [InlineData(0x00, true)]
        [InlineData(0x04, true)]
        [InlineData(0x06, true)]
        [InlineData(0x02, false)]
        [InlineData(0x01, false)]
        [InlineData(0x08, false)]
        [InlineData(0x10, false)]
        [InlineData(0x20, false)]
        [InlineData(0x40, false)]
        [InlineData(0x80, false)]
        public void OfflineForNoOrAnUnreachableMasterAndNoOtherProblemBit(byte value, bool offline)
        {
            Assert.Equal(offline, MasterStatusHelper.IsOffline((MasterStatusFlags)value));
        }
    }
}
