// The user list the data-rights trees (TVCustomerData) load, lost with its class: the rows of a view type
// (the users with their granted-rights counts, 1012700/1021700/1028700/1028900, or the users, 1000) under a filter.
using System.Data;

namespace ZalveZa.SBBase.CustomerDataPermission
{
    internal static class UserInfo
    {
        public static DataView GetUserInfo(int viewType, string filter)
        {
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(viewType, filter);
        }
    }
}
