using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ActivationClient;
using Microsoft.Win32;
using UnhandledExceptionManager;

namespace Licensing
{
    /// <summary>
    /// What type fo productis being used for licensing.
    /// </summary>
    public enum LicenseProductType
    {
        MicroCharts,
        ChartTamer,
        SparkLinerVsto
    }
    /// <summary>
    /// This enum lists the licence types that are supported
    /// </summary>
    public enum LicenceType
    {
        NoLicense = 0,
        BasicLicense,
        ProfessionalLicense,
        TrialLicenseValid,
        TrialLicenseExceeded,
        TrialLicencePrevious,
        GeneralError,
        SecurityError,
        PremiumLicense,
        UpgradeBasicToProfessional,
        UpgradeBasicToPremium,
        UpgradeProfessionalToPremium,
        ChartTamer
    }

    /// <summary>
    /// This License class executes the licensing functionality for the supported products.
    /// </summary>
    public class License
    {
        public static bool traceEnabled = false;

        /// <summary>
        /// Stored in place of a licence key while the trial runs.
        /// </summary>
        public const string demoLicenseKey = "VTrial1L00K";


        private ActivationClient.ActivationManager activationManager;
        private LicenceType licenceType;
        private int trialDaysRemaining;
        private Product product;
        private LicenseProductType productType;
        private string previousVersionTrial = "HKEY_LOCAL_MACHINE\\SOFTWARE\\0x89103";
        private bool? isBusinessKey = null;

        /// <summary>
        /// Constructor for license Class
        /// </summary>
        public License()
        {
            product = new Product();
            product.Manufacturer = "Jalrinia";
            product.ProductName = "Microcharts";
            product.Version = "2.0";

            product.TrialPeriodinDays = 30;
            product.ShowExpirationDialogDays = 5;
            product.TrialPeriosDateRegistryKey = String.Empty;
            this.trialDaysRemaining = product.TrialPeriodinDays;

            activationManager = new ActivationClient.ActivationManager(new MicrochartsV3PM(this, "SOFTWARE\\" + product.Manufacturer + "\\" + product.ProductName + "\\" + product.Version), ActivationClient.Properties.Settings.Default.ActivationServiceUrl);
            activationManager.TraceEnabled = traceEnabled;

        }

        public License(LicenseProductType productType)
        {
            this.productType = productType;

            product = new Product();
            product.Manufacturer = "Jalrinia";

            if (this.productType == LicenseProductType.MicroCharts)
            {
                product.ProductName = "Microcharts";
                product.Version = "2.0";
            }
            else
            {
                product.ProductName = "Charttamer";
                product.Version = "1.0";
                previousVersionTrial = "HKEY_LOCAL_MACHINE\\SOFTWARE\\0x89104";
            }

            product.TrialPeriodinDays = 30;
            product.ShowExpirationDialogDays = 5;
            product.TrialPeriosDateRegistryKey = String.Empty;
            this.trialDaysRemaining = product.TrialPeriodinDays;

            activationManager = new ActivationClient.ActivationManager(new MicrochartsV3PM(this, "SOFTWARE\\Jalrinia" + "\\" + product.ProductName + "\\" + product.Version), ActivationClient.Properties.Settings.Default.ActivationServiceUrl);
            activationManager.TraceEnabled = traceEnabled;

        }

        public ActivationClient.ActivationManager ActivationManager
        {
            get { return activationManager; }
        }



        public LicenseProductType ProductType
        {
            get { return productType; }
        }

        public int TrialDaysRemaining
        {
            set { trialDaysRemaining = value; }
            get { return trialDaysRemaining; }
        }

        /// <summary>
        /// Set- or Get the licence type for this license
        /// </summary>
        public LicenceType Type
        {
            set { licenceType = value; }
            get { return licenceType; }
        }

        /// <summary>
        /// Set- or Get the product for this license
        /// </summary>
        public Product Product
        {
            set { product = value; }
            get { return product; }
        }

        /// <summary>
        /// Opent a form for license
        /// </summary>
        public LicenceType showLicenseDialog()
        {
            // Registered license/key found, diplay in form
            using (Dialog.LicensingDialog fm = new Dialog.LicensingDialog())
            {
                fm.EditLicense = this;
                fm.LicenseProductType = productType;
                fm.ShowDialog();
                return fm.EditLicense.Type;
            }
        }

