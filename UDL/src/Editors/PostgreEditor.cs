/*
 * Supplies the PostgreSQL editor: a private Keywords builder with Host, Port, Database, Username
 * and Password, shown by BuilderEditor's grid.
 */
using System.ComponentModel;
using UDL.Editors;

namespace UDL.Postgre
{
    /// <summary>
    /// Editor for Npgsql and the PostgreSQL OLE DB provider.
    /// </summary>
    internal class PostgreEditor : BuilderEditor
    {
        public PostgreEditor() : base(new Keywords()) { }

        private class Keywords : UDLStringBuilder
        {
            public Keywords()
            {
                // Server, User ID, User Name and PWD each pass a property name of this class as
                // their second argument.
                RegisterAlias("Server", "Host");
                RegisterAlias("User ID", "Username");
                RegisterAlias("User Name", "Username");
                RegisterAlias("PWD", "Password");
            }

            public string Host { get; set; }

            [DefaultValue(5432)]
            public int Port { get; set; } = 5432;

            public string Database { get; set; }

            public string Username { get; set; }

            /// <summary>
            /// PasswordPropertyText makes the grid mask the value instead of showing it.
            /// </summary>
            [PasswordPropertyText(true)]
            public string Password { get; set; }
        }
    }
}
