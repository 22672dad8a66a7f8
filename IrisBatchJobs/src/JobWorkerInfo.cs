/*
 * Tracks one run of a job: its start time, result, file names and logs, all derived from the job's
 * settings. The job id made from the job name and start time names every file the run uses in the
 * work folder. AppendIrisTaskLogfileContent copies the task log into a report buffer, and
 * JobHasFinished records the end time and result on the settings and saves the whole
 * configuration. The string properties at the end give display text for the run.
 */
namespace Iris.BatchJobs
{
    using System;
    using System.IO;
    using System.Text;

    internal class JobWorkerInfo
    {
        #region Private vars

        private DateTime _endDateTime;
        private JobResult _result;
        /// <summary>
        /// Extension for the data files; defaults to ".csv" and can be changed before file names
        /// are built.
        /// </summary>
        private string _jobFileExtension = ".csv";

        #endregion Private vars

        #region Constructors

        public JobWorkerInfo(JobSettings jobSettings)
        {
            JobCount = 0;
            RetryCount = 0;
            Settings = jobSettings;
            StartDateTime = DateTime.Now;
        }

        #endregion Constructors

        #region Properties

        public JobResult Result
        {
            get { return _result; }
        }

        public JobSettings Settings { get; private set; }

        /// <summary>
        /// Combines the job name and start time, so "Import" started at 09:05:07 gets an id ending
        /// "_090507" after the date. Every file name below derives from it.
        /// </summary>
        public string JobId
        {
            get
            {
                return string.Format("{0}#{1}",
                                     Settings.JobName,
                                     StartDateTime.ToString("yyyyMMdd_HHmmss"));
            }
        }

        public DateTime StartDateTime { get; private set; }

        public DateTime EndDatetime
        {
            get { return _endDateTime; }
        }

        public string FailedDataRows { get; set; }

        public string IrisTaskLogContent { get; set; }

        public int JobCount { get; set; }

        public int RetryCount { get; set; }

        public string JobFileExtension
        {
            get { return _jobFileExtension; }
            set { _jobFileExtension = value; }
        }

        public string LogFileName
        {
            get
            {
                return Path.Combine(Settings.WorkFolder,
                                    string.Format("{0}.log",
                                                  JobId));
            }
        }

        /// <summary>
        /// There is no separator before "iristask.log", so the name is the job id with that text
        /// directly appended.
        /// </summary>
        public string IrisTaskLogFileName
        {
            get
            {
                return Path.Combine(Settings.WorkFolder,
                                    string.Format("{0}iristask.log",
                                                  JobId));
            }
        }

        /// <summary>
        /// Returns false and leaves dest untouched when the task log does not exist. Otherwise the
        /// log is framed by header and footer lines, with its second line replaced by a
        /// startup-info line; that second line is also left out of IrisTaskLogContent. The reader
        /// is closed before the optional delete.
        /// </summary>
        public bool AppendIrisTaskLogfileContent(StringBuilder dest, bool deleteWhenDone)
        {
            var irisTaskLog = new StringBuilder();

            if (File.Exists(IrisTaskLogFileName))
            {
                dest.AppendLine("");
                dest.AppendLine("***** LOG DETAILS *****");
                dest.AppendLine("");

                using (var sr = new StreamReader(IrisTaskLogFileName))
                {
                    string line;
                    var lineCount = 0;
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (lineCount == 1)
                        {
                            dest.AppendLine("Task Information: 0 : Iris3Task " + StartupInfo);
                        }
                        else
                        {
                            dest.AppendLine(line);
                            irisTaskLog.AppendLine(line);
                        }
                        lineCount++;
                    }
                    sr.Close();
                    dest.AppendLine("");
                    dest.AppendLine("***** END OF LOG *****");
                    dest.AppendLine("");
                }
                IrisTaskLogContent = irisTaskLog.ToString();

                if (deleteWhenDone)
                {
                    File.Delete(IrisTaskLogFileName);
                }

                return true;
            }

            return false;
        }

        public string StartupInfo { get; set; }

        public string[] SourceFileNames { get; set; }

        /// <summary>
        /// Index 0 gives the job id plus extension, and any other index adds "_" and the index:
        /// with JobId "Import#X", 0 gives "Import#X.csv" and 2 gives "Import#X_2.csv".
        /// </summary>
        public string JobDataFileName(int index)
        {
            if (index == 0)
            {
                return Path.Combine(Settings.WorkFolder, string.Format("{0}{2}", JobId, index, _jobFileExtension));
            }
            return Path.Combine(Settings.WorkFolder, string.Format("{0}_{1}{2}", JobId, index, _jobFileExtension));
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Notifications stay off while the results are stamped, and the finally turns them back on
        /// even if Save throws. LastSuccessful moves only on Success, and LastResult stores the
        /// enum member name.
        /// </summary>
        public void JobHasFinished(JobResult result)
        {
            _endDateTime = DateTime.Now;
            _result = result;

            Settings.NotifyPropertyChangedEnabled = false;
            try
            {
                Settings.LastExecuted = _endDateTime;
                // Fully qualified because inside this class the bare name JobResult binds to the
                // string property below.
                if (result == Iris.BatchJobs.JobResult.Success)
                {
                    Settings.LastSuccessful = _endDateTime;
                }
                Settings.LastResult = Enum.GetName(typeof(JobResult), result);
                BatchJobsSettings.Save();
            }
            finally
            {
                Settings.NotifyPropertyChangedEnabled = true;
            }
        }

        public string JobName
        {
            get
            {
                return Settings.JobName;
            }
        }

        public string JobStartedTime
        {
            get
            {
                return StartDateTime.ToShortDateAndTimeString();
            }
        }

        public string JobFinishedTime
        {
            get
            {
                // Before JobHasFinished runs, the end time is DateTime.MinValue.
                return EndDatetime.ToShortDateAndTimeString();
            }
        }

        /// <summary>
        /// Before JobHasFinished runs, this is the name of the enum's default value.
        /// </summary>
        public string JobResult
        {
            get
            {
                return Enum.GetName(typeof(JobResult), _result);
            }
        }
        public string JobFilename
        {
            get
            {
                return JobDataFileName(0);
            }
        }
        #endregion Methods
    }
}