        public void ActivateRegularly(bool showSuccessResult)
        {
            ResultWrapper result;
            // Display the activation progress dialog
            using (ActivationProgressDialog dlg = new ActivationProgressDialog())
            {
                dlg.StartPosition = FormStartPosition.CenterScreen;
                dlg.Work = new ActivationProgressDialog.WorkFunction(activationManager.RunActivationLogic);
                dlg.ShowDialog();

                // if the dialog was cancelled
                if (dlg.Cancelled)
                {
                    return;
                }

                result = (ResultWrapper)dlg.Result;
            }

            // Successful results generate no success message on regular activations that occur during startup. The successful license is displayed in license settings on demand.
            if (result.ActivationResult != ActivationResultType.SUCCESS_LICENSELESS_ACTIVATION &&
                result.ActivationResult != ActivationResultType.SUCCESS_SERVER_DEACTIVATION ||
                showSuccessResult)
            {
                ResultHandler(result);
            }

            if (result.FailureAction == FailureActionType.DELETE_LICENSE_SETTINGS)
            {
                licenceType = LicenceType.NoLicense;
                activationManager.DeleteLicense();
            }
        }

        public LicenceType verifyLicense2()
        {
            LicenceType lt = LicenceType.NoLicense;
            string rk = string.Empty;

            // Does NOT show any dialogs, based on the current license situation.

            int remainingDays = 0;
            // Check license in registry
            lt = LicenceType.NoLicense;

            try
            {
                rk = checkRegistryKey();
                remainingDays = verifyTrialPeriod();
            }
            catch
            {
                // do nothing, handeled below,
            }


            if (rk == string.Empty)
            {

                // There is no registered license key stored, thats all...
                lt = LicenceType.NoLicense;
            }
            else if (rk == demoLicenseKey)
            {
                // We have a trial version installed, verify remaining days, 
                if (remainingDays < 0)
                {
                    // Previous trial expired
                    lt = LicenceType.NoLicense;
                }
                else
                {
                    // Trial is Valid, set result to TrialLicenseValid.
                    lt = LicenceType.TrialLicenseValid;
                }
            }
            else
            {
                // Now that we some license key stored in the registry, the trial period should be NOT be checked anymore
                // Verifiy and decrypt registry key, return license type
                lt = verifyKey(rk);

                if (lt == LicenceType.UpgradeBasicToPremium || lt == LicenceType.UpgradeProfessionalToPremium)
                {
                    lt = LicenceType.PremiumLicense;
                }
                else if (lt == LicenceType.UpgradeBasicToProfessional)
                {
                    lt = LicenceType.ProfessionalLicense;
                }
            }
            return lt;
        }

        public LicenceType verifyLicense3()
        {
            try
            {
                // Does NOT show any dialogs but the activation prompt, based on the current license situation.

                string rk;

                // Check license in registry
                rk = checkRegistryKey();
                trialDaysRemaining = verifyTrialPeriod();
                if (rk == string.Empty)
                {
                    // There is no registered license key stored, thats all...
                    licenceType = LicenceType.NoLicense;

                    return licenceType;
                }
                if (rk == demoLicenseKey)
                {
                    // We have a trial version installed, verify remaining days, 
                    if (trialDaysRemaining < 0)
                    {
                        Type = LicenceType.TrialLicenseExceeded;

                        return licenceType;
                    }
                    if (trialDaysRemaining <= product.ShowExpirationDialogDays)
                    {
                        Type = LicenceType.TrialLicenseValid;

                        return licenceType;
                    }
                    Type = LicenceType.TrialLicenseValid;
                    return licenceType;
                }

                // Now that we some license key stored in the registry, the trial period should be NOT be checked anymore
                // Verifiy and decrypt registry key, return license type
                Type = verifyKey(rk);

                switch (Type)
                {
                    case LicenceType.BasicLicense:
                    case LicenceType.ProfessionalLicense:
                    case LicenceType.PremiumLicense:
                    case LicenceType.UpgradeBasicToProfessional:
                    case LicenceType.UpgradeBasicToPremium:
                    case LicenceType.UpgradeProfessionalToPremium:
                    case LicenceType.ChartTamer:
                        /*Version 3 implementation of Activation*/
                        if (!activationManager.IsActivationComplete() && AskActivation())
                        {
                            ActivateRegularly(true);
                        }
                        break;
                }

                switch (Type)
                {
                    case LicenceType.UpgradeBasicToPremium:
                    case LicenceType.UpgradeProfessionalToPremium:
                        Type = LicenceType.PremiumLicense;
                        break;
                    case LicenceType.UpgradeBasicToProfessional:
                        Type = LicenceType.ProfessionalLicense;
                        break;
                }

                return licenceType;
            }
            catch (System.Security.SecurityException)
            {
                Type = LicenceType.SecurityError;
                return Type;
            }
            catch (System.Exception)
            {
                Type = LicenceType.GeneralError;
                return Type;
            }
        }

