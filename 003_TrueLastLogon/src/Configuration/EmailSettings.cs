using System;
using System.Linq;
using System.Xml.Serialization;
using TrueLastLogon.Security;

namespace TrueLastLogon.Configuration
{
    [Serializable]
    public class EmailSettings
    {
        /// <summary>
        /// Gets or sets the email subject.
        /// </summary>
        /// <value>The email subject.</value>
        public string EmailSubject { get; set; }

        /// <summary>
        /// Gets or sets email sender's name.
        /// </summary>
        /// <value>The name of the sender.</value>
        public string EmailFromName { get; set; }

        /// <summary>
        /// Gets or sets the address of email sender.
        /// </summary>
        /// <value>The email from address.</value>
        public string EmailFromAddress { get; set; }

        /// <summary>
        /// Gets the email recipient addresses (comma delimited).
        /// </summary>
        /// <value>The email recipients.</value>
        public string EmailRecipients { get; set; }

        /// <summary>
        /// Gets or sets the SMTP server host.
        /// </summary>
        /// <value>The SMTP host.</value>
        public string SMTPHost { get; set; }

        /// <summary>
        /// Gets or sets the SMTP server port.
        /// </summary>
        /// <value>The SMTP port.</value>
        public int SMTPPort { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether SMTP server requires authentication (credentials).
        /// </summary>
        /// <value><c>true</c> if SMTP requires authentication; otherwise, <c>false</c>.</value>
        public bool SMTPRequiresAuthentication { get; set; }

        /// <summary>
        /// Gets or sets the SMTP server's domain.
        /// </summary>
        /// <value>The SMTP domain.</value>
        public string SMTPCredentialsDomain { get; set; }

        /// <summary>
        /// Gets or sets the SMTP crendetials username.
        /// </summary>
        /// <value>The SMTP credentials username.</value>
        public string SMTPCredentialsUsername { get; set; }

        /// <summary>
        /// Gets or sets the SMTP crendetials password.
        /// </summary>
        /// <value>The SMTP credentials password.</value>
        [XmlIgnore]
        public string SMTPCredentialsPassword { get; set; }

        /// <summary>
        /// Gets or sets the SMTP crendetials encrypted password.
        /// </summary>
        /// <value>The SMTP credentials encrypted password.</value>
        public string SMTPCredentialsEncryptedPassword
        {
            get
            {
                if (string.IsNullOrEmpty(this.SMTPCredentialsPassword))
                {
                    return null;
                }

                return SecurityUtils.EncryptString(this.SMTPCredentialsPassword);
            }
            set
            {
                this.SMTPCredentialsPassword = (!string.IsNullOrEmpty(value)) ? SecurityUtils.DecryptString(value) : null;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether SSL is enabled on the SMTP server.
        /// </summary>
        /// <value><c>true</c> if SMTP enable SSL; otherwise, <c>false</c>.</value>
        public bool SMTPEnableSSL { get; set; }
    }
}
