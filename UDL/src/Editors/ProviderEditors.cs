/*
 * Holds five editors that differ only in their Keywords builder: each passes a fresh private
 * UDLStringBuilder subclass to BuilderEditor, which shows its properties in a PropertyGrid. In
 * every Keywords constructor, the second argument of RegisterAlias is the DisplayName of a
 * property, or its own name where it has none. DisplayName sets the label the grid shows, and
 * DefaultValue together with a matching initializer marks a starting value as unchanged.
 */
using System.ComponentModel;

namespace UDL.Editors
{
    /// <summary>
    /// Editor for System.Data.SqlClient and the SQL Server OLE DB providers.
    /// </summary>
    internal class SqlClientEditor : BuilderEditor
    {
        public SqlClientEditor() : base(new Keywords()) { }

        private class Keywords : UDLStringBuilder
        {
            public Keywords()
            {
                // Server and Address both lead to "Data Source"; "Connection Timeout" leads to the
                // spaced "Connect Timeout", the DisplayName of ConnectTimeout.
                RegisterAlias("Server", "Data Source");
                RegisterAlias("Address", "Data Source");
                RegisterAlias("Database", "Initial Catalog");
                RegisterAlias("UID", "User ID");
                RegisterAlias("PWD", "Password");
                RegisterAlias("Connection Timeout", "Connect Timeout");
            }

            [DisplayName("Data Source")]
            public string DataSource { get; set; }

            [DisplayName("Initial Catalog")]
            public string InitialCatalog { get; set; }

            /// <summary>
            /// No initializer is needed: a bool starts false, which already equals its
            /// DefaultValue.
            /// </summary>
            [DisplayName("Integrated Security"), DefaultValue(false)]
            public bool IntegratedSecurity { get; set; }

            [DisplayName("User ID")]
            public string UserID { get; set; }

            [PasswordPropertyText(true)]
            public string Password { get; set; }

            /// <summary>
            /// The initializer 15 must stay equal to DefaultValue(15); if they differed, the grid
            /// would show a fresh builder's timeout in bold as changed.
            /// </summary>
            [DisplayName("Connect Timeout"), DefaultValue(15)]
            public int ConnectTimeout { get; set; } = 15;
        }
    }

    /// <summary>
    /// Editor for System.Data.OracleClient.
    /// </summary>
    internal class OracleEditor : BuilderEditor
    {
        public OracleEditor() : base(new Keywords()) { }

        private class Keywords : UDLStringBuilder
        {
            public Keywords()
            {
                RegisterAlias("Server", "Data Source");
                RegisterAlias("UID", "User ID");
                RegisterAlias("PWD", "Password");
            }

            [DisplayName("Data Source")]
            public string DataSource { get; set; }

            [DisplayName("Integrated Security"), DefaultValue(false)]
            public bool IntegratedSecurity { get; set; }

            [DisplayName("User ID")]
            public string UserID { get; set; }

            [PasswordPropertyText(true)]
            public string Password { get; set; }
        }
    }

    /// <summary>
    /// Editor for System.Data.Odbc.
    /// </summary>
    internal class OdbcEditor : BuilderEditor
    {
        public OdbcEditor() : base(new Keywords()) { }

        private class Keywords : UDLStringBuilder
        {
            public Keywords()
            {
                // Here the aliases run the other way: the spelled-out names lead to the short
                // DisplayNames UID and PWD.
                RegisterAlias("User ID", "UID");
                RegisterAlias("Password", "PWD");
            }

            /// <summary>
            /// Every property carries a DisplayName, so the grid shows DSN, Driver, Server,
            /// Database, UID and PWD rather than the property names.
            /// </summary>
            [DisplayName("DSN")]
            public string Dsn { get; set; }

            [DisplayName("Driver")]
            public string Driver { get; set; }

            [DisplayName("Server")]
            public string Server { get; set; }

            [DisplayName("Database")]
            public string Database { get; set; }

            [DisplayName("UID")]
            public string Uid { get; set; }

            [DisplayName("PWD"), PasswordPropertyText(true)]
            public string Pwd { get; set; }
        }
    }

    /// <summary>
    /// Editor for the Jet and ACE (Access) OLE DB providers, hosted by OleDbEditor.
    /// </summary>
    internal class OleDbAccessEditor : BuilderEditor
    {
        public OleDbAccessEditor() : base(new Keywords()) { }

        private class Keywords : UDLStringBuilder
        {
            public Keywords()
            {
                RegisterAlias("UID", "User ID");
                RegisterAlias("PWD", "Password");
            }

            [DisplayName("Data Source")]
            public string DataSource { get; set; }

            /// <summary>
            /// User ID starts as Admin, matching DefaultValue, so the grid of a fresh builder does
            /// not mark it as edited.
            /// </summary>
            [DisplayName("User ID"), DefaultValue("Admin")]
            public string UserID { get; set; } = "Admin";

            [PasswordPropertyText(true)]
            public string Password { get; set; }

            /// <summary>
            /// Two properties are masked here: Password and this one, whose label carries the Jet
            /// OLEDB: prefix.
            /// </summary>
            [DisplayName("Jet OLEDB:Database Password"), PasswordPropertyText(true)]
            public string DatabasePassword { get; set; }
        }
    }

    /// <summary>
    /// Editor for SQL Server Compact.
    /// </summary>
    internal class SqlCompactEditor : BuilderEditor
    {
        public SqlCompactEditor() : base(new Keywords()) { }

        private class Keywords : UDLStringBuilder
        {
            public Keywords()
            {
                // The only alias maps the SSCE:-prefixed name to Password.
                RegisterAlias("SSCE:Database Password", "Password");
            }

            [DisplayName("Data Source")]
            public string DataSource { get; set; }

            [PasswordPropertyText(true)]
            public string Password { get; set; }

            [DisplayName("Encrypt Database"), DefaultValue(false)]
            public bool EncryptDatabase { get; set; }

            /// <summary>
            /// Starts at 256, the same value as DefaultValue, so the grid treats it as unchanged.
            /// </summary>
            [DisplayName("Max Database Size"), DefaultValue(256)]
            public int MaxDatabaseSize { get; set; } = 256;
        }
    }
}
