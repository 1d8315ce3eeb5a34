/*
 * Checks that a pure reset through the diag driver bridge writes zeros over the whole mailbox
 * file.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace FIsetup.Tests
{
    public class FIDiagDriverBridgeTests
    {
        [Fact]
        public void PureResetZeroesWholeMailbox()
        {
            string mailbox = Path.GetTempFileName();
            // 32768 bytes is eight 4096-byte pages, and the 0xFF fill makes any byte left
            // unwritten show up.
            File.WriteAllBytes(mailbox, Enumerable.Repeat((byte)0xFF, 32768).ToArray());
            Environment.SetEnvironmentVariable("SOS_MAILBOX", mailbox);
            try
            {
                Assert.True(FIDiagDriverBridge.Initialize());

                Assert.True(FIDiagDriverBridge.ResetFlashMailbox(pure: true));
                Assert.Equal(new byte[32768], File.ReadAllBytes(mailbox));
            }
            finally
            {
                Environment.SetEnvironmentVariable("SOS_MAILBOX", null);
                File.Delete(mailbox);
            }
        }
    }
}
