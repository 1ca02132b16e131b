/*
 * Holds a shared static customer-data object and a long-keyed DataSet dictionary, and loads user
 * groups through that object cast as IDALSBPermissionCustomerData.
 */
using System.Collections.Generic;
using System.Data;

using ZENROVIO.DALProfile;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.IDALSBBase;

namespace ZENROVIO.BLLSBBase
{
    internal class PermissionCustomerGroupLoader
    {
        internal static object CustomerData;
        internal static Dictionary<long, DataSet> GroupCache;

        private void LoadGroupByUserID(DALExecuteArgs args, t_ID UserID)
        {
            ((IDALSBPermissionCustomerData)CustomerData).GetGroupByUserID(args, UserID);
        }
    }
}
