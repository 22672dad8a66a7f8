/*
 * Runs saved batch jobs end to end and checks what they leave behind. JobRun's static constructor
 * first registers IrisBG.exe's path in a file-based Mono registry and starts a Python aiosmtpd
 * server that writes each received mail into a maildir. Job, Import and Data then create uniquely
 * named job settings and input files from one shared counter. Run points the email options at that
 * server, empties the maildir and calls ProcessBatchJobs, NotifyResultsByEmail and SaveLoggFiles
 * in that order on a fresh JobWorker. The tests then inspect worker.Result, the per-job log, the
 * fields the worker wrote back into each JobSettings, and the stored mails.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Iris.BatchJobs.Tests
{
    /// <summary>
    /// Jobs saved in the settings and run the way dlgJobProgress.bwBatchJob_DoWork runs them, against
    /// the IrisTask and SolrivoAppMan stand-ins (found through the App Paths key in a registry under
    /// MONO_REGISTRY_PATH, which Mono reads at the first registry access) and Debian's aiosmtpd
    /// storing each mail in a maildir (netDumbster drops mails with attachments from Mono's SmtpClient).
    /// </summary>
    public static class JobRun
    {
        /// <summary>
        /// Folder whose IrisBG.exe the registry entry points to; the AppManager test also reads
        /// SolrivoAppMan.log from it.
        /// </summary>
        public static readonly string StandIns = Path.Combine(TestEnvironment.Stubs, "IrisTask/bin");
        /// <summary>
        /// Chosen once per test process; both the SMTP server and every Run's EmailOptions use this
        /// same port.
        /// </summary>
        public static readonly int SmtpPort = TestEnvironment.FreePort();
        /// <summary>
        /// aiosmtpd's Mailbox handler stores each message as a file in this maildir's "new"
        /// subfolder, which Run clears and Mails reads.
        /// </summary>
        private static readonly string MailDir = Path.Combine(TestEnvironment.Home, "maildir");
        /// <summary>
        /// Shared by Job and Data and pre-incremented, so the first name gets 1. For example,
        /// Job(JobType.DataImport) followed by Data(...) yields DataImport_1 and then a data2
        /// folder, so no two jobs or files collide.
        /// </summary>
        private static int _count;

        /// <summary>
        /// Runs before any JobRun member is first used, so the registry entry and the mail server
        /// exist before any job runs.
        /// </summary>
        static JobRun()
        {
            var registry = Path.Combine(TestEnvironment.Home, "registry");
            // Each registry key is a folder whose values sit in values.xml, so this folder is the
            // App Paths key for irisbg.exe under LocalMachine.
            var key = Path.Combine(registry, "LocalMachine/software/microsoft/windows/currentversion/app paths/irisbg.exe");
            Directory.CreateDirectory(key);
            // The value with the empty name is the key's default value; it holds the full path of
            // IrisBG.exe.
            File.WriteAllText(Path.Combine(key, "values.xml"),
                "<values><value name=\"\" type=\"string\">" + Path.Combine(StandIns, "IrisBG.exe") + "</value></values>");
            // Points Mono's registry at the folder built above instead of the system one.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
            // -n skips switching users, -l binds to loopback on SmtpPort, and -c selects the
            // Mailbox handler with MailDir as its argument.
            TestEnvironment.StartServer("/usr/bin/python3", "-m aiosmtpd -n -l 127.0.0.1:" + SmtpPort + " -c aiosmtpd.handlers.Mailbox " + MailDir, SmtpPort);
        }

        /// <summary>
        /// The mails stored since the last Run, as sent.
        /// </summary>
        public static string[] Mails => Directory.GetFiles(Path.Combine(MailDir, "new")).Select(File.ReadAllText).ToArray();

        /// <summary>
        /// A job with a work folder of its own that mails every result.
        /// </summary>
        public static JobSettings Job(JobType type)
        {
            // The counter makes the name unique, e.g. "WebUpload_4", and the same name becomes the
            // job's own work folder under work.
            var name = type + "_" + ++_count;
            // Inject fills the placeholders from the running job, so a successful job's subject
            // reads "<JobName> Success", which the tests search for.
            var job = new JobSettings
            {
                JobName = name, Jobtype = type, WorkFolder = Path.Combine(TestEnvironment.Home, "work", name),
                UserName = "batch", Password = "secret", EmailFrom = "batch@example.com", EmailRecipients = "ops@example.com",
                EmailTopic = "{JobName} {JobResult}", EmailMessage = "Job {JobId} from {JobStartedTime}"
            };
            // JobWorker receives job names, not objects, and looks them up in this shared list.
            // The tests then read LastResult and LastExecuted back from this same object.
            BatchJobsSettings.JoblistOptions.JobList.Add(job);
            return job;
        }

        /// <summary>
        /// A data-import job reading one file; column mapping, deletion and auto-commit stay off
        /// unless the test sets them.
        /// </summary>
        public static JobSettings Import(string sourceFile)
        {
            var job = Job(JobType.DataImport);
            job.DataSource = DataSourceType.File;
            job.DatasourceFilename = sourceFile;
            return job;
        }

        /// <summary>
        /// A file in a folder of its own under the temporary HOME.
        /// </summary>
        public static string Data(string name, string text)
        {
            // A separate dataN folder per call keeps two files with the same name, such as
            // map.csv, from overwriting each other.
            var file = Path.Combine(TestEnvironment.Home, "data" + ++_count, name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, text);
            return file;
        }

        /// <summary>
        /// Returns the worker so tests can check Result and Logg after all three steps.
        /// </summary>
        public static JobWorker Run(params JobSettings[] jobs)
        {
            // These options are reset on every Run because
            // MailWantedWithoutEmailSettingsIsReported blanks HostName; without this, later runs
            // would send no mail.
            var email = BatchJobsSettings.EmailOptions;
            email.HostName = "127.0.0.1";
            email.Port = SmtpPort;
            email.LogonName = "batch";
            email.SSLEncryption = false;
            // Deletes the mails of earlier runs, so Mails afterwards holds only this run's
            // messages.
            Array.ForEach(Directory.GetFiles(Path.Combine(MailDir, "new")), File.Delete);
            // Runs the jobs in the order given; the failure test depends on the second job coming
            // after the failing one.
            var worker = new JobWorker(jobs.Select(j => j.JobName).ToArray());
            // Results must exist before they can be mailed, and the mailing step adds its own
            // lines to the log before the log files are saved.
            worker.ProcessBatchJobs();
            worker.NotifyResultsByEmail();
            worker.SaveLoggFiles();
            return worker;
        }

        /// <summary>
        /// The job log that SaveLoggFiles wrote; IrisTask's own log has been merged into it and deleted.
        /// </summary>
        public static string JobLog(JobSettings job)
        {
            // An IrisTask log still present would mean the merge into the job log did not happen.
            Assert.Empty(Directory.GetFiles(job.WorkFolder, "*iristask.log"));
            // Each job has its own work folder, so exactly one log file is expected there.
            return File.ReadAllText(Directory.GetFiles(job.WorkFolder, "*.log").Single());
        }
    }

    /// <summary>
    /// Each test builds its jobs through JobRun, runs them, and checks the result, log, saved
    /// settings and mail.
    /// </summary>
    public class JobWorkerTests
    {
        /// <summary>
        /// The quoted "Pear, green" holds a comma, so a plain split would see four fields; the
        /// importer still reports 3 rows.
        /// </summary>
        private const string Fruit = "Id,Name,Amount\n1,Apple,10\n2,\"Pear, green\",20\n3,Plum,30\n";

        [Fact]
        public void DataImportMapsTheFileImportsItAndDeletesTheSource()
        {
            // The mapping's first row is matched against the data header ignoring case (id vs Id).
            // An empty target for Amount becomes #Amount, which marks the column as excluded,
            // while the data rows are copied unchanged.
            var source = JobRun.Data("fruit.csv", Fruit);
            var job = JobRun.Import(source);
            job.UseColumnMapping = true;
            job.ColumnMappingFilename = JobRun.Data("map.csv", "id,Name,Amount\nItemId,ItemName,\n");
            job.DeleteDatasourceFile = true;
            job.AutoCommitData = true;

            var worker = JobRun.Run(job);

            Assert.Equal(JobResult.Success, worker.Result);
            // DeleteDatasourceFile removes the original file; only the mapped copy in the work
            // folder is imported.
            Assert.False(File.Exists(source));
            var work = Directory.GetFiles(job.WorkFolder, "*.csv").Single();
            Assert.Equal(Fruit.Replace("Id,Name,Amount", "ItemId,ItemName,#Amount"), File.ReadAllText(work));
            var log = JobRun.JobLog(job);
            Assert.Equal(worker.Logg, log);
            // The logged command line masks the password as ******** and passes the work copy, not
            // the source file.
            Assert.Contains("Task Information: 0 : Iris3Task importdata  -c 1  -u batch  -p ********  --impcommit true --impfile " + work, log);
            Assert.Contains("Imported 3 rows from " + work + ", committed", log);
            Assert.Equal("Success", job.LastResult);
            // On success the worker stamps the same time into both LastExecuted and
            // LastSuccessful.
            Assert.Equal(job.LastExecuted, job.LastSuccessful);
            Assert.Contains("Subject: " + job.JobName + " Success", JobRun.Mails.Single());
        }

        [Fact]
        public void WildcardImportsEveryMatchingFileIntoItsOwnWorkFile()
        {
            var first = JobRun.Data("a.csv", "Id,Name\n1,A\n2,B\n");
            // A second file in the same folder, so the pattern below matches two files.
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(first), "b.csv"), "Id,Name\n3,C\n");
            // The worker finds both a.csv and b.csv in the folder from this pattern.
            var job = JobRun.Import(Path.GetDirectoryName(first) + @"\*.csv");

            var worker = JobRun.Run(job);

            Assert.Equal(JobResult.Success, worker.Result);
            // Sorting the names puts the work copy with the _1 suffix second. The suffix keeps the
            // second match from overwriting the first copy; each copy is imported separately with
            // its own row count.
            var work = Directory.GetFiles(job.WorkFolder, "*.csv").OrderBy(f => f).ToArray();
            Assert.Equal(2, work.Length);
            Assert.EndsWith("_1.csv", work[1]);
            Assert.Contains("Imported 2 rows from " + work[0], worker.Logg);
            Assert.Contains("Imported 1 rows from " + work[1], worker.Logg);
            // Without DeleteDatasourceFile the matched source files stay in place.
            Assert.True(File.Exists(first));
        }

        /// <summary>
        /// {0} becomes the data folder. The cases are a missing file, a pattern matching nothing, a
        /// pattern in a missing folder, a pattern with no folder, and a missing mapping file. Each
        /// yields NoDataFound and one mail.
        /// </summary>
        [Theory]
        [InlineData("{0}/nothere.csv", null, "Datafile could not be located")]
        [InlineData(@"{0}\*.xyz", null, "Datafiles could not be located with the search pattern")]
        [InlineData(@"{0}/nothere\*.csv", null, "Datafiles could not be located with the search pattern")]
        [InlineData("*.csv", null, "Filename search does not include path information")]
        [InlineData("{0}/data.csv", "{0}/nomap.csv", "Mapping file could not be located")]
        public void MissingFilesGiveNoDataFoundAndAWarningMail(string source, string mapping, string message)
        {
            // data.csv exists, so only the last case gets past the source check and then fails on
            // its mapping file.
            var folder = Path.GetDirectoryName(JobRun.Data("data.csv", "Id\n1\n"));
            var job = JobRun.Import(string.Format(source, folder));
            job.UseColumnMapping = mapping != null;
            job.ColumnMappingFilename = mapping == null ? null : string.Format(mapping, folder);

            var worker = JobRun.Run(job);

            Assert.Equal(JobResult.NoDataFound, worker.Result);
            Assert.Contains(message, JobRun.JobLog(job));
            Assert.Equal("NoDataFound", job.LastResult);
            Assert.Contains("Subject: " + job.JobName + " NoDataFound", JobRun.Mails.Single());
        }

        [Fact]
        public void BrokenMappingFailsMailsTheDataAndStopsTheRun()
        {
            // A mapping with a header row but no target row is rejected, which fails the job.
            var job = JobRun.Import(JobRun.Data("broken.csv", Fruit));
            job.UseColumnMapping = true;
            job.ColumnMappingFilename = JobRun.Data("map.csv", "Id,Name,Amount\n");
            // With this flag the failure mail carries the source file as an attachment.
            job.EmailDataOnError = true;
            // Never run before, so its work folder does not exist yet.
            var later = JobRun.Job(JobType.WebUpload);

            // The failed first job stops the run, so later never executes and its LastExecuted
            // keeps year 1900.
            var worker = JobRun.Run(job, later);

            Assert.Equal(JobResult.Failed, worker.Result);
            Assert.Contains("Mapping file does not contain 2 rows.", JobRun.JobLog(job));
            Assert.Equal("Failed", job.LastResult);
            Assert.Equal(1900, later.LastExecuted.Year);
            var mail = JobRun.Mails.Single(m => m.Contains("Subject: " + job.JobName + " Failed"));
            Assert.Contains("filename=broken.csv", mail);
            Assert.Contains("Please find failed data file attached.", mail);
            // The mail has let go of the attached file, and SaveLoggFiles wrote the log of the skipped job too.
            File.Open(job.DatasourceFilename, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            Assert.Contains("Mapping file does not contain 2 rows.", JobRun.JobLog(later));
        }

        [Fact]
        public void WebUploadRunsOncePerCollectionId()
        {
            var job = JobRun.Job(JobType.WebUpload);
            // The job runs once per listed id, passing each one as -c.
            job.CollectionIdList = "1,3";
            job.UploadParameters = "--full";

            var worker = JobRun.Run(job);

            Assert.Equal(JobResult.Success, worker.Result);
            var log = JobRun.JobLog(job);
            Assert.Contains("Iris3Task uploadwebexpl  -c 1  -u batch  -p ********", log);
            Assert.Contains("Uploaded Web Explorer data of collection 3 as user batch", log);
            // The free parameters are logged once per run, so two ids give two such lines.
            Assert.Equal(2, log.Split('\n').Count(l => l.StartsWith("Free parameters: --full")));
            // A job run for several collections still sends a single mail.
            Assert.Single(JobRun.Mails);
        }

        [Fact]
        public void FileImportRunsOncePerCollectionId()
        {
            var job = JobRun.Import(JobRun.Data("ids.csv", Fruit));
            job.CollectionIdList = "1,3";

            var worker = JobRun.Run(job);

            Assert.Equal(JobResult.Success, worker.Result);
            var log = JobRun.JobLog(job);
            // The trailing space keeps "-c 1" from also matching an id such as 10.
            Assert.Contains("Iris3Task importdata  -c 1 ", log);
            Assert.Contains("Iris3Task importdata  -c 3 ", log);
            Assert.Equal(2, log.Split('\n').Count(l => l.Contains("Imported 3 rows from ")));
        }

        [Fact]
        public void DataExportWritesTheZippedReportAndMailsIt()
        {
            var job = JobRun.Job(JobType.DataExport);
            job.ReportFilterCode = "F1";
            job.ReportOutputFile = Path.Combine(job.WorkFolder, "report.zip");
            job.ReportOutputZip = true;
            job.ReportSendByEmail = true;

            var worker = JobRun.Run(job);

            Assert.Equal(JobResult.Success, worker.Result);
            // Zip archives begin with the "PK" signature, so this shows the output was zipped.
            Assert.Equal("PK", File.ReadAllText(job.ReportOutputFile).Substring(0, 2));
            Assert.Contains("--filter F1  --outfile " + job.ReportOutputFile + "  --zip true", JobRun.JobLog(job));
            Assert.Contains("filename=report.zip", JobRun.Mails.Single());
        }

        [Fact]
        public void AppManagerPassesOperationCollectionAndCredentials()
        {
            var job = JobRun.Job(JobType.AppManager);
            // The operation goes in as its index in AppManOperationEnum.
            job.AppManOperationItemIndex = (int)AppManOperationEnum.SyncInbox;
            job.CollectionIdList = "7";

            var worker = JobRun.Run(job);

            Assert.Equal(JobResult.Success, worker.Result);
            // The log file grows across runs, so only its last line belongs to this run; the
            // password appears here unmasked, unlike in the job log.
            Assert.Equal("OP=SYNC C=7 U=batch P=secret", File.ReadLines(Path.Combine(JobRun.StandIns, "SolrivoAppMan.log")).Last());
            Assert.Contains("App Manager completed successfully", JobRun.JobLog(job));
        }

        [Theory]
        [InlineData(true, JobResult.Success)]
        [InlineData(false, JobResult.Processed)]
        public void CustomProgramIsWaitedForOnlyWhenAsked(bool wait, JobResult expected)
        {
            var job = JobRun.Job(JobType.Custom);
            var marker = Path.Combine(job.WorkFolder, "ran.txt");
            // The marker lives in the job's work folder, so it belongs to this run alone.
            job.WinExecute = "/bin/touch " + marker;
            job.WaitForExecute = wait;

            var worker = JobRun.Run(job);

            // Without waiting, the worker cannot know the outcome and reports Processed instead of
            // Success.
            Assert.Equal(expected, worker.Result);
            Assert.Equal(expected.ToString(), job.LastResult);
            // Only a waited-for program is sure to have finished, so the marker is checked only
            // then.
            if (wait)
                Assert.True(File.Exists(marker));
        }

        /// <summary>
        /// With the one notify flag for its result switched off, a job sends no mail.
        /// </summary>
        [Theory]
        [InlineData(JobResult.Success, "Success")]
        [InlineData(JobResult.Processed, "Success")]
        [InlineData(JobResult.NoDataFound, "Warning")]
        [InlineData(JobResult.None, "Warning")]
        [InlineData(JobResult.Failed, "Error")]
        public void MailIsChosenByResult(JobResult result, string flag)
        {
            JobSettings job;
            // Each result is produced for real. Success comes from a web upload; NoDataFound from
            // a missing file; Failed from a one-row mapping; Processed from /bin/true run without
            // waiting; None from a custom job with no program.
            switch (result)
            {
                case JobResult.Success: job = JobRun.Job(JobType.WebUpload); break;
                case JobResult.NoDataFound: job = JobRun.Import("/nonexistent/in.csv"); break;
                case JobResult.Failed:
                    job = JobRun.Import(JobRun.Data("in.csv", "Id\n1\n"));
                    job.UseColumnMapping = true;
                    job.ColumnMappingFilename = JobRun.Data("map.csv", "Id\n");
                    break;
                default: job = JobRun.Job(JobType.Custom); job.WinExecute = result == JobResult.Processed ? "/bin/true" : null; break;
            }
            // Only the flag matching the result is switched off and the other two stay on. No mail
            // therefore shows that this flag alone decided, with Processed counted as Success and
            // None as Warning.
            job.NotifySuccess = flag != "Success";
            job.NotifyWarning = flag != "Warning";
            job.NotifyError = flag != "Error";

            var worker = JobRun.Run(job);

            Assert.Equal(result, worker.Result);
            Assert.Contains("Email notification is disabled for this job result (" + flag + ")", worker.Logg);
            Assert.Empty(JobRun.Mails);
        }

        [Fact]
        public void MailWantedWithoutEmailSettingsIsReported()
        {
            // Built directly rather than through Run, so HostName can be blanked after processing
            // and before mailing.
            var worker = new JobWorker(new[] { JobRun.Job(JobType.WebUpload).JobName });
            worker.ProcessBatchJobs();
            BatchJobsSettings.EmailOptions.HostName = "";

            // NotifyResultsByEmail reports missing settings by returning false and logging, not by
            // throwing; the next Run restores HostName.
            Assert.False(worker.NotifyResultsByEmail());
            Assert.Contains("Email settings are incomplete or missing.", worker.Logg);
        }
    }
}
