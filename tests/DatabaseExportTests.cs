/*
 * The database export through Exporter into the SQL Server stand-in (stubs/sqlserver/start.sh, which CI starts; its
 * TLL_DB_* variables and defaults give the connection): every table action, the rows read back over ODBC. The
 * connection and Scalar serve GuiActionsTests' export from the main window too.
 */
using System;
using System.Data.Odbc;
using System.IO;
using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.Configuration;
using TrueLastLogon.Exporting;
using TrueLastLogon.Exporting.Database;
using TrueLastLogon.Helpers;
using Xunit;

namespace TrueLastLogon.Tests
{
    public class DatabaseExportTests
    {
        private static string Env(string name, string value) => Environment.GetEnvironmentVariable(name) ?? value;

        internal static readonly string ConnectionString = string.Format("Driver={{SQL Server}};Server=127.0.0.1;Port={0};Database={1};Uid={2};Pwd={3};",
            Env("TLL_DB_PORT", "3306"), Env("TLL_DB_NAME", "truelastlogon"), Env("TLL_DB_USER", "tll"), Env("TLL_DB_PASSWORD", "tll_pass"));

        internal static object Scalar(string sql)
        {
            using (var cn = new OdbcConnection(ConnectionString))
            {
                cn.Open();
                return new OdbcCommand(sql, cn).ExecuteScalar();
            }
        }

        [Fact]
        public void TableActionsCreateAppendTruncateAndDropTheStaffTable()
        {
            var table = "Staff" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var settings = ColumnsSettings.Load(Utilities.GetFullPathRelativeToAssembly("ColumnsSettings.xml"));
            var query = new QueryInfo
            {
                DomainName = "corp.local",
                OUs = new[] { "OU=Staff,DC=corp,DC=local" },
                ObjectClasses = ObjectClass.Users,
                ColumnsIDs = settings.GetPresetColumnListByID("LastLogon").ColumnIDs
            };
            Func<DBTableAction, int> export = action =>
            {
                Exporter.Export(query, new DatabaseExportInfo { ConnectionString = ConnectionString, TableName = table, TableAction = action }, settings);
                return Convert.ToInt32(Scalar("SELECT COUNT(*) FROM [" + table + "]"));
            };

            Assert.Contains("not found", Assert.ThrowsAny<Exception>(() => export(DBTableAction.None)).Message);
            Assert.Contains("cannot be truncated", Assert.ThrowsAny<Exception>(() => export(DBTableAction.Truncate)).Message);
            var rows = export(DBTableAction.Create);
            Assert.InRange(rows, 2, Utilities.TrialLimit);
            Assert.Equal(2 * rows, export(DBTableAction.Create));
            Assert.Equal(rows, export(DBTableAction.Truncate));
            Assert.Equal(2 * rows, export(DBTableAction.None));
            Assert.Equal(rows, export(DBTableAction.DropAndRecreate));

            // Typed columns: a date, a number, a bit; an account that never logged on has NULL there.
            Assert.IsType<DateTime>(Scalar("SELECT [LastLogon] FROM [" + table + "] WHERE [AccountName] = 'alice'"));
            Assert.Equal(65m, Scalar("SELECT [LogonCount] FROM [" + table + "] WHERE [AccountName] = 'alice'"));
            Assert.Equal(1L, Convert.ToInt64(Scalar("SELECT [Disabled] + 0 FROM [" + table + "] WHERE [AccountName] = 'bob'")));
            Assert.Equal(DBNull.Value, Scalar("SELECT [LastLogon] FROM [" + table + "] WHERE [AccountName] = 'erin'"));

            // A connection string that names only a data source: a user DSN in a temporary odbc.ini.
            var ini = Path.GetTempFileName();
            File.WriteAllText(ini, "[TrueLastLogon]\n" + ConnectionString.Replace(";", "\n").Replace("{", "").Replace("}", ""));
            Environment.SetEnvironmentVariable("ODBCINI", ini);
            try
            {
                Exporter.Export(query, new DatabaseExportInfo { ConnectionString = "DSN=TrueLastLogon", TableName = table, TableAction = DBTableAction.DropAndRecreate }, settings);
                Assert.Equal(rows, Convert.ToInt32(Scalar("SELECT COUNT(*) FROM [" + table + "]")));
            }
            finally
            {
                Environment.SetEnvironmentVariable("ODBCINI", null);
                File.Delete(ini);
            }

            Scalar("DROP TABLE [" + table + "]");
        }
    }
}
