/*
 * Declares the backup-decryption messages: an empty begin marker, a bool result on end, a UInt64
 * progress and total pair, and an Int32 error code.
 */
using System;

namespace CYSAREX.Foundation.Message.iTunesDecrypt
{
    #region 备份解密用到的消息
    public class iTunesBackupDecryptBeginMessage
    {
    }

    public class iTunesBackupDecryptEndMessage
    {
        public bool DecryptResult { get; set; }
    }

    public class iTunesBackupDecryptProgressMessage
    {
        public UInt64 Process { get; set; }
        public UInt64 Total { get; set; }
    }

    public class iTunesBackupDecryptErrorMessage
    {
        public Int32 ErrorCode { get; set; }
    }
    #endregion

}
