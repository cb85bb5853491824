/*
 * Takes a key for a licence upgrade and accepts it only if it verifies as a type that upgrade can
 * start from. The caller must set licenseTypeToUpgrade before showing the form, since the Shown
 * and OK handlers both read it. On OK, the typed text is verified through License.verifyKey. A
 * match closes the form with DialogResult.OK and leaves the verified type in
 * licenseTypeToUpgradeFrom. Otherwise the input is cleared and the form stays open.
 */
using Licensing;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dialog
{
	public class LicenseKeyDialog : Form
	{
		public LicenceType licenseTypeToUpgrade;

		/// <summary>
		/// Written by every OK click, so after a rejected key it holds that key's verified type.
		/// </summary>
		public LicenceType licenseTypeToUpgradeFrom;

		private Button okButton;

		private Button cancelButton;

		public MaskedTextBox keyInputText;

		public Label label;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Because of ExcludePromptAndLiterals, this holds only the characters the user typed,
		/// without the mask's literals.
		/// </summary>
		public string OldKey => keyInputText.Text;

		public LicenseKeyDialog()
		{
			InitializeComponent();
		}

		private void LicenseKeyDialog_Load(object sender, EventArgs e)
		{
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			string key = keyInputText.Text;
			bool flag = false;
			License license = new License();
			// verifyKey gets the typed characters with LicensingDialog.licenseKeySuffix appended.
			// It does not get the bare input.
			licenseTypeToUpgradeFrom = license.verifyKey(key + LicensingDialog.licenseKeySuffix);
			// The Basic-to-Premium upgrade accepts a Basic or Professional key.
			// Basic-to-Professional accepts only Basic, and Professional-to-Premium accepts only
			// Professional. No other target type is ever accepted.
			if (licenseTypeToUpgrade == LicenceType.UpgradeBasicToPremium)
			{
				if (licenseTypeToUpgradeFrom == LicenceType.BasicLicense || licenseTypeToUpgradeFrom == LicenceType.ProfessionalLicense)
				{
					flag = true;
				}
			}
			else if (licenseTypeToUpgrade == LicenceType.UpgradeBasicToProfessional)
			{
				if (licenseTypeToUpgradeFrom == LicenceType.BasicLicense)
				{
					flag = true;
				}
			}
			else if (licenseTypeToUpgrade == LicenceType.UpgradeProfessionalToPremium && licenseTypeToUpgradeFrom == LicenceType.ProfessionalLicense)
			{
				flag = true;
			}
			if (flag)
			{
				base.DialogResult = DialogResult.OK;
				Close();
				return;
			}
			// Clearing the field makes the user retype the whole key after a rejection.
			keyInputText.Text = string.Empty;
			// The OK button has already set DialogResult to OK. Resetting it to None keeps the
			// form open for another try.
			base.DialogResult = DialogResult.None;
			MessageBox.Show(this, "Wrong Key");
		}

		private void LicenseKeyDialog_Shown(object sender, EventArgs e)
		{
			// For any other type, the label keeps the text set in InitializeComponent.
			if (licenseTypeToUpgrade == LicenceType.UpgradeBasicToPremium)
			{
				label.Text = "Note: Upgrade to more functionality!";
			}
			if (licenseTypeToUpgrade == LicenceType.UpgradeBasicToProfessional)
			{
				label.Text = "Note: Upgrade to more functionality!";
			}
			if (licenseTypeToUpgrade == LicenceType.UpgradeProfessionalToPremium)
			{
				label.Text = "Note: Upgrade more functionality to Premium!";
			}
		}

		/// <summary>
		/// This also runs on Escape, because InitializeComponent makes this button the form's
		/// CancelButton.
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Disposes the designer container when disposing is true, then lets the base form dispose
		/// its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			keyInputText = new MaskedTextBox();
			label = new Label();
			okButton = new Button();
			cancelButton = new Button();
			SuspendLayout();
			keyInputText.Font = new Font(StringTable.r(-1423116382), 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
			keyInputText.Location = new Point(19, 44);
			keyInputText.Mask = StringTable.r(-1423116364);
			keyInputText.Name = StringTable.r(-1423116330);
			keyInputText.Size = new Size(261, 21);
			keyInputText.TabIndex = 10;
			keyInputText.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
			label.Location = new Point(16, 9);
			label.Name = StringTable.r(-1423116109);
			label.Size = new Size(264, 32);
			label.TabIndex = 11;
			label.Text = "Note: Upgrade more functionality to Premium!";
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new Point(134, 81);
			okButton.Name = StringTable.r(-1423116097);
			okButton.Size = new Size(70, 23);
			okButton.TabIndex = 12;
			okButton.Text = StringTable.r(-1423116084);
			okButton.UseVisualStyleBackColor = true;
			okButton.Click += okButton_Click;
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(210, 81);
			cancelButton.Name = StringTable.r(-1423116947);
			cancelButton.Size = new Size(70, 23);
			cancelButton.TabIndex = 13;
			cancelButton.Text = StringTable.r(-1423116930);
			cancelButton.UseVisualStyleBackColor = true;
			cancelButton.Click += cancelButton_Click;
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = cancelButton;
			ClientSize = new Size(292, 116);
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			Controls.Add(label);
			Controls.Add(keyInputText);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = StringTable.r(-1423116073);
			StartPosition = FormStartPosition.CenterParent;
			Text = StringTable.r(-1423116052);
			Shown += LicenseKeyDialog_Shown;
			Load += LicenseKeyDialog_Load;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
