// PermissionCustomerRight's (067, the region customers' rights control) lost helper: the reads it calls as
// BrokerBag.Get (a view's rows under a filter).
namespace ZalveZa.SBBase
{
    partial class PermissionCustomerRight
    {
        private static class BrokerBag
        {
            public static System.Data.DataView Get(int viewType, string filter)
            {
                return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(viewType, filter);
            }
        }
    }
}
