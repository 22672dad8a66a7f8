/*
 * Writes DataTable rows as CSV, quoting every field and doubling embedded quotes, with an optional
 * header row. Rows start at startRow, and maxRowCount caps how many are written, where 0 means no
 * limit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace Iris.BatchJobs
{
	public static class Rfc4180Writer
	{
		public static bool WriteDataTable(this DataTable sourceTable, TextWriter writer, bool includeHeaders, int startRow, int maxRowCount)
		{
		    IEnumerable<string> lineValues = null;

		    // With 10 rows, startRow 4 and maxRowCount 3, max is 7, so rows 4 to 6 are written.
		    var max = maxRowCount == 0 ? sourceTable.Rows.Count : Math.Min(startRow + maxRowCount, sourceTable.Rows.Count);
			// This returns before the header is written, while startRow equal to the row count
			// still writes the header alone.
			if (max < startRow)
			    return false;

			if (includeHeaders)
			{
				IEnumerable<string> headerValues = sourceTable.Columns
					.OfType<DataColumn>()
					.Select(column => QuoteValue(column.ColumnName));

			    writer.WriteLine(String.Join(",", headerValues.ToArray()));
			}
			for (int i = startRow; i < max; i++)
			{
				// DBNull becomes an empty string, so it is written as "".
				lineValues = sourceTable.Rows[i].ItemArray.Select(o => QuoteValue(o.ToString()));
			    writer.WriteLine(String.Join(",", lineValues.ToArray()));
			}

			writer.Flush();
		    return true;
		}

		private static String QuoteValue(String value)
		{
			// Each field is wrapped in quotes, with inner quotes doubled, so a"b becomes "a""b".
			return "\"" + value.Replace("\"", "\"\"") + "\"";
		}
	}
}
