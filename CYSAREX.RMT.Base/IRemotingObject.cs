namespace CYSAREX.RMT.Base
{
    /// <summary>
    /// The server object a client reaches over .NET Remoting: one request, its command serialized to
    /// bytes, its answer returned as bytes with the error fields beside it.
    /// </summary>
    public interface IRemotingObject
    {
        byte[] RequestDirect(string DBID, long SessionID, string TableName, string ConnectionStr, int WSType, byte[] CommandBytes,
            out int ErrorDataProxy, out int ErrorDataBase, out string ErrorDescription, out int ErrorRowIndex);
    }
}
