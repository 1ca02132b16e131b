// PTProductProcessProjectNew_Result's constructors, lost with its designer piece: the form the framework creates it in,
// and the (grid, filter panel) form its page PTProductProcessProjectNew creates it in; the fields the result reads.
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.PageCommon.Controls;
using ZalveZa.PT.Presentation;

namespace ZalveZa.PT.Adapter
{
    partial class PTProductProcessProjectNew_Result
    {
        public PTProductProcessProjectNew_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        // The page's production filter panel: its search sets the fixed filter, its grid events the step columns.
        public PTProductProcessProjectNew_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid, CtlProductionTaskFilter filterPanel)
            : base(dataGrid)
        {
            this.FilterPanelWithQuery = filterPanel;
            filterPanel.QueryFilterEvent += new CtlProductionTaskFilter.QueryFilterEventHandle(txtQueryWaitingOuter_QueryFilterEvent);
            this.grdMain.CellFormatting += new DataGridViewCellFormattingEventHandler(grdMain_CellFormatting);
            this.grdMain.CellBeginEdit += new DataGridViewCellCancelEventHandler(grdMain_CellBeginEdit);
            this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
            this.grdMain.ColumnBuildFilterString += new ZalveZa.UIControl.ColumnBuildFilterStringHandler(grdMain_ColumnBuildFilterString);
            this.grdMain.ApplyColumnGetQuickFilter += new ZalveZa.UIControl.ApplyColumnGetQuickFilterHandler(grdMain_ApplyColumnGetQuickFilter);
        }

        private CtlProductionTaskFilter FilterPanelWithQuery;
        private Dictionary<long, List<long>> m_dictCellsValue = new Dictionary<long, List<long>>();
        private Dictionary<long, DataGridViewRow> m_dictRowsChanged = new Dictionary<long, DataGridViewRow>();
        private string m_strFilter = null;
        private PTProductProcessProjectNew_Query m_presentationQuery = null;
    }
}
