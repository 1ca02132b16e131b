// EmployeePermission's (067, the employee data-rights control) pieces lost with a part of the class: the rights
// query it opens (EmployeePermission_Query, business object 10288) and its result adapter; its start-up hook
// (called before InitializeComponent, its work not shown: does nothing); the rights reads and saves it calls as
// Tools.Misc (a view's rows under a filter, an SP type run over a table).
namespace ZalveZa.SBBase.CustomerDataPermission
{
    partial class EmployeePermission
    {
        private ZalveZa.SBBase.Presentation.EmployeePermission_Query mQuery;
        private ZalveZa.SBBase.Adapter.EmployeePermission_Result mResult;

        private static void PrepareControl(System.Windows.Forms.Control control)
        {
        }

        private static class Tools
        {
            public static class Misc
            {
                public static System.Data.DataView GetTable(int viewType, string filter)
                {
                    return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(viewType, filter);
                }

                public static void BatchSave(int spType, System.Data.DataTable table, out System.Data.DataView dvResult, out System.Data.DataSet dsResult)
                {
                    dvResult = null;
                    dsResult = null;
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(spType, table, ref dvResult, ref dsResult);
                }
            }
        }
    }
}
