using System;
using System.Linq;

namespace DorviNor
{
    /// <summary>
    /// AccountConstants.
    /// 
    /// </summary>
    public static class AccountConstants
    {
        /// <summary>
        /// Kept separate from the public LocalAccountDomainName, though both hold ".".
        /// </summary>
        private const string LocalDomainSymbol = ".";

        /// <summary>
        ///  Windows-associated Microsoft Account domain
        /// </summary>
        public const string MSDNAccountDomainName = "MicrosoftAccount";

        /// <summary>
        /// .  Local account domain. windows doesn't treat it as domain.
        /// </summary>
        public const string LocalAccountDomainName = ".";
        
        /// <summary>
        /// Invalid session id
        /// </summary>
        public const int InvalidSessionID = -1;

        /// <summary>
        /// Determine if domain name is Machine's local domain name.
        /// "." and "Machine name" are the symbol of local domain.
        /// </summary>
        /// <param name="machineName">Indicates the machine name.</param>
        /// <param name="domainName">Indicates the domain name.</param>
        /// <returns>Is it local domain</returns>
        public static bool IsLocalDomain(string machineName, string domainName)
        {
            // A blank machine name returns false even when domainName is ".".
            if (String.IsNullOrWhiteSpace(machineName))
            {
                return false;
            }

            // "." must match exactly, while the machine name match ignores case.
            return LocalDomainSymbol.Equals(domainName) ||
                    machineName.Equals(domainName, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Get the domain name and user name in a unified format.
        /// </summary>
        /// <param name="userNameWithDomain">The original user name with the domain name. The format can be {domain\username} or {username}.</param>
        /// <param name="machineName">Indicates the machine name.</param>
        /// <param name="domainName">The domain name.</param>
        /// <param name="userName">The user name.</param>
        /// <returns>Returns if the return value is succeed.</returns>
        public static bool GetUnifiedUserName(string userNameWithDomain, string machineName, out string domainName, out string userName)
        {
            // Both outputs are null whenever false is returned.
            domainName = userName = null;

            // Find the backslash in the user information, the format must be {domain\username}
            int backslashCount = userNameWithDomain.Count(s => s.Equals('\\'));

            // not in this group (either too many backslashes or none were found)
            if (backslashCount != 1)
            {
                return false;
            }

            var userArray = userNameWithDomain.Split('\\');

            domainName = userArray[0];
            // ".\\bob" becomes machineName and "bob".
            if (LocalDomainSymbol == domainName)// Be compatible with local machine
            {
                domainName = machineName;
            }

            userName = userArray[1];
            return true;
        }
    }
}
