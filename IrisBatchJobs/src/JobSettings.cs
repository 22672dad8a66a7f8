/*
 * Holds one batch job's settings as a configuration element, with each property stored under a
 * lower-case attribute key. Setters change the stored value and raise PropertyChanged only when
 * the value differs and notifications are on. The IDataErrorInfo indexer checks fields by property
 * name, and which fields are required depends on the job type, the data source and whether any
 * email field is filled in. Clone copies most settings into a new element with a time-stamped
 * name, and JobWorkerInfo turns notifications off while it stamps run results.
 */
namespace Iris.BatchJobs
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.ComponentModel;
    using System.Globalization;

    /// <summary>
    /// Keyed by JobName, so two jobs in one collection cannot share a name.
    /// </summary>
    public class JobSettings : ConfigurationElement, IConfigurationElementCollectionElement, INotifyPropertyChanged, IDataErrorInfo
    {
        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing while NotifyPropertyChangedEnabled is false, even when handlers are
        /// attached.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null && NotifyPropertyChangedEnabled)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Strings compare by value, so setting the same text twice raises one notification at
        /// most. The name raised is the configuration key, for example "jobname", not the property
        /// name "JobName".
        /// </summary>
        private void SetValue(string propertyname, string value)
        {
            if ((string)base[propertyname] != value)
            {
                base[propertyname] = value;
                NotifyPropertyChanged(propertyname);
            }
        }
        /// <summary>
        /// The != here compares object references, not values.
        /// </summary>
        private void SetValue(string propertyname, object value)
        {
            if (base[propertyname] != value)
            {
                base[propertyname] = value;
                NotifyPropertyChanged(propertyname);
            }
        }
        /// <summary>
        /// Compares the text forms, so a stored 5 and a new 5 count as equal and raise nothing.
        /// </summary>
        private void SetValue(string propertyname, int value)
        {
            if (base[propertyname].ToString() != value.ToString())
            {
                base[propertyname] = value;
                NotifyPropertyChanged(propertyname);
            }
        }

        private void SetValue(string propertyname, bool value)
        {
            if ((bool)base[propertyname] != value)
            {
                base[propertyname] = value;
                NotifyPropertyChanged(propertyname);
            }
        }

        #endregion

        #region IDataErrorInfo Members

        string IDataErrorInfo.Error { get { return string.Empty; } }
        /// <summary>
        /// Returns the message only when the field is required and null or empty; an optional empty
        /// field and any non-empty field pass.
        /// </summary>
        private string FieldRequiredMessage(string fieldvalue, bool isRequired)
        {
            if (isRequired && string.IsNullOrEmpty(fieldvalue))
            {
                return "Please enter missing value";
            }
            return string.Empty;
        }

        /// <summary>
        /// Makes the four email fields all-or-none: an empty field is an error only when at least
        /// one of the other three is filled. Example: EmailFrom empty and EmailTopic "Report" gives
        /// "Please enter missing value", while all four empty gives no error.
        /// </summary>
        private string EmailFieldsRequiredMessage(string fieldvalue, string fieldvalue1, string fieldvalue2, string fieldvalue3)
        {
            if (string.IsNullOrEmpty(fieldvalue))
            {
                if (string.IsNullOrEmpty(fieldvalue1) && string.IsNullOrEmpty(fieldvalue2) && string.IsNullOrEmpty(fieldvalue3))
                {
                    return string.Empty;
                }
                return "Please enter missing value";
            }
            return string.Empty;
        }

        /// <summary>
        /// Keys are property names such as "JobName", not the lower-case configuration keys. An
        /// empty string means the field is valid, and unknown names fall through to the default.
        /// </summary>
        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "JobName": return FieldRequiredMessage(JobName, true);
                    // UserName and Password are required for every job type except Custom.
                    case "UserName": return FieldRequiredMessage(UserName, Jobtype != JobType.Custom);
                    case "Password": return FieldRequiredMessage(Password, Jobtype != JobType.Custom);
                    case "DatasourceFilename": return FieldRequiredMessage(DatasourceFilename, DataSource == DataSourceType.File);
                    // A column-mapping file is required only when mapping is switched on and the
                    // data comes from a file.
                    case "ColumnMappingFilename":
                        if (UseColumnMapping)
                        {
                            return FieldRequiredMessage(ColumnMappingFilename, DataSource == DataSourceType.File);
                        }
                        return string.Empty;
                    case "ProviderName": return FieldRequiredMessage(ProviderName, DataSource == DataSourceType.Database);
                    case "ConnectionString": return FieldRequiredMessage(ConnectionString, DataSource == DataSourceType.Database);
                    case "DataSourceQuery": return FieldRequiredMessage(DataSourceQuery, DataSource == DataSourceType.Database);
                    // Both names share one check, so a binding on either the enum or its int view
                    // shows the same message.
                    case "DataSourceValue":
                    case "DataSource":
                        if (Jobtype == JobType.DataImport)
                        {
                            if (DataSource == DataSourceType.None) { return "Data Import requires either a file OR database datasource selected."; }
                            return string.Empty;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    // WorkFolder is always required, since the log and data file names built in
                    // JobWorkerInfo are combined with it.
                    case "WorkFolder": return FieldRequiredMessage(WorkFolder, true);
                    case "EmailFrom":
                        {
                            string fieldRequired = EmailFieldsRequiredMessage(EmailFrom, EmailRecipients, EmailTopic, EmailMessage);
                            if (!string.IsNullOrEmpty(fieldRequired))
                            {
                                return fieldRequired;
                            }
                            // Runs only when at least one email field is filled, because the
                            // all-or-none check returns early otherwise.
                            if (!EmailFrom.IsValidEmail()) { return "Email address is not formatted correctly!"; }
                            return string.Empty;
                        }
                    case "ReportFilterCode": return FieldRequiredMessage(ReportFilterCode, Jobtype == JobType.DataExport);
                    case "ReportOutputFile": return FieldRequiredMessage(ReportOutputFile, Jobtype == JobType.DataExport);
                    // Only data imports with a positive retry count and a file source are checked.
                    // The extension compare is ordinal and case-sensitive, so "data.csv" passes
                    // and "data.CSV" or "data.txt" gets the message.
                    case "RetryRowCount":
                        if (Jobtype == JobType.DataImport && RetryRowCount > 0)
                        {
                            if (DataSource == DataSourceType.File)
                            {
                                if (!string.Equals(Path.GetExtension(DatasourceFilename), ".csv"))
                                {
                                    return "Retry Rowcount is only supported for csv files!";
                                }
                                return string.Empty;
                            }
                            return string.Empty;
                        }
                        return string.Empty;

                    case "EmailRecipients":
                        {
                            string fieldRequired = EmailFieldsRequiredMessage(EmailRecipients, EmailFrom, EmailTopic, EmailMessage);
                            if (!string.IsNullOrEmpty(fieldRequired))
                            {
                                return fieldRequired;
                            }
                            // Recipients are one comma-separated string; a list that ends in a
                            // comma leaves an empty last entry for IsValidEmails to judge.
                            if (!EmailRecipients.Split(new char[] { ',' }).IsValidEmails()) { return "One or more email addresses are not formatted correctly!"; }
                            return string.Empty;
                        }
                    case "EmailTopic": return EmailFieldsRequiredMessage(EmailTopic, EmailFrom, EmailRecipients, EmailMessage);
                    case "EmailMessage": return EmailFieldsRequiredMessage(EmailMessage, EmailFrom, EmailRecipients, EmailTopic);

                    default: return string.Empty;
                }
            }
        }

        #endregion


        #region Public properties

        /// <summary>
        /// Lets JobWorkerInfo stamp results without raising change events; values still change
        /// while it is off.
        /// </summary>
        public bool NotifyPropertyChangedEnabled
        {
            get
            {
                return _notifyPropertyChangedEnabled;
            }
            set
            {
                _notifyPropertyChangedEnabled = value;
            }
        }

        [ConfigurationProperty("jobname", IsKey = true, IsRequired = true)]
        public string JobName
        {
            get { return (string)base["jobname"]; }
            // Spaces become underscores, so "Daily import" is stored as "Daily_import". A null
            // value throws, because Replace is called on it.
            set { SetValue("jobname", value.Replace(' ', '_')); }
        }

        [ConfigurationProperty("workfolder")]
        public string WorkFolder
        {
            get { return (string)base["workfolder"]; }
            set { SetValue("workfolder", value); }
        }

        [ConfigurationProperty("jobtype", DefaultValue = JobType.DataImport)]
        public JobType Jobtype
        {
            get { return (JobType)base["jobtype"]; }
            set
            {
                if ((JobType)base["jobtype"] != value)
                {
                    base["jobtype"] = value;
                    NotifyPropertyChanged("jobtype");
                }
            }
        }

        /// <summary>
        /// Int view of Jobtype; the cast accepts any int, including one that no JobType member has.
        /// </summary>
        public int JobTypeValue
        {
            get
            {
                return (int)Jobtype;
            }
            set
            {
                Jobtype = (JobType)value;
            }
        }

        [ConfigurationProperty("username")]
        public string UserName
        {
            get { return (string)base["username"]; }
            set { SetValue("username", value); }
        }

        [ConfigurationProperty("password")]
        public string Password
        {
            get { return (string)base["password"]; }
            set { SetValue("password", value); }
        }
        [ConfigurationProperty("collectionid", DefaultValue = 1)]
        public int CollectionID
        {
            get { return (int)base["collectionid"] ; }
            set
            {
                if ((int)base["collectionid"] != value)
                {
                    base["collectionid"] = value;
                    NotifyPropertyChanged("collectionid");
                }
            }
        }
        [ConfigurationProperty("collectionidlist", DefaultValue = "1")]
        public string CollectionIdList
        {
            get { return (string)base["collectionidlist"]; }
            set
            {
                if ((string)base["collectionidlist"] != value)
                {
                    base["collectionidlist"] = value;
                    NotifyPropertyChanged("collectionidlist");
                }
            }
        }

        [ConfigurationProperty("collectionselectionobject", DefaultValue = "")]
        public string CollectionSelectionObject
        {
            get { return (string)base["collectionselectionobject"]; }
            set
            {
                if ((string)base["collectionselectionobject"] != value)
                {
                    base["collectionselectionobject"] = value;
                    NotifyPropertyChanged("collectionselectionobject");
                }
            }
        }

        /// <summary>
        /// Parses CollectionIdList each time it is read, so "1,2,5" gives [1, 2, 5] and an empty or
        /// null list gives an empty list. Spaces around a number are allowed, but a non-numeric
        /// entry, including the empty one in "1,,2", throws FormatException.
        /// </summary>
        public List<int> CollectionIdIntList
        {
            get
            {
                var retval = new List<int>();
                if (string.IsNullOrEmpty(CollectionIdList))
                {
                    return retval;
                }
                return CollectionIdList.Split(",".ToCharArray()).Select(c => Convert.ToInt32(c)).ToList();
            }
        }

        [ConfigurationProperty("importparameters")]
        public string ImportParameters
        {
            get { return (string)base["importparameters"]; }
            set { SetValue("importparameters", value); }
        }

        [ConfigurationProperty("autocommitdata", DefaultValue = false)]
        public bool AutoCommitData
        {
            get { return (bool)base["autocommitdata"] ; }
            set { SetValue("autocommitdata", value); }
        }

        [ConfigurationProperty("emaildataonerror", DefaultValue = false)]
        public bool EmailDataOnError
        {
            get { return (bool)base["emaildataonerror"] ; }
            set { SetValue("emaildataonerror", value); }
        }

        [ConfigurationProperty("notifysuccess", DefaultValue = true)]
        public bool NotifySuccess
        {
            get { return (bool)base["notifysuccess"] ; }
            set { SetValue("notifysuccess", value); }
        }

        [ConfigurationProperty("notifywarning", DefaultValue = true)]
        public bool NotifyWarning
        {
            get { return (bool)base["notifywarning"] ; }
            set { SetValue("notifywarning", value); }
        }

        [ConfigurationProperty("notifyerror", DefaultValue = true)]
        public bool NotifyError
        {
            get { return (bool)base["notifyerror"] ; }
            set { SetValue("notifyerror", value); }
        }
        [ConfigurationProperty("maxrecordcount", DefaultValue = 0)]
        public int MaxRecordCount
        {
            get { return (int)base["maxrecordcount"]; }
            set
            {
                if ((int)base["maxrecordcount"] != value)
                {
                    base["maxrecordcount"] = value;
                    NotifyPropertyChanged("maxrecordcount");
                }
            }
        }

        [ConfigurationProperty("retryrowcount", DefaultValue = 0)]
        public int RetryRowCount
        {
            get { return (int)base["retryrowcount"]; }
            set
            {
                if ((int)base["retryrowcount"] != value)
                {
                    base["retryrowcount"] = value;
                    NotifyPropertyChanged("retryrowcount");
                }
            }
        }

        /// <summary>
        /// Uses the same condition that decides whether the retry-count check applies.
        /// </summary>
        public bool CanRetry()
        {
            return Jobtype == JobType.DataImport && RetryRowCount > 0; 
        }

        [ConfigurationProperty("splitonrecordcount", DefaultValue = 0)]
        public int SplitOnRecordcount
        {
            get { return (int)base["splitonrecordcount"]; }
            set
            {
                if ((int)base["splitonrecordcount"] != value)
                {
                    base["splitonrecordcount"] = value;
                    NotifyPropertyChanged("splitonrecordcount");
                }
            }
        }

        [ConfigurationProperty("reportfiltercode")]
        public string ReportFilterCode
        {
            get { return (string)base["reportfiltercode"]; }
            set { SetValue("reportfiltercode", value); }
        }

        [ConfigurationProperty("reportoutputfile")]
        public string ReportOutputFile
        {
            get { return (string)base["reportoutputfile"]; }
            set { SetValue("reportoutputfile", value); }
        }

        [ConfigurationProperty("reportoutputzip", DefaultValue = false)]
        public bool ReportOutputZip
        {
            get { return (bool)base["reportoutputzip"]; }
            set { SetValue("reportoutputzip", value); }
        }

        [ConfigurationProperty("reportsendbyemail", DefaultValue = false)]
        public bool ReportSendByEmail
        {
            get { return (bool)base["reportsendbyemail"]; }
            set { SetValue("reportsendbyemail", value); }
        }

        [ConfigurationProperty("uploadparameters")]
        public string UploadParameters
        {
            get { return (string)base["uploadparameters"]; }
            set { SetValue("uploadparameters", value); }
        }

        [ConfigurationProperty("winexecute")]
        public string WinExecute
        {
            get { return (string)base["winexecute"]; }
            set { SetValue("winexecute", value); }
        }

        [ConfigurationProperty("waitforexecute", DefaultValue = false)]
        public bool WaitForExecute
        {
            get { return (bool)base["waitforexecute"]; }
            set { SetValue("waitforexecute", value); }
        }

        [ConfigurationProperty("datasource", DefaultValue = DataSourceType.None)]
        public DataSourceType DataSource
        {
            get { return (DataSourceType)base["datasource"]; }
            set
            {
                if ((DataSourceType)base["datasource"] != value)
                {
                    base["datasource"] = value;
                    NotifyPropertyChanged("datasource");
                }
            }
        }

        /// <summary>
        /// Convert.ToInt32 turns a null stored value into 0 instead of throwing.
        /// </summary>
        [ConfigurationProperty("AppManOperationItemIndex")]
        public int AppManOperationItemIndex
        {
            get
            {
                return Convert.ToInt32(base["AppManOperationItemIndex"]);
            }
            set
            {
                SetValue("AppManOperationItemIndex", value);
            }
        }

        /// <summary>
        /// Int view of DataSource for bindings, cast the same way as JobTypeValue.
        /// </summary>
        public int DataSourceValue
        {
            get
            {
                return (int)DataSource;
            }
            set
            {
                DataSource = (DataSourceType)value;
            }
        }

        [ConfigurationProperty("datasourcefilename")]
        public string DatasourceFilename
        {
            get { return (string)base["datasourcefilename"]; }
            set { SetValue("datasourcefilename", value); }
        }

        [ConfigurationProperty("deletedatasourcefile", DefaultValue = false)]
        public bool DeleteDatasourceFile
        {
            get { return (bool)base["deletedatasourcefile"]; }
            set { SetValue("deletedatasourcefile", value); }
        }

        [ConfigurationProperty("UseColumnMapping", DefaultValue = false)]
        public bool UseColumnMapping
        {
            get { return (bool)base["UseColumnMapping"]; }
            set { SetValue("UseColumnMapping", value); }
        }

        [ConfigurationProperty("ColumnMappingFilename")]
        public string ColumnMappingFilename
        {
            get { return (string)base["ColumnMappingFilename"]; }
            set { SetValue("ColumnMappingFilename", value); }
        }

        [ConfigurationProperty("providername")]
        public string ProviderName
        {
            get { return (string)base["providername"]; }
            set { SetValue("providername", value); }
        }

        [ConfigurationProperty("connectionstring")]
        public string ConnectionString
        {
            get { return (string)base["connectionstring"]; }
            set { SetValue("connectionstring", value); }
        }

        [ConfigurationProperty("datasourcequery")]
        public string DataSourceQuery
        {
            get { return (string)base["datasourcequery"]; }
            set { SetValue("datasourcequery", value); }
        }

        [ConfigurationProperty("emailfrom")]
        public string EmailFrom
        {
            get { return (string)base["emailfrom"]; }
            set { SetValue("emailfrom", value); }
        }

        [ConfigurationProperty("emailrecipients")]
        public string EmailRecipients
        {
            get { return (string)base["emailrecipients"]; }
            set { SetValue("emailrecipients", value); }
        }

        [ConfigurationProperty("emailtopic")]
        public string EmailTopic
        {
            get { return (string)base["emailtopic"]; }
            set { SetValue("emailtopic", value); }
        }

        [ConfigurationProperty("emailmessage")]
        public string EmailMessage
        {
            get { return (string)base["emailmessage"]; }
            set { SetValue("emailmessage", value); }
        }

        /// <summary>
        /// True only when all four email fields pass ContainsText; the validation above allows
        /// either all four filled or all four empty.
        /// </summary>
        public bool HasEmailMessage
        {
            get
            {
                return EmailFrom.ContainsText() &&
                    EmailRecipients.ContainsText() &&
                    EmailTopic.ContainsText() &&
                    EmailMessage.ContainsText();
            }
        }

        [ConfigurationProperty("lastresult")]
        public string LastResult
        {
            get { return (string)base["lastresult"]; }
            set { SetValue("lastresult", value); }
        }

        /// <summary>
        /// Never returns DateTime.MinValue: an unset value reads as 1900-01-01, so the string views
        /// below show "1900-01-01 00:00:00" for a job that never ran.
        /// </summary>
        [ConfigurationProperty("lastexecuted")]
        public DateTime LastExecuted
        {
            get
            {
                var value = (DateTime)base["lastexecuted"];
                if (value == DateTime.MinValue)
                {
                    return DateTime.ParseExact("1900-01-01", "yyyy-MM-dd", CultureInfo.InvariantCulture);
                }
                return value;
            }
            set
            {
                // Any year up to 1900 is stored as 1900-01-01 midnight, so a 1900-06-01 value also
                // comes back as 1900-01-01. The event below is raised even when the value is
                // unchanged.
                if (value.Year > 1900)
                    base["lastexecuted"] = value;
                else
                    base["lastexecuted"] = DateTime.ParseExact("1900-01-01", "yyyy-MM-dd", CultureInfo.InvariantCulture);

                NotifyPropertyChanged("lastexecuted");
            }
        }

        /// <summary>
        /// Invariant culture keeps the text the same on every machine locale, for example
        /// "1900-01-01 00:00:00".
        /// </summary>
        public string JobLastExecutedAnsiDateTime
        {
            get
            {
                return LastExecuted.ToString("yyyy-MM-dd HH:mm:ss",CultureInfo.InvariantCulture.DateTimeFormat);
            }
        }

        /// <summary>
        /// Same 1900-01-01 floor as LastExecuted, both on read and on write.
        /// </summary>
        [ConfigurationProperty("lastsuccessful")]
        public DateTime LastSuccessful
        {
            get
            {
                var value = (DateTime)base["lastsuccessful"];
                if (value == DateTime.MinValue)
                {
                    return DateTime.ParseExact("1900-01-01", "yyyy-MM-dd", CultureInfo.InvariantCulture);
                }
                return value;
            }
            set
            {
                if (value.Year > 1900)
                    base["lastsuccessful"] = value;
                else
                    base["lastsuccessful"] = DateTime.ParseExact("1900-01-01", "yyyy-MM-dd", CultureInfo.InvariantCulture);

                NotifyPropertyChanged("lastsuccessful");
            }
        }

        public string JoblastSuccessAnsiDateTime
        {
            get
            {
                return LastSuccessful.ToString("yyyy-MM-dd HH:mm:ss",CultureInfo.InvariantCulture.DateTimeFormat);
            }
        }

        public string LastSuccessfulDateTimeText
        {
            get
            {
                return LastSuccessful.ElapsedTimeText();
            }
        }

        public string LastExecutedDateTimeText
        {
            get
            {
                return LastExecuted.ElapsedTimeText();
            }
        }

        #endregion

        #region IConfigurationElementCollectionElement implementation

        /// <summary>
        /// Goes through the JobName setter, so a key set here also has its spaces replaced.
        /// </summary>
        public string ElementKey
        {
            get
            {
                return JobName;
            }
            set
            {
                JobName = value;
            }
        }

        #endregion

        #region Constructors

        public JobSettings()
        {
        }
        #endregion

        /// <summary>
        /// Starts true, so change events are raised from construction onward.
        /// </summary>
        private bool _notifyPropertyChangedEnabled = true;
        /// <summary>
        /// Builds a new element with "_" plus the current hour and minute appended to the name, so
        /// "Import" cloned at 14:05 becomes "Import_1405"; a second clone within the same minute
        /// gets the same name. The notify flags, retry count, report, column-mapping,
        /// collection-selection, operation-index and last-run fields are not copied and keep their
        /// defaults.
        /// </summary>
        public JobSettings Clone()
        {
            return new JobSettings
            {
                JobName = string.Format("{0}_{1}", JobName, DateTime.Now.ToString("HHmm")),
                WorkFolder = WorkFolder,
                UserName = UserName,
                Password = Password,
                CollectionID = CollectionID,
                CollectionIdList = CollectionIdList,
                ImportParameters = ImportParameters,
                UploadParameters = UploadParameters,
                AutoCommitData = AutoCommitData,
                EmailDataOnError = EmailDataOnError,
                Jobtype = Jobtype,
                WinExecute = WinExecute,
                WaitForExecute = WaitForExecute,
                DataSource = DataSource,
                DatasourceFilename = DatasourceFilename,
                DeleteDatasourceFile = DeleteDatasourceFile,
                ProviderName = ProviderName,
                ConnectionString = ConnectionString,
                DataSourceQuery = DataSourceQuery,
                SplitOnRecordcount = SplitOnRecordcount,
                MaxRecordCount = MaxRecordCount,
                EmailFrom = EmailFrom,
                EmailRecipients = EmailRecipients,
                EmailTopic = EmailTopic,
                EmailMessage = EmailMessage
            };
        }
    }
}
