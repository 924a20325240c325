/*
 * Builds the Oracle DDL and insert text used by the database export. Every table and column name
 * is wrapped in double quotes. Only ExportToDB columns appear. The insert text lists the same
 * columns, in the same order, as the create text, with one ? placeholder each, which DBUtilities
 * binds by position.
 */
using System.Collections.Generic;
using System.Text;
using TrueLastLogon.ActiveDirectory.Columns;

namespace TrueLastLogon.Exporting.Database.CommandGenerators
{
  public class OracleCommandGenerator : IDBCommandGenerator
  {
    public OracleCommandGenerator()
    {
    }

    public OracleCommandGenerator(string dbVersion)
      : base(dbVersion)
    {
    }

    public override string GetTruncateTableCommandText(string tableName)
    {
      return string.Format("TRUNCATE TABLE \"{0}\"", tableName);
    }

    public override string GetDropTableCommandText(string tableName)
    {
      return string.Format("DROP TABLE \"{0}\"", tableName);
    }

    public override string GetCreateTableCommandText(string tableName, List<Column> columns)
    {
      var sb = new StringBuilder();

      sb.AppendFormat("CREATE TABLE \"{0}\" ", tableName);
      sb.Append("(");

      foreach (var column in columns)
      {
        if (column.ExportToDB)
        {
          sb.AppendFormat("\"{0}\" ", column.DBColumnName);

          switch (column.DBType)
          {
            case DBColumnType.String:
              // A DBStringSize of -1 means no fixed length, so the column becomes NCLOB; any other
              // value, such as 256, gives NVARCHAR2(256).
              if(column.DBStringSize != -1)
              {
                sb.AppendFormat("NVARCHAR2({0}) ", column.DBStringSize);
              }
              else
              {
                sb.AppendFormat("NCLOB ");
              }
              break;

            case DBColumnType.Number:
              // Precision 10 gives NUMBER(10), which has no scale, so only whole numbers are
              // stored.
              sb.AppendFormat("NUMBER({0}) ", column.DBNumberPrecision);
              break;

            case DBColumnType.DateTime:
              sb.Append("TIMESTAMP ");
              break;

            case DBColumnType.Boolean:
              // Booleans are stored as a one-digit number.
              sb.Append("NUMBER(1) ");
              break;

            default:
              throw new System.NotSupportedException(string.Format("Column type '{0}' is not supported", column.DBType));
          }

          if (column.DBAllowsNull)
            sb.Append("NULL");
          else
            sb.Append("NOT NULL");

          // A comma is added unless this is the last column of the whole list. If the last list
          // column is not exported, the final exported column leaves a trailing comma.
          if (column != columns[columns.Count - 1])
            sb.Append(",");
        }
      }

      // Removes that trailing comma; for example, with exported column A and non-exported column
      // B, "\"A\" … NOT NULL," loses its last character.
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
          columnNames.AppendFormat("\"{0}\"", column.DBColumnName);
          valuePlaceholders.Append("?");

          if (column != columns[columns.Count - 1])
          {
            columnNames.Append(",");
            valuePlaceholders.Append(",");
          }
        }
      }

      // The same trailing comma is trimmed from both builders together, so the column names and
      // the placeholders keep equal counts.
      if (columnNames.Length > 0 && columnNames[columnNames.Length - 1] == ',')
      {
        columnNames.Length--;
        valuePlaceholders.Length--;
      }

      return string.Format("INSERT INTO \"{0}\"({1}) VALUES({2}) ", tableName, columnNames, valuePlaceholders);
    }
  }
}
