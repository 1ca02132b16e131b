using System;
using System.Data;
using System.Data.Common;
using System.IO;
using CYSAREX.Data.Contants;
using CYSAREX.DWPUB.ServiceBase.WSParam;
using CYSAREX.RMT.Base;

namespace ZENROVIO.Server
{
    /// <summary>An error that concerns one row of the request's input (ErrorRowIndex).</summary>
    public class RowException : Exception
    {
        public RowException(int rowIndex, Exception inner) : base(inner.Message, inner) { RowIndex = rowIndex; }
        public int RowIndex { get; private set; }
    }

    /// <summary>
    /// The object the clients call. The request bytes are a DataSet: its XML with schema (as the client's
    /// WSSynCaller packs it) or its binary form (ParamHelper, as the updater's WSHelper packs it); the answer
    /// goes back in the same form. Errors come back in the out fields: a database error as SQLError with its
    /// number, an error of the business rules as HandledError, a refused login or session as
    /// eError_AccountNotMatch / eError_NoAuthority.
    /// </summary>
    public class RemotingObject : MarshalByRefObject, IRemotingObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public byte[] RequestDirect(string DBID, long SessionID, string TableName, string ConnectionStr, int WSType, byte[] CommandBytes,
            out int ErrorDataProxy, out int ErrorDataBase, out string ErrorDescription, out int ErrorRowIndex)
        {
            ErrorDataProxy = (int)enDataProxyError.None;
            ErrorDataBase = 0;
            ErrorDescription = "";
            ErrorRowIndex = 0;
            bool binary = CommandBytes != null && CommandBytes.Length > 0 && CommandBytes[0] == 0;
            try
            {
                DataSet request = CommandBytes == null || CommandBytes.Length == 0 ? null
                    : binary ? ParamHelper.Deserialize(CommandBytes) : ReadXml(CommandBytes);
                Requests handler = new Requests(DBID, SessionID, request);
                int rows;
                DataSet answer = handler.Answer(WSType, out rows);
                ErrorRowIndex = rows;
                if (answer == null) return null;
                return binary || CommandBytes == null ? ParamHelper.Serialize(answer) : WriteXml(answer);
            }
            catch (Exception ex)
            {
                RowException row = ex as RowException;
                if (row != null)
                {
                    ErrorRowIndex = row.RowIndex;
                    ex = row.InnerException;
                }
                while (ex is System.Reflection.TargetInvocationException && ex.InnerException != null)
                    ex = ex.InnerException;
                DbException db = ex as DbException;
                if (ex is RequestRefusedException)
                {
                    ErrorDataProxy = (int)((RequestRefusedException)ex).Error;
                }
                else if (db != null)
                {
                    ErrorDataProxy = (int)enDataProxyError.SQLError;
                    System.Reflection.PropertyInfo number = db.GetType().GetProperty("Number");
                    ErrorDataBase = number != null ? Convert.ToInt32(number.GetValue(db, null)) : db.ErrorCode;
                    if (ErrorDataBase == 0) ErrorDataBase = -1;
                }
                else
                {
                    ErrorDataProxy = (int)enDataProxyError.HandledError;
                }
                ErrorDescription = ex.Message;
                Console.Error.WriteLine("WSType {0}: {1}", WSType, ex);
                return null;
            }
        }

        private static DataSet ReadXml(byte[] bytes)
        {
            DataSet ds = new DataSet();
            using (MemoryStream ms = new MemoryStream(bytes))
                ds.ReadXml(ms, XmlReadMode.ReadSchema);
            return ds;
        }

        private static byte[] WriteXml(DataSet ds)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                ds.WriteXml(ms, XmlWriteMode.WriteSchema);
                return ms.ToArray();
            }
        }
    }

    /// <summary>A request the server refuses: not logged in, wrong password, unknown kind.</summary>
    public class RequestRefusedException : Exception
    {
        public RequestRefusedException(enDataProxyError error, string message) : base(message) { Error = error; }
        public enDataProxyError Error { get; private set; }
    }
}
