/*
 * Runs named batch jobs in sequence, each once per collection ID in its settings, and keeps one
 * text log for the whole run. For each pass, PrepareData places the input in the job's work folder
 * (copied or column-mapped from files, or exported from a database query into one or more CSV
 * files). ExecuteJob then starts IrisTask, the app manager or a custom program once per prepared
 * file, and a failed run may be retried once with its failing rows commented out when the settings
 * allow it. ExecutePostProcessing may then delete the source files. Results are merged with
 * GetSignificantResult into each pass result and into the overall result, and SaveLoggFiles and
 * NotifyResultsByEmail read the log and the job results, so they follow ProcessBatchJobs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using Aster.Common;
using Aster.Windows.Forms;
using Microsoft.Win32;

namespace Iris.BatchJobs
{
    /// <summary>
    /// The log text and per-job results that SaveLoggFiles and NotifyResultsByEmail use are
    /// produced by ProcessBatchJobs, so those calls come after it.
    /// </summary>
    public class JobWorker
    {
        /// <summary>
        /// Optional; when set, each log line is also passed to ReportProgress with 1 as the
        /// percentage, which throws unless the worker has WorkerReportsProgress enabled.
        /// </summary>
        public BackgroundWorker BGWorker { get; set; }
        /// <summary>
        /// Holds one entry per job name that was found, in argument order; unknown names are left
        /// out and only logged.
        /// </summary>
        private readonly List<JobWorkerInfo> _jobInfoList;
        /// <summary>
        /// One log for the whole run, shared by all jobs: it starts with the date, and every job's
        /// lines and merged IrisTask logs are added in order. The full text goes into every job's
        /// log file and every notification email.
        /// </summary>
        StringBuilder _logg = new StringBuilder();
        /// <summary>
        /// Overall result of the run, combined through GetSignificantResult; ProcessBatchJobs sets
        /// it back to None before it starts.
        /// </summary>
        private JobResult _jobresult;

        /// <summary>
        /// Static cache of the IrisTask.exe path, shared by all instances; it stays null while the
        /// registry lookup fails, so the lookup runs again on the next call.
        /// </summary>
        private static string irisTaskExePath;
        /// <summary>
        /// File name joined to the folder of the registered IrisBG.exe to form irisTaskExePath.
        /// </summary>
        private const string irisTaskExe = "IrisTask.exe";
        
        /// <summary>
        /// Cache for the app manager path, filled the same way as irisTaskExePath.
        /// </summary>
        private static string appManExePath;
        private const string appManExe = "SolrivoAppMan.exe";

        /// <summary>
        /// Resolves each job name to its settings and wraps them in a JobWorkerInfo. A name whose
        /// lookup yields null marks the overall result Failed and is skipped, while the other names
        /// are still added.
        /// </summary>
        public JobWorker(string[] jobNames)
        {
            _jobInfoList = new List<JobWorkerInfo>();
            // The date heads the log; later entries carry only the time of day.
            _logg.AppendLine(DateTime.Now.ToLongDateString());
            AppendToLogg(string.Format("Solrivo Batch Job ({0}) started!", string.Join(" ", jobNames)));
            
            foreach (var jobname in jobNames)
            {
                var js = BatchJobsSettings.JoblistOptions.JobList[jobname];
                if (js == null)
                {
                    _jobresult = JobResult.Failed;
                    AppendErrorToLogg(string.Format("Unknown jobname '{0}'. Jobworker cannot be initiated!", jobname));
                    continue;
                }
                var ji = new JobWorkerInfo(js);
                _jobInfoList.Add(ji);
            }

        }

        /// <summary>
        /// Copies the external task's log file content into the shared log, so its messages appear
        /// in the run log and in emails.
        /// </summary>
        private void MergeWithIrisTaskLog(JobWorkerInfo source)
        {
            source.AppendIrisTaskLogfileContent(_logg, true);
        }

        private string AppendErrorToLogg(string text)
        {
            return AppendToLogg(text, MessageType.Error);
        }

        private string AppendToLogg(string text)
        {
            return AppendToLogg(text, MessageType.Info);
        }

        /// <summary>
        /// Info entries get a line with just the time; other types get the time and the type name,
        /// e.g. '10:15:02 : Warning' (the time format follows the current culture). The message
        /// follows on its own line, and the text is returned unchanged.
        /// </summary>
        private string AppendToLogg(string text, MessageType msgType)
        {
            if (msgType == MessageType.Info)
                AppendLineToLogg(DateTime.Now.ToLongTimeString());
            else
                AppendLineToLogg(string.Format("{0} : {1}",
                    DateTime.Now.ToLongTimeString(), Enum.GetName(typeof(MessageType), msgType)));
            AppendLineToLogg(text);
            return text;
        }

        /// <summary>
        /// Single point where text enters the log, so every line also reaches the BackgroundWorker
        /// when one is set.
        /// </summary>
        private void AppendLineToLogg(string text)
        {
            _logg.AppendLine(text);
            if (BGWorker != null)
            {
                BGWorker.ReportProgress(1, text);
            }
        }

        /// <summary>
        /// Snapshot of the log text at the time of the call.
        /// </summary>
        public string Logg { get { return _logg.ToString(); } }
        public JobResult Result { get { return _jobresult; } }

        /// <summary>
        /// Relies on the declaration order of JobResult: the value with the larger underlying
        /// number wins and a tie keeps currentresult, so the order of the enum members decides
        /// which outcome dominates a run.
        /// </summary>
        public JobResult GetSignificantResult(JobResult currentresult, JobResult newresult)
        {
            if (newresult > currentresult)
                return newresult;
            return currentresult;
        }

        private void SetOverallResult(JobResult newresult)
        {
            _jobresult = GetSignificantResult(_jobresult, newresult);
        }

        /// <summary>
        /// Used for early exits: marks the job finished when info is given, folds result into the
        /// overall result, and returns the combined value rather than result itself.
        /// </summary>
        private JobResult ReturnJobResult(JobWorkerInfo info, JobResult result)
        {
            if (info != null)
                JobHasFinished(info, result);
            SetOverallResult(result);

            return _jobresult;
        }

        /// <summary>
        /// Hands the result to the job info, then logs the finish time and result as read back from
        /// it.
        /// </summary>
        private void JobHasFinished(JobWorkerInfo info, JobResult result)
        {
            info.JobHasFinished(result);
            AppendToLogg(string.Format("Job ({0}) finished at {1} (result='{2}')", info.JobName, info.JobFinishedTime, info.JobResult));
        }

        /// <summary>
        /// Runs every job once for each collection ID in its settings, in list order. Each pass
        /// prepares data, executes the job per prepared file with at most one retry, runs
        /// post-processing and folds the pass result into the overall result. A Failed preparation
        /// or execution returns at once, so later collections and jobs are not run. Other
        /// preparation results, such as NoDataFound, skip execution and post-processing but still
        /// finish the pass.
        /// </summary>
        public JobResult ProcessBatchJobs()
        {
            _jobresult = JobResult.None;
            foreach (var jinfo in _jobInfoList)
            {
                foreach (var id in jinfo.Settings.CollectionIdIntList)
                {
                    //disable event while setting the colllection ID. CollectionIDList needs the current value as info
                    jinfo.Settings.NotifyPropertyChangedEnabled = false;
                    jinfo.Settings.CollectionID = id;
                    jinfo.Settings.NotifyPropertyChangedEnabled = true;

                    JobResult jr;
                    // Besides the result, preparation sets jinfo.SourceFileNames, which decides
                    // below whether the job runs once or once per file.
                    jr = PrepareData(jinfo);

                     
                    // Stops the whole run, not just this job.
                    if (jr == JobResult.Failed)
                        return ReturnJobResult(jinfo, jr);
                     
                    if (jr == JobResult.Success || jr == JobResult.None)
                    {
                        // No file list, as after a database query that was not split: the job runs
                        // once against data file index 0.
                        if (jinfo.SourceFileNames == null || jinfo.SourceFileNames.Length == 0)
                        {
                            // RetryCount 0 marks a first attempt; ExecuteJob uses it to word its
                            // failure message.
                            jinfo.RetryCount = 0;
                            jr = ExecuteJob(jinfo, 0);
                            // A retry happens only after a Failed first attempt and when the
                            // settings allow it; its result replaces the first one.
                            if (jr == JobResult.Failed && jinfo.Settings.CanRetry())
                            {
                                jinfo.RetryCount = 1;
                                jr = RetryDataImport(jinfo, 0);
                            }
                        }
                        else
                        {
                            var sourceFileCount = jinfo.SourceFileNames.Length;
                            // Each file is executed and retried on its own, a failure does not
                            // stop the remaining files, and results are merged after each file.
                            for (var i = 0; i < sourceFileCount; i++)
                            {
                                jinfo.RetryCount = 0;
                                var pjr = ExecuteJob(jinfo, i);
                                if (pjr == JobResult.Failed && jinfo.Settings.CanRetry())
                                {
                                    jinfo.RetryCount = 1;
                                    pjr = RetryDataImport(jinfo, i);
                                }
                                // jr starts as the preparation result, so the merge includes it;
                                // e.g. files giving Success, Failed, Success leave whichever of
                                // Success and Failed ranks higher in JobResult.
                                jr = GetSignificantResult(pjr, jr);
                            }
                        }

                        // Reached only after every file was tried; a merged Failed ends the whole
                        // run.
                        if (jr == JobResult.Failed)
                            return ReturnJobResult(jinfo, jr);
                         
                        // May turn Success into Processed when source files cannot be deleted.
                        jr = ExecutePostProcessing(jinfo, jr);
                    }

                    // Runs once per collection ID, so a job with several collections logs several
                    // finish lines and its info is given the result of each pass in turn.
                    JobHasFinished(jinfo, jr);

                    SetOverallResult(jr); 
                    
                }
            }
             
            return _jobresult;
        }

        /// <summary>
        /// Writes the whole shared log, not only the job's own part, to each job's log file,
        /// overwriting any existing file.
        /// </summary>
        public void SaveLoggFiles()
        {
            foreach (var jn in _jobInfoList)
            {
                // A job that the run skipped may never have had its work folder created.
                Directory.CreateDirectory(jn.Settings.WorkFolder);
                using (var sw = new StreamWriter(jn.LogFileName))
                {
                    sw.Write(Logg);
                    sw.Close();
                }
            }
        }

        /// <summary>
        /// Returns false when any job that has an email message cannot be notified. Without
        /// complete email settings nothing is sent, and the result is false only if some job asked
        /// for an email. Otherwise every job is handled, even after one fails.
        /// </summary>
        public bool NotifyResultsByEmail()
        {
            var res = true;  
             
            if (!BatchJobsSettings.EmailOptions.HasSettings)
            {
                foreach (var ji in _jobInfoList)
                {
                    if (ji.Settings.HasEmailMessage)
                        res = false;
                }
                if (res == false)
                {
                    AppendToLogg("Email settings are incomplete or missing. Email message(s) cannot be sent!!", MessageType.Error);
                    return false; //return false if email settings are not found, but there were Email Notifications requested
                }
                return true; //otherwise everything is alright - return true since there was no need for an email anyway!
            }

            // One mail sender is created from the global options and used for all jobs.
            var sm = EmailExtensions.SendMail(BatchJobsSettings.EmailOptions);

            foreach (var ji in _jobInfoList)
            {
                if (!NotifyResultByEmail(ji, sm))
                    res = false;
            }
            return res;
        }

        /// <summary>
        /// Sends one job's notification when the job has a message and the flag matching its result
        /// is on: NoDataFound and None use NotifyWarning, Failed uses NotifyError, and Processed
        /// and Success use NotifySuccess. Any other result value is sent without a flag check.
        /// Returns false only when sending throws.
        /// </summary>
        private bool NotifyResultByEmail(JobWorkerInfo jobInfo, SendEmail sm)
        {
            if (!jobInfo.Settings.HasEmailMessage)
            {
                AppendToLogg("No email message is configured for this job.");
                return true; //Return true - since no emailnotification not required!
            }

            switch (jobInfo.Result)
            {
                case JobResult.NoDataFound:
                case JobResult.None:
                    if (!jobInfo.Settings.NotifyWarning)
                    {
                        AppendToLogg("Email notification is disabled for this job result (Warning)");
                        return true;
                    }
                    break;
                case JobResult.Failed:
                    if (!jobInfo.Settings.NotifyError)
                    {
                        AppendToLogg("Email notification is disabled for this job result (Error)");
                        return true;
                    }
                    break;
                case JobResult.Processed:
                 case JobResult.Success:
                    if (!jobInfo.Settings.NotifySuccess)
                    {
                        AppendToLogg("Email notification is disabled for this job result (Success)");
                        return true;
                    }
                    break;
            }

            try
            {
                var from = jobInfo.Settings.EmailFrom;
                // Recipients come from one comma-separated setting.
                var recipients = jobInfo.Settings.EmailRecipients.Split(',');
                // Topic and message text are run through Inject with the job info before sending.
                var topic = jobInfo.Settings.EmailTopic.Inject(jobInfo);
                // The log text here covers the run up to this point, including other jobs and
                // lines logged by earlier notifications.
                var message = jobInfo.Settings.EmailMessage.Inject(jobInfo) + Environment.NewLine + Environment.NewLine + "***** Log *****" + Environment.NewLine + _logg.ToString();
                string attachment;
                // An export sends its report file when ReportSendByEmail is on. A failed import
                // with EmailDataOnError attaches generated file 0 for database sources or the
                // first source file otherwise, so only one file goes along even when several were
                // processed. Every other case has no attachment.
                if (jobInfo.Settings.Jobtype == JobType.DataExport && jobInfo.Settings.ReportSendByEmail)
                {
                    attachment = jobInfo.Settings.ReportOutputFile;
                }
                else if (jobInfo.Settings.Jobtype == JobType.DataImport && jobInfo.Settings.EmailDataOnError && jobInfo.Result == JobResult.Failed)
                {
                    if (jobInfo.Settings.DataSource == DataSourceType.Database)
                        attachment = jobInfo.JobDataFileName(0);
                    else if (jobInfo.SourceFileNames.Length > 0)
                        attachment = jobInfo.SourceFileNames[0];
                    else
                        attachment = string.Empty;
                    // The hint about manual import is added only when there is a file to attach.
                    if (!String.IsNullOrEmpty(attachment))
                        message += Environment.NewLine + "Please find failed data file attached." + Environment.NewLine + "For a more detailed error message, try to import the attached file manually using the Data Import screen." + Environment.NewLine;
                }
                else
                {
                    attachment = string.Empty;
                }
                sm.SendMessage(from, recipients, topic, message, attachment);
                return true;
            }
            catch (Exception ex)
            {
                AppendErrorToLogg(String.Format("SendEmail failed. See separate Error Log File for more details. {0}", ex.Message));
                Logger.LogError(ex);
                return false;
            }
        }

        /// <summary>
        /// Creates the work folder first, because every later step writes there, and a folder that
        /// cannot be created fails the job. Data sources other than File and Database prepare
        /// nothing and return None, which still lets the job execute.
        /// </summary>
        private JobResult PrepareData(JobWorkerInfo jobInfo)
        {
            try
            {
                Directory.CreateDirectory(jobInfo.Settings.WorkFolder);
            }
            catch(Exception ex)
            {
                AppendErrorToLogg(String.Format("Unable to access working folder. See separate Error Log File for more details. {0}", ex.Message));
                Logger.LogError(ex);
                return JobResult.Failed;
            }
            switch (jobInfo.Settings.DataSource)
            {
                    case DataSourceType.File:
                    return PrepareDataFile(jobInfo);
                    case DataSourceType.Database:
                    return PrepareDatabaseSource(jobInfo);
                    default:
                    return JobResult.None;
            }
        }

        /// <summary>
        /// Without '*', the setting names one file. With '*', the text after the last backslash is
        /// the search pattern and the text before it is the folder, e.g. C:\In\orders_*.csv
        /// searches C:\In for orders_*.csv. Matches are prepared in turn into data files 0, 1, 2
        /// and so on, in the order GetFiles returns them, stopping at the first result other than
        /// Success.
        /// </summary>
        private JobResult PrepareDataFile(JobWorkerInfo jobInfo)
        {

            #region Test for wildcard and get last full filename of wildcard search
            //Search with filesearch pattern
            if (jobInfo.Settings.DatasourceFilename.Contains("*"))
            {
                var indLastPath = jobInfo.Settings.DatasourceFilename.LastIndexOf(@"\");
                // A pattern without a folder gives NoDataFound, so the pass ends without executing
                // but the run continues.
                if (indLastPath < 0)
                {
                    AppendToLogg(string.Format("Filename search does not include path information: {0}",
                        jobInfo.Settings.DatasourceFilename), MessageType.Warning);
                    return JobResult.NoDataFound;
                }
                var filePath = jobInfo.Settings.DatasourceFilename.Substring(0, indLastPath);
                var fileNamePattern = jobInfo.Settings.DatasourceFilename.Substring(indLastPath + 1);
                
                string[] searchResults;
                try
                {
                    searchResults = Directory.GetFiles(filePath, fileNamePattern);
                }
                catch (Exception ex)
                {
                    // A folder that is missing or cannot be read is reported like a search without
                    // matches.
                    AppendToLogg(string.Format("Datafiles could not be located with the search pattern: {0}. {1}",
                        jobInfo.Settings.DatasourceFilename, ex.Message), MessageType.Warning);
                    Logger.LogError(ex);
                    return JobResult.NoDataFound;
                }

                // No match is treated as no data, not as a failure.
                if (searchResults.Length == 0)
                {
                    AppendToLogg(string.Format("Datafiles could not be located with the search pattern: {0}",
                        jobInfo.Settings.DatasourceFilename), MessageType.Warning);
                    return JobResult.NoDataFound;
                }

                // Stored before preparation so that execution, import logging and source-file
                // deletion use the same list and indexes.
                jobInfo.SourceFileNames = searchResults;

                var fileIndex = 0;
                foreach (var sourceFileName in searchResults)
                {
                    var jobResult = PrepareSingleDataFile(jobInfo, sourceFileName, fileIndex);
                    if (jobResult != JobResult.Success)
                        return jobResult;
                    fileIndex++;
                }

                return JobResult.Success;
            }
            #endregion

            // A one-name list keeps execution and deletion on the same path as the wildcard case.
            jobInfo.SourceFileNames = new[] { jobInfo.Settings.DatasourceFilename };
            return PrepareSingleDataFile(jobInfo, jobInfo.Settings.DatasourceFilename, 0);
        }

        /// <summary>
        /// Copies one source file into data file fileIndex in the work folder, or writes a
        /// column-mapped copy when UseColumnMapping is set; the target is overwritten. A missing
        /// source or mapping file gives NoDataFound, while a mapping that cannot be applied, or any
        /// exception, gives Failed.
        /// </summary>
        private JobResult PrepareSingleDataFile(JobWorkerInfo jobInfo, String filename, int fileIndex)
        {
            if (!File.Exists(filename))
            {
                AppendToLogg(string.Format("Datafile could not be located: {0}", filename), 
                    MessageType.Warning);
                return JobResult.NoDataFound;
            }

            // Stored before JobDataFileName is requested below.
            jobInfo.JobFileExtension = Path.GetExtension(filename);

            try
            {
                if (jobInfo.Settings.UseColumnMapping)
                {
                    if (!File.Exists(jobInfo.Settings.ColumnMappingFilename))
                    {
                        AppendToLogg(string.Format("Mapping file could not be located: {0}", jobInfo.Settings.ColumnMappingFilename), MessageType.Warning);
                        return JobResult.NoDataFound;
                    }
                    if (!ApplyMappingsToFile(jobInfo.Settings.ColumnMappingFilename, filename, jobInfo.JobDataFileName(fileIndex)))
                    {
                        AppendToLogg("Mapping file could not be applied.", MessageType.Error);
                        return JobResult.Failed;
                    }


                }
                else
                    File.Copy(filename, jobInfo.JobDataFileName(fileIndex), true);
            }
            catch (Exception ex)
            {
                AppendErrorToLogg(String.Format("Datasource file could not be copied to working folder. See separate Error Log File for more details. {0}", ex.Message));
                Logger.LogError(ex);
                return JobResult.Failed;
            }
            return JobResult.Success;
        }

        /// <summary>
        /// Rewrites only the header line of the source. Mapping row 0 lists source column names and
        /// row 1 the names to use, paired by position. The lookup ignores case, an empty target
        /// name gives '#' plus the original name, and a header without a mapping keeps its name
        /// with a warning. Other lines are copied unchanged. Example: rows 'ID,Name' and 'Key,'
        /// with data header 'ID,Name,Extra' give 'Key,#Name,Extra' and a warning for Extra. Read
        /// errors are left to the caller.
        /// </summary>
        public bool ApplyMappingsToFile(string mappingFilePath, string sourceFilePath, string outputFilePath)
        {
            var mappingCsv = File.ReadAllLines(mappingFilePath);
            if (mappingCsv.Length < 2)
            {
                AppendToLogg("Mapping file does not contain 2 rows.", MessageType.Warning);
                return false;
            }

            if (string.IsNullOrEmpty(mappingCsv[1]))
            {
                AppendToLogg("Mapping row in mapping file is empty.", MessageType.Warning);
                return false;
            }

            var data = File.ReadAllLines(sourceFilePath);
            if (data.Length == 0)
            {
                AppendToLogg("Datafile does not contain any rows.", MessageType.Warning);
                return false;   
            }

            var columns = mappingCsv[0].Split(',').ToList();
            var headers = mappingCsv[1].Split(',').ToList();

            if (columns.Count != headers.Count)
            {
                AppendToLogg("The mapping lines have a different number of columns.", MessageType.Warning);
                return false; 
            }

            // ReSharper disable ReplaceWithSingleCallToFirst
            var dataHeader = data[0].Split(',');

            // Mapped names missing from the data only log a warning; this check is case-sensitive,
            // and mapping goes on.
            foreach (var header in columns)
            {
                if (!dataHeader.Contains(header))
                {
                    AppendToLogg("The mapping value" + header + " could not be found in the data header.", MessageType.Warning);
                }
            }

            // ReSharper restore ReplaceWithSingleCallToFirst
            var mapping = new Dictionary<String, String>();
            for (var i = 0; i < columns.Count; i ++)
            {
                // Keys are upper-cased so matching ignores case; two source names that differ only
                // in case make Add throw, which the caller turns into Failed.
                mapping.Add(columns[i].ToUpper(), headers[i]);
            }

            // Any empty header field, e.g. from 'a,,b' or a trailing comma, rejects the file.
            if (dataHeader.Any(string.IsNullOrEmpty))
            {
                AppendToLogg("There are columns without header in the data.", MessageType.Warning);
                return false;
            }


            // Only the first entry of the target row is checked for '#'.
            if (headers[0].StartsWith("#"))
            {
                AppendToLogg("The first column cannot be excluded (start with an #).", MessageType.Error);
                return false;
            }

            for (var index = 0; index < dataHeader.Length; index++)
            {
                string newValue;
                string error;
                var success = MapHeaderColumn(dataHeader[index], mapping, out newValue, out error);
                // Written back even on failure, in which case the original name is kept.
                dataHeader[index] = newValue;
                if (!success)
                {
                    AppendToLogg(error, MessageType.Warning);
                }
            }
            data[0] = string.Join(",", dataHeader);
            try
            {
                File.WriteAllLines(outputFilePath, data);
            }
            catch (Exception ex)
            {
                AppendErrorToLogg("The mapped file could not be saved to disk. See separate Error Log File for more details. "+ex.Message);
                Logger.LogError(ex);
                return false;    
            }
            
            return true;

        }

        /// <summary>
        /// Returns the mapped name for header, found by its upper-cased form. An empty mapping
        /// value yields '#' plus the header, e.g. 'Note' mapped to '' becomes '#Note'. A header
        /// with no mapping returns false, keeps its name and gives an error text for the caller to
        /// log.
        /// </summary>
        public bool MapHeaderColumn(string header, Dictionary<string, string> mapping, out string newValue, out string error)
        {

            if (!mapping.ContainsKey(header.ToUpper()))
            {
                newValue = header??"";
                error = "The column " + header + " is missing from the mapping";
                return false;    
            }
             
            newValue = string.IsNullOrEmpty(mapping[header.ToUpper()]) ? "#" + header : mapping[header.ToUpper()];
            error = string.Empty;
            return true;
        }

        /// <summary>
        /// Runs the data source query and writes the first result table as CSV into the work
        /// folder: one data file, or several when the row count exceeds SplitOnRecordcount. No
        /// table or zero rows gives NoDataFound; more rows than a positive MaxRecordCount, or any
        /// exception, gives Failed.
        /// </summary>
        private JobResult PrepareDatabaseSource(JobWorkerInfo jobInfo)
        {
            try
            {

                using (var dlg = new UDL.ConnectionStringDialog())
                {
                    dlg.Provider = jobInfo.Settings.ProviderName;
                    dlg.ConnectionString = jobInfo.Settings.ConnectionString;

                    var dbConnection = dlg.GetConnection();
                    // The query text is run through Inject with the job settings, which hold the
                    // current collection ID at this point.
                    var ActionQuery = jobInfo.Settings.DataSourceQuery.Inject(jobInfo.Settings);

                    var dataSet = dbConnection.FillDataSet(ActionQuery);
                    if (dataSet.Tables.Count == 0)
                    {
                        AppendToLogg("Data query did not return any datatables. Please check query!", MessageType.Warning);
                        return JobResult.NoDataFound;
                    }
                    // JobCount is set before the empty check, so it is 0 for an empty result.
                    jobInfo.JobCount = dataSet.Tables[0].Rows.Count;
                    if (dataSet.Tables[0].Rows.Count == 0)
                    {
                        AppendToLogg("Data query returned 0 records.", MessageType.Info);
                        return JobResult.NoDataFound;
                    }
                    if ((jobInfo.Settings.MaxRecordCount > 0) && (jobInfo.Settings.MaxRecordCount < dataSet.Tables[0].Rows.Count))
                    {
                        AppendToLogg(String.Format("Data query returned {0} records (Max records = {1}). Further processing cancelled!", dataSet.Tables[0].Rows.Count, jobInfo.Settings.MaxRecordCount), MessageType.Error);
                        return JobResult.Failed;
                    } 

                    // Splits only when the rows exceed the limit; exactly that many rows stay in
                    // one file.
                    if ((jobInfo.Settings.SplitOnRecordcount != 0) && (dataSet.Tables[0].Rows.Count > jobInfo.Settings.SplitOnRecordcount))
                    {
                        // Ceiling division: 2500 rows with a limit of 1000 gives (2500 + 999) /
                        // 1000 = 3 files, exported from rows 0, 1000 and 2000.
                        var filecount = (dataSet.Tables[0].Rows.Count + jobInfo.Settings.SplitOnRecordcount - 1)/jobInfo.Settings.SplitOnRecordcount;

                        var recordIndex = 0;
                        var sourceFileNames = new string[filecount];
                        AppendToLogg(string.Format("{0} records will be processed. The records will be divided over {1} files.",
                                                   dataSet.Tables[0].Rows.Count, filecount));

                        for (int i = 0; i < filecount; i++)
                        {
                            sourceFileNames[i] = jobInfo.JobDataFileName(i);
                            dataSet.Tables[0].ExportAsCSV(sourceFileNames[i], recordIndex, jobInfo.Settings.SplitOnRecordcount);
                            recordIndex += jobInfo.Settings.SplitOnRecordcount;
                        }

                        jobInfo.SourceFileNames = sourceFileNames;
                    }
                    else
                    {
                        // No file list, so one run on index 0 follows and no split file of an
                        // earlier collection is imported again.
                        jobInfo.SourceFileNames = null;
                        AppendToLogg(string.Format("{0} records will be processed.", dataSet.Tables[0].Rows.Count));
                        dataSet.Tables[0].ExportAsCSV(jobInfo.JobDataFileName(0), 0, 0);
                    }

                    return JobResult.Success;
                }
            }
            catch (Exception ex)
            {
                AppendToLogg(string.Format("PrepareDatabaseSource failed. See separate Error Log File for more details. {0}", ex.Message), MessageType.Error);
                Logger.LogError(ex);
                return JobResult.Failed;
            }
        }
         
        /// <summary>
        /// Starts the program for one pass and file index. Custom jobs run WinExecute split at the
        /// first space into program and arguments, e.g. 'C:\Tools\run.exe -a 1' runs
        /// C:\Tools\run.exe with '-a 1', and an empty WinExecute runs nothing and gives None. Other
        /// job types are built by BuildWinExecCommand and are waited for. A run that is waited for
        /// gives Success for exit codes of zero or above and Failed below zero; a run not waited
        /// for gives Processed; any exception gives Failed.
        /// </summary>
        private JobResult ExecuteJob(JobWorkerInfo jobInfo, int fileIndex)
        {
            var waitForExit = true;
            var jobverb = "Custom Program";
            try
            {
                var startInfo = new ProcessStartInfo();
                if (jobInfo.Settings.Jobtype == JobType.Custom)
                {
                    if (string.IsNullOrEmpty(jobInfo.Settings.WinExecute))
                    {
                        return JobResult.None;
                    }
                    waitForExit = jobInfo.Settings.WaitForExecute;
                    var splitFileNameAndArguments = jobInfo.Settings.WinExecute.Split(new[] { ' ' }, 2);
                    startInfo.FileName = splitFileNameAndArguments[0];
                    if (splitFileNameAndArguments.Length > 1)
                        startInfo.Arguments = splitFileNameAndArguments[1];
                }
                else
                {
                    BuildWinExecCommand(startInfo, jobInfo, out jobverb, fileIndex);
                }

                // Only processes that are waited for run hidden, without a window.
                if (waitForExit)
                {
                    startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    startInfo.CreateNoWindow = true;
                }

                // Names the file being imported: the generated CSV for database sources, the
                // original source file otherwise.
                if (jobInfo.Settings.Jobtype == JobType.DataImport)
                {
                    if (jobInfo.Settings.DataSource == DataSourceType.Database)
                        AppendToLogg("Importing generated file : " + jobInfo.JobDataFileName(fileIndex));
                    else
                        AppendToLogg("Importing File : " + jobInfo.SourceFileNames[fileIndex]);
                }

                // Disposed when the method returns; the process itself keeps running if it is not
                // waited for.
                using var prc = Process.Start(startInfo);
                if (waitForExit)
                {
                    prc.WaitForExit();
                    // Only negative exit codes count as failure, so exit code 1 still gives
                    // Success.
                    if (prc.ExitCode >= 0)
                    {
                        AppendToLogg(string.Format("{0} completed successfully", jobverb));
                        MergeWithIrisTaskLog(jobInfo);
                        return JobResult.Success;
                    }
                    else
                    {
                        // A failed first attempt that can be retried is worded as such, and the
                        // retry result is logged after it.
                        if (jobInfo.Settings.CanRetry() && jobInfo.RetryCount == 0)
                        {
                            AppendToLogg("First Attempt of " + jobverb + " Failed! Check program log and result of potential retry below.");
                        }
                        else
                        {
                            AppendToLogg(jobverb + " Failed! Check program log for details.");
                        }
                        // The task log is merged on failure too, so its error lines appear before
                        // any retry.
                        MergeWithIrisTaskLog(jobInfo);
                        return JobResult.Failed;
                    }
                }
            }
            catch (Exception ex)
            {
                AppendToLogg(string.Format("Execute '{0}' failed. See separate Error Log File for more details. {1}", jobverb, ex.Message), MessageType.Error);
                Logger.LogError(ex);
                return JobResult.Failed;
            }
            // Reached when not waiting: the outcome is unknown, so the pass is reported as
            // Processed.
            return JobResult.Processed;
        }

        /// <summary>
        /// Reads the failing row numbers from the task log, comments those rows out in the job file
        /// and runs the same file index again. Rows are commented out before the limit check, so
        /// the job file is changed even when the retry is cancelled; e.g. 3 failing rows with
        /// RetryRowCount 5 retry, while with RetryRowCount 2 they give Failed.
        /// </summary>
        private JobResult RetryDataImport(JobWorkerInfo jobInfo, int fileIndex)
        {
            var rows = RetrieveErrorRowsFromLogFile(jobInfo);
            DisableFailedRows(jobInfo, fileIndex, rows);
            if (rows.Count > jobInfo.Settings.RetryRowCount)
            {
                AppendToLogg(string.Format("Error count {0} exceeds maximum retry count({1}). Retry cancelled!", rows.Count, jobInfo.Settings.RetryRowCount));
                return JobResult.Failed;
            }
            else
                AppendToLogg(string.Format("Attempting a retry of import with {0} failed rows removed!!", rows.Count));

            return (ExecuteJob(jobInfo, fileIndex)); 
        }

        private List<int> RetrieveErrorRowsFromLogFile(JobWorkerInfo jobInfo)
        {
            return jobInfo.IrisTaskLogContent.RetrieveRowsFromErrorMessage();
        }

        /// <summary>
        /// Rewrites jobInfo.JobFilename with a '#' before each listed row, counting lines from 0
        /// with the header as 0, and logs the header and the listed rows as one block. Nothing
        /// happens and nothing is logged when the file does not exist. Example: rows [2] comment
        /// out the third line, which is the second data row.
        /// </summary>
        private void DisableFailedRows(JobWorkerInfo jobInfo, int fileIndex, List<int> rows)
        {
            if (File.Exists(jobInfo.JobFilename))
            {
                var sb = new StringBuilder();
                var sbDisabledRows = new StringBuilder();
                using (var srcFile = new StreamReader(jobInfo.JobFilename))
                {
                    String line;
                    var n = 0;
                    while ((line = srcFile.ReadLine()) != null)
                    {
                        if (n == 0) sbDisabledRows.AppendLine(line); //Append csv header
                        if (rows.IndexOf(n) == -1)
                            sb.AppendLine(line);
                        else
                        {
                            sbDisabledRows.AppendLine(line);
                            sb.AppendLine("#" + line);
                        }
                        n++;
                    }
                    srcFile.Close();
                }

                // Lines are written back with the environment's newline.
                File.WriteAllText(jobInfo.JobFilename, sb.ToString());
                AppendToLogg(">>>>> FAILED ROWS <<<<<");
                AppendToLogg(sbDisabledRows.ToString());
                AppendToLogg(">>>>> END FAILED ROWS <<<<<");
            }
        }

        /// <summary>
        /// After a Success with a file source and DeleteDatasourceFile set, every source file is
        /// deleted. The first deletion that throws stops the loop, leaves the remaining files in
        /// place and downgrades the result to Processed. Database sources keep their generated
        /// files.
        /// </summary>
        private JobResult ExecutePostProcessing(JobWorkerInfo jobInfo, JobResult result)
        {
            if ((result == JobResult.Success) &&
                (jobInfo.Settings.DataSource == DataSourceType.File) &&
                (jobInfo.Settings.DeleteDatasourceFile))
            {
                try
                {
                    foreach(var sourceFile in jobInfo.SourceFileNames)
                        File.Delete(sourceFile);
                }
                catch (Exception ex)
                {
                    AppendToLogg(String.Format("Unable to delete file after processing. See separate Error Log File for more details. {0}", ex.Message), MessageType.Warning);
                    Logger.LogError(ex);
                    return JobResult.Processed;
                }
            }
            return result;
        }
        
        /// <summary>
        /// Builds the IrisTask importdata arguments: dest is the real command line, while dest2
        /// receives the parts passed to it, with asterisks given on the password call, and ends up
        /// in StartupInfo. The -l log file part is added to dest only. The order is command,
        /// collection, user, password, log, optional --impcommit true, import file, then
        /// ImportParameters.
        /// </summary>
        private string BuildWinExecDataImportParams(JobWorkerInfo jobInfo, int fileIndex)
        {
            var dest = new StringBuilder();
            var dest2 = new StringBuilder();
            dest.AppendEx("importdata ", dest2);
            dest.AppendParams("-c ", jobInfo.Settings.CollectionID.ToString(), dest2);
            dest.AppendParams("-u ", jobInfo.Settings.UserName, dest2);
            dest.AppendParams("-p ", jobInfo.Settings.Password, dest2, "********");
            dest.AppendParams("-l ", jobInfo.IrisTaskLogFileName);
            if (jobInfo.Settings.AutoCommitData)
            {
                dest.AppendEx(" --impcommit true", dest2);
            }
            dest.AppendParams("--impfile ", jobInfo.JobDataFileName(fileIndex), dest2);
            dest.AppendEx(" " + jobInfo.Settings.ImportParameters, dest2);

            jobInfo.StartupInfo = dest2.ToString();
            return dest.ToString();
        }

        private string BuildWinExecUploadParams(JobWorkerInfo jobInfo)
        {
            var dest = new StringBuilder();
            var dest2 = new StringBuilder();
            dest.AppendEx("uploadwebexpl ", dest2);
            dest.AppendParams("-c ", jobInfo.Settings.CollectionID.ToString(), dest2);
            dest.AppendParams("-u ", jobInfo.Settings.UserName, dest2);
            dest.AppendParams("-p ", jobInfo.Settings.Password, dest2, "********");
            dest.AppendParams("-l ", jobInfo.IrisTaskLogFileName);
            // UploadParameters go only into the real command line, not into StartupInfo.
            dest.Append(" " + jobInfo.Settings.UploadParameters);

            jobInfo.StartupInfo = dest2.ToString();
            return dest.ToString();
        }

        /// <summary>
        /// Same scheme as the import arguments, with the report filter, the output file and an
        /// optional --zip true.
        /// </summary>
        private string BuildWinExecDataExportParams(JobWorkerInfo jobInfo)
        {
            var dest = new StringBuilder();
            var dest2 = new StringBuilder();
            dest.AppendEx("report ", dest2);
            dest.AppendParams("-c ", jobInfo.Settings.CollectionID.ToString(), dest2);
            dest.AppendParams("-u ", jobInfo.Settings.UserName, dest2);
            dest.AppendParams("-p ", jobInfo.Settings.Password, dest2, "*********");
            dest.AppendParams("-l ", jobInfo.IrisTaskLogFileName);
            dest.AppendParams("--filter ", jobInfo.Settings.ReportFilterCode, dest2);
            dest.AppendParams("--outfile ", jobInfo.Settings.ReportOutputFile, dest2);
            if (jobInfo.Settings.ReportOutputZip)
            {
                dest.AppendParams("--zip ", "true", dest2);
            }

            jobInfo.StartupInfo = dest2.ToString();
            return dest.ToString();
        }

        /// <summary>
        /// AppManOperationItemIndex is cast to AppManOperationEnum: UploadDataset maps to
        /// CLOUDDATASETS and SyncInbox to SYNC. Any other value throws ArgumentOutOfRangeException,
        /// which ExecuteJob turns into Failed. The result looks like 'OP:SYNC C:12 U:&lt;user&gt;
        /// P:&lt;password&gt;', and no StartupInfo is set here.
        /// </summary>
        private string BuildWinExecAppManagerParams(JobWorkerInfo jobInfo)
        { 
            string operation;
            switch ((AppManOperationEnum)jobInfo.Settings.AppManOperationItemIndex)
            {
                case AppManOperationEnum.UploadDataset:
                operation = "CLOUDDATASETS";
                break;
                case AppManOperationEnum.SyncInbox:
                operation = "SYNC";
                break;
                default:
                throw new ArgumentOutOfRangeException();
            }
             
            return string.Format("OP:{0} C:{1} U:{2} P:{3}", operation, jobInfo.Settings.CollectionID, jobInfo.Settings.UserName, jobInfo.Settings.Password);

        }

        /// <summary>
        /// Finds the IrisBG.exe install path from the App Paths registry key and expects
        /// IrisTask.exe in the same folder. A missing key makes OpenSubKey return null, so GetValue
        /// throws. That case and an empty value are logged and leave the cache null, so the caller
        /// gets null and Process.Start fails in ExecuteJob.
        /// </summary>
        private string GetIrisTaskExecutable()
        {
            if (irisTaskExePath == null)
            {
                try
                {
                    using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\IrisBG.exe"))
                    {
                        var installpath = (string)key.GetValue("");
                        if (string.IsNullOrEmpty(installpath))
                        {
                            throw new FileNotFoundException("AppPaths information NOT found in registry for IrisBG.exe");
                        }
                        irisTaskExePath = Path.Combine(Path.GetDirectoryName(installpath), irisTaskExe);
                    }
                }
                catch (Exception ex)
                {
                    AppendToLogg(String.Format("IrisBG is not installed or system failed to find installation path. Check error log for details {0}", ex.Message), MessageType.Error);
                    Logger.LogError(ex);
                }
            }

            return irisTaskExePath;
        }

        /// <summary>
        /// Same lookup as GetIrisTaskExecutable, with its own cache, for the app manager
        /// executable.
        /// </summary>
        private string GetAppManExecutable()
        {
            if (appManExePath == null)
            {
                try
                {
                    using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\IrisBG.exe"))
                    {
                        var installpath = (string)key.GetValue("");
                        if (string.IsNullOrEmpty(installpath))
                        {
                            throw new FileNotFoundException("AppPaths information NOT found in registry for IrisBG.exe");
                        }
                        appManExePath = Path.Combine(Path.GetDirectoryName(installpath), appManExe);
                    }
                }
                catch (Exception ex)
                {
                    AppendToLogg(String.Format("IrisBG is not installed or system failed to find installation path. Check error log for details {0}", ex.Message), MessageType.Error);
                    Logger.LogError(ex);
                }
            }

            return appManExePath;
        }

        /// <summary>
        /// Sets the program and arguments for the job type and names the action in jobverb for log
        /// lines. IrisTask serves import, upload and export, and the app manager executable serves
        /// AppManager. An unknown type throws, which ExecuteJob turns into Failed.
        /// </summary>
        private void BuildWinExecCommand(ProcessStartInfo dest, JobWorkerInfo jobInfo, out string jobverb, int fileIndex)
        {
            switch (jobInfo.Settings.Jobtype)
            {
                case JobType.DataImport:
                    jobverb = "Data Import";
                    dest.FileName = GetIrisTaskExecutable();
                    dest.Arguments = BuildWinExecDataImportParams(jobInfo, fileIndex);
                    return;
                case JobType.WebUpload:
                    jobverb = "Upload to Web Explorer";
                    dest.FileName = GetIrisTaskExecutable();
                    dest.Arguments = BuildWinExecUploadParams(jobInfo);
                    return;
                case JobType.DataExport:
                    jobverb = "Data Export";
                    dest.FileName = GetIrisTaskExecutable();
                    dest.Arguments = BuildWinExecDataExportParams(jobInfo);
                    return;
                case JobType.AppManager:
                    jobverb = "App Manager";
                    dest.FileName = GetAppManExecutable();
                    dest.Arguments = BuildWinExecAppManagerParams(jobInfo);
                    return;
                case JobType.Custom:
                    jobverb = "Custom Program";
                    dest.FileName = jobInfo.Settings.WinExecute;
                    return;
                default:
                    throw new Exception("BuildWinExecCommand - unknown JobType");
            }
        }
    } //class JobWorker
}
