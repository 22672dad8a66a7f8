using System.Windows.Forms;

namespace UDL.Editors
{
    /// <summary>
    /// Edits any connection string as plain text; used for providers without an editor of their own.
    /// </summary>
    internal class GenericEditor : TextBox, IUDLEditor
    {
        public GenericEditor()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }

        public string ConnectionString
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
