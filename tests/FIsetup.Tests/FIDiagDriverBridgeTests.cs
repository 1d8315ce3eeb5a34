using System;
using System.IO;
using System.Linq;
using Xunit;

namespace FIsetup.Tests
{
    public class FIDiagDriverBridgeTests
    {
        [Fact]
        public void ResetZeroesFirstPageOrWholeMailbox()
        {
            string mailbox = Path.GetTempFileName();
            File.WriteAllBytes(mailbox, Enumerable.Repeat((byte)0xFF, 32768).ToArray());
            Environment.SetEnvironmentVariable("SOS_MAILBOX", mailbox);
            try
            {
                Assert.True(FIDiagDriverBridge.Initialize());

                Assert.True(FIDiagDriverBridge.ResetFlashMailbox());
                byte[] data = File.ReadAllBytes(mailbox);
                Assert.Equal(new byte[4096], data.Take(4096));
                Assert.Equal(Enumerable.Repeat((byte)0xFF, 32768 - 4096), data.Skip(4096));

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
