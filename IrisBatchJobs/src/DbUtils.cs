/*
 * Runs a query on a SQL Server, Oracle client or OLE DB connection and returns the filled DataSet,
 * choosing the provider from the connection's runtime type. It also writes a DataTable to a UTF-8
 * CSV file through Rfc4180Writer, always with a header row.
 */
using System;
using System.Data;
using System.Text;
using OleDbConnection = System.Data.OleDb.OleDbConnection;
using OracleConnection = System.Data.OracleClient.OracleConnection;
using OracleCommand = System.Data.OracleClient.OracleCommand;
using OracleDataAdapter = System.Data.OracleClient.OracleDataAdapter;

namespace Iris.BatchJobs
{
	public static class DbUtils
	{
	    /// <summary>
	    /// Each branch casts to a concrete connection type, so the typed private overloads are
	    /// picked at compile time rather than calling this method again.
	    /// </summary>
	    public static DataSet FillDataSet(this IDbConnection connection, string query)
	    {
	        if (connection is System.Data.SqlClient.SqlConnection)
	        {
	            return FillDataSet((System.Data.SqlClient.SqlConnection) connection, query);
	        }
	        if (connection is OracleConnection)
	        {
	            return FillDataSet((OracleConnection) connection, query);
	        }
	        if (connection is OleDbConnection)
	        {
	            return FillDataSet((OleDbConnection) connection, query);
	        }
	        // Any other IDbConnection implementation ends up here.
	        throw new Exception("Unknown connection type - not implemented");
	    }

	    private static DataSet FillDataSet(System.Data.SqlClient.SqlConnection connection, string query)
		{
			using (var command = new System.Data.SqlClient.SqlCommand(query, connection))
			{
				var ds = new DataSet();
				var da = new System.Data.SqlClient.SqlDataAdapter(command);
				// Fill opens a closed connection and closes it again afterwards, but leaves an
				// already open connection open.
				da.Fill(ds);
				return ds;
			}
		}

		private static DataSet FillDataSet(OleDbConnection connection, string query)
		{
			using (var command = new System.Data.OleDb.OleDbCommand(query, connection))
			{
				var ds = new DataSet();
				var da = new System.Data.OleDb.OleDbDataAdapter(command);
				da.Fill(ds);
				return ds;
			}
		}

		private static DataSet FillDataSet(OracleConnection connection, string query)
		{
			using (var command = new OracleCommand(query, connection))
			{
				var ds = new DataSet();
				var da = new OracleDataAdapter(command);
				da.Fill(ds);
				return ds;
			}
		}

		/// <summary>
		/// Export System.Data.DataTable to CSV file
		/// </summary>
		/// <seealso href="https://www.rfc-editor.org/rfc/rfc4180"/> 
		public static void ExportAsCSV(this DataTable source, String filename, int startRow, int maxRowCount)
		{
			// FileMode.Create overwrites an existing file, and Encoding.UTF8 writes a byte-order
			// mark.
			using (var writer = new System.IO.StreamWriter(new System.IO.FileStream(filename, System.IO.FileMode.Create), Encoding.UTF8))
			{
			    // The bool result is ignored, so a startRow past the end leaves the file without
			    // any rows.
			    source.WriteDataTable(writer, true, startRow, maxRowCount);
			}
		}
	}
}
