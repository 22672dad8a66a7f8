/*
 * Runs the connection string dialog: the constructor fills the provider list from
 * ConnectionStringDialog.Providers, selects the one matching dialog.Provider and hosts its editor
 * in pnlEditor. Changing the provider swaps the editor through HostEditor, carrying the current
 * string across. OK optionally tests the connection, then writes Provider and ConnectionString
 * back to the dialog and sets DialogResult; Cancel carries DialogResult.Cancel and writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace UDL
{
    /// <summary>
    /// The form behind ConnectionStringDialog: picks a provider and hosts that provider's editor.
    /// </summary>
    internal class frmDialog : Form
    {
        private ConnectionStringDialog dialog;
        private IUDLEditor editor;

        private Panel pnlProvider;
        private Label lblProvider;
        private ComboBox cboProvider;
        private Panel pnlEditor;
        private Panel pnlButtons;
        private Button btnTest;
        private Button btnOK;
        private Button btnCancel;

        /// <summary>
        /// Lists the available providers and loads the dialog's Provider and ConnectionString;
        /// the dialog itself is only written by OK.
        /// </summary>
        public frmDialog(ConnectionStringDialog dialog)
        {
            this.dialog = dialog;
            InitializeComponent();

            cboProvider.Items.AddRange(ConnectionStringDialog.Providers.AvailableProviders);
            foreach (DbProvider provider in cboProvider.Items)
            {
                // If several items share an id, the last match stays selected; with no match
                // nothing is selected and EnableControls disables Test and OK.
                if (provider.InvariantName == dialog.Provider)
                {
                    cboProvider.SelectedItem = provider;
                }
            }
            ShowEditor(SelectedProvider?.InvariantName, dialog.ConnectionString);
            // Subscribed only after the initial selection and editor exist: the handler reads
            // editor.ConnectionString, which would throw while editor is still null.
            cboProvider.SelectedIndexChanged += new EventHandler(cboProvider_SelectedIndexChanged);
            EnableControls();
        }

        /// <summary>
        /// Replaces the editor hosted in host with a new one for a provider id, or the generic editor
        /// when none is registered, and loads the connection string into it.
        /// </summary>
        internal static IUDLEditor HostEditor(Control host, IUDLEditor current, string providerID, string connectionString)
        {
            if (current != null)
            {
                ((Control)current).Dispose();
            }
            // Falls back to the editor registered as generic when the lookup for providerID yields
            // null.
            IUDLEditor editor = ConnectionStringDialog.Editors[providerID] ?? ConnectionStringDialog.Editors["generic"];
            Control editorControl = (Control)editor;
            editorControl.Dock = DockStyle.Fill;
            host.Controls.Add(editorControl);
            // Docking lays out controls from the back of the z-order forward, so bringing the Fill
            // editor to the front makes it take only the space left by Top-docked siblings such as
            // OleDbEditor's combo box.
            editorControl.BringToFront();
            editor.ConnectionString = connectionString;
            return editor;
        }

        private DbProvider SelectedProvider
        {
            get { return cboProvider.SelectedItem as DbProvider; }
        }

        /// <summary>
        /// Replaces the hosted editor; the connection string is carried over to the new one.
        /// </summary>
        private void ShowEditor(string providerID, string connectionString)
        {
            editor = HostEditor(pnlEditor, editor, providerID, connectionString);
            ((Control)editor).Name = "editor";
        }

        private void EnableControls()
        {
            btnTest.Enabled = btnOK.Enabled = SelectedProvider != null;
        }

        private void cboProvider_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The old editor's string is read as an argument before HostEditor disposes that
            // editor.
            ShowEditor(SelectedProvider?.InvariantName, editor.ConnectionString);
            EnableControls();
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            string msg;
            // The bool result is ignored here; the message is shown whether the test passed or
            // failed.
            SelectedProvider.TestConnection(editor.ConnectionString, out msg);
            MessageBox.Show(this, msg, Text);
        }

        /// <summary>
        /// With ValidateConnections set, a failed test is shown and the form stays open.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string msg;
            if (dialog.ValidateConnections && !SelectedProvider.TestConnection(editor.ConnectionString, out msg))
            {
                MessageBox.Show(this, msg, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Reached only when validation is off or the test passed; SelectedProvider is non-null
            // because OK is disabled without a selection.
            dialog.Provider = SelectedProvider.InvariantName;
            dialog.ConnectionString = editor.ConnectionString;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.pnlProvider = new Panel();
            this.lblProvider = new Label();
            this.cboProvider = new ComboBox();
            this.pnlEditor = new Panel();
            this.pnlButtons = new Panel();
            this.btnTest = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.pnlProvider.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlProvider
            //
            this.pnlProvider.Controls.Add(this.lblProvider);
            this.pnlProvider.Controls.Add(this.cboProvider);
            this.pnlProvider.Dock = DockStyle.Top;
            this.pnlProvider.Name = "pnlProvider";
            this.pnlProvider.Size = new Size(464, 40);
            //
            // lblProvider
            //
            this.lblProvider.AutoSize = true;
            this.lblProvider.Location = new Point(9, 15);
            this.lblProvider.Name = "lblProvider";
            this.lblProvider.Text = "Provider:";
            //
            // cboProvider
            //
            this.cboProvider.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cboProvider.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboProvider.Location = new Point(80, 11);
            this.cboProvider.Name = "cboProvider";
            this.cboProvider.Size = new Size(372, 21);
            //
            // pnlEditor
            //
            this.pnlEditor.Dock = DockStyle.Fill;
            this.pnlEditor.Name = "pnlEditor";
            this.pnlEditor.Padding = new Padding(9, 0, 9, 0);
            //
            // pnlButtons
            //
            this.pnlButtons.Controls.Add(this.btnTest);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new Size(464, 44);
            //
            // btnTest
            //
            this.btnTest.Location = new Point(9, 10);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new Size(110, 25);
            this.btnTest.Text = "&Test Connection";
            this.btnTest.Click += new EventHandler(this.btnTest_Click);
            //
            // btnOK
            //
            this.btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOK.Location = new Point(296, 10);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            //
            // btnCancel
            //
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(377, 10);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.Text = "Cancel";
            //
            // frmDialog
            //
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(464, 400);
            this.Controls.Add(this.pnlEditor);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlProvider);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(400, 300);
            this.Name = "frmDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Connection String";
            this.pnlProvider.ResumeLayout(false);
            this.pnlProvider.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
