using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using netDumbster.smtp;
using Xunit;

namespace Iris.BatchJobs.Tests
{
    /// <summary>
    /// The dialogs opened from dlgJobDetails and dlgEmailSettings, driven through the callers' own
    /// buttons while the callers show them modal.
    /// </summary>
    public class DialogTests
    {
        private static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));
        private static int _count;

        public DialogTests()
        {
            // Settings follow HOME, so it is checked before any test touches them.
            Assert.NotNull(TestEnvironment.Home);
        }

        /// <summary>
        /// Shows a dialog and posts one step per timer tick to the form on top, so that ticks go on
        /// while a step has a nested dialog open; then each tick closes the top form.
        /// </summary>
        private static void Run(Func<DialogResult> show, params Action<Form>[] steps)
        {
            int next = 0;
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    var top = Application.OpenForms[Application.OpenForms.Count - 1];
                    if (next < steps.Length) top.BeginInvoke(steps[next++], top);
                    else top.Close();
                };
                timer.Start();
                show();
            }
        }

        /// <summary>A designer field of a form, e.g. a button the user would click.</summary>
        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static JobSettings Job(Action<JobSettings> init)
        {
            var job = new JobSettings { JobName = "DLG_" + ++_count, WorkFolder = TestEnvironment.Home };
            init(job);
            BatchJobsSettings.JoblistOptions.JobList.Add(job);
            return job;
        }

        private static SimpleSmtpServer Smtp()
        {
            var server = SimpleSmtpServer.Start(TestEnvironment.FreePort());
            var email = BatchJobsSettings.EmailOptions;
            email.HostName = "127.0.0.1";
            email.Port = server.Configuration.Port;
            email.SSLEncryption = false;
            return server;
        }

        [Fact]
        public void TestMessageSendsTheInjectedTemplate()
        {
            using (var smtp = Smtp())
            using (var dlg = new dlgJobDetails())
            {
                var job = Job(j => { j.EmailFrom = "batch@example.com"; j.EmailRecipients = "ops@example.com"; j.EmailTopic = "{JobName} done"; j.EmailMessage = "Result {JobResult}"; });
                Run(() => dlg.EditScript(job.JobName),
                    f => Field<Button>(f, "btnTestMessage").PerformClick(),
                    f => f.AcceptButton.PerformClick());

                var mail = smtp.ReceivedEmail.Single();
                Assert.Equal("[TEST MESSAGE] " + job.JobName + " done", mail.Subject);
                Assert.Equal("ops@example.com", mail.ToAddresses.Single().Address);
                Assert.Contains("Result Success", mail.MessageParts[0].BodyData);
            }
        }

        [Fact]
        public void EmailSettingsTestSendsWithTheEnteredServerAndSaveKeepsIt()
        {
            using (var smtp = SimpleSmtpServer.Start(TestEnvironment.FreePort()))
            using (var dlg = new dlgEmailSettings())
            {
                Run(() => dlg.ShowDialog(),
                    f =>
                    {
                        Field<TextBox>(f, "edtSMTPHost").Text = "127.0.0.1";
                        Field<NumericUpDown>(f, "updPort").Value = smtp.Configuration.Port;
                        Field<CheckBox>(f, "cbSSL").Checked = false;
                        f.ValidateChildren();
                        Field<Button>(f, "btnTest").PerformClick();
                    },
                    f => { ((dlgEmailTest)f).Init("a@example.com", "b@example.com", "Hello", "Body"); f.AcceptButton.PerformClick(); },
                    f => Field<Button>(f, "btnSave").PerformClick());

                Assert.Equal("Hello", smtp.ReceivedEmail.Single().Subject);
                Assert.Equal("127.0.0.1:" + smtp.Configuration.Port, BatchJobsSettings.EmailOptions.HostName + ":" + BatchJobsSettings.EmailOptions.Port);
            }
        }

        [Fact]
        public void CollectionIdOptionsRefuseAnInvalidCustomListAndFillTheIdList()
        {
            var job = Job(j => j.CollectionSelectionObject = Serializer.Serialize(new CollectionSelection { Selection = CollectionSelectionEnum.Custom, CustomList = "1,x" }));
            string error = null, idList = null;
            bool stayedOpen = false;
            using (var dlg = new dlgJobDetails())
            {
                Run(() => dlg.EditScript(job.JobName),
                    f => Field<Button>(f, "btnCollectionIdOptions").PerformClick(),
                    f =>
                    {
                        f.AcceptButton.PerformClick();
                        error = f.Controls.OfType<StatusStrip>().Single().Items[0].Text;
                        stayedOpen = f.Visible;
                        f.Controls.OfType<TextBox>().Single().Text = "1,3";
                        f.AcceptButton.PerformClick();
                    },
                    f => idList = Field<TextBox>(f, "txtCollectionIdList").Text);
            }
            Assert.Equal("The item 'x' is not a valid Collection ID.", error);
            Assert.True(stayedOpen);
            Assert.Equal("1,3", idList);
            Assert.Equal("1,3", job.CollectionIdList);
        }

        [Theory]
        [InlineData("select 1 as A union all select 2", 2, "Data query returned 2 records.")]
        [InlineData("select A from Missing", -1, "no such table: Missing")]
        public void QueryTesterRunsTheJobsQueryAndShowsRowsOrError(string query, int rows, string status)
        {
            int port = TestEnvironment.FreePort(), found = 0;
            string shown = null;
            var server = Process.Start(new ProcessStartInfo("mono", string.Format("\"{0}/SqlServer/bin/Debug/SqlServerStandIn.exe\" {1} \"{2}/q.sqlite\"", Stubs, port, TestEnvironment.Home)) { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                server.StandardOutput.ReadLine();
                var job = Job(j => { j.DataSourceValue = (int)DataSourceType.Database; j.ProviderName = "System.Data.SqlClient"; j.ConnectionString = "Data Source=127.0.0.1," + port + ";User ID=sa;Password=pw"; j.DataSourceQuery = "select 0"; });
                using (var dlg = new dlgJobDetails())
                {
                    Run(() => dlg.EditScript(job.JobName),
                        f => Field<Button>(f, "edtDataQueryTest").PerformClick(),
                        f =>
                        {
                            f.Controls.OfType<TextBox>().Single().Text = query;
                            found = ((dlgQueryTester)f).ExecuteQuery();
                            shown = f.Controls.OfType<StatusStrip>().Single().Items[0].Text;
                            f.DialogResult = DialogResult.OK;
                        });
                }
                Assert.Equal(rows, found);
                Assert.Contains(status, shown);
                Assert.Equal(query, job.DataSourceQuery);
            }
            finally
            {
                server.Kill();
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AddToSchedulerRecordsATaskThatRunsTheJob(bool schedulerFound)
        {
            var tasks = Path.Combine(TestEnvironment.Home, "tasks" + ++_count + ".txt");
            var path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", schedulerFound ? Stubs + "/Scheduler:" + path : "/nonexistent");
            Environment.SetEnvironmentVariable("SCHTASKS_FILE", tasks);
            var job = Job(j => { });
            bool? created = null;
            try
            {
                using (var dlg = new dlgJobDetails())
                {
                    Run(() => dlg.EditScript(job.JobName),
                        f => Field<ToolStripMenuItem>(f, "tsmAddToScheduler").PerformClick(),
                        f =>
                        {
                            f.Controls.OfType<ComboBox>().Single().SelectedIndex = 2;
                            string message;
                            created = ((dlgScheduleTask)f).CreateTask(out message);
                            f.Close();
                        });
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
            Assert.Equal(schedulerFound, created);
            if (schedulerFound)
            {
                var task = File.ReadAllText(tasks).TrimEnd().Split('\t');
                Assert.Equal(new[] { "IrisBatchJobs_" + job.JobName, "WEEKLY" }, task.Take(2));
                Assert.Equal(DateTime.Today.DayOfWeek.ToString().Substring(0, 3).ToUpperInvariant(), task[2]);
                Assert.Equal("mono \"" + typeof(dlgScheduleTask).Assembly.Location + "\" " + job.JobName, task[5]);
            }
        }
    }
}
