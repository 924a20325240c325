/*
 * Holds only the message text of one data retrieval error.
 */
namespace TrueLastLogon.ActiveDirectory
{
    public class DataRetrievalError
    {
        public string ErrorMessage { get; set; }
    }
}