        public LicenceType verifyLicense(bool ShowDialog)
        {
            try
            {
                string rk;
                // Check license in registry. Display license form for change of license Key


                rk = checkRegistryKey();
                trialDaysRemaining = verifyTrialPeriod();
                if (rk == string.Empty)
                {
                    // There is no registered license key stored, thats all...
                    licenceType = LicenceType.NoLicense;
                    // Open License Dialog
                    return showLicenseDialog();
                }
                if (rk == demoLicenseKey)
                {
                    // We have a trial version installed, verify remaining days, 
                    if (trialDaysRemaining < 0)
                    {
                        // Previous tial expired, display licenseform, 
                        Type = LicenceType.TrialLicenseExceeded;
                        // Open License Dialog
                        return showLicenseDialog();

                    }
                    if (trialDaysRemaining <= product.ShowExpirationDialogDays)
                    {
                        // The trial is almost over, open License Dialog
                        Type = LicenceType.TrialLicenseValid;
                        return showLicenseDialog();
                    }
                    else
                    {
                        // Trial is Valid, set result to TrialLicenseValid.
                        Type = LicenceType.TrialLicenseValid;
                        if (ShowDialog)
                            return showLicenseDialog();
                        else
                            return Type;

                    }
                }
                else
                {

                    // Now that we some license key stored in the registry, the trial period should be NOT be checked anymore
                    // Verifiy and decrypt registry key, return license type
                    Type = verifyKey(rk);

                    switch (Type)
                    {
                        case LicenceType.BasicLicense:
                        case LicenceType.ProfessionalLicense:
                        case LicenceType.PremiumLicense:
                        case LicenceType.UpgradeBasicToProfessional:
                        case LicenceType.UpgradeBasicToPremium:
                        case LicenceType.UpgradeProfessionalToPremium:
                        case LicenceType.ChartTamer:
                            /*Version 3 implementation of Activation*/
                            if (!activationManager.IsActivationComplete() && AskActivation())
                            {
                                ActivateRegularly(true);
                            }
                            break;
                        case LicenceType.NoLicense:
                            // Open License Dialog
                            return showLicenseDialog();
                    }

                    switch (Type)
                    {
                        case LicenceType.UpgradeBasicToPremium:
                        case LicenceType.UpgradeProfessionalToPremium:
                            Type = LicenceType.PremiumLicense;
                            break;
                        case LicenceType.UpgradeBasicToProfessional:
                            Type = LicenceType.ProfessionalLicense;
                            break;
                    }

                    if (ShowDialog)
                        return showLicenseDialog();
                    else
                        return Type;
                }
            }
            catch (System.Security.SecurityException)
            {
                Type = LicenceType.SecurityError;
                return Type;
            }
            catch (System.Exception)
            {
                Type = LicenceType.GeneralError;
                return Type;
            }
        }

