/*
 * Pairs a domain controller name with an error message text.
 */
namespace TrueLastLogon.ActiveDirectory
{
    public class DCRetrievalError
    {
        public string DC { get; set; }
        public string ErrorMessage { get; set; }
    }
}
