/*
 * Fixes with xUnit facts how the DorviNor classes treat local domains, split user names, join
 * error and validation codes, and pick brand names and languages.
 */
using System;
using System.Collections.Generic;
using DorviNor;
using utilities;
using Xunit;

namespace FIsetup.Tests
{
    public class AccountConstantsTests
    {
        [Fact]
        public void IsLocalDomainTakesDotOrMachineName()
        {
            // A lone dot counts as local only against a real machine name, two dots never do, and
            // the machine name matches whatever its case.
            Assert.False(AccountConstants.IsLocalDomain(" ", "."));
            Assert.True(AccountConstants.IsLocalDomain("PC", "."));
            Assert.False(AccountConstants.IsLocalDomain("PC", ".."));
            Assert.True(AccountConstants.IsLocalDomain("PC", "pc"));
        }

        [Fact]
        public void GetUnifiedUserNameNeedsOneBackslash()
        {
            // The single backslash splits @".\bob", and the dot becomes the machine name, giving
            // domain PC and user bob.
            Assert.True(AccountConstants.GetUnifiedUserName(@".\bob", "PC", out string domain, out string user));
            Assert.Equal("PC", domain);
            Assert.Equal("bob", user);

            // A name with no backslash, or with two, is refused, and both out values come back
            // null.
            Assert.False(AccountConstants.GetUnifiedUserName("bob", "PC", out domain, out user));
            Assert.Null(domain);
            Assert.Null(user);
            Assert.False(AccountConstants.GetUnifiedUserName(@"CORP\PC\bob", "PC", out domain, out user));
            Assert.Null(domain);
            Assert.Null(user);
        }
    }

    public class DiagResultTests
    {
        [Fact]
        public void JoinsErrorCodesAndValidationCodes()
        {
            var result = new DiagResult("Memory", DiagResultStatus.Fail, new List<ErrorResultObj>
            {
                new ErrorResultObj("dimm1", "E1", "https://x/?ValCode=123&id=1"),
                new ErrorResultObj("dimm2", "E2", "https://x/?id=2"),
                new ErrorResultObj("dimm3", "E3", ""),
                new ErrorResultObj("dimm4", "E4", "https://x/?ValCode=456&id=4"),
                new ErrorResultObj("dimm5", "E5", "https://x/?id=5&ValCode=789")
            });

            // Codes join with commas in list order. Only urls that carry a ValCode query value add
            // a line, whether ValCode comes first or last, so the five entries give 123, 456 and
            // 789, each ending in a newline.
            Assert.Equal("E1,E2,E3,E4,E5", result.ErrorCode);
            Assert.Equal("123\n456\n789\n", result.ValidationCode);
            // A null error list still gives an empty ErrorCode.
            Assert.Equal("", new DiagResult("Memory", DiagResultStatus.Pass, null).ErrorCode);
        }
    }

    public class MainOSContentsTests
    {
        [Fact]
        public void BrandPrefixesNamesAndManifestPathTakesLabel()
        {
            // The expected brand follows the BIOS registry of the machine running the test, so the
            // assertions hold on either brand.
            string brand = Utils.IsCyberel() ? "Cyberel" : "Torritix";

            Assert.Equal(brand, MainOSContents.Brand);
            Assert.Equal(brand + " SupportAssist Remediation Service", MainOSContents.WinServiceName);
            Assert.Equal(brand + " SupportAssist Remediation", MainOSContents.WinServiceAppName);
            Assert.Equal(new[]
            {
                brand + " Update - SupportAssist Update Plugin",
                brand + " SupportAssist OS Recovery Plugin for " + brand + " Update"
            }, MainOSContents.SAUpdatePluginNamesForVersion);
            Assert.Equal(System.IO.Path.Combine(MainOSContents.LocalManifestDirDriver, "DELLSUPPORT.xml"),
                MainOSContents.GetPartLocalManPath(MainOSContents.PartLabel_DSP));
            Assert.EndsWith(@"plugin\manifests\", MainOSContents.LocalManifestDirDriver);
        }
    }

    public class SOSContentsTests
    {
        [Fact]
        public void SupportLanguageFollowsBuild()
        {
            string[] languages = SOSContents.SupportLanguage;
            Assert.Equal(31, languages.Length);
            // Both builds list 31 languages, but zh-MO comes before zh-HK only in a debug build.
            Assert.Equal(!Utils.IsReleaseBuild(), Array.IndexOf(languages, "zh-MO") < Array.IndexOf(languages, "zh-HK"));
        }
    }
}
