/*
 * Runs one report export from start to finish. It retrieves directory objects for the query's
 * columns, applies the combined data and quick filter and the sort through a DataView, then writes
 * the view to a database table or a file. File exports are first rendered to a temporary file.
 * That file is optionally copied to its destination with a date stamp, and optionally emailed with
 * the saved copy attached when one exists. The temporary file is deleted at the end.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Data;
using TrueLastLogon.Data.Filtering;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.ActiveDirectory;
using System.Collections.Specialized;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data.Filtering;
using System.IO;
using DevExpress.XtraPrinting;
using TrueLastLogon.Configuration;
using TrueLastLogon.Security;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using TrueLastLogon.Exporting.Database;
using TrueLastLogon.Properties;
using TrueLastLogon.Helpers;
using TrueLastLogon.Mail;

namespace TrueLastLogon.Exporting
{
    public class Exporter
    {
        #region [ Members ]

        /// <summary>
        /// Name, then the date as eight yyyyMMdd digits, then the extension with its dot.
        /// </summary>
        private const string FilenameTimestampFormat = "{0}_{1:yyyyMMdd}{2}";

        #endregion


        #region [ Methods ]

        public static void Export(QueryInfo queryInfo, ExportInfo exportInfo, ColumnsSettings columnsSettings)
        {
            // Export without email: the null arguments make the email step skip even when the
            // Email option is set.
            Export(queryInfo, exportInfo, columnsSettings, null, null, null);
        }

        public static void Export(QueryInfo queryInfo, ExportInfo exportInfo, ColumnsSettings columnsSettings, EmailSettings emailSettings, string emailTemplatePath, NameValueCollection replaceInTemplate)
        {
            // The same column list drives both retrieval and output, so the database or file gets
            // exactly the query's chosen columns.
            List<Column> columns = columnsSettings.GetColumnsByIDs(queryInfo.ColumnsIDs);

            List<DCRetrievalError> dcRetrievalErrors;
            List<string> successfulDCs;
            DataView dvData = new DataView(ADUtilities.RetrieveData(
                queryInfo.DomainName,
                queryInfo.DCs,
                queryInfo.OUs,
                queryInfo.Username,
                queryInfo.Password,
                queryInfo.ObjectClasses,
                columns,
                queryInfo.ClientTimeout,
                out successfulDCs, 
                out dcRetrievalErrors
            ));

            // filter and sort data
            string dataViewFilterExpression = DataFilterParser.GetDataViewFilterExpression(queryInfo.DataFilter);

            string quickViewFilterExpression = null;
            // The quick filter is optional. The generator receives the domain and credentials
            // along with the filter kind and parameters.
            if (queryInfo.QuickFilter.HasValue)
            {
                quickViewFilterExpression = QuickFilterGenerator.GetQuickFilterString(
                    queryInfo.DomainName,
                    queryInfo.Username,
                    queryInfo.Password,
                    queryInfo.QuickFilter.Value,
                    queryInfo.QuickFilterParameters
                );
            }

            string comboFilterExpression = null;
            // With both filters present the result is (A) AND (B); the parentheses keep an OR
            // inside either filter from leaking. With only one, it is used alone. With none,
            // RowFilter gets null and every row stays visible.
            if (!string.IsNullOrEmpty(dataViewFilterExpression) && !string.IsNullOrEmpty(quickViewFilterExpression))
            {
                comboFilterExpression = string.Format("({0}) AND ({1})", dataViewFilterExpression, quickViewFilterExpression);
            }
            else if (!string.IsNullOrEmpty(dataViewFilterExpression))
            {
                comboFilterExpression = dataViewFilterExpression;
            }
            else if (!string.IsNullOrEmpty(quickViewFilterExpression))
            {
                comboFilterExpression = quickViewFilterExpression;
            }

            dvData.RowFilter = comboFilterExpression;
            // Sorting applies to the view only; the underlying table keeps its retrieved order.
            dvData.Sort = queryInfo.DataSort;

            // export
            if (exportInfo is DatabaseExportInfo)
            {
                DatabaseExportInfo databaseExportInfo = (DatabaseExportInfo)exportInfo;

                bool tableTruncated;
                DBUtilities.ExportToDatabase(databaseExportInfo.ConnectionString, databaseExportInfo.TableName, databaseExportInfo.TableAction, columns, dvData, out tableTruncated);
            }
            else if (exportInfo is FileExportInfo)
            {
                FileExportInfo fileExportInfo = (FileExportInfo)exportInfo;

                // save to a temporary file
                string tempExportFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

                string exportFileExtension; 
                if (fileExportInfo is CSVExportInfo)
                {
                    exportFileExtension = "csv";
                }
                else if (fileExportInfo is XLSExportInfo)
                {
                    exportFileExtension = "xls";
                }
                else if (fileExportInfo is XLSXExportInfo)
                {
                    exportFileExtension = "xlsx";
                }
                else if (fileExportInfo is PDFExportInfo)
                {
                    exportFileExtension = "pdf";
                }
                else
                {
                    // Any other file export type is rejected before anything is written.
                    throw new NotSupportedException(string.Format("File export info of type {0} is not supported", fileExportInfo.GetType()));
                }
                // The temporary path takes the format's extension. When the file isn't saved,
                // Emailer turns that extension into the attachment content type, such as
                // application/pdf.
                tempExportFile = Path.ChangeExtension(tempExportFile, exportFileExtension);

                try
                {
                    ExportingForm exportingForm = new ExportingForm();                
                    exportingForm.ExportToFile(tempExportFile, dvData, columns, fileExportInfo);

                    // ExportOptions is a bit set, and each step runs when its bit ANDs to nonzero, so
                    // save and email can both happen. This stays null unless the save step runs.
                    string exportedFile = null;

                    // save the file
                    if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.SaveToFile))
                    {
                        // The parent folder is created if missing so the copy below can succeed.
                        string directory = Path.GetDirectoryName(fileExportInfo.FilePath);
                        if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
                        {
                            Directory.CreateDirectory(directory);
                        }

                        exportedFile = fileExportInfo.FilePath;
                        // The run date goes before the extension, so daily runs keep separate files.
                        if (fileExportInfo.AppendTimestamp)
                        {
                            exportedFile = InsertTimestampIntoFilename(exportedFile, DateTime.Now);
                        }

                        // Overwrites an existing file, so a rerun on the same day, or any rerun
                        // without a timestamp, replaces the earlier output.
                        File.Copy(tempExportFile, exportedFile, true);
                    }

                    // email the file
                    if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.Email) && emailSettings != null && emailTemplatePath != null && replaceInTemplate != null)
                    {
                        // Emailing needs the Email bit plus settings, a template path and replacement
                        // values. The body and the subject share the same placeholder values.
                        string body = EmailBodyGenerator.GenerateEmailBody(emailTemplatePath, replaceInTemplate);
                        string subject = EmailBodyGenerator.ReplaceSubjectPlaceHolders(fileExportInfo.EmailSubject, replaceInTemplate);
                        // Attaches the saved, possibly date-stamped file when there is one. Otherwise
                        // the temporary file is attached, and its random name becomes the attachment
                        // name.
                        Emailer.SendEmail(
                            emailSettings.EmailFromAddress,
                            emailSettings.EmailFromName,
                            fileExportInfo.EmailRecipients,
                            subject,
                            body,
                            exportedFile ?? tempExportFile,
                            emailSettings.SMTPHost,
                            emailSettings.SMTPPort,
                            emailSettings.SMTPEnableSSL,
                            emailSettings.SMTPRequiresAuthentication,
                            emailSettings.SMTPCredentialsUsername,
                            emailSettings.SMTPCredentialsPassword,
                            emailSettings.SMTPCredentialsDomain
                        );
                    }
                }
                finally
                {
                    // delete the temp file
                    File.Delete(tempExportFile);
                }
            }
            else
            {
                // Export infos that are neither database nor file types are rejected.
                throw new NotSupportedException(string.Format("Export info of type {0} is not supported", exportInfo.GetType()));
            }
        }

        #endregion


        #region [ Helper Methods ]

        /// <summary>
        /// Splits the path and rebuilds it. For example, C:\Out\report.csv becomes C:\Out\report_
        /// plus the yyyyMMdd digits plus .csv, and a name without an extension just gets the
        /// suffix.
        /// </summary>
        private static string InsertTimestampIntoFilename(string filePath, DateTime date)
        {
            // appending "_yyyyMMdd"

            string directoryName = Path.GetDirectoryName(filePath);
            string fileName = Path.GetFileNameWithoutExtension(filePath);
            string extension = Path.GetExtension(filePath);

            string result = string.Format(FilenameTimestampFormat, fileName, date, extension);
            return Path.Combine(directoryName, result);
        }

        #endregion
    }
}
