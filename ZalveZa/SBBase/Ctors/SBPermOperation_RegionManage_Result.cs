// SBPermOperation_RegionManage_Result's constructor and fields, lost with its designer piece: RegionPermission
// creates it over its rights grid with itself (the control whose UserID it refreshes after a grant or revoke);
// the grid's formatting, row-deleting and prompt-return handlers joined to the grid; the grants and revokes it
// sends by SP type (1028900/1028901) under the name ServiceProxy.
using System.Data;
using System.Windows.Forms;

namespace ZalveZa.SBBase.Adapter
{
    partial class SBPermOperation_RegionManage_Result
    {
        private ZalveZa.SBBase.CustomerDataPermission.RegionRightQuery _permissionPresentation;
        private string _uid;
        private DataView _dv;
        private ZalveZa.SBBase.CustomerDataPermission.RegionPermission _regionPermission;

        public SBPermOperation_RegionManage_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid, ZalveZa.SBBase.CustomerDataPermission.RegionPermission regionPermission)
            : base(dataGrid)
        {
            _regionPermission = regionPermission;
            dataGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(grdMain_CellFormatting);
            dataGrid.UserDeletingRow += new DataGridViewRowCancelEventHandler(grdMain_UserDeletingRow);
            dataGrid.CellPromptReturn += new ZalveZa.UIControl.CellPromptReturnEventHandler(grdMain_CellPromptReturn);
        }

        private static class ServiceProxy
        {
            public static void Execute(int spType, DataTable table, out DataView resultView, out DataSet resultSet)
            {
                resultView = null;
                resultSet = null;
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(spType, table, ref resultView, ref resultSet);
            }
        }
    }
}
