// Stand-in for the BIOS mailbox that the diag driver reaches on a real machine: this machine has
// no such device, so the mailbox is kept in the file that the SOS_MAILBOX environment variable
// names. Compiled into SystemHelper.dll by src/SystemHelper's project.
using System;
using System.IO;

namespace SystemHelper
{
    public class TorritixBiosInterop
    {
        public uint SOSPageSize { get; } = 4096;
        public uint SOSNumPages { get; } = 8;
        public ushort SOSPageIdxMin { get; } = 1;

        private readonly string mailboxFile;

        /// <summary>
        /// Throws when SOS_MAILBOX is unset or its file is missing: no mailbox, no driver.
        /// </summary>
        public TorritixBiosInterop()
        {
            mailboxFile = Environment.GetEnvironmentVariable("SOS_MAILBOX")
                ?? throw new InvalidOperationException("SOS_MAILBOX is not set: no BIOS mailbox.");
            File.Open(mailboxFile, FileMode.Open, FileAccess.ReadWrite).Dispose();
        }

        public void SetSOSMailboxPage(ushort pageId, byte[] page)
        {
            if (pageId < SOSPageIdxMin || pageId >= SOSPageIdxMin + SOSNumPages)
            {
                throw new ArgumentOutOfRangeException(nameof(pageId));
            }
            if (page.Length != SOSPageSize)
            {
                throw new ArgumentOutOfRangeException(nameof(page));
            }

            using (FileStream mailbox = File.Open(mailboxFile, FileMode.Open, FileAccess.Write))
            {
                mailbox.Seek((pageId - SOSPageIdxMin) * SOSPageSize, SeekOrigin.Begin);
                mailbox.Write(page, 0, page.Length);
            }
        }
    }
}
