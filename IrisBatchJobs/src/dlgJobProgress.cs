/*
 * Runs batch jobs behind a modal progress window. ExecuteBatchJobs first builds a JobWorker from
 * the parameters and then shows the window. The call order matters, because the Load event only
 * starts work when StartBatchJobs has set _executeOnLoad. The BackgroundWorker processes the jobs,
 * emails the results and saves the log files off the UI thread, while string progress messages are
 * appended to the log box. On completion the full log is shown and a timer closes the window after
 * 10 or 60 seconds unless Keep open is checked. Closing either exits the whole application or only
 * ends the dialog, as TerminateOnClose says.
 */
using System;
using System.Windows.Forms;
using Aster.Common;

namespace Iris.BatchJobs
{
    public class dlgJobProgress : Form
    {
        private string[] m_params = null;
        /// <summary>
        /// Read by DoWork on a background thread and by RunWorkerCompleted on the UI thread.
        /// </summary>
        private JobWorker _worker = null;
        /// <summary>
        /// True by default, so closing the window ends the application unless a caller clears it
        /// first.
        /// </summary>
        private bool _terminateOnClose = true;
        /// <summary>
        /// Set by StartBatchJobs and cleared by the Load handler the first time it starts the work.
        /// </summary>
        private bool _executeOnLoad = false;

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        private ProgressBar pbMarqee;
        private TextBox edtLogg;
        private CheckBox cbKeepOpen;
        private Button btnClose;
        private Panel pnlFooter;
        private Panel pnlMarquee;
        private Panel pnlLogg;
        private Timer trShutdown;
        private System.ComponentModel.BackgroundWorker bwBatchJob;

        public dlgJobProgress()
        {
            InitializeComponent();
        }

        private void StartBatchJobs(string[] _params)
        {
            // Initialize a new worker with the given parameters...
            // ----------------------------------------------------
            m_params = _params;
            _worker = new JobWorker(_params);
            // A worker that already reports Failed here is never run: its log is shown, the
            // keep-open box is hidden and the Close button stays enabled.
            if (_worker.Result == JobResult.Failed)
            {
                edtLogg.Text = _worker.Logg;
                cbKeepOpen.Visible = false;
                btnClose.Text = "Close";
                _executeOnLoad = false;
            }
            else
            {
                _worker.BGWorker = bwBatchJob;
                _executeOnLoad = true;
            }
        }

        /// <summary>
        /// Only read when the window closes, so it can be changed up to that point.
        /// </summary>
        public bool TerminateOnClose
        {
            get { return _terminateOnClose; }
            set { _terminateOnClose = value; }
        }

        //----------------------------------------
        // !!  PUBLIC  !!  METHOD  !!

        public void ExecuteBatchJobs(string[] _params)
        {
            // Call private method that further initializes processing.
            StartBatchJobs(_params);
            // Run dialog box UI...
            ShowDialog();
        }

        //-------------------------------------
        // EVENT : on timer shutdow of program

        private void trShutdown_Tick(object sender, EventArgs e)
        {
            // Disabled first so the tick fires only once.
            trShutdown.Enabled = false;

            // Hide marqee progress bar.
            EnableMarquee(false);

            // Close window or keep it visible...
            if (cbKeepOpen.Checked == false)
            {
                // With Keep open checked the window stays up after the marquee is hidden and waits
                // for the Close button.
                CloseDialog();
            }

            // Enable close button again...
            btnClose.Enabled = true;
        }

        private void CloseDialog()
        {
            // Close dialog and exit program.
            if (_terminateOnClose)
            {
                // Ends every message loop in the application, not just this form.
                Application.Exit();
            }
            else
            {
                // Setting DialogResult on a modal form closes it, and ShowDialog in
                // ExecuteBatchJobs returns OK.
                DialogResult = DialogResult.OK;
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            CloseDialog();
        }

        private void dlgJobProgress_Load(object sender, EventArgs e)
        {
            if (_executeOnLoad)
            {
                // Execute once...
                _executeOnLoad = false;
                // Disable close button while we're processing.
                btnClose.Enabled = false;
                // Turn on marqee progressbar.
                EnableMarquee(true);
                // Indicate wait...
                edtLogg.Text = "Batch job(s) being processed. Please wait...";
                // Start BGWorker, real work starts here...
                bwBatchJob.RunWorkerAsync();
            }
        }

        private void EnableMarquee(bool enable)
        {
            if (enable)
            {
                pbMarqee.Visible = true;
                this.pbMarqee.MarqueeAnimationSpeed = 20;
                this.pbMarqee.Style = ProgressBarStyle.Marquee;
            }
            else
            {
                // A speed of 0 stops the animation before the bar is hidden.
                this.pbMarqee.MarqueeAnimationSpeed = 0;
                pbMarqee.Visible = false;
            }
        }

        private void StartDelayedShutdown()
        {
            StartDelayedShutdown(10);
        }

        private void StartDelayedShutdown(int _delaySec)
        {
            // The interval is in milliseconds: a delay of 60 gives 60000.
            trShutdown.Interval = (_delaySec * 1000);
            trShutdown.Enabled = true;
            edtLogg.AppendText(Environment.NewLine + Environment.NewLine
                + string.Format("The window will automatically close in {0} seconds...", _delaySec));
        }

        //------------------------------------------------------
        // !!   B G   W O R K E R   E V E N T S   L I S T   !!
        //------------------------------------------------------

        private void bwBatchJob_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // These steps run in order on a pool thread, so an exception in ProcessBatchJobs skips
            // the email and the log save and arrives as e.Error in RunWorkerCompleted.
            _worker.ProcessBatchJobs();
            _worker.NotifyResultsByEmail();
            _worker.SaveLoggFiles();
        }

