// PTProductionTaskProcessProject_Result's constructors, lost with its designer piece: the form the framework creates it in,
// and the (grid, filter panel) form its page PTProductionTaskProcessProject creates it in.
using System.Windows.Forms;
using ZalveZa.PageCommon.Controls;

namespace ZalveZa.PT.Adapter
{
    partial class PTProductionTaskProcessProject_Result
    {
        public PTProductionTaskProcessProject_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        // The page's production filter panel: its search sets the fixed filter, its grid events the step columns.
        public PTProductionTaskProcessProject_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid, CtlProductionTaskFilter filterPanel)
            : base(dataGrid)
        {
            this.m_CtlProductionTaskFilter = filterPanel;
            filterPanel.QueryFilterEvent += new CtlProductionTaskFilter.QueryFilterEventHandle(CtlProductionTaskFilter_QueryFilterEvent);
            this.grdMain.CellFormatting += new DataGridViewCellFormattingEventHandler(grdMain_CellFormatting);
            this.grdMain.CellBeginEdit += new DataGridViewCellCancelEventHandler(grdMain_CellBeginEdit);
            this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
            this.grdMain.ColumnBuildFilterString += new ZalveZa.UIControl.ColumnBuildFilterStringHandler(dgvController_ColumnBuildFilterString);
            this.grdMain.ApplyColumnGetQuickFilter += new ZalveZa.UIControl.ApplyColumnGetQuickFilterHandler(dgvController_ApplyColumnGetQuickFilter);
        }
    }
}
