/*
 * Adapts a License to the product-manager base class by supplying the registry subkey, formatting
 * the stored serial key, removing the stored key value under HKLM, and mapping the license type to
 * a product code.
 */
using Licensing;
using Microsoft.Win32;
using System;

namespace ActivationClient
{
	public class MicrochartsV3PM : AbstractProductManager
	{
		private License license;

		private string RegPath = "Calterix_Charts_V3_5";

		private MicrochartsV3PM()
		{
		}

		public MicrochartsV3PM(License license, string RegistryProductPath)
		{
			this.license = license;
			RegPath = RegistryProductPath;
		}

		protected override string GetAppRegPath()
		{
			return RegPath;
		}

		public override string GetSerialKey()
		{
			// The key must hold at least 22 characters or Substring throws; it is split 5-5-5-5-2,
			// so "ABCDEFGHIJKLMNOPQRSTUV" becomes "ABCDE-FGHIJ-KLMNO-PQRST-UV", and any characters
			// past the 22nd are dropped.
			string text = license.checkRegistryKey();
			return string.Format("{0}-{1}-{2}-{3}-{4}", new object[5]
			{
				text.Substring(0, 5),
				text.Substring(5, 5),
				text.Substring(10, 5),
				text.Substring(15, 5),
				text.Substring(20, 2)
			});
		}

		public override void DeleteLicense()
		{
			// A missing subkey or a missing "KEY1" value is not an error. In that case nothing is
			// deleted.
			using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(RegPath, true))
			{
				if (registryKey != null)
				{
					registryKey.DeleteValue("KEY1", false);
				}
			}
		}

		protected override bool IsBusinessKey()
		{
			return license.IsBusinessKey.Value;
		}

		public override int GetProductType()
		{
			// Any license type not listed here, including values added to the enum later, maps to
			// -1.
			return license.Type switch
			{
				LicenceType.BasicLicense => 2,
				LicenceType.ProfessionalLicense => 3,
				LicenceType.PremiumLicense => 4,
				LicenceType.UpgradeBasicToProfessional => 5,
				LicenceType.UpgradeBasicToPremium => 6,
				LicenceType.UpgradeProfessionalToPremium => 7,
				LicenceType.ChartTamer => 8,
				_ => -1,
			};
		}
	}
}
