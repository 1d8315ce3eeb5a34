/*
 * Runs the DorviNor calls from the command line. The first argument is a user name, split against
 * the machine name given in the second. Every later argument becomes one error entry of a
 * diagnostic result. The brand, service name, manifest path and languages are then printed.
 */
using System;
using System.Linq;
using DorviNor;

namespace DorviNorExample
{
    /// <summary>
    /// Shows DorviNor's calls: DorviNorExample.exe USER MACHINE [device,code,url ...]
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // At least two arguments are expected, since the machine name is read before anything
            // else.
            string machineName = args[1];
            if (AccountConstants.GetUnifiedUserName(args[0], machineName, out string domainName, out string userName))
            {
                Console.WriteLine("Domain: " + domainName + ", user: " + userName);
                Console.WriteLine("Local domain: " + AccountConstants.IsLocalDomain(machineName, domainName));
            }
            else
            {
                Console.WriteLine("User name refused: " + args[0]);
            }

            var errors = args.Skip(2).Select(entry => entry.Split(new[] { ',' }, 3))
                .Select(parts => new ErrorResultObj(parts[0], parts[1], parts[2])).ToList();
            // Any error entry makes the status Fail, and with exactly two arguments the list is
            // empty and the status is Pass.
            var result = new DiagResult("Example", errors.Any() ? DiagResultStatus.Fail : DiagResultStatus.Pass, errors);
            Console.WriteLine("ErrorCode: " + result.ErrorCode);
            Console.Write("ValidationCode:\n" + result.ValidationCode);

            Console.WriteLine("Brand: " + MainOSContents.Brand);
            Console.WriteLine("Service: " + MainOSContents.WinServiceName);
            Console.WriteLine("Manifest: " + MainOSContents.GetPartLocalManPath(MainOSContents.PartLabel_DSP));
            Console.WriteLine("Languages: " + string.Join(" ", SOSContents.SupportLanguage));
        }
    }
}
