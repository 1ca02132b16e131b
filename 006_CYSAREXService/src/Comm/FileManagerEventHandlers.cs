// Written from their use in 006 (DeviceFileManageService raises them, the backup processors take them);
// the project's file that held them is missing.
namespace CYSAREX.Service.Comm
{
    /// <summary>A remote path found while a folder is scanned (args: the ScanFileMessage).</summary>
    public delegate void CheckRemotePathEventHandler(object sender, object args);
    /// <summary>A file operation gave the failing result code.</summary>
    public delegate void FileManagerOperatorFailedEventHandler(object sender, int result);
    public delegate void FileManagerOperatorSuccessEventHandler(object sender);
}
