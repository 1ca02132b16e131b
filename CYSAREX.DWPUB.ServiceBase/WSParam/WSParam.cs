using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace CYSAREX.DWPUB.ServiceBase.WSParam
{
    /// <summary>A service call: the operation number and its input tables.</summary>
    [Serializable]
    public class ParamIN
    {
        public int WSType;
        public DataSet dsIN;
    }

    /// <summary>A service answer: the output tables, the data-proxy and database error codes (0 = none),
    /// the error text and the row the error concerns.</summary>
    [Serializable]
    public class ParamOUT
    {
        public DataSet dsOUT;
        public int ErrorDataProxy;
        public int ErrorDataBase;
        public string ErrorDescription;
        public int ErrorRowIndex;
    }

    /// <summary>A DataSet as bytes for the remoting call and back (binary remoting format).</summary>
    public static class ParamHelper
    {
        public static byte[] Serialize(DataSet ds)
        {
            ds.RemotingFormat = SerializationFormat.Binary;
            using (MemoryStream ms = new MemoryStream())
            {
                new BinaryFormatter().Serialize(ms, ds);
                return ms.ToArray();
            }
        }

        public static DataSet Deserialize(byte[] bytes)
        {
            using (MemoryStream ms = new MemoryStream(bytes))
                return (DataSet)new BinaryFormatter().Deserialize(ms);
        }
    }
}
