namespace Iris.BatchJobs
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    // ################ CLASS : dlgQueryTester ################
    /// <summary>
    /// Lets a job's data query be edited and run against its provider and connection string, showing
    /// the rows of the first table returned, or the error.
    /// </summary>
    public class dlgQueryTester : Form
    {
        private string m_ProviderName;
        private string m_ConnectionString;

        // Required designer variable.
        private IContainer components = null;
        private Label lblQuery;
        private TextBox edtQuery;
        private Button btnExecute;
        private DataGridView grdResult;
        private Button btnOK;
        private Button btnCancel;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel StatusLabel;

        // ########## CONSTRUCTOR : dlgQueryTester ##########
        public dlgQueryTester()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the dialog modal with the query to test; provider and connection string are used
        /// as given and cannot be changed here.
        /// </summary>
        public DialogResult ShowDialogEx(string query, string providerName, string connectionString)
        {
            m_ProviderName = providerName;
            m_ConnectionString = connectionString;
            edtQuery.Text = query;
            return ShowDialog();
        }

        /// <summary>
        /// The query as edited in the dialog.
        /// </summary>
        public string DataSourceQuery { get { return edtQuery.Text; } }

        /// <summary>
        /// Runs the query as JobWorker does for a database source. Returns the number of rows in the
        /// first table, or -1 when it fails (the error is shown in the status bar).
        /// </summary>
        internal int ExecuteQuery()
        {
            grdResult.DataSource = null;
            try
            {
                // The dialog is used only to build the connection; it is never shown.
                using (var dlg = new UDL.ConnectionStringDialog())
                {
                    dlg.Provider = m_ProviderName;
                    dlg.ConnectionString = m_ConnectionString;
                    using (var connection = dlg.GetConnection())
                    {
                        var dataSet = connection.FillDataSet(edtQuery.Text);
                        if (dataSet.Tables.Count == 0)
                        {
                            StatusLabel.ShowMessage("Data query did not return any datatables.", MessageType.Warning);
                            return 0;
                        }
                        grdResult.DataSource = dataSet.Tables[0];
                        StatusLabel.ShowMessage(string.Format("Data query returned {0} records.", dataSet.Tables[0].Rows.Count), MessageType.Info);
                        return dataSet.Tables[0].Rows.Count;
                    }
                }
            }
            catch (Exception ex)
            {
                // The status strip shows one line; Mono's SqlException repeats a server error on a
                // second line.
                StatusLabel.ShowMessage(ex.Message.Split('\n')[0], MessageType.Error);
                return -1;
            }
        }

        // ********** EVENT : btnExecute_Click **********
        private void btnExecute_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            ExecuteQuery();
            Cursor = Cursors.Default;
        }

        // ********** CLASS DISPOSER : Dispose() **********
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblQuery = new Label();
            this.edtQuery = new TextBox();
            this.btnExecute = new Button();
            this.grdResult = new DataGridView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.statusStrip = new StatusStrip();
            this.StatusLabel = new ToolStripStatusLabel();
            this.SuspendLayout();
            this.lblQuery.Location = new Point(12, 9);
            this.lblQuery.Size = new Size(62, 13);
            this.lblQuery.Text = "Data query:";
            this.edtQuery.Location = new Point(12, 27);
            this.edtQuery.Multiline = true;
            this.edtQuery.ScrollBars = ScrollBars.Vertical;
            this.edtQuery.Size = new Size(494, 90);
            this.btnExecute.Location = new Point(512, 27);
            this.btnExecute.Size = new Size(100, 25);
            this.btnExecute.Text = "Execute";
            this.btnExecute.Click += new EventHandler(this.btnExecute_Click);
            this.grdResult.AllowUserToAddRows = false;
            this.grdResult.AllowUserToDeleteRows = false;
            this.grdResult.Location = new Point(12, 125);
            this.grdResult.ReadOnly = true;
            this.grdResult.Size = new Size(600, 240);
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(406, 375);
            this.btnOK.Size = new Size(100, 25);
            this.btnOK.Text = "OK";
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(512, 375);
            this.btnCancel.Size = new Size(100, 25);
            this.btnCancel.Text = "Cancel";
            this.statusStrip.Items.AddRange(new ToolStripItem[] { this.StatusLabel });
            this.statusStrip.SizingGrip = false;
            this.StatusLabel.AutoSize = false;
            this.StatusLabel.Size = new Size(609, 17);
            this.StatusLabel.Spring = true;
            this.StatusLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(624, 432);
            this.Controls.AddRange(new Control[] {
            this.lblQuery, this.edtQuery, this.btnExecute, this.grdResult, this.btnOK, this.btnCancel, this.statusStrip});
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgQueryTester";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Test data query";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
