/*
 * Supplies the MySQL editor through a private Keywords builder, shown by BuilderEditor's grid,
 * whose constructor registers six extra names.
 */
using System.ComponentModel;
using UDL.Editors;

namespace UDL.MySQL
{
    /// <summary>
    /// Editor for MySQL Connector/NET and the MySQL OLE DB provider.
    /// </summary>
    internal class MySQLEditor : BuilderEditor
    {
        public MySQLEditor() : base(new Keywords()) { }

        private class Keywords : UDLStringBuilder
        {
            public Keywords()
            {
                RegisterAlias("Host", "Server");
                RegisterAlias("Data Source", "Server");
                RegisterAlias("Initial Catalog", "Database");
                // Both user aliases target "User Id", which is the DisplayName of UserId and not
                // the property name itself.
                RegisterAlias("Uid", "User Id");
                RegisterAlias("Username", "User Id");
                RegisterAlias("Pwd", "Password");
            }

            public string Server { get; set; }

            /// <summary>
            /// The initializer matches DefaultValue, so the grid treats 3306 as unchanged and its
            /// Reset command returns the port to it.
            /// </summary>
            [DefaultValue(3306)]
            public int Port { get; set; } = 3306;

            public string Database { get; set; }

            [DisplayName("User Id")]
            public string UserId { get; set; }

            [PasswordPropertyText(true)]
            public string Password { get; set; }
        }
    }
}
