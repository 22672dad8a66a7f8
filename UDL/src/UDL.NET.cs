/*
 * Provides a Windows Forms common dialog for choosing a database provider and editing its
 * connection string, backed by process-wide static registries that every dialog instance shares.
 * The provider registry is built lazily from the machine's DbProviderFactories table plus any
 * types added through RegisterProvider, and the editor registry maps provider names to editor
 * control types from a fixed table plus RegisterEditor. GetFactory and GetConnection resolve the
 * Provider name through that registry, and AvailableProviders narrows it with the static Filters
 * and FilterMode. UDLStringBuilder maps connection-string key/value pairs onto properties found
 * through TypeDescriptor, and ObjectWrapper re-exposes an object's descriptor with chosen
 * properties removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Windows.Forms;


namespace UDL
{
    public class ConnectionStringDialog : CommonDialog
    {


        /// <summary>
        /// Static, so one list is shared by every dialog in the process; it is created on first
        /// read of Filters and never replaced.
        /// </summary>
        private static List<string> filters;

        public ConnectionStringDialog()
        {
            // Puts each new instance in the same state as a later Reset call: no provider, empty
            // connection string, validation on.
            Reset();
        }

        /// <summary>
        /// Gets/Sets whether connections made by the dialog should be verified before committing changes
        /// </summary>
        public bool ValidateConnections { get; set; }

        /// <summary>
        /// Gets/Sets the Provider being designed for
        /// </summary>
        public string Provider { get; set; }

        /// <summary>
        /// Gets/Sets the ConnectionString being designed
        /// </summary>
        public string ConnectionString { get; set; }


        /// <summary>
        /// Gets the Internal Provider given the Selected provider
        /// </summary>
        /// <returns></returns>
        public DbProviderFactory GetFactory()
        {
            // An empty Provider returns null without touching Providers, so the registry is not
            // built just to answer this.
            if (!String.IsNullOrEmpty(Provider))
            {
                // The indexer returns null for names that are not registered, which the check
                // below handles.
                DbProvider curItem = ConnectionStringDialog.Providers[Provider];
                if (curItem != null)
                {
                    return curItem.GetFactory();
                }
            }
            return null;

        }


        /// <summary>
        /// Gets a filled Connection built from the Selected Factory and ConnectionString
        /// </summary>
        /// <returns></returns>
        public IDbConnection GetConnection()
        {
            if (!String.IsNullOrEmpty(Provider))
            {
                DbProvider curItem = ConnectionStringDialog.Providers[Provider];
                if (curItem != null)
                {
                    // Comes from a parameterless constructor or from a factory's CreateConnection,
                    // depending on how the provider was registered.
                    IDbConnection curConn = curItem.GetConnection();
                    if (curConn != null)
                    {
                        // The string is assigned as it stands; nothing here checks its format.
                        curConn.ConnectionString = ConnectionString;
                        return curConn;
                    }
                }
            }
            return null;
        }



        /// <summary>
        /// Shows frmDialog with this instance passed in; only an OK result counts as success, and
        /// hwndOwner is not passed on to ShowDialog.
        /// </summary>
        protected override bool RunDialog(IntPtr hwndOwner)
        {

            using frmDialog uDLDialog = new frmDialog(this);
            if (uDLDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        public override void Reset()
        {
            // Empty strings rather than null, so GetFactory and GetConnection return null until a
            // provider is chosen.
            Provider = "";
            ConnectionString = "";
            ValidateConnections = true;
        }

        public static List<string> Filters
        {
            get
            {
                if (filters == null)
                {
                    filters = new List<string>();
                }
                return filters;
            }
        }

        /// <summary>
        /// Exclude drops the listed invariant names from AvailableProviders, any other value keeps
        /// only the listed names, and the mode is ignored while Filters is empty.
        /// </summary>
        public static FilterMode FilterMode { get; set; }

        static DbProvidersCollection _providers;
        /// <summary>
        /// The first read enumerates the installed factories, so the list reflects the machine's
        /// configuration at that moment; later RegisterProvider calls add to the same instance.
        /// </summary>
        internal static DbProvidersCollection Providers
        {
            get
            {
                if (_providers == null)
                {
                    _providers = new DbProvidersCollection();
                }
                return _providers;
            }
        }

        /// <summary>
        /// Built on first access, and the constructor preloads the fixed editor table before any
        /// RegisterEditor entry can be added.
        /// </summary>
        static UDLEditorsCollection _editors;
        internal static UDLEditorsCollection Editors
        {
            get
            {
                if (_editors == null)
                {
                    _editors = new UDLEditorsCollection();
                }
                return _editors;
            }
        }

        public static void RegisterEditor(Type editorType, string providerInvariantName)
        {
            
            // Add throws ArgumentException unless the type is a Control that implements
            // IUDLEditor, and it silently ignores a name that is already present, so a built-in
            // mapping cannot be replaced this way.
            Editors.Add(providerInvariantName, editorType);
        }

        public static void RegisterProvider(Type providerType, string invariantName, string description)
        {
            // The constructor throws unless the type derives from DbProviderFactory or implements
            // IDbConnection; a duplicate invariant name is ignored, so an installed factory with
            // the same name keeps its entry.
            DbProvider provider = new DbProvider(invariantName, description, providerType);
            Providers.Add(provider);
        }
    }

    /// <summary>
    /// Maps provider identifiers to editor control types; several identifiers share one editor, for
    /// example the three SQL Server names that all map to SqlClientEditor.
    /// </summary>
    internal class UDLEditorsCollection
    {
        Dictionary<string, Type> _editors;
        Dictionary<string, Type> _oleDbeditors;
        public UDLEditorsCollection()
        {
            _editors = new Dictionary<string, Type>();
            _oleDbeditors = new Dictionary<string, Type>();
            // Runs before the constructor returns, so the built-in entries always come before
            // anything added through RegisterEditor.
            LoadEditors();
          
        }

        private void LoadEditors()
        {
            // Each entry goes through Add, so every listed type is checked for Control and
            // IUDLEditor as it loads.
            Add("generic", typeof(UDL.Editors.GenericEditor));
            Add("System.Data.SqlClient", typeof(UDL.Editors.SqlClientEditor));
            Add("SQLOLEDB", typeof(UDL.Editors.SqlClientEditor));
            Add("SQLNCLI", typeof(UDL.Editors.SqlClientEditor));
            Add("System.Data.OracleClient", typeof(UDL.Editors.OracleEditor));
            Add("System.Data.Odbc", typeof(UDL.Editors.OdbcEditor));
            Add("System.Data.OleDb", typeof(UDL.Editors.OleDbEditor));
            Add("Microsoft.Jet.OLEDB.4.0", typeof(UDL.Editors.OleDbAccessEditor));
            Add("Microsoft.Jet.OLEDB.3.51", typeof(UDL.Editors.OleDbAccessEditor));
            Add("Microsoft.ACE.OLEDB.12.0", typeof(UDL.Editors.OleDbAccessEditor));
            Add("System.Data.SqlServerCe", typeof(UDL.Editors.SqlCompactEditor));
            Add("Microsoft.SqlServerCe.Client", typeof(UDL.Editors.SqlCompactEditor));
            Add("System.Data.SqlServerCe.3.0", typeof(UDL.Editors.SqlCompactEditor));
            Add("System.Data.SqlServerCe.3.1", typeof(UDL.Editors.SqlCompactEditor));
            Add("System.Data.SqlServerCe.3.5", typeof(UDL.Editors.SqlCompactEditor));
            Add("System.Data.SQLite", typeof(UDL.SQLite.SQLiteEditor));
            Add("MySql.Data.MySqlClient", typeof(UDL.MySQL.MySQLEditor));
            Add("MySqlProv", typeof(UDL.MySQL.MySQLEditor));
            Add("System.Data.Postgres", typeof(UDL.Postgre.PostgreEditor));
            Add("Npgsql", typeof(UDL.Postgre.PostgreEditor));
            Add("PostgreSQL", typeof(UDL.Postgre.PostgreEditor));
            Add("PostgreSQL.1", typeof(UDL.Postgre.PostgreEditor));
            Add("PostgreSQL OLE DB Provider", typeof(UDL.Postgre.PostgreEditor));
            Add("FirebirdSql.Data.FirebirdClient", typeof(UDL.Firebird.FirebirdEditor));
        }


        /// <summary>
        /// Creates a new editor instance on every read; empty or unknown identifiers give null, and
        /// the lookup is case-sensitive because the dictionary uses the default comparer.
        /// </summary>
        internal IUDLEditor this[String providerID]
        {
            get
            {
                if (String.IsNullOrEmpty(providerID) || !(_editors.ContainsKey(providerID)))
                {
                    return null;
                }
                // Activator needs a public parameterless constructor on the editor type.
                return Activator.CreateInstance(_editors[providerID]) as IUDLEditor;

            }
        }

        internal void Add(string providerID, Type editorType)
        {
            // The interface is found by its simple name, and both conditions must hold or the type
            // is rejected.
            if (!editorType.IsSubclassOf(typeof(System.Windows.Forms.Control)) || editorType.GetInterface("IUDLEditor") == null)
            {
                throw new ArgumentException("Editor must implement IUDLEditor");
            }

            // First registration wins; later ones for the same identifier are dropped without
            // error.
            if(!_editors.ContainsKey(providerID))
            {
                _editors.Add(providerID, editorType);
            }
        }

        /// <summary>
        /// Removes the built-in entries as well, and they are not reloaded afterwards.
        /// </summary>
        public void Clear()
        {
            _editors.Clear();
           
        }


    }
    /// <summary>
    /// Describes one provider that comes either from a row of the installed-factory table, resolved
    /// by invariant name, or from a registered type, resolved through reflection.
    /// </summary>
    internal class DbProvider
    {
        public string InvariantName { get; private set; }

        public string Description { get; private set; }

        private Type ProviderType { get; set; }
        private bool IsFactory { get; set; }

        private bool IsGAC { get; set; }

        /// <summary>
        /// ProviderType stays null here; IsGAC routes GetFactory to DbProviderFactories by name
        /// instead of reflecting over a type.
        /// </summary>
        internal DbProvider(DataRow providerRow)
        {
            InvariantName = providerRow["InvariantName"].ToString();
            Description = providerRow["Description"].ToString();

            IsFactory = true;
            IsGAC = true;
        }

        public DbProvider(string invariantName, Type providerType)
            : this(invariantName, invariantName, providerType)
        {
        }

        public DbProvider(string invariantName, string description, Type providerType)
        {
            // IsSubclassOf excludes the type itself, so the abstract DbProviderFactory passes
            // neither check and is rejected.
            var isDbProviderFactory = providerType.IsSubclassOf(typeof(DbProviderFactory));
            var isIDbconnection = typeof(System.Data.IDbConnection).IsAssignableFrom(providerType);
            if ((!isDbProviderFactory) && (!isIDbconnection))
            {
                throw new ArgumentException("providerType must be of Type DbProviderFactory or IDbConnection");
            }

            InvariantName = invariantName;
            Description = description;
            ProviderType = providerType;
            // If a type passes both checks, the factory path wins, because IsFactory drives
            // GetConnection.
            IsFactory = isDbProviderFactory;
            IsGAC = false;          

        }

        /// <summary>
        /// Connection types are created directly, while factory providers go through GetFactory and
        /// CreateConnection; an unresolved factory yields null.
        /// </summary>
        public IDbConnection GetConnection()
        {
            if (!IsFactory)
            {
                return Activator.CreateInstance(ProviderType) as IDbConnection;
            }
            else
            {
                var factory = GetFactory();
                if (factory != null)
                {
                    return factory.CreateConnection();
                }
            }
            return null;
        }

        public DbProviderFactory GetFactory()
        {
            if (IsFactory)
            {
                if (IsGAC)
                {
                    try
                    {
                        // A ConfigurationException from loading the provider becomes null, and any
                        // other exception type propagates to the caller.
                        return DbProviderFactories.GetFactory(InvariantName);
                    }
                    catch (System.Configuration.ConfigurationException)
                    {
                        return null;
                    }
                }
                else
                {
                    // Looks for a public static field named Instance declared on the type itself,
                    // not inherited.
                    FieldInfo instField = ProviderType.GetField("Instance", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
                    if (instField != null)
                    {
                        // A field whose declared type is exactly DbProviderFactory fails this
                        // check, because IsSubclassOf returns false for the type itself, and
                        // GetFactory then returns null.
                        if (instField.FieldType.IsSubclassOf(typeof(DbProviderFactory)))
                        {
                            return instField.GetValue(null) as DbProviderFactory;

                        }
                    }

                }
            }

            return null;

        }

        /// <summary>
        /// Opens and closes a fresh connection; any exception, including the one raised when
        /// GetConnection returns null, is caught and its message returned with false.
        /// </summary>
        public bool TestConnection(String connString, out String msg)
        {
            try
            {
                var conn = GetConnection();
                conn.ConnectionString = connString;
                conn.Open();
                conn.Close();
                msg = "Test succesfully";
                return true;
            }
            catch (Exception x)
            {
                msg = x.Message;
                return false;
            }
        }

        public override string ToString()
        {
            return Description;
        }

    }

    /// <summary>
    /// Keyed by invariant name with the default case-sensitive comparer.
    /// </summary>
    internal class DbProvidersCollection
    {
        Dictionary<string, DbProvider> _providers;

        public DbProvidersCollection()
        {

            _providers = new Dictionary<string, DbProvider>();

            // When the factory table lists an invariant name more than once, only the first row is
            // kept.
            foreach (DataRow factoryData in DbProviderFactories.GetFactoryClasses().Rows)
            {
                var dataProvider = new DbProvider(factoryData);

                if (!_providers.ContainsKey(dataProvider.InvariantName))
                {
                    _providers.Add(dataProvider.InvariantName, dataProvider);
                }


            }
        }

        public DbProvider this[String invariantName]
        {
            get
            {
                // A null name throws from ContainsKey; GetFactory and GetConnection avoid this by
                // checking for empty first.
                if (_providers.ContainsKey(invariantName))
                {
                    return _providers[invariantName];
                }
                return null;
            }
        }



        public void Add(DbProvider provider)
        {
            if (!_providers.ContainsKey(provider.InvariantName))
            {
                _providers.Add(provider.InvariantName, provider);
            }
        }

        public void Clear()
        {
            _providers.Clear();
        }

        /// <summary>
        /// Rebuilds the array on each read from the current Filters and FilterMode. Example: with
        /// Filters holding "System.Data.SqlClient", Exclude returns every provider except that one,
        /// and the other mode returns only that one, or nothing if it is not registered.
        /// </summary>
        public DbProvider[] AvailableProviders
        {

            get
            {

                bool hasFilter = ConnectionStringDialog.Filters.Count > 0;

                List<DbProvider> availableProviders = new List<DbProvider>();

                foreach (DbProvider provider in _providers.Values)
                {
                    if (hasFilter)
                    {
                        if (ConnectionStringDialog.FilterMode == FilterMode.Exclude)
                        {
                            if (!ConnectionStringDialog.Filters.Contains(provider.InvariantName))
                            {
                                availableProviders.Add(provider);
                            }
                        }
                        else
                        {
                            if (ConnectionStringDialog.Filters.Contains(provider.InvariantName))
                            {
                                availableProviders.Add(provider);

                            }

                        }
                    }
                    else
                    {
                        availableProviders.Add(provider);
                    }
                }

                return availableProviders.ToArray();

            }

        }

    }

    /// <summary>
    /// Forwards every descriptor query to the wrapped object, except that GetProperties leaves out
    /// names listed in HiddenProperties.
    /// </summary>
    internal class ObjectWrapper : ICustomTypeDescriptor
    {
        object selectedObject;
        public ObjectWrapper(object _selectedObject)
        {
            this.HiddenProperties = new List<string>();
            selectedObject = _selectedObject;
        }

        public List<string> HiddenProperties { get; private set; }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(selectedObject, true);
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(selectedObject, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(selectedObject, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(selectedObject, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(selectedObject, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(selectedObject, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(selectedObject, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(selectedObject, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(selectedObject, true);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Returning the wrapped object makes property descriptors read and write it rather
            // than the wrapper.
            return selectedObject;
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // The attribute filter is ignored, so filtered and unfiltered requests return the same
            // set.
            return this.GetProperties();
        }
        public virtual PropertyDescriptorCollection GetProperties()
        {
            // Passing false lets the wrapped object's own custom type descriptor, if any, supply
            // the properties.
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(selectedObject, false);

            if (HiddenProperties.Count > 0)
            {


                // A copy is built only when something is hidden; names match Name, not
                // DisplayName, and case-sensitively.
                PropertyDescriptorCollection newCollection = new PropertyDescriptorCollection(null);

                foreach (PropertyDescriptor p in props)
                {
                    if (!HiddenProperties.Contains(p.Name))
                    {
                        newCollection.Add(p);
                    }
                }
                return newCollection;

            }

            return props;
        }

    }

    /// <summary>
    /// Holds an identifier and a description; ToString returns the description, so controls that
    /// display items by ToString show it.
    /// </summary>
    internal class OleDbProvider
    {
        string invariantName;
        string description;
        public OleDbProvider(string id, string desc)
        {
            invariantName = id;
            description = desc;
        }

        public string InvariantName
        {
            get
            {
                return invariantName;
            }
            set
            {
                invariantName = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        public override string ToString()
        {
            return Description;
        }

    }

    // Helper class for building Connection Strings for use with SqlConnection, OleDbConnection
    // and OdbcConnection objects.
    internal abstract class UDLStringBuilder
    {
        /// <summary>
        /// Both dictionaries compare keys case-insensitively; aliases map an alternate keyword to a
        /// property name, and overrides map a property's display name to the keyword written out.
        /// </summary>
        Dictionary<string, string> aliases;
        Dictionary<string, string> overrides;
        public UDLStringBuilder()
        {
            aliases = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
            overrides = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        }

        /// <summary>
        /// TypeDescriptor.GetProperties without a filter still returns this property, which is why
        /// BuildConnectionString skips it by name; reading it there would call
        /// BuildConnectionString again without end.
        /// </summary>
        [Browsable(false)]
        public string ConnectionString
        {
            get
            {
                return BuildConnectionString();
            }

            set
            {
                ParseConnectionString(value);
            }
        }

        /// <summary>
        /// Writes every property of the concrete class whose value is non-null and differs from its
        /// DefaultValueAttribute, as "Name=value" joined by "; ". Example: Server set to "db1" with
        /// no default, and Timeout at 15 with a default of 15, gives "Server=db1". Values are
        /// neither quoted nor escaped.
        /// </summary>
        protected virtual string BuildConnectionString()
        {
            StringBuilder newConnectionString = new StringBuilder();
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(this))
            {
                if (p.Name != "ConnectionString")  //Skip the Connection Property
                {
                    object curValue = p.GetValue(this);
                    object defaultValue = DefaultValue(p);
                    if (curValue != null)
                    {
                        if (!(curValue.Equals(defaultValue)))
                        {
                            if (newConnectionString.Length > 0)
                            {
                                newConnectionString.Append("; ");

                            }

                            // Overrides are keyed by display name, so the emitted keyword can
                            // differ from the name the property grid shows.
                            if (!overrides.ContainsKey(p.DisplayName))
                            {
                                newConnectionString.Append(p.DisplayName + "=" + curValue.ToString());
                            }
                            else
                            {
                                newConnectionString.Append(overrides[p.DisplayName] + "=" + curValue.ToString());
                            }
                        }
                    }
                }
            }

            return newConnectionString.ToString();


        }
        /// <summary>
        /// Splits on ';' and then on '=', and keeps only pieces with exactly two parts and
        /// non-empty name and value. Example: "Data Source=x; Pwd=a=b" sets Data Source and drops
        /// the Pwd piece, which has three parts. Properties not mentioned keep their current
        /// values.
        /// </summary>
        protected virtual void ParseConnectionString(string connString)
        {
            foreach (string connValue in connString.Split(new char[] { ';' }))
            {
                string[] parts = connValue.Split(new char[] { '=' });

                if (parts.Length == 2)
                {
                    string curName = parts[0].Trim();
                    string curValue = parts[1].Trim();

                    if (!(String.IsNullOrEmpty(curName)) && !(String.IsNullOrEmpty(curValue)))
                    {


                        // An alias is consulted only when no property matches by display name or
                        // name.
                        PropertyDescriptor propDesc = FindProperty(curName);
                        if (propDesc == null)
                        {
                            // Check if it is an Alias
                            if (aliases.ContainsKey(curName))
                            {
                                // The alias target goes through SetValue's own lookup, so a target
                                // naming no property does nothing.
                                SetValue(aliases[curName], curValue);
                            }
                        }
                        else
                        {
                            SetValue(curName, curValue);
                        }
                    }
                }
            }
        }

        public void RegisterAlias(string aliasName, string primaryName)
        {
            // Matching is case-insensitive, so "PWD" and "pwd" count as the same alias.
            if (aliases.ContainsKey(aliasName))
            {
                throw new InvalidOperationException("Duplicate alias name");

            }
            else
            {
                aliases.Add(aliasName, primaryName);
            }
        }

        public void AddKeywordOverride(string propName, string overrideName)
        {
            // The first override for a display name wins; later calls are ignored without error.
            if (!overrides.ContainsKey(propName))
            {
                overrides.Add(propName, overrideName);
            }
        }

        public object GetValue(string propName)
        {
            PropertyDescriptor propDesc = FindProperty(propName);
            if (propDesc != null)
            {
                return propDesc.GetValue(this);
            }

            return null;
        }

        /// <summary>
        /// Booleans go through Convert.ToBoolean, which accepts "true"/"false" in any case, and
        /// Int32 goes through Convert.ToInt32; other types get the value as given. A failed
        /// conversion or set, such as "yes" for a Boolean, is swallowed, and unknown names are
        /// ignored.
        /// </summary>
        public void SetValue(string propName, object value)
        {
            PropertyDescriptor propDesc = FindProperty(propName);
            if (propDesc != null)
            {
                Type propType = propDesc.PropertyType;
                try
                {
                    if (propType == typeof(Boolean))
                    {
                        propDesc.SetValue(this, Convert.ToBoolean(value));
                    }
                    else if (propType == typeof(System.Int32))
                    {
                        propDesc.SetValue(this, Convert.ToInt32(value));

                    }
                    else
                    {
                        propDesc.SetValue(this, value);

                    }

                }
                catch (Exception)
                {
                    //Ignore
                }
            }
        }

        /// <summary>
        /// Returns the first DefaultValueAttribute's value, or null when there is none, in which
        /// case any non-null value is written out.
        /// </summary>
        private object DefaultValue(PropertyDescriptor pd)
        {
            foreach (Attribute attr in pd.Attributes)
            {
                if (attr is DefaultValueAttribute)
                {
                    return ((DefaultValueAttribute)attr).Value;
                }
            }
            return null;
        }

        /// <summary>
        /// Searches all display names before any property names, both with ordinal case-insensitive
        /// comparison. Example: a property DataSource with display name "Data Source" matches "data
        /// source" in the first pass and "DATASOURCE" in the second.
        /// </summary>
        private PropertyDescriptor FindProperty(string propName)
        {
            foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(this))
            {
                //try to match the DisplayName first
                if (pd.DisplayName.Equals(propName, StringComparison.OrdinalIgnoreCase))
                {
                    return pd;
                }
            }
            //We didnt find a match in the DisplayNames, try a mtach against the property name
            foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(this))
            {
                if (pd.Name.Equals(propName, StringComparison.OrdinalIgnoreCase))
                {
                    return pd;
                }
            }
            return null;
        }
    }

}
