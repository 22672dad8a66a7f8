/*
 * Tests JobWorker's mapping, result and message helpers one by one without running jobs. Alongside
 * them it covers the string and list extensions that parse error rows, prefix lines, write CSV and
 * fill templates. It also covers the field checks on JobSettings and CollectionSelection. Each
 * test builds its input inline and compares the returned value or message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

namespace Iris.BatchJobs.Tests
{
    public class RulesTests
    {
        private static readonly string Home = TestEnvironment.Home;

        /// <summary>
        /// Only the first case returns true with no message. The second also succeeds, but keeps
        /// Notes unmapped and logs that it is missing. Each remaining case fails before writing: a
        /// one-row mapping, an empty target row, rows of unequal width, an excluded first column, a
        /// header with a blank name, or an empty data file.
        /// </summary>
        [Theory]
        [InlineData("Id,Name,Amount\nItemId,ItemName,", "Id,Name,Amount", "ItemId,ItemName,#Amount", "")]
        [InlineData("id,name\nItemId,ItemName", "Id,Name,Notes", "ItemId,ItemName,Notes", "The column Notes is missing from the mapping")]
        [InlineData("Id,Name", "Id,Name", null, "Mapping file does not contain 2 rows.")]
        [InlineData("Id,Name\n\n", "Id,Name", null, "Mapping row in mapping file is empty.")]
        [InlineData("Id,Name\nItemId", "Id,Name", null, "The mapping lines have a different number of columns.")]
        [InlineData("Id,Name\n#Id,ItemName", "Id,Name", null, "The first column cannot be excluded")]
        [InlineData("Id,Name\nItemId,ItemName", "Id,,Name", null, "There are columns without header in the data.")]
        [InlineData("Id,Name\nItemId,ItemName", "", null, "Datafile does not contain any rows.")]
        public void ApplyMappingsToFileRewritesOnlyTheHeader(string mapping, string header, string expectedHeader, string message)
        {
            var mappingFile = Path.Combine(Home, "mapping.csv");
            var source = Path.Combine(Home, "source.csv");
            var output = Path.Combine(Home, "mapped.csv");
            File.WriteAllText(mappingFile, mapping);
            // An empty header yields an empty file; otherwise one data row follows to show it is
            // copied unchanged.
            File.WriteAllText(source, header == "" ? "" : header + "\n1,2,3\n");
            // Deletes the previous case's output so the File.Exists check below is meaningful.
            File.Delete(output);
            var worker = new JobWorker(new string[0]);

            // The return value tells whether the mapped file was written.
            Assert.Equal(expectedHeader != null, worker.ApplyMappingsToFile(mappingFile, source, output));

            Assert.Contains(message, worker.Logg);
            if (expectedHeader != null)
                Assert.Equal(new[] { expectedHeader, "1,2,3" }, File.ReadAllLines(output));
            else
                Assert.False(File.Exists(output));
        }

        [Theory]
        [InlineData("name", true, "ItemName", "")]
        [InlineData("Notes", true, "#Notes", "")]
        [InlineData("Other", false, "Other", "The column Other is missing from the mapping")]
        public void MapHeaderColumnLooksUpIgnoringCase(string header, bool found, string expected, string error)
        {
            // The keys are upper case, so finding "name" shows the lookup ignores case. An empty
            // target turns Notes into #Notes. An unknown header returns false, keeps its own name
            // and sets the error text.
            var mapping = new Dictionary<string, string> { { "NAME", "ItemName" }, { "NOTES", "" } };

            Assert.Equal(found, new JobWorker(new string[0]).MapHeaderColumn(header, mapping, out var newValue, out var message));
            Assert.Equal(expected, newValue);
            Assert.Equal(error, message);
        }

        [Theory]
        [InlineData(JobResult.None, JobResult.NoDataFound, JobResult.NoDataFound)]
        [InlineData(JobResult.NoDataFound, JobResult.Processed, JobResult.Processed)]
        [InlineData(JobResult.Success, JobResult.Processed, JobResult.Success)]
        [InlineData(JobResult.Failed, JobResult.Success, JobResult.Failed)]
        public void TheMoreSignificantResultWins(JobResult current, JobResult next, JobResult expected)
        {
            Assert.Equal(expected, new JobWorker(new string[0]).GetSignificantResult(current, next));
        }

        [Theory]
        [InlineData("Row 3 has 2 fields\r\nRow 7 x\nrow 9\nRow 12: bad\nRow\nFailed Row 4", new[] { 3, 7 })]
        [InlineData("", new int[0])]
        public void RowsAreReadFromTheErrorMessage(string message, int[] rows)
        {
            Assert.Equal(rows, message.RetrieveRowsFromErrorMessage());
        }

        [Fact]
        public void PrefixLinesMarksRowsUntilOneIsOutOfRange()
        {
            var lines = new List<string> { "a", "b", "c" };
            // Indices are zero-based and the default prefix is "#", so entries 0 and 2 get marked.
            lines.PrefixLines(new List<int> { 0, 2 });
            Assert.Equal(new[] { "#a", "b", "#c" }, lines);

            // Index 1 is prefixed with "//" before index 3 throws, so changes made before the bad
            // index stay.
            Assert.Throws<IndexOutOfRangeException>(() => lines.PrefixLines(new List<int> { 1, 3 }, "//"));
            Assert.Equal(new[] { "#a", "//b", "#c" }, lines);
        }

        [Theory]
        [InlineData(true, 0, 0, true, "\"Id\",\"Text\"|\"0\",\"a\"\"b\"|\"1\",\"c,d\"|\"2\",\"\"|")]
        [InlineData(false, 1, 1, true, "\"1\",\"c,d\"|")]
        [InlineData(false, 2, 5, true, "\"2\",\"\"|")]
        [InlineData(true, 4, 0, false, "")]
        public void Rfc4180WriterQuotesEveryFieldOfTheRowRange(bool headers, int start, int max, bool written, string expected)
        {
            var table = new DataTable();
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Text");
            table.Rows.Add(0, "a\"b");
            table.Rows.Add(1, "c,d");
            table.Rows.Add(2, "");
            // A NewLine of "|" makes the row ends visible in one string.
            var writer = new StringWriter { NewLine = "|" };

            Assert.Equal(written, table.WriteDataTable(writer, headers, start, max));
            Assert.Equal(expected, writer.ToString());
        }

        private const string Missing = "Please enter missing value";

        [Theory]
        [InlineData("UserName", JobType.Custom, DataSourceType.None, "", "")]
        [InlineData("Password", JobType.WebUpload, DataSourceType.None, "", Missing)]
        [InlineData("DatasourceFilename", JobType.DataImport, DataSourceType.File, "", Missing)]
        [InlineData("ColumnMappingFilename", JobType.DataImport, DataSourceType.File, "", "")]
        [InlineData("ColumnMappingFilename", JobType.DataImport, DataSourceType.File, "UseColumnMapping=True", Missing)]
        [InlineData("ConnectionString", JobType.DataImport, DataSourceType.Database, "", Missing)]
        [InlineData("DataSource", JobType.DataImport, DataSourceType.None, "", "Data Import requires either a file OR database datasource selected.")]
        [InlineData("DataSourceValue", JobType.WebUpload, DataSourceType.None, "", "")]
        [InlineData("ReportOutputFile", JobType.DataExport, DataSourceType.None, "", Missing)]
        [InlineData("EmailFrom", JobType.Custom, DataSourceType.None, "", "")]
        [InlineData("EmailFrom", JobType.Custom, DataSourceType.None, "EmailTopic=Hi", Missing)]
        [InlineData("EmailFrom", JobType.Custom, DataSourceType.None, "EmailFrom=no-address", "Email address is not formatted correctly!")]
        [InlineData("EmailRecipients", JobType.Custom, DataSourceType.None, "EmailRecipients=a@b.com, c@d.com", "")]
        [InlineData("EmailRecipients", JobType.Custom, DataSourceType.None, "EmailRecipients=a@b.com,bad", "One or more email addresses are not formatted correctly!")]
        [InlineData("RetryRowCount", JobType.DataImport, DataSourceType.File, "RetryRowCount=2;DatasourceFilename=in.CSV", "Retry Rowcount is only supported for csv files!")]
        [InlineData("RetryRowCount", JobType.DataImport, DataSourceType.File, "RetryRowCount=2;DatasourceFilename=in.csv", "")]
        [InlineData("RetryRowCount", JobType.DataImport, DataSourceType.Database, "RetryRowCount=2", "")]
        public void JobSettingsReportFieldErrors(string column, JobType type, DataSourceType source, string values, string expected)
        {
            var job = new JobSettings { JobName = "Rules", Jobtype = type, DataSource = source };
            // Values come as "Property=Value" pairs split on ';'. ChangeType turns text such as
            // "True" or "2" into the property's type.
            foreach (var pair in values.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Split('=')))
            {
                var property = typeof(JobSettings).GetProperty(pair[0]);
                property.SetValue(job, Convert.ChangeType(pair[1], property.PropertyType));
            }

            // The IDataErrorInfo indexer returns the message for one column, and "" when it is
            // valid. For example, RetryRowCount on "in.CSV" is refused, since the extension check
            // is case-sensitive.
            Assert.Equal(expected, ((IDataErrorInfo)job)[column]);
        }

        [Theory]
        [InlineData(CollectionSelectionEnum.Single, 4, 0, "", "4")]
        [InlineData(CollectionSelectionEnum.Range, 3, 5, "", "3,4,5")]
        [InlineData(CollectionSelectionEnum.Range, 5, 3, "", "5")]
        [InlineData(CollectionSelectionEnum.Custom, 0, 0, "1,7", "1,7")]
        public void CollectionSelectionListsItsIds(CollectionSelectionEnum selection, int from, int to, string custom, string expected)
        {
            // from fills both Single and RangeFrom. Range 5 to 3 gives just "5" because the range
            // is empty past its start.
            var cs = new CollectionSelection { Selection = selection, Single = from, RangeFrom = from, RangeTo = to, CustomList = custom };

            Assert.Equal(expected, cs.ToString());
        }

        [Theory]
        [InlineData(CollectionSelectionEnum.Custom, "", false, "Please add at least one Collection ID to the Custom box.")]
        [InlineData(CollectionSelectionEnum.Custom, "1,,2", true, null)]
        [InlineData(CollectionSelectionEnum.Custom, "1, 2", true, null)]
        [InlineData(CollectionSelectionEnum.Custom, "1,x", false, "The item 'x' is not a valid Collection ID.")]
        [InlineData(CollectionSelectionEnum.Single, "", true, null)]
        public void CollectionSelectionChecksOnlyTheCustomList(CollectionSelectionEnum selection, string custom, bool valid, string error)
        {
            // Empty items as in "1,,2" and spaces around ids are accepted. Only the Custom
            // selection is checked, so Single with an empty list is valid and Error stays null.
            var cs = new CollectionSelection { Selection = selection, CustomList = custom };

            Assert.Equal(valid, cs.ValidateCustomList());
            Assert.Equal(error, cs.Error);
        }

        [Theory]
        [InlineData("[TEST] {JobName}: {JobResult} {Nope}", "[TEST] Daily: Success {Nope}")]
        [InlineData("{JobFilename} {{JobName}}", "{JobId}.csv {Daily}")]
        public void InjectFillsPublicPropertiesOfTheMockup(string template, string expected)
        {
            // The mockup supplies the values: Daily as JobName, Success as JobResult, and a
            // JobFilename built from its own JobId. Unknown placeholders such as {Nope} stay as
            // written. In {{JobName}} only the inner placeholder is replaced, leaving {Daily}.
            var mockup = new JobWorkerMessageMockup("Daily");

            Assert.Equal(expected.Replace("{JobId}", mockup.JobId), template.Inject(mockup));
        }

        [Fact]
        public void InjectFillsTheQueryFromTheJobSettings()
        {
            var job = new JobSettings { JobName = "Query", CollectionID = 3 };

            // ImportParameters is not set, so its placeholder is replaced with an empty string.
            Assert.Equal("select * from t where c = 3 and p = ''", "select * from t where c = {CollectionID} and p = '{ImportParameters}'".Inject(job));
        }
    }
}
