// DepartmentPermission_Result's constructor and fields, lost with its designer piece: DepartmentPermission
// creates it over its rights grid with itself (the page whose UserID it refreshes after a grant or revoke);
// the grid's formatting, row-deleting and prompt-return handlers joined to the grid.
using System.Data;
using System.Windows.Forms;
using ZalveZa.SBBase.DepartmentDataPermission;

namespace ZalveZa.SBBase.Adapter
{
    partial class DepartmentPermission_Result
    {
        private ZalveZa.SBBase.Presentation.DepartmentPermission_Query _Owner;
        private string _UserID;
        private DataView _dataview;
        private DepartmentPermission _Department;

        public DepartmentPermission_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid, DepartmentPermission department)
            : base(dataGrid)
        {
            _Department = department;
            dataGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(grdMain_CellFormatting);
            dataGrid.UserDeletingRow += new DataGridViewRowCancelEventHandler(grdMain_UserDeletingRow);
            dataGrid.CellPromptReturn += new ZalveZa.UIControl.CellPromptReturnEventHandler(grdMain_CellPromptReturn);
        }
    }
}
