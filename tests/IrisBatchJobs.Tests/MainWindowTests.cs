/*
 * Saves two jobs to the settings file and opens fmMain on them. The test checks the list row of
 * one job, deletes the other through DeleteJob, and rereads the saved file to show the deletion
 * was persisted, not just removed from the list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Iris.BatchJobs.Tests
{
    public class MainWindowTests
    {
        private static readonly string Home = TestEnvironment.Home;

        [Fact]
        public void ListShowsTheJobsAndDeleteRemovesOneFromTheSavedSettings()
        {
            var jobs = BatchJobsSettings.JoblistOptions.JobList;
            // LastExecuted set to now makes the date column read "Today at …"; MAIN_DROP has never
            // run.
            jobs.Add(new JobSettings { JobName = "MAIN_KEEP", Jobtype = JobType.Custom, LastResult = "Success", LastExecuted = DateTime.Now });
            jobs.Add(new JobSettings { JobName = "MAIN_DROP", Jobtype = JobType.DataExport });
            // Saved before the form opens, so the form lists them.
            BatchJobsSettings.Save();

            using (var form = new fmMain())
            {
                var list = (ListView)form.Controls.Find("lvJobs", true)[0];
                Func<string[]> names = () => list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                var keep = list.Items.Cast<ListViewItem>().Single(i => i.Text == "MAIN_KEEP").SubItems;
                Assert.Equal("Custom", keep[1].Text);
                Assert.Equal("Success", keep[2].Text);
                Assert.StartsWith("Today at ", keep[3].Text);
                Assert.Equal("", keep[4].Text);
                Assert.Contains("MAIN_DROP", names());
                // Opening the form makes it the parent for help windows.
                Assert.Same(form, fmMain.HelpParent);

                form.DeleteJob("MAIN_DROP");

                Assert.DoesNotContain("MAIN_DROP", names());
                Assert.Contains("MAIN_KEEP", names());
            }
            // The saved file, read afresh, no longer holds the deleted job.
            var saved = TestEnvironment.SavedJobs();
            // The indexer returns null for a job name the file does not hold.
            Assert.Null(saved["MAIN_DROP"]);
            Assert.NotNull(saved["MAIN_KEEP"]);
        }
    }
}
