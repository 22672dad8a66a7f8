/*
 * Supplies the Firebird editor: a private Keywords builder with six properties, shown by
 * BuilderEditor's grid, plus extra names registered in its constructor. Each FirebirdEditor
 * constructs its own Keywords, so editors share no builder state.
 */
using System.ComponentModel;
using UDL.Editors;

namespace UDL.Firebird
{
    /// <summary>
    /// Editor for FirebirdSql.Data.FirebirdClient.
    /// </summary>
    internal class FirebirdEditor : BuilderEditor
    {
        public FirebirdEditor() : base(new Keywords()) { }

        private class Keywords : UDLStringBuilder
        {
            public Keywords()
            {
                // The second argument of every RegisterAlias call here is one of the property
                // names below: DataSource, User or Password.
                RegisterAlias("Data Source", "DataSource");
                RegisterAlias("Server", "DataSource");
                RegisterAlias("User ID", "User");
                RegisterAlias("UserID", "User");
                RegisterAlias("PWD", "Password");
            }

            public string DataSource { get; set; }

            [DefaultValue(3050)]
            public int Port { get; set; } = 3050;

            public string Database { get; set; }

            public string User { get; set; }

            [PasswordPropertyText(true)]
            public string Password { get; set; }

            [DefaultValue(3)]
            public int Dialect { get; set; } = 3;
        }
    }
}
