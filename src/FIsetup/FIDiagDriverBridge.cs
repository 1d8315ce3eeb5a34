/*
 * Clears the flash mailbox through the BIOS interface of the shared system helper factory by
 * writing zero bytes one page at a time. Initialize should succeed before ResetFlashMailbox is
 * called, because both go through the same factory instance. ResetFlashMailbox builds a zero
 * buffer the size of the whole mailbox and passes it to DumpMailboxToFlash, which checks its
 * length, pads it and writes it page by page.
 */
using SystemHelper;
using System;
using System.IO;
using System.Linq;

namespace FIsetup
{
    public static class FIDiagDriverBridge
    {
        /// <summary>
        /// Returns false instead of throwing when the factory fails to initialize, and reports the
        /// exception only on the console.
        /// </summary>
        public static bool Initialize()
        {
            bool r = true;
            try
            {
                factory.Initializer(true);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Failed to initailize system helper factory. Exception: " + ex);
                r = false;
            }
            return r;
        }

        public static bool ResetFlashMailbox(bool pure = false)
        {
            TorritixBiosInterop biosInterop = factory.BiosInterop;
            // The mailbox size is page size times page count; for example, 4 pages of 4096 bytes
            // give a 16384-byte zero buffer.
            int mailboxSize = (int)biosInterop.SOSPageSize * (int)biosInterop.SOSNumPages;

            // With pure left false, as Main calls it, only the first page is written.
            return DumpMailboxToFlash(Enumerable.Repeat((byte)0, mailboxSize).ToArray(), pure);
        }

        private static bool DumpMailboxToFlash(byte[] data, bool pure)
        {
            TorritixBiosInterop biosInterop = factory.BiosInterop;
            int mailboxSize = (int)biosInterop.SOSPageSize * (int)biosInterop.SOSNumPages;

            // Rejects null, empty and oversized data with false before any write.
            if (data == null || data.Count() <= 0 || data.Count() > mailboxSize)
            {
                return false;
            }

            byte[] alignedData = data;
            int realDataSize = data.Count();
            // Shorter data is copied into a zeroed buffer of full mailbox size, so every read
            // below fills a whole page; 5000 bytes in a 16384-byte mailbox leave the rest zero.
            if (mailboxSize - realDataSize > 0)
            {
                alignedData = new byte[mailboxSize];
                data.CopyTo(alignedData, 0);
            }

            try
            {
                using (MemoryStream writeStream = new MemoryStream(alignedData))
                {
                    // Page ids start at SOSPageIdxMin, and the loop ends after SOSNumPages pages
                    // or when the stream has no bytes left.
                    ushort pageId = biosInterop.SOSPageIdxMin;
                    byte[] pageBuffer = new byte[biosInterop.SOSPageSize];
                    do
                    {
                        // Clearing the buffer keeps bytes from the previous page out of a page
                        // whose read comes back short.
                        Array.Clear(pageBuffer, 0, pageBuffer.Length);
                        if (writeStream.Read(pageBuffer, 0, (int)biosInterop.SOSPageSize) == 0)
                        {
                            break;
                        }

                        FISetupLog.Info("Start to reset NVRAM data.");
                        biosInterop.SetSOSMailboxPage(pageId, pageBuffer);
                        FISetupLog.Info("End to reset NVRAM data.");

                        if (!pure)
                        {
                            FISetupLog.Info("Just reset first NVRAM page.");
                            break;
                        }
                        ++pageId;
                    } while (pageId != biosInterop.SOSPageIdxMin + biosInterop.SOSNumPages);
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a page write partway through, returns false;
                // pages already written stay written.
                Console.WriteLine("Error ocurrs while writing to mailbox :" + ex);
                return false;
            }

            return true;
        }

        private static SystemHelperFactory factory = SystemHelperFactory.Instance;
    }
}
