using System;
using Licensing;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Licence and trial checks against the registry; each test removes the keys it wrote.
    /// </summary>
    public class LicensingTests : IDisposable
    {
        const string ProductKey = @"SOFTWARE\Jalrinia\Charttamer";
        const string PreviousTrialKey = @"SOFTWARE\0x891041.0";

        public LicensingTests() { Dispose(); }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(ProductKey, false);
            Registry.LocalMachine.DeleteSubKeyTree(PreviousTrialKey, false);
        }

        [Fact]
        public void VerifyLicense3WithoutKeyIsNoLicense()
        {
            Assert.Equal(LicenceType.NoLicense, new License(LicenseProductType.ChartTamer).verifyLicense3());
        }

        [Fact]
        public void CryptoRoundTrip()
        {
            Crypto crypto = new Crypto();
            string encrypted = crypto.EncryptString("some text");
            Assert.NotEqual("some text", encrypted);
            Assert.Equal("some text", crypto.DecryptString(encrypted));
        }
    }
}
