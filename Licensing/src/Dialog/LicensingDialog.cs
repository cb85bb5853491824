/*
 * Shows a two-page modal wizard that reports the state of the License handed in through
 * EditLicense and lets the user continue the trial, move to a purchase page, or enter a key.
 * form_Load forces the button layout through option_CheckedChanged, then prepareTrialDialog fills
 * in the trial bar or the paid-licence label, and the texts and images are switched when
 * ChartTamer is chosen. cmdOk_Click, wired to the OK button on both pages, verifies the entered
 * key with licenseKeySuffix appended. It sends upgrade keys through upgradeLicense along with a
 * confirmation delegate, then writes the key and type back to the shared License and may start
 * activation. Pages change only by setting tabLicense.SelectedIndex, and its Selected event swaps
 * the visible buttons. EditLicense must be assigned between construction and ShowDialog.
 */
using Dialog.Properties;
using Licensing;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dialog
{
    /// <summary>
    /// Results reach the caller through DialogResult and through the Type and stored key written to
    /// the License held in EditLicense.
    /// </summary>
    public class LicensingDialog : Form
    {
        /// <summary>
        /// Confirmation callback for an upgrade; returns true when the user agrees to it.
        /// </summary>
        private delegate Boolean processing();

        /// <summary>
        /// Appended to every entered key before it is verified or stored, so verification and
        /// storage see the same string.
        /// </summary>
        internal const String licenseKeySuffix = "-md&$%&$t34-bb35-0909-2332";

        /// <summary>
        /// Stored in place of a licence key when the user chooses to continue the trial.
        /// </summary>
        private const String trialRegistryKey = License.demoLicenseKey;

        /// <summary>
        /// Caption shared by the three upgrade confirmation boxes.
        /// </summary>
        private const String upgradeCaption = "License upgrade";

        private String key;

        /// <summary>
        /// The designer texts name MicroCharts; form_Load rewrites them when this is set to
        /// ChartTamer before the dialog loads.
        /// </summary>
        private LicenseProductType productType = LicenseProductType.MicroCharts;

        /// <summary>
        /// Backing field for EditLicense; the methods use both license and EditLicense, and these
        /// refer to the same object.
        /// </summary>
        private License license;

        /// <summary>
        /// Page 0 holds the options and key box, page 1 the purchase steps; the designer shrinks
        /// its tab strip to 1 by 1, so pages change only through the Next and Back buttons.
        /// </summary>
        private TabControl tabLicense;
        private TabPage tabPageLicense;
        private TabPage tabPagePurchase;
        /// <summary>
        /// Its DialogResult is Cancel and it is the form's CancelButton, so clicking it or pressing
        /// Escape closes the dialog without any handler code.
        /// </summary>
        private Button cmdCancel;
        /// <summary>
        /// Labelled "Next &gt;" and wired to cmdNext_Click; it is shown only while Purchase is
        /// selected on page 0.
        /// </summary>
        private Button cmdOkLicensed;
        private Button cmdBack;
        private RadioButton rbnLicensed;
        private RadioButton rbnTryMicroCharts;
        /// <summary>
        /// Labelled OK and wired to cmdOk_Click; it sits at the same point as cmdOkLicensed, and
        /// the handlers keep exactly one of the two visible.
        /// </summary>
        private Button cmdCancelLicense;
        private Panel grpTrial;
        private Label lblRemainingDaysValue;
        private Label lblTrialDays;
        private Label lblTrialStart;
        private ProgressBar prgTrial;
        private RadioButton rbnTrial;
        private GroupBox grpSeparator;
        /// <summary>
        /// The mask uppercases input and expects a letter or digit in each of its 25 positions.
        /// </summary>
        private MaskedTextBox txtLicenseKey;
        private Panel grpLicense;
        private Label lblLicense;
        private LinkLabel linkLblCountOfProcesors;
        private Label lblWelcome;
        private Label label11;
        private Panel pnlHeader;
        private PictureBox pictureBox1;
        private Panel pnlSplash;
        private PictureBox pictureBox2;
        private Label lblStep1;
        private Label label5;
        private Label lblStep3;
        private Label lblStep2;
        private Label lblEnterKey;
        private Button btnPurchaseOnline;
        /// <summary>
        /// Same mask as txtLicenseKey; cmdOk_Click reads this box instead when page 1 is selected.
        /// </summary>
        private MaskedTextBox txtPurchasedLicenseKey;

        private System.ComponentModel.IContainer components = null;

        public LicensingDialog()
        {
            // Only controls are built here and the licence is not read, so EditLicense can still
            // be assigned after construction and before ShowDialog.
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the license to use within the dialog
        /// </summary>
        internal License EditLicense { get => license; set => license = value; }

        /// <summary>
        /// Gets or sets the license key
        /// </summary>
        public String LicenseKey { get => key; set => key = value; }

        /// <summary>
        /// Gets or sets the license product to be configured. 
        /// </summary>
        public LicenseProductType LicenseProductType { get => productType; set => productType = value; }

        /// <summary>
        /// Prepares the dialog in respect to the trial component - sets the appropriate labels
        /// and the progress bar.  
        /// </summary>
        private void prepareTrialDialog()
        {
            // EditLicense must be set before Load, since this runs from form_Load and reads it
            // unchecked.
            lblTrialDays.Text = EditLicense.Product.TrialPeriodinDays.ToString();
            prgTrial.Minimum = 0;
            // TrialDaysRemaining must not exceed TrialPeriodinDays, or setting prgTrial.Value
            // throws. For example, a 30-day period with 12 days left shows the bar at 12 of 30 and
            // the text "12" followed by the remaining-days resource.
            prgTrial.Maximum = license.Product.TrialPeriodinDays;

            // The four paid types hide the trial bar and show a label instead; any other type,
            // including TrialLicenseExceeded, takes the trial branch.
            if (license.Type == LicenceType.BasicLicense ||
              license.Type == LicenceType.ProfessionalLicense ||
              license.Type == LicenceType.PremiumLicense ||
              license.Type == LicenceType.ChartTamer)
            {
                grpTrial.Visible = false;
                grpLicense.Visible = true;

                if (license.Type == LicenceType.BasicLicense)
                {
                    lblLicense.Text = Resources.statusMessageLicenseBasic;
                }
                else if (license.Type == LicenceType.ProfessionalLicense)
                {
                    lblLicense.Text = Resources.statusMessageLicenseProfessional;
                }
                else if (license.Type == LicenceType.PremiumLicense)
                {
                    lblLicense.Text = Resources.statusMessageLicensePremium;
                }
                else if (license.Type == LicenceType.ChartTamer)
                {
                    lblLicense.Text = Resources.statusMessageLicenseChartTamer;
                }
                // A paid licence cannot fall back to the trial. Selecting Purchase raises
                // CheckedChanged, which swaps in the Next button.
                rbnTrial.Enabled = false;
                rbnLicensed.Checked = true;
            }
            else //trial license
            {
                grpTrial.Visible = true;
                grpLicense.Visible = false;
                // Zero days left still counts as a running trial: the bar is empty, but the trial
                // option stays enabled.
                if (license.TrialDaysRemaining >= 0)
                {
                    prgTrial.Value = license.TrialDaysRemaining;
                    lblRemainingDaysValue.Text = license.TrialDaysRemaining.ToString() +
                                                 Resources.statusMessageTrialRemainingDays;
                }
                else //Trial Period is over
                {
                    prgTrial.Value = 0;
                    // The key option is checked before rbnTrial is disabled, so the disabled
                    // button is no longer the selected one and the key box becomes usable.
                    rbnTryMicroCharts.Checked = true;
                    // An expired trial leaves only the key option open, so the trial branch in
                    // cmdOk_Click cannot be reached.
                    rbnTrial.Enabled = false;
                    lblRemainingDaysValue.Text =
                        Resources.statusMessageTrialRemainingDaysNotValid;

                    lblRemainingDaysValue.ForeColor = Color.Red;
                    prgTrial.ForeColor = Color.Red;

                    // This changes the caller's License object itself, so the caller sees it even
                    // when the dialog is cancelled.
                    license.Type = LicenceType.TrialLicenseExceeded;
                }
            }
        }

        /// <summary>
        /// Initializes the layout components, invoked upon loading the dialog.
        /// </summary>
        private void setLayout()
        {
            // Only licence state is laid out here; product branding follows in form_Load.
            prepareTrialDialog();
        }

        /// <summary>
        /// Handles the dialog upon firing the load event. Initializes the dialog layout.
        /// </summary>
        private void form_Load(object sender, EventArgs e)
        {
            // The designer already checks rbnTrial, and assigning the same value raises no
            // CheckedChanged. Toggling it forces option_CheckedChanged to set the buttons and
            // AcceptButton. This must run before setLayout, which may check a different option.
            rbnTrial.Checked = false;
            rbnTrial.Checked = true;
            setLayout();
            // For ChartTamer, label5 is replaced outright, while the other texts have the product
            // name substituted so the rest of their wording is kept.
            if (productType == LicenseProductType.ChartTamer)
            {
                pictureBox1.Image = Properties.Resources.SplashSmall;
                pictureBox2.Image = Properties.Resources.SplashBig;
                lblWelcome.Text = lblWelcome.Text.Replace("MicroCharts", "ChartTamer");
                label11.Text = label11.Text.Replace("MicroCharts", "ChartTamer");
                label5.Text = "Please purchase a ChartTamer license to fully enable ChartTamer";
                this.Text = this.Text.Replace("MicroCharts", "ChartTamer");
                btnPurchaseOnline.Text = Properties.Resources.purchaseOnlineButtonChartTamer;
            }
        }

        /// <summary>
        /// Swaps the buttons and the key input according to the selected option.
        /// </summary>
        private void option_CheckedChanged(object sender, EventArgs e)
        {
            // The key box is usable only with "Enter license key". Purchase shows the Next button,
            // and the other options show OK, which runs cmdOk_Click.
            txtLicenseKey.Enabled = rbnTryMicroCharts.Checked;
            cmdOkLicensed.Visible = rbnLicensed.Checked;
            cmdCancelLicense.Visible = !rbnLicensed.Checked;
            // Options live only on the first page, where Back has nowhere to go.
            cmdBack.Enabled = false;
            // AcceptButton follows the visible button, so Enter either moves to page 1 or submits
            // through cmdOk_Click.
            if (rbnLicensed.Checked)
            {
                AcceptButton = cmdOkLicensed;
            }
            else
            {
                AcceptButton = cmdCancelLicense;
            }
        }

        /// <summary>
        /// Matches the processing delegate and is passed to upgradeLicense for
        /// Basic-to-Professional keys; Yes starts activation of an existing, not yet activated
        /// Basic licence.
        /// </summary>
        private Boolean confirmUpgradeBasicToProfessional()
        {
            DialogResult result = MessageBox.Show("Do you want to upgrade your Basic license to a Professional license?",
                upgradeCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// Same role as the Basic-to-Professional confirmation, used for Basic-to-Premium keys.
        /// </summary>
        private Boolean confirmUpgradeBasicToPremium()
        {
            DialogResult result = MessageBox.Show("Do you want to upgrade your Basic license to a Premium license?",
                upgradeCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// Same role again, used for Professional-to-Premium keys, whose required licence is
        /// Professional.
        /// </summary>
        private Boolean confirmUpgradeProfessionalToPremium()
        {
            DialogResult result = MessageBox.Show("Do you want to upgrade your Professional license to a Premium license?",
                upgradeCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// Upgrades an existing license. Asks for the key of the license to upgrade if the
        /// current license is not of the required type.
        /// </summary>
        private Boolean upgradeLicense(LicenceType requiredType, LicenceType upgradeType, ref Boolean askActivation, processing confirm)
        {
            Boolean upgraded;
            // With a licence of the required type already present, the user is asked only while
            // activation is incomplete. askActivation is cleared so the caller does not ask a
            // second time.
            if (EditLicense.Type == requiredType)
            {
                if (!EditLicense.ActivationManager.IsActivationComplete())
                {
                    if (confirm())
                    {
                        EditLicense.ActivateRegularly(false);
                    }
                    // Read again after the attempt, so a No answer and a failed activation both
                    // give false.
                    upgraded = EditLicense.ActivationManager.IsActivationComplete();
                    askActivation = false;
                }
                else
                {
                    // An already activated licence of the required type needs no prompt, and
                    // askActivation stays true for the caller.
                    upgraded = true;
                }
            }
            else
            {
                // Otherwise the key of the licence being upgraded is requested. It is stored and
                // its type is set first, and the caller then overwrites both with the upgrade key.
                LicenseKeyDialog keyDialog = new LicenseKeyDialog();
                keyDialog.licenseTypeToUpgrade = upgradeType;
                // Passing this form makes it the owner, so the key dialog stays in front of the
                // wizard until closed.
                keyDialog.ShowDialog(this);
                if (keyDialog.DialogResult == DialogResult.OK)
                {
                    // The old key gets the same suffix as a newly entered key, so storage sees the
                    // same form of key that verification does.
                    EditLicense.storeRegistryKey(keyDialog.OldKey + licenseKeySuffix);
                    EditLicense.Type = requiredType;
                    // upgraded is true only when activation has completed; a cancelled key dialog
                    // gives false.
                    if (!EditLicense.ActivationManager.IsActivationComplete() && EditLicense.AskActivation())
                    {
                        // Unlike the branch above, this asks through License.AskActivation rather
                        // than through the upgrade confirmation.
                        EditLicense.ActivateRegularly(false);
                    }
                    upgraded = EditLicense.ActivationManager.IsActivationComplete();
                    askActivation = false;
                }
                else
                {
                    upgraded = false;
                }
            }
            return upgraded;
        }

        /// <summary>
        /// Validates and stores the entered license key or continues the trial.
        /// </summary>
        private void cmdOk_Click(object sender, EventArgs e)
        {
            try
            {
                // ExcludePromptAndLiterals drops the dashes, so a full key is 25 characters;
                // partial or empty input is passed on as a shorter string.
                String enteredKey = tabLicense.SelectedIndex == 0 ? txtLicenseKey.Text : txtPurchasedLicenseKey.Text;
                // A key is checked only on the first page with the key option chosen, or on the
                // purchase page.
                if ((tabLicense.SelectedIndex == 0 && rbnTryMicroCharts.Checked) || tabLicense.SelectedIndex == 1)
                {
                    // The type is decided from the key alone; NoLicense shows a message and leaves
                    // the dialog open for another try, including for partial input.
                    LicenceType keyType = EditLicense.verifyKey(enteredKey + licenseKeySuffix);
                    if (keyType == LicenceType.NoLicense)
                    {
                        MessageBox.Show("The license key entered is not valid.", this.Text);
                    }
                    else
                    {
                        Boolean valid = false;
                        // Starts true, so a full-licence key still asks before activating;
                        // upgradeLicense clears it once it has handled activation itself.
                        Boolean askActivation = true;
                        // Upgrade keys need an existing licence. Full licence types are accepted
                        // directly, and any other type leaves valid false.
                        switch (keyType)
                        {
                            // Each upgrade key names the licence it needs: Basic for the first two
                            // cases, Professional for the third.
                            case LicenceType.UpgradeBasicToProfessional:
                                valid = upgradeLicense(LicenceType.BasicLicense, keyType, ref askActivation, new processing(confirmUpgradeBasicToProfessional));
                                break;
                            case LicenceType.UpgradeBasicToPremium:
                                valid = upgradeLicense(LicenceType.BasicLicense, keyType, ref askActivation, new processing(confirmUpgradeBasicToPremium));
                                break;
                            case LicenceType.UpgradeProfessionalToPremium:
                                valid = upgradeLicense(LicenceType.ProfessionalLicense, keyType, ref askActivation, new processing(confirmUpgradeProfessionalToPremium));
                                break;
                            case LicenceType.BasicLicense:
                            case LicenceType.ProfessionalLicense:
                            case LicenceType.PremiumLicense:
                            case LicenceType.ChartTamer:
                                valid = true;
                                break;
                        }
                        if (valid)
                        {
                            // license.Type takes keyType as returned, so an upgrade key is
                            // recorded as its upgrade type rather than as the target licence type.
                            license.storeRegistryKey(enteredKey + licenseKeySuffix);
                            license.Type = keyType;
                            // Setting DialogResult closes the modal dialog once this handler
                            // returns, so activation below still runs first.
                            DialogResult = DialogResult.OK;
                            // When upgradeLicense cleared askActivation, the user has already
                            // confirmed, so activation starts without asking again.
                            if (!license.ActivationManager.IsActivationComplete() && (!askActivation || license.AskActivation()))
                            {
                                license.ActivateRegularly(true);
                            }
                        }
                        else
                        {
                            // A recognised key that cannot be used, such as a declined upgrade or
                            // a cancelled key dialog, closes the modal dialog, so ShowDialog
                            // returns Cancel instead of OK.
                            Close();
                        }
                    }
                }
                // The radio buttons share one page, so this branch and the key branch never both
                // run.
                if (tabLicense.SelectedIndex == 0 && rbnTrial.Checked)
                {
                    // Confirming an already valid trial rewrites nothing.
                    if (license.Type != LicenceType.TrialLicenseValid)
                    {
                        EditLicense.storeRegistryKey(trialRegistryKey);
                        license.Type = LicenceType.TrialLicenseValid;
                    }
                    // OK is returned even when an already valid trial needed no rewrite.
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception)
            {
                // Any failure in verifying, storing or activating ends here; the message names the
                // product chosen through LicenseProductType.
                if (productType == LicenseProductType.MicroCharts)
                {
                    MessageBox.Show("The MicroCharts license could not be registered.", this.Text);
                }
                else
                {
                    MessageBox.Show("The ChartTamer license could not be registered.", this.Text);
                }
            }
        }

        /// <summary>
        /// Closing is handled by the button's DialogResult of Cancel, so this handler has nothing
        /// to do.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Moves to the next sheet.
        /// </summary>
        private void cmdNext_Click(object sender, EventArgs e)
        {
            // Next is visible only on the first page, so this moves from page 0 to page 1.
            tabLicense.SelectedIndex = tabLicense.SelectedIndex + 1;
        }

        /// <summary>
        /// Switches between the sheets and swaps the controls accordingly
        /// </summary>
        private void licensingSheet_Selected(object sender, TabControlEventArgs e)
        {
         // Selected fires after the page has changed, so SelectedIndex here is the newly shown
         // page.
         switch(tabLicense.SelectedIndex)
          {
            // Back to the first page: the buttons follow the selected option as in
            // option_CheckedChanged.
            case 0:
              cmdBack.Enabled = false;
                    
                    if(rbnLicensed.Checked)
                    {
                        cmdOkLicensed.Visible = true;
                        cmdCancelLicense.Visible = false;
                    }
                    else
                    {
                        cmdOkLicensed.Visible = false;
                        cmdCancelLicense.Visible = true;
                    }
              break;
            // The purchase page always shows OK, so a key typed into txtPurchasedLicenseKey is
            // submitted through cmdOk_Click.
            case 1:
                cmdBack.Enabled = true;
                cmdOkLicensed.Visible = false;
                cmdCancelLicense.Visible = true;
              break;
          }
        }

        private void cmdBack_Click(object sender, EventArgs e)
        {
            // Back is enabled only on page 1, so this always returns to page 0.
            tabLicense.SelectedIndex = tabLicense.SelectedIndex - 1;
        }

        /// <summary>
        /// Handles the click event for the http link for the different KB requests
        /// </summary>
        private void httpReferences_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The address is read from the resources and handed to IExplore.exe as its argument,
            // rather than opened through the default browser.
            String httpAddress = Resources.uriCountOfProcesors;
            // A failure to start the browser is ignored, and the dialog stays open.
            try
            {
              System.Diagnostics.Process.Start("IExplore.exe", httpAddress);
            }
            catch
            {
             //Intentionally left empty
            }
        }

        /// <summary>
        /// Opens the purchase address from the resources in the same way as the processor-count
        /// link, ignoring any failure to start the browser.
        /// </summary>
        private void btnPurchaseOnline_Click(object sender, EventArgs e)
        {
            String httpAddress = Resources.uriPurchaseOnline;
            try
            {
                System.Diagnostics.Process.Start("IExplore.exe", httpAddress);
            }
            catch
            {
                //Intentionally left empty
            }
        }

        /// <summary>
        /// Releases the designer container when disposing explicitly, then lets Form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: both pages sit inside tabLicense, the Next and OK buttons share one
        /// position, and the form starts with the MicroCharts texts and images that form_Load may
        /// replace; Load and the tab Selected event are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicensingDialog));
            this.tabLicense = new TabControl();
            this.tabPageLicense = new TabPage();
            this.pnlHeader = new Panel();
            this.pictureBox1 = new PictureBox();
            this.label11 = new Label();
            this.lblWelcome = new Label();
            this.linkLblCountOfProcesors = new LinkLabel();
            this.txtLicenseKey = new MaskedTextBox();
            this.rbnTrial = new RadioButton();
            this.grpTrial = new Panel();
            this.lblRemainingDaysValue = new Label();
            this.lblTrialDays = new Label();
            this.lblTrialStart = new Label();
            this.prgTrial = new ProgressBar();
            this.grpLicense = new Panel();
            this.lblLicense = new Label();
            this.rbnLicensed = new RadioButton();
            this.rbnTryMicroCharts = new RadioButton();
            this.tabPagePurchase = new TabPage();
            this.lblStep1 = new Label();
            this.label5 = new Label();
            this.lblStep3 = new Label();
            this.lblStep2 = new Label();
            this.lblEnterKey = new Label();
            this.btnPurchaseOnline = new Button();
            this.txtPurchasedLicenseKey = new MaskedTextBox();
            this.pnlSplash = new Panel();
            this.pictureBox2 = new PictureBox();
            this.cmdCancel = new Button();
            this.cmdOkLicensed = new Button();
            this.cmdBack = new Button();
            this.cmdCancelLicense = new Button();
            this.grpSeparator = new GroupBox();
            this.tabLicense.SuspendLayout();
            this.tabPageLicense.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.grpTrial.SuspendLayout();
            this.grpLicense.SuspendLayout();
            this.tabPagePurchase.SuspendLayout();
            this.pnlSplash.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // tabLicense
            // 
            this.tabLicense.Appearance = TabAppearance.FlatButtons;
            this.tabLicense.Controls.Add(this.tabPageLicense);
            this.tabLicense.Controls.Add(this.tabPagePurchase);
            this.tabLicense.ItemSize = new Size(1, 1);
            this.tabLicense.Location = new Point(-3, -6);
            this.tabLicense.Name = "tabLicense";
            this.tabLicense.SelectedIndex = 0;
            this.tabLicense.Size = new Size(472, 358);
            this.tabLicense.TabIndex = 0;
            this.tabLicense.Selected += new TabControlEventHandler(this.licensingSheet_Selected);
            // 
            // tabPageLicense
            // 
            this.tabPageLicense.Controls.Add(this.pnlHeader);
            this.tabPageLicense.Controls.Add(this.label11);
            this.tabPageLicense.Controls.Add(this.lblWelcome);
            this.tabPageLicense.Controls.Add(this.linkLblCountOfProcesors);
            this.tabPageLicense.Controls.Add(this.txtLicenseKey);
            this.tabPageLicense.Controls.Add(this.rbnTrial);
            this.tabPageLicense.Controls.Add(this.grpTrial);
            this.tabPageLicense.Controls.Add(this.grpLicense);
            this.tabPageLicense.Controls.Add(this.rbnLicensed);
            this.tabPageLicense.Controls.Add(this.rbnTryMicroCharts);
            this.tabPageLicense.Location = new Point(4, 5);
            this.tabPageLicense.Name = "tabPageLicense";
            this.tabPageLicense.Padding = new Padding(3);
            this.tabPageLicense.Size = new Size(464, 349);
            this.tabPageLicense.TabIndex = 0;
            this.tabPageLicense.UseVisualStyleBackColor = true;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = Color.White;
            this.pnlHeader.Controls.Add(this.pictureBox1);
            this.pnlHeader.Location = new Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(485, 68);
            this.pnlHeader.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources.MicroChartsSplashSmall;
            this.pictureBox1.Location = new Point(3, 6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(458, 54);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            // 
            // label11
            // 
            this.label11.Location = new Point(24, 112);
            this.label11.Name = "label11";
            this.label11.Size = new Size(429, 49);
            this.label11.TabIndex = 3;
            this.label11.Text = resources.GetString("label11.Text");
            // 
            // lblWelcome
            // 
            this.lblWelcome.AutoSize = true;
            this.lblWelcome.Location = new Point(24, 89);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new Size(187, 13);
            this.lblWelcome.TabIndex = 2;
            this.lblWelcome.Text = "Thank you for choosing MicroCharts.";
            // 
            // linkLblCountOfProcesors
            // 
            this.linkLblCountOfProcesors.BackColor = SystemColors.Control;
            this.linkLblCountOfProcesors.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.linkLblCountOfProcesors.LinkColor = SystemColors.Highlight;
            this.linkLblCountOfProcesors.Location = new Point(307, 71);
            this.linkLblCountOfProcesors.Name = "linkLblCountOfProcesors";
            this.linkLblCountOfProcesors.Size = new Size(154, 18);
            this.linkLblCountOfProcesors.TabIndex = 1;
            this.linkLblCountOfProcesors.TabStop = true;
            this.linkLblCountOfProcesors.Text = "Count of processors";
            this.linkLblCountOfProcesors.LinkClicked += new LinkLabelLinkClickedEventHandler(this.httpReferences_Click);
            // 
            // txtLicenseKey
            // 
            this.txtLicenseKey.Font = new Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtLicenseKey.Location = new Point(110, 295);
            this.txtLicenseKey.Mask = ">AAAAA-AAAAA-AAAAA-AAAAA-AAAAA";
            this.txtLicenseKey.Name = "txtLicenseKey";
            this.txtLicenseKey.Size = new Size(261, 21);
            this.txtLicenseKey.TabIndex = 9;
            this.txtLicenseKey.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            // 
            // rbnTrial
            // 
            this.rbnTrial.AutoSize = true;
            this.rbnTrial.Checked = true;
            this.rbnTrial.Location = new Point(91, 235);
            this.rbnTrial.Name = "rbnTrial";
            this.rbnTrial.Size = new Size(45, 17);
            this.rbnTrial.TabIndex = 5;
            this.rbnTrial.TabStop = true;
            this.rbnTrial.Text = "Trial";
            this.rbnTrial.UseVisualStyleBackColor = true;
            this.rbnTrial.CheckedChanged += new EventHandler(this.option_CheckedChanged);
            // 
            // grpTrial
            // 
            this.grpTrial.Controls.Add(this.lblRemainingDaysValue);
            this.grpTrial.Controls.Add(this.lblTrialDays);
            this.grpTrial.Controls.Add(this.lblTrialStart);
            this.grpTrial.Controls.Add(this.prgTrial);
            this.grpTrial.Location = new Point(87, 179);
            this.grpTrial.Name = "grpTrial";
            this.grpTrial.Size = new Size(288, 48);
            this.grpTrial.TabIndex = 4;
            // 
            // lblRemainingDaysValue
            // 
            this.lblRemainingDaysValue.AutoSize = true;
            this.lblRemainingDaysValue.Location = new Point(84, 4);
            this.lblRemainingDaysValue.Name = "lblRemainingDaysValue";
            this.lblRemainingDaysValue.Size = new Size(124, 13);
            this.lblRemainingDaysValue.TabIndex = 0;
            this.lblRemainingDaysValue.Text = "Remaining trial days";
            this.lblRemainingDaysValue.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblTrialDays
            // 
            this.lblTrialDays.AutoSize = true;
            this.lblTrialDays.Location = new Point(260, 4);
            this.lblTrialDays.Name = "lblTrialDays";
            this.lblTrialDays.Size = new Size(25, 13);
            this.lblTrialDays.TabIndex = 1;
            this.lblTrialDays.Text = "30";
            this.lblTrialDays.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblTrialStart
            // 
            this.lblTrialStart.AutoSize = true;
            this.lblTrialStart.Location = new Point(4, 4);
            this.lblTrialStart.Name = "lblTrialStart";
            this.lblTrialStart.Size = new Size(13, 13);
            this.lblTrialStart.TabIndex = 9;
            this.lblTrialStart.Text = "0";
            // 
            // prgTrial
            // 
            this.prgTrial.Location = new Point(4, 24);
            this.prgTrial.Name = "prgTrial";
            this.prgTrial.Size = new Size(280, 18);
            this.prgTrial.TabIndex = 2;
            // 
            // grpLicense
            // 
            this.grpLicense.Controls.Add(this.lblLicense);
            this.grpLicense.Location = new Point(87, 183);
            this.grpLicense.Name = "grpLicense";
            this.grpLicense.Size = new Size(288, 40);
            this.grpLicense.TabIndex = 10;
            // 
            // lblLicense
            // 
            this.lblLicense.Location = new Point(4, 4);
            this.lblLicense.Name = "lblLicense";
            this.lblLicense.Size = new Size(280, 32);
            this.lblLicense.TabIndex = 0;
            // 
            // rbnLicensed
            // 
            this.rbnLicensed.AutoSize = true;
            this.rbnLicensed.Location = new Point(91, 254);
            this.rbnLicensed.Name = "rbnLicensed";
            this.rbnLicensed.Size = new Size(73, 17);
            this.rbnLicensed.TabIndex = 6;
            this.rbnLicensed.TabStop = true;
            this.rbnLicensed.Text = "Purchase";
            this.rbnLicensed.UseVisualStyleBackColor = true;
            this.rbnLicensed.CheckedChanged += new EventHandler(this.option_CheckedChanged);
            // 
            // rbnTryMicroCharts
            // 
            this.rbnTryMicroCharts.AutoSize = true;
            this.rbnTryMicroCharts.Location = new Point(91, 273);
            this.rbnTryMicroCharts.Name = "rbnTryMicroCharts";
            this.rbnTryMicroCharts.Size = new Size(109, 17);
            this.rbnTryMicroCharts.TabIndex = 7;
            this.rbnTryMicroCharts.TabStop = true;
            this.rbnTryMicroCharts.Text = "Enter license key:";
            this.rbnTryMicroCharts.UseVisualStyleBackColor = true;
            this.rbnTryMicroCharts.CheckedChanged += new EventHandler(this.option_CheckedChanged);
            // 
            // tabPagePurchase
            // 
            this.tabPagePurchase.Controls.Add(this.lblStep1);
            this.tabPagePurchase.Controls.Add(this.label5);
            this.tabPagePurchase.Controls.Add(this.lblStep3);
            this.tabPagePurchase.Controls.Add(this.lblStep2);
            this.tabPagePurchase.Controls.Add(this.lblEnterKey);
            this.tabPagePurchase.Controls.Add(this.btnPurchaseOnline);
            this.tabPagePurchase.Controls.Add(this.txtPurchasedLicenseKey);
            this.tabPagePurchase.Controls.Add(this.pnlSplash);
            this.tabPagePurchase.Location = new Point(4, 5);
            this.tabPagePurchase.Name = "tabPagePurchase";
            this.tabPagePurchase.Padding = new Padding(3);
            this.tabPagePurchase.Size = new Size(464, 349);
            this.tabPagePurchase.TabIndex = 1;
            this.tabPagePurchase.UseVisualStyleBackColor = true;
            // 
            // lblStep1
            // 
            this.lblStep1.AutoSize = true;
            this.lblStep1.BackColor = SystemColors.Control;
            this.lblStep1.Font = new Font("Arial", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblStep1.ForeColor = Color.Maroon;
            this.lblStep1.Location = new Point(86, 3);
            this.lblStep1.Name = "lblStep1";
            this.lblStep1.Size = new Size(31, 27);
            this.lblStep1.TabIndex = 0;
            this.lblStep1.Text = "1";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = SystemColors.Control;
            this.label5.Location = new Point(116, 10);
            this.label5.Name = "label5";
            this.label5.Size = new Size(237, 13);
            this.label5.TabIndex = 1;
            this.label5.Text = "Please purchase a MicroCharts license to fully enable MicroCharts";
            // 
            // lblStep3
            // 
            this.lblStep3.AutoSize = true;
            this.lblStep3.BackColor = SystemColors.Control;
            this.lblStep3.Font = new Font("Arial", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblStep3.ForeColor = Color.Maroon;
            this.lblStep3.Location = new Point(86, 305);
            this.lblStep3.Name = "lblStep3";
            this.lblStep3.Size = new Size(31, 27);
            this.lblStep3.TabIndex = 5;
            this.lblStep3.Text = "3";
            // 
            // lblStep2
            // 
            this.lblStep2.AutoSize = true;
            this.lblStep2.BackColor = SystemColors.Control;
            this.lblStep2.Font = new Font("Arial", 16F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblStep2.ForeColor = Color.Maroon;
            this.lblStep2.Location = new Point(86, 273);
            this.lblStep2.Name = "lblStep2";
            this.lblStep2.Size = new Size(31, 27);
            this.lblStep2.TabIndex = 3;
            this.lblStep2.Text = "2";
            // 
            // lblEnterKey
            // 
            this.lblEnterKey.AutoSize = true;
            this.lblEnterKey.BackColor = SystemColors.Control;
            this.lblEnterKey.Location = new Point(116, 305);
            this.lblEnterKey.Name = "lblEnterKey";
            this.lblEnterKey.Size = new Size(91, 13);
            this.lblEnterKey.TabIndex = 6;
            this.lblEnterKey.Text = "Enter license key:";
            // 
            // btnPurchaseOnline
            // 
            this.btnPurchaseOnline.BackColor = SystemColors.Control;
            this.btnPurchaseOnline.FlatAppearance.BorderColor = Color.Gray;
            this.btnPurchaseOnline.Location = new Point(117, 274);
            this.btnPurchaseOnline.Name = "btnPurchaseOnline";
            this.btnPurchaseOnline.Size = new Size(252, 26);
            this.btnPurchaseOnline.TabIndex = 4;
            this.btnPurchaseOnline.Text = "Purchase MicroCharts online";
            this.btnPurchaseOnline.UseVisualStyleBackColor = false;
            this.btnPurchaseOnline.Click += new EventHandler(this.btnPurchaseOnline_Click);
            // 
            // txtPurchasedLicenseKey
            // 
            this.txtPurchasedLicenseKey.Font = new Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtPurchasedLicenseKey.Location = new Point(117, 322);
            this.txtPurchasedLicenseKey.Mask = ">AAAAA-AAAAA-AAAAA-AAAAA-AAAAA";
            this.txtPurchasedLicenseKey.Name = "txtPurchasedLicenseKey";
            this.txtPurchasedLicenseKey.Size = new Size(252, 21);
            this.txtPurchasedLicenseKey.TabIndex = 7;
            this.txtPurchasedLicenseKey.TextMaskFormat = MaskFormat.ExcludePromptAndLiterals;
            // 
            // pnlSplash
            // 
            this.pnlSplash.BackColor = Color.White;
            this.pnlSplash.Controls.Add(this.pictureBox2);
            this.pnlSplash.Location = new Point(0, 36);
            this.pnlSplash.Name = "pnlSplash";
            this.pnlSplash.Size = new Size(496, 231);
            this.pnlSplash.TabIndex = 2;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Properties.Resources.MicroChartsSplashBig;
            this.pictureBox2.Location = new Point(23, 2);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(419, 231);
            this.pictureBox2.TabIndex = 14;
            this.pictureBox2.TabStop = false;
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new Point(376, 368);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new Size(70, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            // 
            // cmdOkLicensed
            // 
            this.cmdOkLicensed.Location = new Point(300, 368);
            this.cmdOkLicensed.Name = "cmdOkLicensed";
            this.cmdOkLicensed.Size = new Size(70, 23);
            this.cmdOkLicensed.TabIndex = 1;
            this.cmdOkLicensed.Text = "Next >";
            this.cmdOkLicensed.UseVisualStyleBackColor = true;
            this.cmdOkLicensed.Click += new EventHandler(this.cmdNext_Click);
            // 
            // cmdBack
            // 
            this.cmdBack.Location = new Point(224, 368);
            this.cmdBack.Name = "cmdBack";
            this.cmdBack.Size = new Size(70, 23);
            this.cmdBack.TabIndex = 0;
            this.cmdBack.Text = "< Back";
            this.cmdBack.UseVisualStyleBackColor = true;
            this.cmdBack.Click += new EventHandler(this.cmdBack_Click);
            // 
            // cmdCancelLicense
            // 
            this.cmdCancelLicense.Location = new Point(300, 368);
            this.cmdCancelLicense.Name = "cmdCancelLicense";
            this.cmdCancelLicense.Size = new Size(70, 23);
            this.cmdCancelLicense.TabIndex = 1;
            this.cmdCancelLicense.Text = "OK";
            this.cmdCancelLicense.UseVisualStyleBackColor = true;
            this.cmdCancelLicense.Click += new EventHandler(this.cmdOk_Click);
            // 
            // grpSeparator
            // 
            this.grpSeparator.Location = new Point(-3, 351);
            this.grpSeparator.Name = "grpSeparator";
            this.grpSeparator.Size = new Size(500, 2);
            this.grpSeparator.TabIndex = 0;
            this.grpSeparator.TabStop = false;
            // 
            // LicensingDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new Size(466, 404);
            this.Controls.Add(this.grpSeparator);
            this.Controls.Add(this.cmdCancelLicense);
            this.Controls.Add(this.cmdBack);
            this.Controls.Add(this.cmdOkLicensed);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.tabLicense);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicensingDialog";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "MicroCharts Licensing";
            this.Load += new EventHandler(this.form_Load);
            this.tabLicense.ResumeLayout(false);
            this.tabPageLicense.ResumeLayout(false);
            this.tabPageLicense.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.grpTrial.ResumeLayout(false);
            this.grpTrial.PerformLayout();
            this.grpLicense.ResumeLayout(false);
            this.tabPagePurchase.ResumeLayout(false);
            this.tabPagePurchase.PerformLayout();
            this.pnlSplash.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
