/*
 * Supplies the SQLite editor, a BuilderEditor over a private Keywords builder holding the file,
 * format version, password and two flags.
 */
using System.ComponentModel;
using UDL.Editors;

namespace UDL.SQLite
{
    /// <summary>
    /// Editor for System.Data.SQLite.
    /// </summary>
    internal class SQLiteEditor : BuilderEditor
    {
        public SQLiteEditor() : base(new Keywords()) { }

        private class Keywords : UDLStringBuilder
        {
            public Keywords()
            {
                RegisterAlias("PWD", "Password");
            }

            [DisplayName("Data Source")]
            public string DataSource { get; set; }

            /// <summary>
            /// Version starts at 3, matching its DefaultValue; the bools need no initializer since
            /// false is already their default.
            /// </summary>
            [DefaultValue(3)]
            public int Version { get; set; } = 3;

            [PasswordPropertyText(true)]
            public string Password { get; set; }

            [DisplayName("Read Only"), DefaultValue(false)]
            public bool ReadOnly { get; set; }

            [DisplayName("Foreign Keys"), DefaultValue(false)]
            public bool ForeignKeys { get; set; }
        }
    }
}
