/*
 * Sends email through SMTP with an HTML body, a plain-text copy derived from it, and optionally
 * one attached file. Each call builds a MailMessage, hands it to a newly configured SmtpClient and
 * disposes both afterwards, so nothing is kept between calls. The attachment's content type
 * and name come from the file path's extension.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Text;
using System.Net.Mail;
using System.IO;
using System.Net;

namespace TrueLastLogon.Mail
{
	public class Emailer
	{

        #region [ Methods ]

        public static void SendEmail(string senderEmail, string senderName, string recipients, string subject, string body, string smtpHost, int smtpPort, bool enableSSL, bool requiresAuthentication, string username, string password, string domain)
        {
            SendEmail(senderEmail, senderName, recipients, subject, body, null, smtpHost, smtpPort, enableSSL, requiresAuthentication, username, password, domain);
        }

        public static void SendEmail(string senderEmail, string senderName, string recipients, string subject, string body, string attachmentPath, string smtpHost, int smtpPort, bool enableSSL, bool requiresAuthentication, string username, string password, string domain)
        {
            // Disposing the message also disposes its attachment and releases the file handle, so
            // the caller can delete the attached file once this returns.
            using (MailMessage message = CreateMailMessage(senderEmail, senderName, recipients, subject, body, attachmentPath))
            {
                SendMailMessage(message, smtpHost, smtpPort, enableSSL, requiresAuthentication, username, password, domain);
            }
        }

        #endregion


        #region [ Helper Methods ]

        private static MailMessage CreateMailMessage(string senderEmail, string senderName, string recipients, string subject, string body, string attachmentPath)
        {
            MailMessage message = new MailMessage();
            message.From = new MailAddress(senderEmail, senderName);

            string[] arrRecipients = recipients.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string recipient in arrRecipients)
            {
                message.To.Add(new MailAddress(recipient.Trim()));
            }

            message.Subject = subject;

            // plain text view
            AlternateView altViewPlainTextBody = AlternateView.CreateAlternateViewFromString(CleanHtmlString(body), Encoding.UTF8, "text/plain");
            // The plain view is added before the HTML view because clients show the last
            // alternative they can render.
            AlternateView altViewHtmlBody = AlternateView.CreateAlternateViewFromString(body, Encoding.UTF8, "text/html");
            message.AlternateViews.Add(altViewPlainTextBody);
            message.AlternateViews.Add(altViewHtmlBody);

            // add attachment
            if (!string.IsNullOrEmpty(attachmentPath))
            {
                string attachmentFileName = Path.GetFileNameWithoutExtension(attachmentPath);
                // The extension without its dot, so report.pdf gives pdf. This value forms both
                // the content type and the file name extension.
                string attachmentFileType = Path.GetExtension(attachmentPath).TrimStart(new char[] { '.' });

                // content type is of the form application/csv or application/pdf
                string attachmentContentType = string.Format("application/{0}", attachmentFileType);

                Attachment attachment = new Attachment(attachmentPath, attachmentContentType);
                // Sets the file name recipients see, rebuilt from the path's name and extension.
                attachment.ContentDisposition.FileName = string.Format("{0}.{1}", attachmentFileName, attachmentFileType);

                message.Attachments.Add(attachment);
            }

            return message;
        }

        private static void SendMailMessage(MailMessage message, string smtpHost, int smtpPort, bool enableSSL, bool requiresAuthentication, string username, string password, string domain)
        {
            using (SmtpClient client = new SmtpClient())
            {
                client.Host = smtpHost;
                client.Port = smtpPort;
                client.EnableSsl = enableSSL;

                // Credentials are set only when authentication is required; otherwise none are
                // supplied.
                if (requiresAuthentication)
                {
                    client.Credentials = new NetworkCredential(username, password, domain);
                }

                // Sends synchronously; SmtpException from connection or server errors propagates to
                // the caller. Disposing the client ends the session with the server.
                client.Send(message);
            }
        }

        /// <summary>
        /// Builds the plain-text alternative. Whitespace runs are collapsed first so source line
        /// breaks vanish. Breaks and closing p, div and heading tags then become line endings, and
        /// all remaining tags are stripped. Entities are decoded last, so escaped text such as
        /// &amp;lt;b&amp;gt; survives as text rather than being removed as a tag. Example:
        /// &lt;div&gt;Hi&lt;/div&gt;a&lt;br /&gt;b becomes Hi, a blank line, a, then b.
        /// </summary>
        private static string CleanHtmlString(string html)
        {
            // remove multiple spaces
            string result = Regex.Replace(html, @"\s+", " ", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            // insert new line characters for paragraphs
            result = Regex.Replace(result, @"<br[^>/]*/?>", "\r\n", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            result = Regex.Replace(result, @"</p>", "\r\n\r\n", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            result = Regex.Replace(result, @"</div>", "\r\n\r\n", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            result = Regex.Replace(result, @"</h\d>", "\r\n\r\n", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            // remove all the tags
            result = Regex.Replace(result, "<[^>]*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            // decode encoded HTML entities (i.e "&gt;" will become ">" )
            result = HttpUtility.HtmlDecode(result);

            // remove newlines and whitespaces
            string cleaned = string.Empty;
            // Trims each line and rejoins with CRLF, removing spaces left around the inserted line
            // endings. The final Trim drops leading and trailing blank lines.
            using (StringReader reader = new StringReader(result))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    cleaned += line.Trim() + "\r\n";
                }
                reader.Close();
            }

            // trim
            cleaned = cleaned.Trim();

            return cleaned;
        }

        #endregion

    }
}
