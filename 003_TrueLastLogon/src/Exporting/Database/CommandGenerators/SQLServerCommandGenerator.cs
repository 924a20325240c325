/*
 * Builds the SQL Server DDL and insert text used by the database export, with table and column
 * names wrapped in square brackets. Only ExportToDB columns appear, and the insert text has one ?
 * placeholder per column in list order for binding by position. Unbounded strings become
 * NVARCHAR(MAX) or NTEXT, depending on the major version parsed from the server version string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TrueLastLogon.ActiveDirectory.Columns;

namespace TrueLastLogon.Exporting.Database.CommandGenerators
{
  /// <summary>
  /// Generates ODBC commands for SQL Server databases.
  /// </summary>
  public class SQLServerCommandGenerator : IDBCommandGenerator
  {
    /// <summary>
    /// Parses the stored version string; a string that is null or cannot be parsed yields
    /// Version(), whose Major is 0. For example, "9.0.1" gives Major 9, while a null version gives
    /// 0.
    /// </summary>
    public Version SQLVersion
    {
      get
      {
        try
        {
          return new Version(DBVersion);
        }
        catch
        {
          return new Version();
        }
      }
    }

    public SQLServerCommandGenerator()
    { }

    public SQLServerCommandGenerator(string dbVersion)
      : base(dbVersion)
    { }

    public override string GetTruncateTableCommandText(string tableName)
    {
      return string.Format("TRUNCATE TABLE [{0}]", tableName);
    }

    public override string GetDropTableCommandText(string tableName)
    {
      return string.Format("DROP TABLE [{0}]", tableName);
    }

    public override string GetCreateTableCommandText(string tableName, List<Column> columns)
    {
      var sb = new StringBuilder();

      sb.AppendFormat("CREATE TABLE [{0}] ", tableName);

      sb.Append("(");

      foreach (var column in columns)
      {
        if (column.ExportToDB)
        {
          sb.AppendFormat("[{0}] ", column.DBColumnName);

          switch (column.DBType)
          {
            case DBColumnType.String:
              if (column.DBStringSize != -1)
                sb.AppendFormat("NVARCHAR({0}) ", column.DBStringSize);
              else
              {
                // With Major 0 from a failed parse, unbounded strings become NTEXT.
                if (SQLVersion.Major >= 9) //SQL Server 2005 or later
                  sb.AppendFormat("NVARCHAR(MAX) ");
                else
                  sb.AppendFormat("NTEXT ");
              }
              break;

            case DBColumnType.Number:
              // Precision 19 gives NUMERIC(19,0): scale zero, so whole numbers only.
              sb.AppendFormat("NUMERIC({0},0) ", column.DBNumberPrecision);
              break;

            case DBColumnType.DateTime:
              sb.Append("DATETIME ");
              break;

            case DBColumnType.Boolean:
              sb.Append("BIT ");
              break;

            default:
              throw new NotSupportedException(string.Format("Column type '{0}' is not supported", column.DBType));
          }

          if (column.DBAllowsNull)
            sb.Append("NULL");
          else
            sb.Append("NOT NULL");

          // A comma is added unless this is the last list column, even when that last column is
          // not exported; the check after the loop removes the trailing comma that results.
          if (column != columns[columns.Count - 1])
            sb.Append(",");
        }
      }

      if (sb[sb.Length - 1] == ',')
        sb.Length--;

      sb.Append(")");

      return sb.ToString();
    }

    public override string GetInsertCommandText(string tableName, List<Column> columns)
    {
      var columnNames = new StringBuilder();
      var valuePlaceholders = new StringBuilder();

      foreach (var column in columns)
      {
        if (column.ExportToDB)
        {
          columnNames.AppendFormat("[{0}]", column.DBColumnName);
          valuePlaceholders.Append("?");

          if (column != columns[columns.Count - 1])
          {
            columnNames.Append(",");
            valuePlaceholders.Append(",");
          }
        }
      }

      // The length check keeps an empty column list from indexing position -1; both builders are
      // trimmed together so their counts match.
      if (columnNames.Length > 0 && columnNames[columnNames.Length - 1] == ',')
      {
        columnNames.Length--;
        valuePlaceholders.Length--;
      }

      return string.Format("INSERT INTO [{0}]({1}) VALUES({2}) ", tableName, columnNames, valuePlaceholders);
    }
  }
}
