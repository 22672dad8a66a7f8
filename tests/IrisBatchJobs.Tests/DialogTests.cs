/*
 * Drives the job, e-mail, query, collection and scheduler dialogs as a user would, while the
 * calling form blocks in its modal loop. Designer fields are read by reflection and their buttons
 * are clicked in code. Run hands each action to whichever form is on top, from a WinForms timer,
 * and EditJob wraps this for a job that is first registered in the shared BatchJobsSettings and
 * then opened in dlgJobDetails. E-mail tests check what a local netDumbster SMTP server received,
 * and query tests start SqlServerStandIn on a free port.
 */
using System;
using System.IO;
using System.Linq;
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
        /// <summary>
        /// This is static and only ever incremented, so job names and task file names stay unique
        /// across all tests of the class in one run.
        /// </summary>
        private static int _count;

        public DialogTests()
        {
            // Checks that HOME is temporary before any settings are touched.
            Assert.NotNull(TestEnvironment.Home);
        }

        /// <summary>
        /// Shows a dialog and posts one step per timer tick to the form on top, so that ticks go on
        /// while a step has a nested dialog open; then each tick closes the top form.
        /// </summary>
        private static void Run(Func<DialogResult> show, params Action<Form>[] steps)
        {
            int next = 0;
            // A WinForms timer ticks on the UI thread through whatever message loop is running,
            // including a modal dialog's. That is what lets it act while show() blocks.
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    // The last entry of OpenForms, the form opened most recently, is taken as the
                    // one on top.
                    var top = Application.OpenForms[Application.OpenForms.Count - 1];
                    // BeginInvoke queues the step instead of running it inside the tick, so a step
                    // that opens a nested modal dialog does not hold up later ticks. For example,
                    // with two steps, tick 1 clicks a button that opens a dialog, tick 2 acts on
                    // that dialog, and ticks 3 and 4 close it and then the outer form, after which
                    // show() returns.
                    if (next < steps.Length) top.BeginInvoke(steps[next++], top);
                    else top.Close();
                };
                timer.Start();
                // Blocks until the outer form closes; the using block then disposes the timer so
                // that no tick reaches later code.
                show();
            }
        }

        /// <summary>A designer field of a form, e.g. a button the user would click.</summary>
        private static T Field<T>(object form, string name)
        {
            // GetField returns null for an unknown name, so a mistyped field name fails here with
            // a NullReferenceException.
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static string Status(Form form)
        {
            return form.Controls.OfType<StatusStrip>().Single().Items[0].Text;
        }

        /// <summary>Opens a new job in dlgJobDetails, as EditScript does, and runs the steps.</summary>
        private static JobSettings EditJob(Action<JobSettings> init, params Action<Form>[] steps)
        {
            var job = new JobSettings { JobName = "DLG_" + ++_count, WorkFolder = TestEnvironment.Home };
            init(job);
            // The job is registered before the dialog opens, because EditScript receives only the
            // job's name to look it up.
            BatchJobsSettings.JoblistOptions.JobList.Add(job);
            using (var dlg = new dlgJobDetails())
            {
                Run(() => dlg.EditScript(job.JobName), steps);
            }
            return job;
        }

        [Fact]
        public void MainWindowOkStoresTheNewJobAndEditAfterCancelOpensTheChosenJob()
        {
            var folder = Path.Combine(TestEnvironment.Home, "okfolder");
            string opened = null;
            bool[] pagesShown = null;
            bool sourceEnabled = true;
            BatchJobsSettings.JoblistOptions.JobList.Add(new JobSettings { JobName = "MAIN_UPLOAD", Jobtype = JobType.WebUpload });
            using (var form = new fmMain())
            {
                form.Show();
                // PerformClick opens the modal dialog itself and returns only after the dialog
                // closes, so the lambda returns DialogResult.None just to fit Run's signature.
                Func<string, Func<DialogResult>> click = name => () => { Field<ToolStripButton>(form, name).PerformClick(); return DialogResult.None; };
                Run(click("tsbNew"), f =>
                {
                    Field<TextBox>(f, "edtName").Text = "MAIN_OK";
                    Field<TextBox>(f, "edtWorkfolder").Text = folder;
                    // Fires the Validating events that leaving each text box would fire, before OK
                    // reads the entered values.
                    f.ValidateChildren();
                    Field<Button>(f, "btnOk").PerformClick();
                });
                Assert.Equal(folder, TestEnvironment.SavedJobs()["MAIN_OK"].WorkFolder);

                // A cancelled new job comes first, so the Edit that follows must open the selected
                // job and not whatever the cancelled dialog left behind.
                Run(click("tsbNew"), f => Field<Button>(f, "btnCancel").PerformClick());
                Field<ListView>(form, "lvJobs").Items.Cast<ListViewItem>().Single(i => i.Text == "MAIN_UPLOAD").Selected = true;
                Run(click("tsbEdit"), f =>
                {
                    opened = Field<TextBox>(f, "edtName").Text;
                    // These values are read while the dialog is still open, because Run closes it
                    // afterwards.
                    pagesShown = Field<TabControl>(f, "tbcJobType").TabPages.Cast<Control>().Select(p => p.Visible).ToArray();
                    sourceEnabled = Field<TabControl>(f, "tbcDataSource").Enabled;
                });
                Assert.Equal("MAIN_UPLOAD", opened);
                // The upload page alone is shown, and the data source is locked as for every upload job.
                Assert.Equal(new[] { false, true, false, false, false }, pagesShown);
                Assert.False(sourceEnabled);
            }
        }

        [Fact]
        public void TemplateThenSaveStoresTheTemplateText()
        {
            // Two steps on the same dialog: the template fills the e-mail texts, then Save stores
            // them with their placeholders still unexpanded.
            var job = EditJob(j => { },
                f => Field<Button>(f, "btnTemplate").PerformClick(),
                f => Field<Button>(f, "btnSave").PerformClick());

            var saved = TestEnvironment.SavedJobs()[job.JobName];
            Assert.StartsWith("Solrivo Batch Job '{JobName}' was completed", saved.EmailTopic);
            Assert.Contains("Records Processed : {JobCount}", saved.EmailMessage);
        }

        [Fact]
        public void CounterArrowsStoreTheirValuesWithoutAFocusChange()
        {
            var job = EditJob(j => j.DataSource = DataSourceType.Database,
                f =>
                {
                    // UpButton changes Value as an arrow click would, without focus ever leaving
                    // the control, so Save must pick up the value without any Leave or Validating
                    // event.
                    foreach (var name in new[] { "updMaxRecordCount", "updSplitOnrecordCount", "updRetryRowcount" })
                        Field<NumericUpDown>(f, name).UpButton();
                    Field<Button>(f, "btnSave").PerformClick();
                });

            var saved = TestEnvironment.SavedJobs()[job.JobName];
            Assert.Equal(new[] { 100, 100, 1 }, new[] { saved.MaxRecordCount, saved.SplitOnRecordcount, saved.RetryRowCount });
        }

        [Fact]
        public void TestMessageSendsTheInjectedTemplate()
        {
            using (var smtp = SimpleSmtpServer.Start(TestEnvironment.FreePort()))
            {
                // EmailOptions is shared static state, so pointing it at the local SMTP server
                // also holds for later tests in this run.
                var email = BatchJobsSettings.EmailOptions;
                email.HostName = "127.0.0.1";
                email.Port = smtp.Configuration.Port;
                email.SSLEncryption = false;
                // The second step presses AcceptButton on the dialog that the test button opened,
                // and that sends the message. With {JobName} as DLG_n, the subject becomes "[TEST
                // MESSAGE] DLG_n done".
                var job = EditJob(j => { j.EmailFrom = "batch@example.com"; j.EmailRecipients = "ops@example.com"; j.EmailTopic = "{JobName} done"; j.EmailMessage = "Result {JobResult}"; },
                    f => Field<Button>(f, "btnTestMessage").PerformClick(),
                    f => f.AcceptButton.PerformClick());

                var mail = smtp.ReceivedEmail.Single();
                Assert.Equal("[TEST MESSAGE] " + job.JobName + " done", mail.Subject);
                Assert.Contains("Result Success", mail.MessageParts[0].BodyData);
            }
        }

        [Fact]
        public void EmailSettingsTestSendsWithTheEnteredServerAndSaveKeepsIt()
        {
            using (var smtp = SimpleSmtpServer.Start(TestEnvironment.FreePort()))
            using (var dlg = new dlgEmailSettings())
            {
                // Three steps: fill in the server fields and open the test dialog, send from it,
                // then save once dlgEmailSettings is on top again after the test dialog has
                // closed.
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
            string error = null, idList = null;
            var job = EditJob(j => j.CollectionSelectionObject = Serializer.Serialize(new CollectionSelection { Selection = CollectionSelectionEnum.Custom, CustomList = "1,x" }),
                f => Field<Button>(f, "btnCollectionIdOptions").PerformClick(),
                f =>
                {
                    f.AcceptButton.PerformClick();
                    error = Status(f);
                    f.Controls.OfType<TextBox>().Single().Text = "1,3";
                    f.AcceptButton.PerformClick();
                },
                f => idList = Field<TextBox>(f, "txtCollectionIdList").Text);

            Assert.Equal("The item 'x' is not a valid Collection ID.", error);
            // "1,3" could only be entered because the dialog stayed open after the refused "1,x".
            Assert.Equal("1,3", idList);
            Assert.Equal("1,3", job.CollectionIdList);
        }

        [Theory]
        [InlineData("select 1 as A union all select 2", 2, "Data query returned 2 records.")]
        [InlineData("select A from Missing", -1, "SQLite error no such table: Missing")]
        public void QueryTesterRunsTheJobsQueryAndShowsRowsOrError(string query, int rows, string status)
        {
            int port = TestEnvironment.FreePort(), found = 0;
            string shown = null;
            // Each theory case starts its own server on a fresh port over q.sqlite in the
            // temporary home; the first query needs no table.
            TestEnvironment.StartServer("mono", string.Format("\"{0}/SqlServer/bin/Debug/SqlServerStandIn.exe\" {1} \"{2}/q.sqlite\"", TestEnvironment.Stubs, port, TestEnvironment.Home), port);
            var job = EditJob(j => { j.DataSourceValue = (int)DataSourceType.Database; j.ProviderName = "System.Data.SqlClient"; j.ConnectionString = "Data Source=127.0.0.1," + port + ";User ID=sa;Password=pw"; },
                f => Field<Button>(f, "edtDataQueryTest").PerformClick(),
                f =>
                {
                    f.Controls.OfType<TextBox>().Single().Text = query;
                    found = ((dlgQueryTester)f).ExecuteQuery();
                    shown = Status(f);
                    // Setting DialogResult closes the modal tester, and the query typed into it is
                    // expected to reach the job's DataSourceQuery.
                    f.DialogResult = DialogResult.OK;
                });

            Assert.Equal(rows, found);
            // The server joins the lines of SQLite's error message with spaces, which yields the
            // one-line status of the failing case.
            Assert.Equal(status, shown);
            Assert.Equal(query, job.DataSourceQuery);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AddToSchedulerRecordsATaskThatRunsTheJob(bool schedulerOnPath)
        {
            var tasks = Path.Combine(TestEnvironment.Home, "tasks" + _count + ".txt");
            var path = Environment.GetEnvironmentVariable("PATH");
            // Without the scheduler folder, PATH holds only a directory that does not exist, so no
            // scheduler program can be found and CreateTask must return false.
            Environment.SetEnvironmentVariable("PATH", schedulerOnPath ? TestEnvironment.Stubs + "/Scheduler:" + path : "/nonexistent");
            // The test reads the created task back from the file this variable names, as
            // tab-separated fields.
            Environment.SetEnvironmentVariable("SCHTASKS_FILE", tasks);
            bool? created = null;
            var job = EditJob(j => { },
                f => Field<ToolStripMenuItem>(f, "tsmAddToScheduler").PerformClick(),
                f =>
                {
                    // Index 2 selects the weekly schedule, as the WEEKLY field checked below
                    // shows.
                    f.Controls.OfType<ComboBox>().Single().SelectedIndex = 2;
                    created = ((dlgScheduleTask)f).CreateTask(out _);
                    f.Close();
                });
            Environment.SetEnvironmentVariable("PATH", path);

            Assert.Equal(schedulerOnPath, created);
            if (schedulerOnPath)
            {
                var task = File.ReadAllText(tasks).TrimEnd().Split('\t');
                // The first three letters of today's day name in upper case, such as MON on a
                // Monday, are the day the weekly task is expected to run.
                var day = DateTime.Today.DayOfWeek.ToString().Substring(0, 3).ToUpperInvariant();
                Assert.Equal(new[] { "IrisBatchJobs_" + job.JobName, "WEEKLY", day }, task.Take(3));
                // Field 5 is the command the task runs: mono, the quoted assembly path and the job
                // name as its argument.
                Assert.Equal("mono \"" + typeof(dlgScheduleTask).Assembly.Location + "\" " + job.JobName, task[5]);
            }
        }

        [Fact]
        public void EmailSettingsOpenAgainAfterAModelessShowWasClosed()
        {
            // Closing a modelessly shown form disposes it, so the second Show works only if
            // Instance then gives back a form that can be shown again.
            dlgEmailSettings.Instance.Show();
            dlgEmailSettings.Instance.Close();

            dlgEmailSettings.Instance.Show();
            Assert.True(dlgEmailSettings.Instance.Visible);
            dlgEmailSettings.Instance.Close();
        }

        [Fact]
        public void BatchRunShowsAnErrorThatEndedTheBackgroundWork()
        {
            // The work folder lies under a file, so neither the job nor SaveLoggFiles can create it.
            var blocker = Path.Combine(TestEnvironment.Home, "progress_blocker");
            File.WriteAllText(blocker, "");
            var name = "PROGRESS_" + ++_count;
            BatchJobsSettings.JoblistOptions.JobList.Add(new JobSettings { JobName = name, WorkFolder = Path.Combine(blocker, "work"), Jobtype = JobType.Custom });
            string log = null;
            using (var dlg = new dlgJobProgress { TerminateOnClose = false })
            using (var timer = new Timer { Interval = 300 })
            {
                // The end of the run is announced last, by the countdown line.
                timer.Tick += (s, e) =>
                {
                    var text = Field<TextBox>(dlg, "edtLogg").Text;
                    // The log is copied at the first tick that shows the countdown, and closing
                    // the dialog then ends the run.
                    if (log == null && text.Contains("automatically close")) { log = text; dlg.Close(); }
                };
                timer.Start();
                // log is used after this call returns, so the call must keep a message loop
                // running until the tick above closes the dialog.
                dlg.ExecuteBatchJobs(new[] { name });
            }

            Assert.Contains("Unable to access working folder", log);
            // SaveLoggFiles failed after the job had finished; its error is shown before the countdown.
            var afterJob = log.Substring(log.LastIndexOf("finished at"));
            Assert.Contains(blocker, afterJob);
            Assert.Contains("The window will automatically close in 60 seconds", afterJob);
        }
    }
}
