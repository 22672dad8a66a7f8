/*
 * Runs database-source import jobs end to end. A static constructor fills a SQLite file and starts
 * the SqlServerStandIn program on it. Each test builds a job whose SqlClient connection points at
 * that server's port, runs it through JobRun, and checks the result, the CSV files left in the
 * work folder and the job log. The counts asserted below show that the query's {CollectionID}
 * token is filled once for each listed collection.
 */
using System;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using Xunit;

namespace Iris.BatchJobs.Tests
{
    /// <summary>
    /// Database-source imports through JobWorker, reading from the SQL Server stand-in that serves a
    /// SQLite file with 25 rows in collection 1, none in collection 2 and 4 in collection 3.
    /// </summary>
    public class DatabaseSourceTests
    {
        /// <summary>
        /// Chosen once per run, so the server started below and every job's connection string use
        /// the same port.
        /// </summary>
        private static readonly int Port = TestEnvironment.FreePort();

        /// <summary>
        /// Runs once, before the first test of the class, so all tests read the same file through
        /// the same server.
        /// </summary>
        static DatabaseSourceTests()
        {
            var file = Path.Combine(TestEnvironment.Home, "items.sqlite");
            using (var connection = new SqliteConnection("Data Source=" + file))
            {
                connection.Open();
                new SqliteCommand("create table items (id integer, name text, collection integer)", connection).ExecuteNonQuery();
                for (var id = 1; id <= 25; id++)
                {
                    var insert = new SqliteCommand("insert into items values (@id, @name, 1)", connection);
                    insert.Parameters.AddWithValue("@id", id);
                    // Row 2 holds a comma and quotes, so the CSV writer must wrap the field in
                    // quotes and double the inner ones; the first file's third line is checked for
                    // exactly that.
                    insert.Parameters.AddWithValue("@name", id == 2 ? "Pear, \"green\"" : "Item " + id);
                    insert.ExecuteNonQuery();
                }
                new SqliteCommand("insert into items values (31, 'C3', 3), (32, 'C3', 3), (33, 'C3', 3), (34, 'C3', 3)", connection).ExecuteNonQuery();
            }
            TestEnvironment.StartServer("mono", Path.Combine(TestEnvironment.Stubs, "SqlServer/bin/Debug/SqlServerStandIn.exe") + " " + Port + " " + file, Port);
        }

        private static JobSettings DatabaseJob(string collection, int maxRecords, int split)
        {
            var job = JobRun.Job(JobType.DataImport);
            job.DataSource = DataSourceType.Database;
            job.ProviderName = "System.Data.SqlClient";
            // The server shown does not check the user or password; Initial Catalog is only echoed
            // back in its login answer.
            job.ConnectionString = "Data Source=127.0.0.1," + Port + ";Initial Catalog=x;User ID=sa;Password=x";
            job.DataSourceQuery = "select id, name from items where collection = {CollectionID} order by id";
            job.CollectionIdList = collection;
            job.MaxRecordCount = maxRecords;
            job.SplitOnRecordcount = split;
            return job;
        }

        [Fact]
        public void QueryRowsAreSplitIntoCsvFilesAndEachIsImported()
        {
            var job = DatabaseJob("1", 0, 10);

            var worker = JobRun.Run(job);

            Assert.Equal(JobResult.Success, worker.Result);
            var files = Directory.GetFiles(job.WorkFolder, "*.csv").OrderBy(f => f.Length).ThenBy(f => f).ToArray();
            // Splitting 25 rows at 10 gives files of 10, 10 and 5 rows, and each file adds a
            // header line, so 11, 11 and 6 lines.
            Assert.Equal(new[] { 11, 11, 6 }, files.Select(f => File.ReadAllLines(f).Length));
            Assert.Equal(new[] { "\"id\",\"name\"", "\"1\",\"Item 1\"", "\"2\",\"Pear, \"\"green\"\"\"" }, File.ReadLines(files[0]).Take(3));
            var log = JobRun.JobLog(job);
            Assert.Contains("25 records will be processed. The records will be divided over 3 files.", log);
            Assert.Contains("Importing generated file : " + files[2], log);
            Assert.Contains("Imported 10 rows from " + files[0] + ",", log);
            Assert.Contains("Imported 10 rows from " + files[1] + ",", log);
            Assert.Contains("Imported 5 rows from " + files[2] + ",", log);
        }

        [Fact]
        public void AnUnsplitCollectionAfterASplitOneImportsOnlyItsOwnRows()
        {
            var job = DatabaseJob("1,3", 0, 10);

            var worker = JobRun.Run(job);

            Assert.Equal(JobResult.Success, worker.Result);
            var log = JobRun.JobLog(job);
            // The newline right after the sentence shows that no "divided over" part follows,
            // because collection 3's 4 rows stay under the split of 10.
            Assert.Contains("4 records will be processed.\n", log);
            // Splitting on the phrase gives one more piece than it has matches: 3 files for
            // collection 1 plus 1 for collection 3 give 4.
            Assert.Equal(4, log.Split(new[] { "Importing generated file" }, StringSplitOptions.None).Length - 1);
        }

        [Theory]
        [InlineData("1", 0, JobResult.Success, "25 records will be processed.\n")]
        [InlineData("1", 20, JobResult.Failed, "Data query returned 25 records (Max records = 20). Further processing cancelled!")]
        [InlineData("2", 0, JobResult.NoDataFound, "Data query returned 0 records.")]
        public void RowCountDecidesWhetherTheQueryIsImported(string collection, int maxRecords, JobResult expected, string message)
        {
            var job = DatabaseJob(collection, maxRecords, 0);

            var worker = JobRun.Run(job);

            Assert.Equal(expected, worker.Result);
            Assert.Contains(message, JobRun.JobLog(job));
            // Only a successful unsplit run leaves a CSV, and it leaves one file; a run over the
            // maximum (25 > 20) or with no rows leaves none.
            Assert.Equal(expected == JobResult.Success ? 1 : 0, Directory.GetFiles(job.WorkFolder, "*.csv").Length);
        }
    }
}
