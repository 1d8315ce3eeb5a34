namespace SystemHelper
{
    /// <summary>
    /// The one factory of the system helpers; each helper is created by Initializer.
    /// </summary>
    public class SystemHelperFactory
    {
        public static SystemHelperFactory Instance { get; } = new SystemHelperFactory();

        public TorritixBiosInterop BiosInterop { get; private set; }

        private SystemHelperFactory()
        {
        }

        /// <summary>
        /// Opens the BIOS mailbox when asked; an exception from it goes up to the caller.
        /// </summary>
        public void Initializer(bool initBiosInterop)
        {
            if (initBiosInterop)
            {
                BiosInterop = new TorritixBiosInterop();
            }
        }
    }
}
