/*
 * Holds the settings of one product, namely names, version, two passphrases, trial length,
 * expiration dialog threshold and a registry key name, as plain fields behind get/set properties.
 * No setter checks or converts its value, and nothing in the class reads one value to compute
 * another, so callers fill it in any order and read back exactly what they stored.
 */
using System;

namespace Licensing
{
    /// <summary>
    /// Define the Product for which license used for
    /// </summary>
    public class Product
    {
        private string manufacturer;
        private string version;
        private string productName;
        /// <summary>
        /// The two passphrases are kept separately; setting one never changes the other.
        /// </summary>
        private string passPhrasePro;
        private string passPhraseBasic;
        /// <summary>
        /// Negative or zero day counts are accepted as they are, because the setter performs no
        /// range check.
        /// </summary>
        private int trialPeriodInDays;
        private int showExpirationDialogDays;
        /// <summary>
        /// Only the key name is stored here; this class never opens the registry.
        /// </summary>
        private string trialPeriodDateRegistryKey;

        /// <summary>
        /// Leaves every string null and both day counts zero, so callers must set each property
        /// they later read.
        /// </summary>
        public Product() { }

        /// <summary>
        /// Set- or Get the Key to be used for Professional programs
        /// </summary>
        public string PassPhrasePro
        {
            set { passPhrasePro = value; }
            get { return passPhrasePro; }
        }
        /// <summary>
        /// Set- or Get the Key to be used for Basic programs
        /// </summary>
        public string PassPhraseBasic
        {
            set { passPhraseBasic = value; }
            get { return passPhraseBasic; }
        }

        /// <summary>
        /// Set- or Get the number of trail days for this product
        /// </summary>
        public int TrialPeriodinDays
        {
            set { trialPeriodInDays = value; }
            get { return trialPeriodInDays; }
        }

        /// <summary>
        /// Set- or Get the expiration limit for this product
        /// </summary>
        public int ShowExpirationDialogDays
        {
            set { showExpirationDialogDays = value; }
            get { return showExpirationDialogDays; }
        }

        /// <summary>
        /// Set- or Get the registry key to be used for expiration date storage/lookup
        /// </summary>
        public string TrialPeriosDateRegistryKey
        {
            set { trialPeriodDateRegistryKey = value; }
            get { return trialPeriodDateRegistryKey; }
        }

        /// <summary>
        /// Set- or Get the Manufacturer string
        /// </summary>
        public string Manufacturer
        {
            set { manufacturer = value; }
            get { return manufacturer; }
        }

        /// <summary>
        /// Set- or Get the product name
        /// </summary>
        public string ProductName
        {
            set { productName = value; }
            get { return productName; }
        }

        /// <summary>
        /// Set- or Get the product version number
        /// </summary>
        public string Version
        {
            set { version = value; }
            get { return version; }
        }
    }
}