        /// <summary>
        /// Runs on the UI thread. A Failed result or an error keeps the log visible for 60 seconds,
        /// any other result for 10 seconds.
        /// </summary>
        private void bwBatchJob_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Update dialog box...
            edtLogg.Text = _worker.Logg;
            // An error that ended the background work early is shown and logged, and the log
            // stays as long as for a Failed run.
            if (e.Error != null)
            {
                edtLogg.AppendText(Environment.NewLine + e.Error.Message);
                Logger.LogError(e.Error);
            }
            btnClose.Enabled = true;
            EnableMarquee(false);

            // Decide waittime before shutdown..
            if (e.Error != null || _worker.Result == JobResult.Failed)
            {
                // 60 seconds wait time before close...
                StartDelayedShutdown(60);
            }
            else
            {
                // Default 10 seconds wait time...
                StartDelayedShutdown();
            }
        }

        private void bwBatchJob_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Progress reports without a string UserState are ignored.
            if (e.UserState is string)
            {
                edtLogg.AppendText(Environment.NewLine + e.UserState);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// ControlBox is false, so the window has no title-bar close; it can only be closed through
        /// btnClose or the shutdown timer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgJobProgress));
            this.pbMarqee = new System.Windows.Forms.ProgressBar();
            this.edtLogg = new System.Windows.Forms.TextBox();
            this.cbKeepOpen = new System.Windows.Forms.CheckBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.pnlMarquee = new System.Windows.Forms.Panel();
            this.pnlLogg = new System.Windows.Forms.Panel();
            this.trShutdown = new System.Windows.Forms.Timer(this.components);
            this.bwBatchJob = new System.ComponentModel.BackgroundWorker();
            this.pnlFooter.SuspendLayout();
            this.pnlMarquee.SuspendLayout();
            this.pnlLogg.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbMarqee
            // 
            this.pbMarqee.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbMarqee.Location = new System.Drawing.Point(10, 10);
            this.pbMarqee.Name = "pbMarqee";
            this.pbMarqee.Size = new System.Drawing.Size(614, 20);
            this.pbMarqee.TabIndex = 14;
            this.pbMarqee.Visible = false;
            // 
            // edtLogg
            // 
            this.edtLogg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.edtLogg.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.edtLogg.Location = new System.Drawing.Point(10, 10);
            this.edtLogg.Multiline = true;
            this.edtLogg.Name = "edtLogg";
            this.edtLogg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.edtLogg.Size = new System.Drawing.Size(614, 232);
            this.edtLogg.TabIndex = 48;
            // 
            // cbKeepOpen
            // 
            this.cbKeepOpen.AutoSize = true;
            this.cbKeepOpen.Location = new System.Drawing.Point(12, 11);
            this.cbKeepOpen.Name = "cbKeepOpen";
            this.cbKeepOpen.Size = new System.Drawing.Size(195, 17);
            this.cbKeepOpen.TabIndex = 49;
            this.cbKeepOpen.Text = "Keep window open after completion";
            this.cbKeepOpen.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(524, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 25);
            this.btnClose.TabIndex = 50;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnClose);
            this.pnlFooter.Controls.Add(this.cbKeepOpen);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 292);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(634, 40);
            this.pnlFooter.TabIndex = 54;
            // 
            // pnlMarquee
            // 
            this.pnlMarquee.Controls.Add(this.pbMarqee);
            this.pnlMarquee.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlMarquee.Location = new System.Drawing.Point(0, 252);
            this.pnlMarquee.Name = "pnlMarquee";
            this.pnlMarquee.Padding = new System.Windows.Forms.Padding(10);
            this.pnlMarquee.Size = new System.Drawing.Size(634, 40);
            this.pnlMarquee.TabIndex = 55;
            // 
            // pnlLogg
            // 
            this.pnlLogg.Controls.Add(this.edtLogg);
            this.pnlLogg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLogg.Location = new System.Drawing.Point(0, 0);
            this.pnlLogg.Name = "pnlLogg";
            this.pnlLogg.Padding = new System.Windows.Forms.Padding(10);
            this.pnlLogg.Size = new System.Drawing.Size(634, 252);
            this.pnlLogg.TabIndex = 56;
            // 
            // trShutdown
            // 
            this.trShutdown.Tick += new System.EventHandler(this.trShutdown_Tick);
            // 
            // bwBatchJob
            // 
            this.bwBatchJob.WorkerReportsProgress = true;
            this.bwBatchJob.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwBatchJob_DoWork);
            this.bwBatchJob.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bwBatchJob_ProgressChanged);
            this.bwBatchJob.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwBatchJob_RunWorkerCompleted);
            // 
            // dlgJobProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 332);
            this.ControlBox = false;
            this.Controls.Add(this.pnlLogg);
            this.Controls.Add(this.pnlMarquee);
            this.Controls.Add(this.pnlFooter);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "dlgJobProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Solrivo Batch Job";
            this.Load += new System.EventHandler(this.dlgJobProgress_Load);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlMarquee.ResumeLayout(false);
            this.pnlLogg.ResumeLayout(false);
            this.pnlLogg.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
