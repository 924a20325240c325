using System.IO;

namespace TrueLastLogon.Security
{
    /// <summary>
    /// Tells what the current user may do with a file.
    /// </summary>
    public class UserFileAccessRights
    {
        private readonly string _filename;

        public UserFileAccessRights(string filename)
        {
            _filename = filename;
        }

        /// <summary>
        /// Whether the current user can write to the file: it is opened for writing, without changing it.
        /// </summary>
        public bool canModify()
        {
            try
            {
                using (new FileStream(_filename, FileMode.Open, FileAccess.Write, FileShare.ReadWrite))
                {
                    return true;
                }
            }
            catch (IOException)
            {
                return false;
            }
            catch (System.UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
