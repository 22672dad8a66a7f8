/*
 * Edits the SMTP settings used for email: the constructor binds the host, port, SSL, logon name
 * and password controls to the shared BatchJobsSettings.EmailOptions object, so edits flow into
 * that object and Save writes it out through BatchJobsSettings.Save. Every caller gets the same
 * window through the static Instance property. The Test button opens a dlgEmailTest modally and,
 * on OK, sends one message through SendEmail using the values now in the controls, so a test can
 * run before saving. The result or error appears in the status label, which Close clears.
 */
namespace Iris.BatchJobs
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    // ################ CLASS : dlgEmailSettings ################
    /// <summary>
    /// Renders the configuration dialog box, providing the user configuration of the email services.
    /// </summary>
    public class dlgEmailSettings : Form
    {
        /// <summary>
        /// Backing field for Instance; null until first use, and replaced once the window it holds
        /// is disposed.
        /// </summary>
        private static dlgEmailSettings m_Instance;
        /// <summary>
        /// Created on the first Test click and reused on later clicks.
        /// </summary>
        private dlgEmailTest m_dlgTest = null;

        // Required designer variable.
        private IContainer components = null;
        private CheckBox cbSSL;
        private Button btnTest;
        private TextBox edtPassword;
        private Label label1;
        private Label lblLogonInfo;
        private TextBox edtLoginName;
        private Label lblLogon;
        private Label lblServerinfo;
        private NumericUpDown updPort;
        private TextBox edtSMTPHost;
        private Label lblSMTPport;
        private Label lblSMTP;
        private Button btnSave;
        private Button btnClose;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel StatusLabel;
        private ImageList msgImages;
        private ContextMenuStrip mnuContextMain;
        private ToolStripMenuItem mnuHelp;

        // #############################################
        // ########## CONSTRUCTOR : dlgEmailSettings ##########
        public dlgEmailSettings()
        {
            // Must run first, because the controls bound below are created there.
            InitializeComponent();

            // Initialize control bindings
            // ===========================
            edtSMTPHost.DataBindings.Add("Text", BatchJobsSettings.EmailOptions, "HostName");
            // The bound Port value replaces the designer default of 25 and has to fit the 1 to
            // 65535 range set in InitializeComponent.
            updPort.DataBindings.Add("Value", BatchJobsSettings.EmailOptions, "Port");
            cbSSL.DataBindings.Add("Checked", BatchJobsSettings.EmailOptions, "SSLEncryption");
            edtLoginName.DataBindings.Add("Text", BatchJobsSettings.EmailOptions, "LogonName");
            // The password travels as plain text through the binding; the '*' PasswordChar only
            // masks it on screen.
            edtPassword.DataBindings.Add("Text", BatchJobsSettings.EmailOptions, "Password");
        }

        // ###########################################################
        /// <summary>
        /// Singleton dialog box instance for the email settings.
        /// </summary>
        /// <example>
        /// dlgEmailSettings.Instance.Show()
        /// </example>
        public static dlgEmailSettings Instance
        {
            get
            {
                // Created on first use and reused afterwards, so every caller shares one settings
                // window; a window that was shown modeless and closed is disposed and made anew.
                if (m_Instance == null || m_Instance.IsDisposed)
                {
                    m_Instance = new dlgEmailSettings();
                }
                return m_Instance;
            }
        }

        // ********** EVENT : btnTest_Click **********
        private void btnTest_Click(object sender, System.EventArgs e)
        {
            // Create & initialize dialog when needed, lazy loaded.
            if (m_dlgTest == null)
            {
                m_dlgTest = new dlgEmailTest();
            }

            // Show'n modal!
            if (m_dlgTest.ShowDialog(this) == DialogResult.OK)
            {
                // Any exception from building SendEmail or sending goes to the status label
                // instead of escaping the click handler, and the window stays open.
                try
                {
                    // Instanciate our send email class...
                    SendEmail mSMTPEmail = new SendEmail(
                        edtSMTPHost.Text, (int)updPort.Value,
                        edtLoginName.Text, edtPassword.Text,
                        cbSSL.Checked);
                    // Call method to start the sending.
                    mSMTPEmail.SendMessage(
                        m_dlgTest.From, new string[] { m_dlgTest.To }, 
                        m_dlgTest.Subject, m_dlgTest.Message, string.Empty);
                    // Inform that all went well.
                    StatusLabel.ShowMessage("Email was successfully sent. Please check your mailbox!", MessageType.Info);
                }
                catch (Exception ex)
                {
                    StatusLabel.ShowMessage(ex.Message, MessageType.Error);
                }
            }
        }

        private void statusStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        // ***************************************
        // ********** EVENT : btnSave_Click **********
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            // Writes whatever the bindings have pushed into EmailOptions; the window stays open.
            BatchJobsSettings.Save();
        }

        private void updPort_ValueChanged_1(object sender, EventArgs e)
        {

        }

        // ********** EVENT : btnClose_Click **********
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Clear message before closing the dialog box
            StatusLabel.ClearMessage();
            // If the window was shown with ShowDialog, Close only hides it, and Instance keeps
            // returning this same form.
            Close();
        }

        // ********** MENU-EVENT : mnuHelp_Click **********
        private void mnuHelp_Click(object sender, EventArgs e)
        {
            // Also reachable with F1, the shortcut set on mnuHelp in the form's context menu.
            Help.ShowHelp(fmMain.HelpParent, "Iris4BatchJobs.chm");
        }

        // ***************************************
        // ********** CLASS DISPOSER : Dispose() **********
        protected override void Dispose(bool disposing)
        {
            // components owns msgImages and mnuContextMain, so both are released here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// btnClose is the form's CancelButton, so Escape runs btnClose_Click and clears the status
        /// message too.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(dlgEmailSettings));
            this.cbSSL = new System.Windows.Forms.CheckBox();
            this.btnTest = new System.Windows.Forms.Button();
            this.edtPassword = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblLogonInfo = new System.Windows.Forms.Label();
            this.edtLoginName = new System.Windows.Forms.TextBox();
            this.lblLogon = new System.Windows.Forms.Label();
            this.lblServerinfo = new System.Windows.Forms.Label();
            this.updPort = new System.Windows.Forms.NumericUpDown();
            this.edtSMTPHost = new System.Windows.Forms.TextBox();
            this.lblSMTPport = new System.Windows.Forms.Label();
            this.lblSMTP = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.StatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.msgImages = new System.Windows.Forms.ImageList(this.components);
            this.mnuContextMain = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.updPort)).BeginInit();
            this.statusStrip.SuspendLayout();
            this.mnuContextMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbSSL
            // 
            this.cbSSL.AutoSize = true;
            this.cbSSL.Checked = true;
            this.cbSSL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSSL.Location = new System.Drawing.Point(130, 96);
            this.cbSSL.Name = "cbSSL";
            this.cbSSL.Size = new System.Drawing.Size(121, 17);
            this.cbSSL.TabIndex = 28;
            this.cbSSL.Text = "Use SSL Encryption";
            this.cbSSL.UseVisualStyleBackColor = true;
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(314, 64);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(100, 25);
            this.btnTest.TabIndex = 27;
            this.btnTest.Text = "Test";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // edtPassword
            // 
            this.edtPassword.Location = new System.Drawing.Point(129, 176);
            this.edtPassword.Name = "edtPassword";
            this.edtPassword.PasswordChar = '*';
            this.edtPassword.Size = new System.Drawing.Size(159, 20);
            this.edtPassword.TabIndex = 26;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 179);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Password:";
            // 
            // lblLogonInfo
            // 
            this.lblLogonInfo.AutoSize = true;
            this.lblLogonInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogonInfo.Location = new System.Drawing.Point(15, 122);
            this.lblLogonInfo.Name = "lblLogonInfo";
            this.lblLogonInfo.Size = new System.Drawing.Size(109, 13);
            this.lblLogonInfo.TabIndex = 24;
            this.lblLogonInfo.Text = "Logon Information";
            // 
            // edtLoginName
            // 
            this.edtLoginName.Location = new System.Drawing.Point(129, 146);
            this.edtLoginName.Name = "edtLoginName";
            this.edtLoginName.Size = new System.Drawing.Size(159, 20);
            this.edtLoginName.TabIndex = 23;
            // 
            // lblLogon
            // 
            this.lblLogon.AutoSize = true;
            this.lblLogon.Location = new System.Drawing.Point(15, 149);
            this.lblLogon.Name = "lblLogon";
            this.lblLogon.Size = new System.Drawing.Size(63, 13);
            this.lblLogon.TabIndex = 22;
            this.lblLogon.Text = "User Name:";
            // 
            // lblServerinfo
            // 
            this.lblServerinfo.AutoSize = true;
            this.lblServerinfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServerinfo.Location = new System.Drawing.Point(15, 12);
            this.lblServerinfo.Name = "lblServerinfo";
            this.lblServerinfo.Size = new System.Drawing.Size(111, 13);
            this.lblServerinfo.TabIndex = 21;
            this.lblServerinfo.Text = "Server Information";
            // 
            // updPort
            // 
            this.updPort.Location = new System.Drawing.Point(129, 67);
            this.updPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.updPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updPort.Name = "updPort";
            this.updPort.Size = new System.Drawing.Size(159, 20);
            this.updPort.TabIndex = 20;
            this.updPort.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            this.updPort.ValueChanged += new System.EventHandler(this.updPort_ValueChanged_1);
            // 
            // edtSMTPHost
            // 
            this.edtSMTPHost.Location = new System.Drawing.Point(129, 36);
            this.edtSMTPHost.Name = "edtSMTPHost";
            this.edtSMTPHost.Size = new System.Drawing.Size(159, 20);
            this.edtSMTPHost.TabIndex = 19;
            // 
            // lblSMTPport
            // 
            this.lblSMTPport.AutoSize = true;
            this.lblSMTPport.Location = new System.Drawing.Point(15, 69);
            this.lblSMTPport.Name = "lblSMTPport";
            this.lblSMTPport.Size = new System.Drawing.Size(62, 13);
            this.lblSMTPport.TabIndex = 18;
            this.lblSMTPport.Text = "SMTP Port:";
            // 
            // lblSMTP
            // 
            this.lblSMTP.AutoSize = true;
            this.lblSMTP.Location = new System.Drawing.Point(15, 39);
            this.lblSMTP.Name = "lblSMTP";
            this.lblSMTP.Size = new System.Drawing.Size(99, 13);
            this.lblSMTP.TabIndex = 17;
            this.lblSMTP.Text = "SMTP Server Host:";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(314, 31);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(100, 25);
            this.btnSave.TabIndex = 29;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(314, 226);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(100, 25);
            this.btnClose.TabIndex = 30;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 265);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(429, 22);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 31;
            this.statusStrip.Text = "statusStrip";
            this.statusStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.statusStrip_ItemClicked);
            // 
            // StatusLabel
            // 
            this.StatusLabel.AutoSize = false;
            this.StatusLabel.AutoToolTip = true;
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(414, 17);
            this.StatusLabel.Spring = true;
            this.StatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // msgImages
            // 
            this.msgImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("msgImages.ImageStream")));
            this.msgImages.TransparentColor = System.Drawing.Color.Transparent;
            this.msgImages.Images.SetKeyName(0, "about_16.png");
            this.msgImages.Images.SetKeyName(1, "warning_16.png");
            this.msgImages.Images.SetKeyName(2, "stop_16.png");
            // 
            // mnuContextMain
            // 
            this.mnuContextMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelp});
            this.mnuContextMain.Name = "mnuContextMain";
            this.mnuContextMain.Size = new System.Drawing.Size(119, 26);
            // 
            // mnuHelp
            // 
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.mnuHelp.Size = new System.Drawing.Size(118, 22);
            this.mnuHelp.Text = "Help";
            this.mnuHelp.Click += new System.EventHandler(this.mnuHelp_Click);
            // 
            // dlgEmailSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(429, 287);
            this.ContextMenuStrip = this.mnuContextMain;
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.cbSSL);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.edtPassword);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblLogonInfo);
            this.Controls.Add(this.edtLoginName);
            this.Controls.Add(this.lblLogon);
            this.Controls.Add(this.lblServerinfo);
            this.Controls.Add(this.updPort);
            this.Controls.Add(this.edtSMTPHost);
            this.Controls.Add(this.lblSMTPport);
            this.Controls.Add(this.lblSMTP);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgEmailSettings";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Email settings";
            ((System.ComponentModel.ISupportInitialize)(this.updPort)).EndInit();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.mnuContextMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
