/*
 * Checks two things against a HOME under the temp folder: that a later run reads back saved
 * settings from a protected file, and that a failing job is written to the log file. The first
 * test saves in one AppDomain and reads in another, so the read has to come from the file on disk.
 * It then checks the raw file text for the protection provider and for the absence of both saved
 * values. The second test sets up the logger by hand, then blocks a job's work folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using Aster.Common;
using Xunit;

namespace Iris.BatchJobs.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// TestEnvironment throws while computing Home unless HOME lies under the temp path, so
        /// loading this field already guards every test here.
        /// </summary>
        private static readonly string Home = TestEnvironment.Home;

        /// <summary>
        /// Runs in an AppDomain of its own, so each call starts from a fresh BatchJobsSettings cache,
        /// as a new run of the program does.
        /// </summary>
        public class SettingsRun : MarshalByRefObject
        {
            public string SaveJobAndHost(string jobName, string host)
            {
                // ReadBack expects this WorkFolder, "/tmp/w", before the '|'.
                BatchJobsSettings.JoblistOptions.JobList.Add(new JobSettings { JobName = jobName, WorkFolder = "/tmp/w" });
                BatchJobsSettings.EmailOptions.HostName = host;
                BatchJobsSettings.Save();
                // The path crosses back as a string, so the test can read the raw file after this
                // domain is unloaded.
                return BatchJobsSettings.Instance.FilePath;
            }

            public string ReadBack(string jobName)
            {
                // With "?." a job that was not loaded yields null, which the concatenation turns
                // into "", so the result is "|host" rather than an exception.
                return BatchJobsSettings.JoblistOptions.JobList[jobName]?.WorkFolder + "|" + BatchJobsSettings.EmailOptions.HostName;
            }
        }

        private static T InNewDomain<T>(Func<SettingsRun, T> call)
        {
            var setup = AppDomain.CurrentDomain.SetupInformation;
            // The new domain takes the current domain's setup, and the GUID gives each domain a
            // distinct name.
            var domain = AppDomain.CreateDomain("run" + Guid.NewGuid().ToString("N"), null, setup);
            try
            {
                // SettingsRun is a MarshalByRefObject, so this is a proxy and its methods run
                // inside the new domain.
                var run = (SettingsRun)domain.CreateInstanceAndUnwrap(typeof(SettingsRun).Assembly.FullName, typeof(SettingsRun).FullName);
                return call(run);
            }
            finally
            {
                // Unloading in finally drops that domain's static settings even if the call
                // throws.
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void SavedSettingsAreReadBackByTheNextRunAndStayProtected()
        {
            var file = InNewDomain(r => r.SaveJobAndHost("ROUNDTRIP_JOB", "smtp.roundtrip.example"));

            Assert.Equal("/tmp/w|smtp.roundtrip.example", InNewDomain(r => r.ReadBack("ROUNDTRIP_JOB")));
            var text = File.ReadAllText(file);
            Assert.Contains("configProtectionProvider=\"DataProtectionConfigurationProvider\"", text);
            Assert.DoesNotContain("ROUNDTRIP_JOB", text);
            Assert.DoesNotContain("smtp.roundtrip.example", text);
        }

        [Fact]
        public void BatchRunErrorReachesTheLogFile()
        {
            // The same set-up as Program.Main.
            Logger.TraceSource = new TraceSource("Log");
            Logger.TraceSource.Listeners.Clear();
            Logger.TraceSource.Listeners.Add(new LogFileTraceListener(Program.GetErrorLogFile()));
            Logger.TraceSource.Switch = new SourceSwitch("TraceAll", SourceLevels.All.ToString());
            Logger.CreateLogDirectory();
            var blocker = Path.Combine(Home, "not_a_folder");
            File.WriteAllText(blocker, "");
            // blocker is a regular file, so "blocker/work" can be neither created nor entered.
            BatchJobsSettings.JoblistOptions.JobList.Add(new JobSettings { JobName = "BAD_FOLDER", WorkFolder = Path.Combine(blocker, "work"), Jobtype = JobType.Custom });

            var worker = new JobWorker(new[] { "BAD_FOLDER" });

            Assert.Equal(JobResult.Failed, worker.ProcessBatchJobs());
            Assert.Contains("Unable to access working folder", worker.Logg);
            // The job error is expected in this file under HOME, and the message must include the
            // blocking path.
            Assert.Equal(Path.Combine(Home, "IrisBatchJobs.log"), Program.GetErrorLogFile());
            var log = File.ReadAllText(Program.GetErrorLogFile());
            Assert.Contains("Error", log);
            Assert.Contains(blocker, log);
        }
    }
}
