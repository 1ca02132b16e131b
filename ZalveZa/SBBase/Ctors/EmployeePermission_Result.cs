// EmployeePermission_Result's constructor and fields, lost with its designer piece: EmployeePermission creates it
// over its rights grid with itself (the control whose UserID it refreshes after a grant or revoke); the grid's
// row-deleting, formatting and prompt-return handlers joined to the grid; the grants and revokes it sends by SP
// type (1028700/1028701) under the name ServiceProxy.Current.QueryInvoke.
using System.Data;
using System.Windows.Forms;

namespace ZalveZa.SBBase.Adapter
{
    partial class EmployeePermission_Result
    {
        private ZalveZa.SBBase.Presentation.EmployeePermission_Query presentationEmployeePermission;
        private string currentUserID;
        private DataView dvEmployeeCached;
        private ZalveZa.SBBase.CustomerDataPermission.EmployeePermission employeePermission;

        public EmployeePermission_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid, ZalveZa.SBBase.CustomerDataPermission.EmployeePermission employeePermission)
            : base(dataGrid)
        {
            this.employeePermission = employeePermission;
            dataGrid.UserDeletingRow += new DataGridViewRowCancelEventHandler(grdMain_UserDeletingRow);
            dataGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(grdMain_CellFormatting);
            dataGrid.CellPromptReturn += new ZalveZa.UIControl.CellPromptReturnEventHandler(grdMain_CellPromptReturn);
        }

        private sealed class ServiceProxy
        {
            public static readonly ServiceProxy Current = new ServiceProxy();

            public void QueryInvoke(int spType, DataTable table, out DataView dvResult, out DataSet dsResult)
            {
                dvResult = null;
                dsResult = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(spType, table, ref dvResult, ref dsResult);
            }
        }
    }
}
