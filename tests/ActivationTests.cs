using System;
using ActivationClient;
using Licensing;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Activation runs against the licence server stand-in, which ./run.sh test starts at the address
    /// of the ActivationServiceUrl setting.
    /// </summary>
    [Collection("Licensing registry")]
    public class ActivationTests : LicensingRegistry
    {
        static string ServerUrl => ActivationClient.Properties.Settings.Default.ActivationServiceUrl;

        [Fact]
        public void ServerRefusesAndNothingIsActivated()
        {
            License license = new License(LicenseProductType.ChartTamer);
            license.storeRegistryKey(InvalidKey);
            ResultWrapper result = license.ActivationManager.RunActivationLogic(null, null);
            Assert.Equal(ActivationResultType.Invalid_Serial, result.ActivationResult);
            Assert.Equal(FailureActionType.SHOW_ERROR_MESSAGE, result.FailureAction);
            Assert.False(license.ActivationManager.IsActivationComplete());
            Assert.Null(StoredValue("ActivationValue"));
        }

        [Theory]
        [InlineData(9, "ActivationService.asmx", ActivationResultType.Connection_Error)]
        [InlineData(0, "Missing.asmx", ActivationResultType.Server_Error)]
        public void FailedCallsComeBackAsResults(int port, string page, ActivationResultType expected)
        {
            // new Uri(base, page) swaps the last path segment of the setting for page. Port 9 also
            // replaces the server's port and gives Connection_Error. Port 0 leaves the port alone,
            // so only the missing page matters and gives Server_Error.
            UriBuilder url = new UriBuilder(new Uri(new Uri(ServerUrl), page));
            if (port != 0)
                url.Port = port;
            License license = new License(LicenseProductType.ChartTamer);
            license.storeRegistryKey(InvalidKey);
            ResultWrapper result = new ActivationManager(new MicrochartsV3PM(license, ProductKey), url.ToString()).RunActivationLogic(null, null);
            Assert.Equal(expected, result.ActivationResult);
            // The cast holds only if both enumerations give these two results the same number.
            Assert.Equal((FailureActionType)expected, result.FailureAction);
        }

        [Theory]
        [InlineData(false, ActivationResultType.No_Admin_Rights)]
        [InlineData(true, ActivationResultType.Installation_Damaged)]
        public void LocalFailuresStopBeforeTheServer(bool productKeyExists, ActivationResultType expected)
        {
            // Without the product key the write probe fails; with it but no licence key, GetSerialKey throws.
            if (productKeyExists)
                Registry.LocalMachine.CreateSubKey(ProductKey).Dispose();
            Assert.Equal(expected, new License(LicenseProductType.ChartTamer).ActivationManager.RunActivationLogic(null, null).ActivationResult);
        }
    }
}
