using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using TrueLastLogon.Exporting;
using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.Configuration;
using TrueLastLogon.Mail;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;

namespace TrueLastLogon.Reporting
{
    public class Reporter
    {
        private const string FilenameTimestampFormat = "{0}_{1:yyyyMMdd}{2}"; //filename_date.ext

        /// <summary>
        /// Exports the reportInfo query results to a temporary file that is then copied to the exportInfo file path (if FileExportOption is set to SaveToFile) or sent via email (if FileExportOption is set to Email)
        /// </summary>
        /// <param name="queryInfo"></param>
        /// <param name="reportInfo"></param>
        /// <param name="emailSettings"></param>
        /// <param name="emailTemplatePath"></param>
        /// <param name="replaceInTemplate"></param>
        /// <param name="bgWorker"></param>
        /// <param name="e"></param>
        public static void Export(QueryInfo queryInfo, ExportInfo reportInfo, EmailSettings emailSettings, string emailTemplatePath, NameValueCollection replaceInTemplate, BackgroundWorker bgWorker, DoWorkEventArgs e)
        {
            //Retrieves the report
            Report exportReport = queryInfo.Report;
            List<string> presetProperties = exportReport.DefaultColumnsIDs.Split(',').ToList(); // report preset properties - columns
            DataView reportsTable = new DataView(ADUtility.RetrieveADRecords(exportReport.Type, presetProperties, queryInfo.OUs, exportReport.Filter, queryInfo.Username, queryInfo.Password, bgWorker, e));

            var fileExportInfo = (FileExportInfo)reportInfo;

            //Creates a temporary file for exporting
            string filePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()); // temporary file

            //Export based on format
            string extensionFormat;
            if (fileExportInfo is CSVExportInfo)
            {
                extensionFormat = "csv";
            }
            else if (fileExportInfo is XLSExportInfo)
            {
                extensionFormat = "xls";
            }
            else if (fileExportInfo is XLSXExportInfo)
            {
                extensionFormat = "xlsx";
            }
            else if (fileExportInfo is PDFExportInfo)
            {
                extensionFormat = "pdf";
            }
            else
            {
                throw new NotSupportedException(string.Format("File export info of type {0} is not supported", fileExportInfo.GetType()));
            }

            filePath = Path.ChangeExtension(filePath, extensionFormat);

            try
            {
                var expForm = new Exporting.ExportingForm();
                expForm.ExportToFile(filePath, reportsTable, presetProperties, fileExportInfo);

                //Save to File
                if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.SaveToFile))
                {
                    string directoryPath = Path.GetDirectoryName(fileExportInfo.FilePath);
                    if (!string.IsNullOrEmpty(directoryPath) && !Directory.Exists(directoryPath))
                        Directory.CreateDirectory(directoryPath);
                    string targetFile = fileExportInfo.FilePath;
                    if (fileExportInfo.AppendTimestamp)
                    {
                        targetFile = InsertTimestampIntoFilename(targetFile, DateTime.Now);
                    }
                    File.Copy(filePath, targetFile, true);
                }

                //Email
                if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.Email))
                {
                    if (emailSettings != null && emailTemplatePath != null && replaceInTemplate != null)
                    {
                        //Generate Email Template
                        string body = EmailBodyGenerator.GenerateEmailBody(emailTemplatePath, replaceInTemplate);

                        //Subject
                        string subject = EmailBodyGenerator.ReplaceSubjectPlaceHolders(fileExportInfo.EmailSubject, replaceInTemplate);

                        //Send Email
                       Emailer.SendEmail(emailSettings.EmailFromAddress, emailSettings.EmailFromName, fileExportInfo.EmailRecipients, subject, body, filePath, emailSettings.SMTPHost, emailSettings.SMTPPort, emailSettings.SMTPEnableSSL, emailSettings.SMTPRequiresAuthentication, emailSettings.SMTPCredentialsUsername, emailSettings.SMTPCredentialsPassword, emailSettings.SMTPCredentialsDomain);
                    }
                }
            }
            finally
            {
                //Delete file
                File.Delete(filePath);
            }
        }
        /// <summary>
        /// it will insert datetime in between the filename and the ext. path file\tre.ext => path file/tre_20151101.ext
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        private static string InsertTimestampIntoFilename(string filePath, DateTime date)
        {
            var path = Path.GetDirectoryName(filePath);
            var filename = Path.GetFileNameWithoutExtension(filePath);
            var ext = Path.GetExtension(filePath);
            var timestampedName = String.Format(FilenameTimestampFormat, filename, date, ext);
            return Path.Combine(path, timestampedName);
        }
    }
}
