// The data the WP fitting put-mode controls read (WPFittingPlace, WPFittingPutModeHelper), in no file,
// written from their calls: the package model's memory cache they look a picture up in first (nothing in
// the files stores into it, so a look-up misses and they read the database), and the data provider that
// runs their SQL on the server (the client's direct query). A report definition (.rptx) has no report
// engine here: it is answered with no table and an error code.
using System;
using System.Collections;
using System.Data;
using CYSAREX.Data.Contants;
using ZalveZa.Data;

namespace CYSAREX.TMTPackage
{
    public static class TM
    {
        public class PackageModelDataProvider
        {
            public static readonly PackageModelDataProvider Instance = new PackageModelDataProvider();

            public readonly PackageModelCache CurrentMemoryCache = new PackageModelCache();
        }
    }

    public class PackageModelCache
    {
        private readonly Hashtable items = new Hashtable();

        public object GetData(string key)
        {
            return items[key];
        }
    }

    public class SystemDataProvider
    {
        public static readonly SystemDataProvider Instance = new SystemDataProvider();

        public DataTable GetTDTable(string strCommand, Hashtable htParameters, object objTag, out int iErrorCode)
        {
            if (strCommand.EndsWith(".rptx", StringComparison.OrdinalIgnoreCase))
            {
                iErrorCode = (int)enDataProxyError.Local_Error;
                return null;
            }
            int errorDataBase = 0, rowsAffected = 0;
            enDataProxyError errorDataProxy = enDataProxyError.None;
            string errorDescription = "";
            DataView dv = WSSynCaller.DirectQuery(strCommand, "", ref errorDataBase, ref errorDataProxy, ref errorDescription, ref rowsAffected);
            iErrorCode = (int)errorDataProxy;
            return dv == null ? null : dv.Table;
        }
    }
}

namespace ZalveZa.DoorDesign.PutMode
{
    /// <summary>The sash put mode the put-mode helper shares (its members are used by no file).</summary>
    public class FanPutMode
    {
    }
}
