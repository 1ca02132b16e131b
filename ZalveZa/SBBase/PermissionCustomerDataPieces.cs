// PermissionCustomerData's (067, the customers' data rights page by user and group) pieces lost with a part of
// the class: its users' query (PermissionUserConfig_Query, which it creates and filters by group) and the reads
// and saves it calls as ModuleProvider (a view's rows under a filter, an SP type run over a table).
namespace ZalveZa.SBBase
{
    partial class PermissionCustomerData
    {
        private ZalveZa.Presentation.PresentationQuery ibqDGUser;

        private static class ModuleProvider
        {
            public static System.Data.DataView GetData(int viewType, string filter)
            {
                return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(viewType, filter);
            }

            public static void SaveData(int spType, System.Data.DataTable table, out System.Data.DataView dvResult, out System.Data.DataSet dsResult)
            {
                dvResult = null;
                dsResult = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(spType, table, ref dvResult, ref dsResult);
            }
        }
    }
}
