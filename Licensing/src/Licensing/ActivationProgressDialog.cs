/*
 * Shows a wait dialog that runs the caller's Work delegate on a BackgroundWorker as soon as it
 * appears, and closes itself when that work finishes or Cancel is pressed. The caller sets Work
 * before showing it and reads Result and Cancelled after it closes. Showing also starts a 10 ms
 * timer that cycles the progress bar and reveals the hidden Cancel button. Closing by either path
 * stops that timer.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;

namespace Licensing
{
    /// <summary>
    /// A dialog to show when activating the license.
    /// </summary>
    public class ActivationProgressDialog : Form
    {
        private ProgressBar pbActivation;
        private Label lbActivation;
        private Button btCancel;
        private System.Windows.Forms.Timer progressTimer;
        private System.ComponentModel.IContainer components = null;
        public ActivationProgressDialog()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pbActivation = new System.Windows.Forms.ProgressBar();
            this.lbActivation = new System.Windows.Forms.Label();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pbActivation
            // 
            this.pbActivation.Location = new System.Drawing.Point(61, 54);
            this.pbActivation.Name = "pbActivation";
            this.pbActivation.Size = new System.Drawing.Size(173, 23);
            this.pbActivation.Step = 1;
            this.pbActivation.TabIndex = 1;
            this.pbActivation.UseWaitCursor = true;
            // 
            // lbActivation
            // 
            this.lbActivation.Location = new System.Drawing.Point(61, 20);
            this.lbActivation.Name = "lbActivation";
            this.lbActivation.Size = new System.Drawing.Size(173, 23);
            this.lbActivation.TabIndex = 0;
            this.lbActivation.Text = "License Server Activation in Progress";
            this.lbActivation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbActivation.UseWaitCursor = true;
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(106, 96);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 2;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.UseWaitCursor = true;
            this.btCancel.Visible = false;
            this.btCancel.Click += new System.EventHandler(this.OnCancelClicked);
            // 
            // ActivationProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 138);
            this.ControlBox = false;
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.lbActivation);
            this.Controls.Add(this.pbActivation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivationProgressDialog";
            this.ShowIcon = false;
            this.Text = "Activation";
            this.UseWaitCursor = true;
            this.ResumeLayout(false);

        }
        /// <summary>
        /// A delegate you use to set the activation work method.
        /// </summary>
        public delegate object WorkFunction(BackgroundWorker bgw, DoWorkEventArgs e);

        private BackgroundWorker worker;
        private WorkFunction work;
        /// <summary>
        /// Stays null unless the work returns without an exception.
        /// </summary>
        private object result;
        private bool cancelled;

        /// <summary>
        /// The Set this to the method that will run in its own thread for doing the resource intensive task of activating.
        /// </summary>
        public WorkFunction Work
        {
            get { return work; }
            set { work = value; }
        }

        /// <summary>
        /// The result from the method from Activation Manager.
        /// </summary>
        public object Result
        {
            get { return result; }
        }

        /// <summary>
        /// Returns true is the dialog was cancelled before completion;
        /// </summary>
        public bool Cancelled
        {
            get { return cancelled; }
        }

        void ShowCancelbutton(object sender, EventArgs e)
        {
            progressTimer = new System.Windows.Forms.Timer();
            progressTimer.Interval = 10;
            progressTimer.Tick += new EventHandler(OnTick);
            progressTimer.Start();
            btCancel.Visible = true;
        }

        void OnTick(object sender, System.EventArgs e)
        {
            // With the bar's default range of 0 to 100 and Step 1, the bar climbs one unit per
            // tick and jumps back to 0 at 100, so it loops instead of stopping full.
            if ( pbActivation.Value == pbActivation.Maximum)
            {
                pbActivation.Value = pbActivation.Minimum;
            }
           pbActivation.PerformStep();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Work must be set by now, because DoWork calls the delegate without a null check.
            worker = new BackgroundWorker();
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += new DoWorkEventHandler(DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(RunWorkerCompleted);
            worker.RunWorkerAsync();
            ShowCancelbutton(this, null);
        }

        void DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. The worker is passed in so the delegate can poll
            // CancellationPending, and the delegate's return value becomes e.Result.
            e.Result = Work(worker, e);
        }

        void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // OR-ing keeps a cancel already set by the button; e.Cancelled is true only when
                // the delegate set e.Cancel.
                cancelled |= e.Cancelled;
                if (e.Error == null)
                {
                    result = e.Result;
                }
                else
                {
                    // The delegate's exception leaves this handler on the UI thread, and the
                    // finally block closes the dialog first.
                    throw e.Error;
                }
            }
            finally
            {
                Close();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // progressTimer is created only in OnShown, so the dialog must have been shown before
            // it closes.
            progressTimer.Stop();
            base.OnClosing(e);
        }

        void OnCancelClicked(object sender, EventArgs e)
        {
            // The run's answer is not waited for: the dialog closes at once as cancelled.
            worker.CancelAsync();
            cancelled = true;
            Close();
        }
    }
}
