using System;
using System.Linq;
using System.Windows.Forms;

namespace UDL.Editors
{
    /// <summary>
    /// Editor for System.Data.OleDb: picks the OLE DB provider and hosts the editor registered for
    /// that provider's id (or the generic one) for the rest of the string.
    /// </summary>
    internal class OleDbEditor : UserControl, IUDLEditor
    {
        private ComboBox cboProvider;
        private IUDLEditor editor;

        public OleDbEditor()
        {
            cboProvider = new ComboBox();
            cboProvider.Dock = DockStyle.Top;
            cboProvider.DropDownStyle = ComboBoxStyle.DropDownList;
            cboProvider.Items.AddRange(new object[] {
                new OleDbProvider("SQLOLEDB", "Microsoft OLE DB Provider for SQL Server"),
                new OleDbProvider("SQLNCLI", "SQL Server Native Client"),
                new OleDbProvider("Microsoft.Jet.OLEDB.4.0", "Microsoft Jet 4.0 OLE DB Provider"),
                new OleDbProvider("Microsoft.ACE.OLEDB.12.0", "Microsoft Office 12.0 Access Database Engine OLE DB Provider"),
                new OleDbProvider("MSDAORA", "Microsoft OLE DB Provider for Oracle"),
                new OleDbProvider("MSDASQL", "Microsoft OLE DB Provider for ODBC Drivers") });
            cboProvider.SelectedIndexChanged += new EventHandler(cboProvider_SelectedIndexChanged);
            Controls.Add(cboProvider);
            ShowEditor("");
        }

        /// <summary>
        /// Gets/Sets the connection string: the Provider keyword picks the OLE DB provider (a provider
        /// not in the list is added to it), the other keywords go to that provider's editor.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                OleDbProvider provider = cboProvider.SelectedItem as OleDbProvider;
                string rest = editor.ConnectionString;
                if (provider == null)
                {
                    return rest;
                }
                return "Provider=" + provider.InvariantName + (String.IsNullOrEmpty(rest) ? "" : "; " + rest);
            }
            set
            {
                string[] parts = (value ?? "").Split(';');
                string providerPart = parts.FirstOrDefault(p => p.Split('=')[0].Trim().Equals("Provider", StringComparison.OrdinalIgnoreCase));
                OleDbProvider provider = null;
                if (providerPart != null)
                {
                    string id = providerPart.Substring(providerPart.IndexOf('=') + 1).Trim();
                    provider = cboProvider.Items.Cast<OleDbProvider>().FirstOrDefault(p => p.InvariantName.Equals(id, StringComparison.OrdinalIgnoreCase));
                    if (provider == null)
                    {
                        provider = new OleDbProvider(id, id);
                        cboProvider.Items.Add(provider);
                    }
                }
                cboProvider.SelectedItem = provider;
                ShowEditor(String.Join("; ", parts.Where(p => p != providerPart).Select(p => p.Trim()).Where(p => p.Length > 0)));
            }
        }

        /// <summary>
        /// Replaces the hosted editor with the one for the selected OLE DB provider.
        /// </summary>
        private void ShowEditor(string connectionString)
        {
            editor = frmDialog.HostEditor(this, editor, (cboProvider.SelectedItem as OleDbProvider)?.InvariantName, connectionString);
        }

        private void cboProvider_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowEditor(editor.ConnectionString);
        }
    }
}
