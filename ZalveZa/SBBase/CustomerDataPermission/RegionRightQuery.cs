// The region rights query RegionPermission (067) opens over its rights grid (business object 10290), lost with
// its file: written as its department sibling DepartmentPermission_Query stands, the grid's rows limited to the
// chosen user (UserID, set before each query). SBPermOperation_RegionManage_Result reads the user from it.
using ZalveZa.BaseType;
using ZalveZa.Presentation;

namespace ZalveZa.SBBase.CustomerDataPermission
{
    public class RegionRightQuery : PresentationQuery
    {
        private string muserid = "";

        public RegionRightQuery(StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        public string UserID
        {
            get { return muserid; }
            set { muserid = value; }
        }

        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            if (UserID != "")
            {
                string strFilter = "UserID = " + UserID;
                if (e.FieldsCriteria != "")
                {
                    e.FieldsCriteria = e.FieldsCriteria + " and ";
                }
                e.FieldsCriteria = e.FieldsCriteria + strFilter;
            }
            base.OnPerformQuery(e);
        }
    }

    partial class RegionPermission
    {
        private RegionRightQuery _automationQuery;
        private ZalveZa.SBBase.Adapter.SBPermOperation_RegionManage_Result _UIOpenResultAdapter;

        // The rights reads and saves RegionPermission calls under this name: a view's rows under a filter, an SP type
        // run over a table.
        private static class DataPermissionService
        {
            public static System.Data.DataView QueryView(int viewType, string filter)
            {
                return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(viewType, filter);
            }

            public static void SaveTable(int spType, System.Data.DataTable table, out System.Data.DataView dvResult, out System.Data.DataSet dsResult)
            {
                dvResult = null;
                dsResult = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(spType, table, ref dvResult, ref dsResult);
            }
        }
    }
}
