/*
 * Turns command-line arguments of the form /key:value into one settings object covering domain,
 * controllers, credentials, OUs, object types, columns, filter, file encoding and database export.
 * Parse reads each argument once, splits it into key and value with a regex, and routes the value
 * into a property. The ParseObjects, GetFileEncoding and GetDBTableAction helpers convert text
 * into enum values. Properties have private setters, so only Parse fills them and callers read a
 * finished object.
 */
using System;
using System.Text.RegularExpressions;

using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.Exporting;
using TrueLastLogon.Exporting.Database;
using TrueLastLogon.Properties;

namespace TrueLastLogon.CommandLine
{
    public class CommandLineArgs
    {
        public string Language { get; private set; }
        public bool EnableLogging { get; private set; }
        public string Domain { get; private set; }
        public string[] DCs { get; private set; }
        public string Username { get; private set; }
        public string Password { get; private set; }
        public string[] OUs { get; private set; }
        public ObjectClass Objects { get; private set; }
        public string ColumnIDs { get; private set; }
        public string PresetColumnListID { get; private set; }
        public string Filter { get; private set; }
        /// <summary>
        /// Null when /encoding is absent or its value is not ASCII, UNICODE or UTF8 in any letter
        /// case.
        /// </summary>
        public FileEncoding? Encoding { get; private set; }

        public string DBConnectionString { get; private set; }
        public string TableName { get; private set; }
        public DBTableAction? TableAction { get; private set; }

        public static CommandLineArgs Parse(string[] args)
        {
            // Exactly one argument yields null, while an empty array still yields an object with
            // every property at its default.
            if (args.Length == 1)
                return null;

            CommandLineArgs cargs = new CommandLineArgs();
            foreach (string arg in args)
            {
                // The pattern is not anchored, so it matches from the first slash anywhere in the
                // argument. The key runs up to the first colon and the value is everything after
                // it, so "/connectionstring:a:b" gives key "connectionstring" and value "a:b".
                Match m = Regex.Match(arg, @"/([^:]+):?(.*)");
                if (!m.Success)
                    continue;

                // Keys are upper-cased, so /Lang and /LANG select the same case, while the value
                // keeps its case apart from trimmed whitespace.
                string key = m.Groups[1].Value.ToUpper();
                string value = m.Groups[2].Value.Trim();
                // Unknown keys fall through with no effect, and a repeated key overwrites the
                // earlier value.
                switch (key)
                {
                    case "LANG":
                        cargs.Language = value;
                        break;
                    // Only the key's presence matters; any value after the colon is ignored.
                    case "LOG":
                        cargs.EnableLogging = true;
                        break;
                    case "DOMAIN":
                        cargs.Domain = value;
                        break;
                    case "DC":
                        // Parts are not trimmed, so "/dc:a, b" yields "a" and " b".
                        cargs.DCs = value.Split(',');
                        break;
                    case "USERNAME":
                        cargs.Username = value;
                        break;
                    case "PASSWORD":
                        cargs.Password = value;
                        break;
                    case "OU":
                        // The OU separator is read from application settings rather than fixed to
                        // a comma.
                        cargs.OUs = value.Split(Settings.Default.OUsSplitCharacter);
                        break;
                    case "OBJECTS":
                        cargs.Objects = ParseObjects(value);
                        break;
                    case "COLUMNS":
                        cargs.ColumnIDs = value;
                        break;
                    case "PRESET":
                        cargs.PresetColumnListID = value;
                        break;
                    case "FILTER":
                        cargs.Filter = value;
                        break;
                    case "ENCODING":
                        cargs.Encoding = GetFileEncoding(value);
                        break;
                    case "CONNECTIONSTRING":
                        cargs.DBConnectionString = value;
                        break;
                    case "TABLENAME":
                        cargs.TableName = value;
                        break;
                    case "TABLEACTION":
                        cargs.TableAction = GetDBTableAction(value);
                        break;
                }
            }

            return cargs;
        }

        /// <summary>
        /// Combines flags with bitwise OR, so "users, computers" yields Users | Computers. Parts
        /// are trimmed and compared case-insensitively, unknown parts are skipped, and input with
        /// no recognised part returns 0.
        /// </summary>
        private static ObjectClass ParseObjects(string input)
        {
            ObjectClass oc = 0;
            foreach (string part in input.Split(','))
            {
                switch (part.Trim().ToUpper())
                {
                    case "USERS":
                        oc |= ObjectClass.Users;
                        break;
                    case "COMPUTERS":
                        oc |= ObjectClass.Computers;
                        break;
                }
            }

            return oc;
        }

        private static FileEncoding? GetFileEncoding(string value)
        {
            switch (value.ToUpper())
            {
                case "ASCII":
                    return FileEncoding.ASCII;
                case "UNICODE":
                    return FileEncoding.Unicode;
                case "UTF8":
                    return FileEncoding.UTF8;
                default:
                    return null;
            }
        }

        private static DBTableAction? GetDBTableAction(string value)
        {
            switch (value.ToUpper())
            {
                case "NONE":
                    return DBTableAction.None;
                case "CREATE":
                    return DBTableAction.Create;
                case "TRUNCATE":
                    return DBTableAction.Truncate;
                case "DROP":
                    // The command-line word DROP maps to DropAndRecreate.
                    return DBTableAction.DropAndRecreate;
                default:
                    // Null lets an unrecognised action overwrite any earlier /tableaction value
                    // with "not set".
                    return null;
            }
        }
    }
}
