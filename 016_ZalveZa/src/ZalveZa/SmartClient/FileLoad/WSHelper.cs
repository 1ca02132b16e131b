/*
 * Sends requests through ClientHelper.RequestRemoteServer and converts DataSets to bytes and back
 * with ParamHelper. CallServerCenterAgentHandle is the single path: it takes a ParamIN, serializes
 * its dataset if one is present, passes the request type and bytes on, and wraps the returned
 * error codes, description, row index and deserialized dataset in a ParamOUT. CheckWS uses that
 * path with an empty request and turns any reported error into an exception.
 */
namespace ZalveZa.SmartClient.FileLoad
{
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using ZalveZa.Client;
    using CYSAREX.DWPUB.ServiceBase.WSParam;
    using CYSAREX.Data.Contants;

    /// <summary>
    /// Web服务辅助类
    /// </summary>
    internal partial class WSHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WSHelper()
        {
            auv(this);
        }

        /// <summary>
        /// Sends request type 99 with no dataset; a nonzero database or proxy error code throws an
        /// Exception that carries the server's description, and success returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CheckWS()
        {
            ParamOUT output = (ParamOUT)CallServer(new ParamIN()
            {
                WSType = 99
            });
            if (output.ErrorDataBase != 0 || output.ErrorDataProxy != 0)
            {
                throw new Exception(output.ErrorDescription);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CallServer(object obj)
        {
            return CallServerCenterAgentHandle(obj);
        }

        /// <summary>
        /// The agent address, transaction number and two string arguments are passed as empty or
        /// zero values, so only WSType and the dataset bytes vary per call. A null dsIN sends null
        /// bytes, and a null reply leaves dsOUT null while the error fields are still filled from
        /// the out parameters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ParamOUT CallServerCenterAgentHandle(object obj)
        {
            ParamIN input = (ParamIN)obj;
            byte[] bytes = null;
            long serverTransNum = 0;
            string agentIpAddress = "";
            string errorMSG = "";
            byte[] sRet = null;
            DataSet ds = null;
            enDataProxyError dataProxyError;
            int errorDataBase;
            string errorDescription;
            int iRowIndex;

            if (input.dsIN != null)
            {
                bytes = (byte[])SerializeDataSet(input.dsIN);
            }
            sRet = ClientHelper.RequestRemoteServer(agentIpAddress, serverTransNum, "", errorMSG, input.WSType, bytes, out dataProxyError, out errorDataBase, out errorDescription, out iRowIndex);
            if (sRet != null)
            {
                ds = (DataSet)DeserializeDataSet(sRet);
            }
            return new ParamOUT()
            {
                ErrorDataProxy = (int)dataProxyError,
                ErrorDataBase = errorDataBase,
                ErrorDescription = errorDescription,
                ErrorRowIndex = iRowIndex,
                dsOUT = ds
            };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object SerializeDataSet(object Target)
        {
            return ParamHelper.Serialize((DataSet)Target);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object DeserializeDataSet(object Target)
        {
            return ParamHelper.Deserialize((byte[])Target);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnFalse()
        {
            return false;
        }
    }
}
