using System.Windows.Forms;

namespace UDL.Editors
{
    /// <summary>
    /// Shared base of the provider editors: shows the keywords of a UDLStringBuilder in a
    /// PropertyGrid, and builds and parses the connection string through it.
    /// </summary>
    internal class BuilderEditor : UserControl, IUDLEditor
    {
        private UDLStringBuilder builder;
        private PropertyGrid grid;

        protected BuilderEditor(UDLStringBuilder builder)
        {
            this.builder = builder;
            grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.PropertySort = PropertySort.NoSort;
            grid.ToolbarVisible = false;
            grid.HelpVisible = false;
            grid.SelectedObject = new ObjectWrapper(builder);
            Controls.Add(grid);
        }

        public string ConnectionString
        {
            get { return builder.ConnectionString; }
            set
            {
                builder.ConnectionString = value;
                grid.Refresh();
            }
        }
    }
}
