namespace TrueLastLogon.ActiveDirectory
{
    /// <summary>
    /// Represents Active Directory retrieval progress.
    /// </summary>
    public class ADRetrievalProgress
    {
        /// <summary>
        /// Gets or sets the retrieval status.
        /// </summary>
        /// <value>The status.</value>
        public ADRetrievalStatus RetrievalStatus { get; set; }

        /// <summary>
        /// Gets or sets the number of objects retrieved.
        /// </summary>
        /// <value>The objects retrieved.</value>
        public int ObjectsRetrieved = 0;

        /// <summary>
        /// Gets or sets the number of objects updated.
        /// </summary>
        /// <value>The objects updated.</value>
        public int ObjectsUpdated = 0;

        /// <summary>
        /// Gets or sets the name of the current domain controller.
        /// </summary>
        /// <value>The name of the current domain controller.</value>
        public string CurrentDC { get; set; }
    }
}
