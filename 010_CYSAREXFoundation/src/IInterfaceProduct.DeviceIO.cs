/*
 * Declares two contracts: one decrypts an iTunes backup from a source path to a destination path
 * with a password and can be stopped, and one reads media details by file name.
 */
using CYSAREX.Foundation.Data.Media;
using CYSAREX.Foundation.Data.Device;
using CYSAREX.Foundation.Data.Message;

namespace CYSAREX.Foundation
{
    public interface IItunesBackupDecrypt
    {
        void StartDecrypt(string src, string dst, string password);
        void StopDecrypt();
    }


    public interface IMediaManager
    {
        DeviceMediaItem GetMediaInfo(string fileName);
        string GetMediaFormat(string fileName);
        long GetMediaDuration(string fileName);
    }
}
