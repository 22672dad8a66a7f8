/*
 * Tests a connection string dialog, its provider registry and filters, and the SqlClient and OleDb
 * string editors. Each test gets a fresh temp folder as HOME. Dispose clears the static Filters
 * and restores FilterMode so that state from one test does not reach the next. The modal dialog is
 * driven by Show. Show posts scripted steps from a timer and then closes whatever is left open, so
 * a test cannot hang on an open form.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using UDL.Editors;
using Xunit;

// The dialog's filters and providers are static and Windows Forms wants one thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UDL.Tests
{
    public class ConnectionStringDialogTests : IDisposable
    {
        /// <summary>
        /// The random name gives each test instance its own folder, which Dispose deletes
        /// recursively.
        /// </summary>
        private readonly string tmp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ConnectionStringDialogTests()
        {
            Directory.CreateDirectory(tmp);
            Environment.SetEnvironmentVariable("HOME", tmp);
        }

        public void Dispose()
        {
            // Include with no filters is the state the third AvailableProviders case expects, and
            // there it lists every provider.
            ConnectionStringDialog.Filters.Clear();
            ConnectionStringDialog.FilterMode = FilterMode.Include;
            Directory.Delete(tmp, true);
        }

        /// <summary>
        /// Shows the dialog and posts one step to its form per timer tick, so that the ticks go on
        /// while a step has a message box open; once the steps are done each tick closes the top
        /// form, so a dialog left open ends as Cancel.
        /// </summary>
        private static DialogResult Show(ConnectionStringDialog dlg, params Action<Form>[] steps)
        {
            // next is captured by the tick handler and counts the steps already posted, so each
            // tick posts at most one.
            int next = 0;
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    // The form is looked up on each tick because it only exists once ShowDialog is
                    // running.
                    Form form = Application.OpenForms.OfType<frmDialog>().Single();
                    if (next < steps.Length)
                    {
                        // BeginInvoke queues the step and returns at once. A step that opens a
                        // message form then blocks inside that form's loop, and the timer still
                        // fires there.
                        form.BeginInvoke(steps[next++], form);
                    }
                    else
                    {
                        // The last entry in OpenForms is the newest form. A leftover message form
                        // is therefore closed before the dialog, and closing the dialog ends
                        // ShowDialog with Cancel.
                        Application.OpenForms[Application.OpenForms.Count - 1].Close();
                    }
                };
                timer.Start();
                // ShowDialog's modal loop is what runs the timer ticks. The timer is disposed as
                // soon as the dialog returns.
                return dlg.ShowDialog();
            }
        }

        private static void Edit(Form form, string connectionString)
        {
            // The search is recursive, so the editor is found however deep it is nested; Single
            // requires exactly one match.
            form.Controls.Find("editor", true).Single().Text = connectionString;
        }

        [Fact]
        public void ShowDialog_OK_TestsTheConnectionAndReturnsProviderAndString()
        {
            string file = Path.Combine(tmp, "a.db");
            // An empty file gives the Sqlite connection test an existing file to open.
            File.WriteAllBytes(file, new byte[0]);
            using (var dlg = new ConnectionStringDialog { Provider = "Mono.Data.Sqlite" })
            {
                var result = Show(dlg, f => { Edit(f, "Data Source=" + file); f.AcceptButton.PerformClick(); });

                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("Mono.Data.Sqlite", dlg.Provider);
                Assert.Equal("Data Source=" + file, dlg.ConnectionString);
            }
        }

        [Fact]
        public void ShowDialog_FailedTestKeepsOKOpen_CancelChangesNothing()
        {
            bool openAfterFailure = false;
            using (var dlg = new ConnectionStringDialog { Provider = "Mono.Data.Sqlite", ConnectionString = "Data Source=x.db" })
            {
                // Step one makes the test fail because its folder does not exist. Step two closes
                // the form that is not the dialog, which is the failure message. Step three
                // records that the dialog is still visible, then cancels.
                var result = Show(dlg,
                    f => { Edit(f, "Data Source=" + Path.Combine(tmp, "missing", "a.db")); f.AcceptButton.PerformClick(); },
                    f => Application.OpenForms.Cast<Form>().Single(m => m != f).Close(),
                    f => { openAfterFailure = f.Visible; f.CancelButton.PerformClick(); });

                Assert.True(openAfterFailure);
                Assert.Equal(DialogResult.Cancel, result);
                Assert.Equal("Mono.Data.Sqlite", dlg.Provider);
                // Cancel keeps the values set before showing, not the edited string.
                Assert.Equal("Data Source=x.db", dlg.ConnectionString);
            }
        }

        [Fact]
        public void GetConnection_RegisteredProvider_GivesUnopenedConnectionWithTheString()
        {
            // Registration maps a new invariant name to SqliteConnection, and the dialog's
            // Provider can then refer to that name.
            ConnectionStringDialog.RegisterProvider(typeof(SqliteConnection), "Test.Sqlite", "Test Sqlite");
            using (var dlg = new ConnectionStringDialog { Provider = "Test.Sqlite", ConnectionString = "Data Source=x.db" })
            using (var conn = dlg.GetConnection())
            {
                Assert.IsType<SqliteConnection>(conn);
                Assert.Equal("Data Source=x.db", conn.ConnectionString);
                // Closed state shows that GetConnection only builds the connection and does not
                // open it.
                Assert.Equal(ConnectionState.Closed, conn.State);
            }
        }

        [Theory]
        // display names and aliases in any case; unknown keys dropped; defaults left out; "; " between pairs
        [InlineData("server=srv;DATABASE=db;UID=u;Pwd=p;Integrated Security=false;Foo=bar", "Data Source=srv; Initial Catalog=db; User ID=u; Password=p")]
        // bool and int values are converted from text and written when not the default
        [InlineData("Integrated Security=true;Connect Timeout=30", "Integrated Security=True; Connect Timeout=30")]
        // a pair with two '=', an empty value and a value that does not convert are skipped
        [InlineData("Data Source=a=b;User ID=;Connect Timeout=abc;Password=p", "Password=p")]
        public void StringBuilder_ParsesAndBuildsKeywords(string input, string expected)
        {
            using (var editor = new SqlClientEditor())
            {
                editor.ConnectionString = input;
                // In the first case, server becomes Data Source, UID becomes User ID, Integrated
                // Security=false matches the default and is left out, and Foo is dropped.
                Assert.Equal(expected, editor.ConnectionString);
            }
        }

        [Fact]
        public void OleDbEditor_ProviderPicksTheEditorForTheRest()
        {
            using (var editor = new OleDbEditor())
            {
                editor.ConnectionString = "Data Source=c:\\a.mdb; provider=Microsoft.Jet.OLEDB.4.0; User ID=Admin; Foo=bar";
                // provider comes after Data Source in the input yet leads the output. The editor
                // chosen for that provider drops User ID=Admin and Foo.
                Assert.Equal("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=c:\\a.mdb", editor.ConnectionString);
            }
        }

        [Theory]
        [InlineData(FilterMode.Include, "Mono.Data.Sqlite", true, false)]
        [InlineData(FilterMode.Exclude, "Mono.Data.Sqlite", false, true)]
        [InlineData(FilterMode.Include, null, true, true)]
        public void AvailableProviders_FollowFiltersAndFilterMode(FilterMode mode, string filter, bool sqliteListed, bool othersListed)
        {
            // A null filter leaves Filters empty, so Include lists both providers.
            if (filter != null)
            {
                ConnectionStringDialog.Filters.Add(filter);
            }
            ConnectionStringDialog.FilterMode = mode;

            var names = ConnectionStringDialog.Providers.AvailableProviders.Select(p => p.InvariantName).ToList();

            Assert.Equal(sqliteListed, names.Contains("Mono.Data.Sqlite"));
            Assert.Equal(othersListed, names.Contains("System.Data.SqlClient"));
        }
    }
}
