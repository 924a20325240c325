/*
 * Holds a domain name with the username and password for it. The empty constructor lets a
 * serializer create instances.
 */
namespace TrueLastLogon.UserSettings
{
    [System.Serializable]
    public class DomainLogin
    {
        public string DomainName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        public DomainLogin()
        {
        }

        public DomainLogin(string domainName, string username, string password)
        {
            DomainName = domainName;
            Username = username;
            Password = password;   
        }

        /// <summary>
        /// Returns only the domain name, so the credentials do not appear in the display text.
        /// </summary>
        public override string ToString()
        {
            return DomainName;
        }
    }
}
