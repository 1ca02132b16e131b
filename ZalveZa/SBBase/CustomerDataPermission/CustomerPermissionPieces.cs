// CustomerPermission's (067, the customer data-rights control) pieces lost with a part of the class: the granted
// customers' query (CustomerPermission_Query, business object 10128) with its result adapter and the customers'
// query (CustomerAllPermission_Query, 10129); its start-up hook (called before InitializeComponent, its work not
// shown: does nothing); the rights reads and saves it calls as ClientDataHelper (a view's rows under a filter,
// an SP type run over a table).
namespace ZalveZa.SBBase.CustomerDataPermission
{
    partial class CustomerPermission
    {
        private ZalveZa.SBBase.Presentation.CustomerPermission_Query customerPermissionQuery;
        private ZalveZa.SBBase.Presentation.CustomerAllPermission_Query customerAllPermissionQuery;
        private ZalveZa.SBBase.Adapter.CustomerPermission_Result customerPermissionResult;

        private static void SetInitializeComponent(System.Windows.Forms.Control control)
        {
        }

        private static class ClientDataHelper
        {
            public static System.Data.DataView ExecuteViewQuery(int viewType, string filter)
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
