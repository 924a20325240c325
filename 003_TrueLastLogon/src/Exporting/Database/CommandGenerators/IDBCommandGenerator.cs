/*
 * The base of the command generators: the server version string they read, and the command texts
 * each database kind writes in its own dialect.
 */
using System.Collections.Generic;
using TrueLastLogon.ActiveDirectory.Columns;

namespace TrueLastLogon.Exporting.Database.CommandGenerators
{
  /// <summary>
  /// Generates ODBC commands for a kind of database server.
  /// </summary>
  public abstract class IDBCommandGenerator
  {
    /// <summary>
    /// The version string of the database server.
    /// </summary>
    public string DBVersion { get; set; }

    protected IDBCommandGenerator()
    { }

    protected IDBCommandGenerator(string dbVersion)
    {
      DBVersion = dbVersion;
    }

    public abstract string GetTruncateTableCommandText(string tableName);

    public abstract string GetDropTableCommandText(string tableName);

    public abstract string GetCreateTableCommandText(string tableName, List<Column> columns);

    public abstract string GetInsertCommandText(string tableName, List<Column> columns);
  }
}
