/*
 * Copies the rows of a DataView into a database table over ODBC. ExportToDatabase opens one
 * connection and picks a command generator from the server version. It then checks whether the
 * table exists and drops, creates or truncates it according to the table action, before inserting
 * rows one at a time through a single reused parameterized command. One DBExportProgress object is
 * changed in place at each stage and passed to an optional BackgroundWorker. The column list
 * drives both the CREATE text and the insert parameters, so both must filter on ExportToDB and
 * keep list order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.Exporting.Database.CommandGenerators;
using TrueLastLogon.Helpers;
using TrueLastLogon.Properties;

namespace TrueLastLogon.Exporting.Database
{
  /// <summary>
  /// Provides methods that enable exporting Active Directory records to a database table.
  /// </summary>
  public sealed class DBUtilities
  {
    /// <summary>
    /// Checks if the specified connection string allow to connect to a database.
    /// </summary>
    /// <exception cref="Exception">
    /// When cannot open a connection using the specified connection string.
    /// </exception>
    public static void TestODBCConnection(string connectionString)
    {
      // The test is simply whether Open succeeds; any failure reaches the caller as the exception
      // thrown by Open, and disposal closes the connection in every case.
      using (var cn = new OdbcConnection(connectionString))
      {
        cn.Open();
        cn.Close();
      }
    }

    /// <summary>
    /// Exports the specified records to a database table.
    /// </summary>
    /// <param name="connectionString">The connection string.</param>
    /// <param name="tableName">The name of the table.</param>
    /// <param name="tableAction">The type of action to take to save the records to the table.</param>
    /// <param name="columns">The columns of the records to export.</param>
    /// <param name="dataView">The table where the records are currently saved in memory.</param>
    /// <returns>
    /// The number of rows exported.
    /// </returns>
    public static int ExportToDatabase(string connectionString,
                                       string tableName,
                                       DBTableAction tableAction,
                                       List<Column> columns,
                                       DataView dataView,
                                       out bool tableTruncated)
    {
      // Passing a null worker and null event args means no progress is reported; cancellation is
      // never checked, because every check tests the worker for null before it reads e.
      return ExportToDatabase(connectionString, tableName, tableAction, columns, dataView, null, null, out tableTruncated);
    }

    /// <summary>
    /// Exports the specified records to a database table.
    /// </summary>
    /// <param name="connectionString">The connection string.</param>
    /// <param name="tableName">The name of the table.</param>
    /// <param name="tableAction">The type of action to take to save the records to the table.</param>
    /// <param name="columns">The columns of the records to export.</param>
    /// <param name="dataView">The table where the records are currently saved in memory.</param>
    /// <param name="worker">The background worker.</param>
    /// <param name="e">The <see cref="System.ComponentModel.DoWorkEventArgs"/> instance containing the event data.</param>
    /// <returns>
    /// The number of rows exported.
    /// </returns>
    public static int ExportToDatabase(string connectionString,
                                       string tableName,
                                       DBTableAction tableAction,
                                       List<Column> columns,
                                       DataView dataView,
                                       BackgroundWorker worker,
                                       DoWorkEventArgs e,
                                       out bool tableTruncated)
    {
      // Assigned first, so the flag is true only after a truncate has actually run.
      tableTruncated = false;
      // TotalRecords is the full view count. The method returns CurrentRecord, the number of the
      // last row reached, so a trial limit counts only the rows inserted. The same object is
      // reported every time, so listeners receive one reference that keeps changing.
      var dbExportProgress = new DBExportProgress { TotalRecords = dataView.Count };

      if (worker != null)
      {
        worker.ReportProgress(0, dbExportProgress);
      }

      using (var cn = new OdbcConnection(connectionString))
      {
        dbExportProgress.ExportStatus = DBExportStatus.ConnectingToDB;
        if (worker != null)
        {
          worker.ReportProgress(0, dbExportProgress);
        }

        cn.Open();

                // The connection is already open here, so GetCommandGenerator does not open it
                // again.
                IDBCommandGenerator commandGenerator = GetCommandGenerator(cn);

        // Existence is checked once before the switch; SaveDataToTable checks again after any drop
        // or create.
        var tableExists = IsTableExist(tableName, cn);
        switch (tableAction)
        {
          // The table is dropped only if it exists, then always created, so the rows go into an
          // empty table with the current column layout.
          case DBTableAction.DropAndRecreate:
            if (tableExists)
            {
              dbExportProgress.ExportStatus = DBExportStatus.DroppingTable;
              if (worker != null)
              {
                worker.ReportProgress(0, dbExportProgress);
              }

              DropTable(tableName, cn, commandGenerator);
            }

            dbExportProgress.ExportStatus = DBExportStatus.CreatingTable;
            if (worker != null)
            {
              worker.ReportProgress(0, dbExportProgress);
            }

            CreateTable(tableName, columns, cn, commandGenerator);
            SaveDataToTable(dbExportProgress, worker, cn, commandGenerator, tableName, columns, dataView, e);
            break;

          // The table is created only when it is missing; an existing table keeps its rows and
          // layout, and the new rows are appended.
          case DBTableAction.Create:
            if (!tableExists)
            {
              dbExportProgress.ExportStatus = DBExportStatus.CreatingTable;
              if (worker != null)
              {
                worker.ReportProgress(0, dbExportProgress);
              }

              CreateTable(tableName, columns, cn, commandGenerator);
            }

            SaveDataToTable(dbExportProgress, worker, cn, commandGenerator, tableName, columns, dataView, e);
            break;

          // Truncating requires an existing table; a missing one throws and nothing is inserted.
          case DBTableAction.Truncate:
            if (tableExists)
            {
              dbExportProgress.ExportStatus = DBExportStatus.TruncatingTable;
              if (worker != null)
              {
                worker.ReportProgress(0, dbExportProgress);
              }

              TruncateTable(tableName, cn, commandGenerator);
              tableTruncated = true;
              SaveDataToTable(dbExportProgress, worker, cn, commandGenerator, tableName, columns, dataView, e);
            }
            else
            {
              throw new Exception(string.Format(LibResources.ErrorTruncateNotPossible, tableName));
            }
            break;

          // Rows are inserted only into an existing table, which is never altered. A table action
          // that no case matches changes nothing and still ends with the Completed report.
          case DBTableAction.None:
            if (tableExists)
            {
              SaveDataToTable(dbExportProgress, worker, cn, commandGenerator, tableName, columns, dataView, e);
            }
            else
            {
              throw new Exception(string.Format(LibResources.ErrorTableNotFound, tableName));
            }
            break;
        }
      }

      // Completed with 100 percent is reported after every path that does not throw, including a
      // cancelled run.
      dbExportProgress.ExportStatus = DBExportStatus.Completed;
      if (worker != null)
      {
        worker.ReportProgress(100, dbExportProgress);
      }

      return dbExportProgress.CurrentRecord;
    }

    /// <summary>
    /// Determines whether a table exists in the database.
    /// </summary>
    private static bool IsTableExist(string tableName, OdbcConnection connection)
    {
      // The server kind is the one GetCommandGenerator picks from ServerVersion: SQL Server
      // queries INFORMATION_SCHEMA, Oracle queries DBA_TABLES.
      var sqlText = GetCommandGenerator(connection) is SQLServerCommandGenerator ? 
        "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = ?" : 
        "SELECT TABLE_NAME FROM DBA_TABLES WHERE TABLE_NAME = ?";

      using(var cm = new OdbcCommand())
      {
        cm.Connection = connection;
        cm.CommandText = sqlText;
        // The name is bound upper-cased, so "Users" is looked up as "USERS". ExecuteScalar returns
        // null when no row matches, which means the table does not exist.
        cm.Parameters.AddWithValue("TableName", tableName.ToUpper());
        return cm.ExecuteScalar() != null;
      }
    }

    /// <summary>
    /// Saves the data into the specified table.
    /// </summary>
    private static void SaveDataToTable(DBExportProgress dbExportProgress, 
                                        BackgroundWorker worker, OdbcConnection connection, 
                                        IDBCommandGenerator commandGenerator, 
                                        string tableName, 
                                        List<Column> columns, 
                                        DataView dataView, 
                                        System.ComponentModel.CancelEventArgs e)
    {
      // Rechecked after the drop, create or truncate, so a table that still cannot be found raises
      // an exception before any insert.
      if (IsTableExist(tableName, connection))
      {
        dbExportProgress.ExportStatus = DBExportStatus.InsertingRecords;
        if (worker != null)
        {
          worker.ReportProgress(0, dbExportProgress);
        }

        using (var cm = new OdbcCommand())
        {
          cm.Connection = connection;
          // The insert text is built once; only the parameter values change for each row.
          cm.CommandText = commandGenerator.GetInsertCommandText(tableName, columns);

          for (var i = 0; i < dataView.Count; i++)
          {
            // A trial build stops after TrialLimit rows; the rows already inserted stay in the
            // table.
            if (!Utilities.IsFullVersion && i >= Utilities.TrialLimit)
              break;

            dbExportProgress.CurrentRecord = i + 1;
            // The percentage uses the zero-based index. For example, with 200 rows, i = 50 gives
            // (50 / 200) × 100 = 25. The loop body never runs when TotalRecords is 0, so there is
            // no division by zero.
            if (worker != null)
              worker.ReportProgress((int)(((float)i / dbExportProgress.TotalRecords) * 100), dbExportProgress);

            // Cancellation is checked before row i is inserted, so rows 0 to i-1 are already
            // written; e.Cancel tells the worker that the run ended early.
            if (worker != null && worker.CancellationPending)
            {
              e.Cancel = true;
              break;
            }

            // ODBC parameters are bound by position to the ? placeholders, so the values must
            // follow the same column order as the insert text.
            SetInsertCommandParameters(cm, dataView[i], columns);
            cm.ExecuteNonQuery();
          }
        }

        // The connection is closed here after the inserts, and the outer using block still
        // disposes it.
        connection.Close();
      }
      else
        throw new Exception("Table '" + tableName + "' not found.");
    }

    /// <summary>
    /// Sets the columns values for the insert command.
    /// </summary>
    private static void SetInsertCommandParameters(OdbcCommand insertCommand, DataRowView dataRowView, IEnumerable<Column> columns)
    {
      // The command is reused for every row, so the previous row's parameters must be removed
      // first.
      insertCommand.Parameters.Clear();
      // Only ExportToDB columns are bound, in list order, and each value is read from the row by
      // column.ID, which matches the generators' placeholder order.
      foreach (var column in columns.ToList().FindAll(c => c.ExportToDB))
      {
        insertCommand.Parameters.AddWithValue(column.DBColumnName, dataRowView[column.ID]);
      }
    }

    /// <summary>
    /// Drops the specified table from the database.
    /// </summary>
    private static void DropTable(string tableName, OdbcConnection connection, IDBCommandGenerator commandGenerator)
    {
      using (var cm = new OdbcCommand())
      {
        cm.Connection = connection;
        cm.CommandText = commandGenerator.GetDropTableCommandText(tableName);
        cm.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Truncates the specified table on the specified database.
    /// </summary>
    private static void TruncateTable(string tableName, OdbcConnection connection, IDBCommandGenerator commandGenerator)
    {
      using (var cm = new OdbcCommand())
      {
        cm.Connection = connection;
        cm.CommandText = commandGenerator.GetTruncateTableCommandText(tableName);
        cm.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Creates a new table in the database using the columns in the list.
    /// </summary>
    private static void CreateTable(string tableName, IEnumerable<Column> columns, OdbcConnection connection, IDBCommandGenerator commandGenerator)
    {
      using (var cm = new OdbcCommand())
      {
        cm.Connection = connection;
        cm.CommandText = commandGenerator.GetCreateTableCommandText(tableName, columns.ToList());
        cm.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Gets the command generator class to use based on the type of database server the specified connection is connected to.
    /// </summary>
    private static IDBCommandGenerator GetCommandGenerator(OdbcConnection connection)
    {
      // ServerVersion can be read only on an open connection, so the connection is opened first if
      // needed.
      if (connection.State != ConnectionState.Open)
      {
        connection.Open();
      }

      // Any server version that contains "oracle", in any case, selects Oracle. Everything else,
      // including a null version, falls back to SQL Server, which is given that same version
      // string.
      if (connection.ServerVersion != null && connection.ServerVersion.ToLower().Contains("oracle"))
      {
        return new OracleCommandGenerator(connection.ServerVersion);
      }

      return new SQLServerCommandGenerator(connection.ServerVersion);
    }
  }
}