        private void ResultHandler(ResultWrapper resultWrapper)
        {
            string productName = "Microcharts";
            if (productType == LicenseProductType.ChartTamer)
            {
                productName = "Charttamer";
            }
            switch (resultWrapper.ActivationResult)
            {
                case ActivationResultType.KEY_BUSINESS_LICENSE_ACTIVATION:
                    MessageBox.Show("The supplied license key is a business license and is missing an serial number for the current product. Please contact sales (sales@jalrinia.net) to get your serial number.", "License Activation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case ActivationResultType.KEY_PRO_LICENSE_ACTIVATION:
                    MessageBox.Show("The supplied license is missing a Professional entitlement. Please contact sales (sales@jalrinia.net) for purchase.", "License Activation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case ActivationResultType.FAILURE_CERT_REVOCATION_MISMATCH:
                    MessageBox.Show("We failed to verify the digital certificate signing the response from the license server. Please try disabling any firewall scanning of the application protocol.", "License Activation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case ActivationResultType.FAILURE_CERT_NOTVALID_YET:
                    MessageBox.Show("The system clock appears to be wrong. Please set the system clock correctly.", "License Activation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case ActivationResultType.FAILURE_CERT_EXPIRED:
                    MessageBox.Show("We failed to verify the digital certificate signing the response from the license server. Please make sure that the system clock is correct and try again.", "License Activation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case ActivationResultType.FAILURE_ERROR_RESPONSE:
                    break;
                case ActivationResultType.FAILURE_PRODUCT_VERSION_NOT_READY:
                case ActivationResultType.SUCCESS_PRODUCT_UPGRADE_READY:
                    MessageBox.Show(productName + " version is out and you are encourage to upgrade using your existing license.", "License Activation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case ActivationResultType.FAILURE_VERSIONLICENSE_INVALID:
                    break;
                case ActivationResultType.FAILURE_EMPTY_PRODUCTDATA_ARRAY:
                    UnhandledExceptionManager.HandledExceptionManager.MessageBox("Invalid License Server Response", "Failed to find product in empty response array. If this problem persists please contact support@jalrinia.net", "Error Details", MessageBoxButtons.OK, MessageBoxIcon.Warning, HandledExceptionManager.UserErrorDefaultButton.Button1);                    
                    break;
                case ActivationResultType.FAILURE_LACK_OF_PRODUCT_RIGHTS:
                    break;
                default:
                    break;
            }

            if (resultWrapper.FailureAction == FailureActionType.SHOW_ERROR_MESSAGE ||
                resultWrapper.FailureAction == FailureActionType.DELETE_LICENSE_SETTINGS)
            {
                MessageBox.Show(resultWrapper.ErrorMessage, "License Errors", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Display a Question Dialog Box asking if the user wants to do an Activation for the license. TRUE is Yes retuned, FALSE is No returned.
        /// </summary>
        /// <returns></returns>
        public bool AskActivation()
        {
            string productName = "Microcharts";
            if (productType == LicenseProductType.ChartTamer)
            {
                productName = "Charttamer";
            }
            DialogResult dr = MessageBox.Show(productName + " Activation\n\nAre you willing to send license data from the computer for the purpose of license activation at this time?", "Activation Reminder", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            bool result = (dr == DialogResult.Yes);
            return result;
        }

        public int verifyTrialPeriod()
        {
            int result;
            string expDate;
            expDate = Convert.ToString(Microsoft.Win32.Registry.GetValue(
                                                    "HKEY_LOCAL_MACHINE\\SOFTWARE\\" +
                                                    product.Manufacturer + "\\" +
                                                    product.ProductName + "\\" +
                                                    product.Version, "TRP", String.Empty));

            if (expDate != String.Empty)
            {
                try
                {
                    expDate = decryptString(expDate);
                    DateTime dt = DateTime.FromBinary(Convert.ToInt64(expDate));

                    TimeSpan ts = DateTime.Now.Subtract(dt);

                    result = product.TrialPeriodinDays - (int)(ts.TotalDays);
                    int previousTrial = checkPreviousTrial();
                    if (previousTrial < result)
                        return previousTrial;
                    return result;
                }
                catch
                {
                    // Corrupted data in the registry is treated as an expired trial.
                    return -1;
                }
            }
            else
            {
                //If it's the first time the evaluation version is activated we check if it has been launched in the past and we grab the previous TRP.
                result = checkPreviousTrial();
                // 999 has nothing to do with remaining days, its means the key wasnt found
                if (result == 999) // We didn't found the previous key so it's the first time we run this version
                    return product.TrialPeriodinDays;
                return result;
            }
        }
        //This method checks if there was a previous trial with a TRP key in the registry and returns the remaining days for it
        public int checkPreviousTrial()
        {
            try
            {
                string expDate = Convert.ToString(Microsoft.Win32.Registry.GetValue(
                                                    previousVersionTrial + product.Version,
                                                    "TRP", String.Empty));
                //If the string is empty, no previous trial was found
                if (expDate == String.Empty)
                    return 999;
                expDate = decryptString(expDate);
                DateTime dt = DateTime.FromBinary(Convert.ToInt64(expDate));

                TimeSpan ts = DateTime.Now.Subtract(dt);
                if (ts.TotalDays > 0)
                    return product.TrialPeriodinDays - (int)ts.TotalDays;
                return product.TrialPeriodinDays;
            }
            catch (System.Exception)
            {
                // 999 has nothing to do with remaining days, its means the key wasnt found
                return 999;
            }
        }

        public string checkRegistryKey()
        {
            return Convert.ToString(Microsoft.Win32.Registry.GetValue(
                                        "HKEY_LOCAL_MACHINE\\SOFTWARE\\" + product.Manufacturer + "\\" + product.ProductName + "\\" + product.Version,
                                        "KEY1", String.Empty));
        }

        private string encryptString(string s)
        {
            Crypto cry = new Crypto();
            return cry.EncryptString(s);
        }

        private string decryptString(string s)
        {
            Crypto cry = new Crypto();
            return cry.DecryptString(s);
        }

        public int storeRegistryKey(string licenseKey)
        {
            DateTime firstRun = DateTime.Now;
            string expDate = Convert.ToString(Microsoft.Win32.Registry.GetValue(
                                                previousVersionTrial + product.Version,
                                                "TRP", String.Empty));
            DateTime existingTRP = firstRun;
            // If the key is found
            if (expDate != String.Empty)
            {
                try
                {
                    //Check the expiration
                    expDate = decryptString(expDate);
                    existingTRP = DateTime.FromBinary(Convert.ToInt64(expDate));
                }
                catch {}
            }

            if( existingTRP < firstRun )
                firstRun = existingTRP;

            string trp_date = encryptString(firstRun.ToBinary().ToString());

            Microsoft.Win32.Registry.SetValue(
                    "HKEY_LOCAL_MACHINE\\SOFTWARE\\" + product.Manufacturer + "\\" + product.ProductName + "\\" + product.Version,
                    "KEY1", licenseKey);

            Microsoft.Win32.Registry.SetValue(
                    "HKEY_LOCAL_MACHINE\\SOFTWARE\\" + product.Manufacturer + "\\" + product.ProductName + "\\" + product.Version,
                    "TRP", trp_date);

            //We store the TRP in the previous trial key
            try
            {
                if (Convert.ToString(Microsoft.Win32.Registry.GetValue(
                                                previousVersionTrial + product.Version,
                                                "TRP", String.Empty)) == String.Empty)
                {
                    Microsoft.Win32.Registry.SetValue(
                                    previousVersionTrial + product.Version,
                                    "TRP", trp_date);
                }
            }
            catch {}

            return 0;
        }


        public bool? IsBusinessKey { get { return isBusinessKey; } }

        public LicenceType verifyKey(string key)
        {
            string decryptedKey;
            string errorMessage;
            try
            {
                decryptedKey = decryptString(key);
                isBusinessKey = (decryptedKey.Substring(6, 2) == "BS");
                if (productType == LicenseProductType.ChartTamer)
                {
                    if (decryptedKey.StartsWith("P1")) { return LicenceType.ChartTamer; }
                    else { return LicenceType.NoLicense; }
                }

                if (decryptedKey.StartsWith("PB")) { return LicenceType.BasicLicense; }
                if (decryptedKey.StartsWith("PB2") || decryptedKey.StartsWith("BS2")) { return LicenceType.ProfessionalLicense; }
                if (decryptedKey.StartsWith("PB3")) { return LicenceType.PremiumLicense; }
                if (decryptedKey.StartsWith("PU2")) { return LicenceType.UpgradeBasicToProfessional; }
                if (decryptedKey.StartsWith("PU3")) { return LicenceType.UpgradeBasicToPremium; }
                if (decryptedKey.StartsWith("PU23")) { return LicenceType.UpgradeProfessionalToPremium; }

            }
            catch (System.Exception ee)
            {
                errorMessage = ee.Message;
                return LicenceType.NoLicense;
            }
            return LicenceType.NoLicense;

        }
    }
}
