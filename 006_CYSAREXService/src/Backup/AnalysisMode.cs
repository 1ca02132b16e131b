namespace CYSAREX.Service.Backup
{
    /// <summary>
    /// Kind of backup analysis to perform; Unknown is the default value of the enum.
    /// </summary>
    public enum AnalysisMode
    {
        /// <summary>
        /// unknown
        /// </summary>
        Unknown,
        /// <summary>
        /// analysis a backup folder
        /// </summary>
        BackupFolder,
        /// <summary>
        /// extract database files
        /// </summary>
        BackupFiles
    }
}
