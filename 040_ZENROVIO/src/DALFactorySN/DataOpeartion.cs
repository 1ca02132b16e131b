using System.Reflection;
using ZENROVIO.IDALSN;
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALFactorySN
{
    public sealed class DataOpeartion
    {
        #region SN Part
        private static readonly string assembleName = "ZENROVIO.DALMSSQL";

        public static IDALInvoiceSN CreateInvoiceSN()
        {
            object objName = assembleName + "SN";
            string name = ((string)(objName)) + ".DALInvoiceSN";
            // The assembly name doubles as the namespace, so the loaded type is
            // "ZENROVIO.DALMSSQLSN.DALInvoiceSN"; CreateInstance returns null if that type is
            // absent, which the cast passes through.
            return (IDALInvoiceSN)Assembly.Load(((string)(objName))).CreateInstance(name);
        }
        #endregion
    }
}
