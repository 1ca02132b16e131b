namespace CYSAREX.Data.Contants
{
    /// <summary>
    /// Outcome of a call through the data proxy (client -> server), returned beside the database error
    /// number and message. None (0, also default(enDataProxyError)) means the call went through.
    /// </summary>
    public enum enDataProxyError
    {
        None = 0,
        UnKnownError,
        SQLError,
        HandledError,
        NormalError,
        Local_Error,
        DownloadError,
        ProxyDangered,
        eError_TooManyConnects,
        eError_AccountNotMatch,
        eError_ForSixErrMsg,
        eError_NoAuthority
    }
}
