// The process project (Gantt) page's pieces lost with their designer halves: its result keeps the chart and the
// tasks it shows, the rows and cells changed and to be saved, and is created over the page's grid and chart (its
// grid's edit, formatting and change handlers joined); its query keeps its result, the page's filter panel, the
// chosen customer (set by the page as CustomerNCodeID), the work procedures and each order line's process rows
// (which the result reads as DictProcedureRows); the filter panel's obfuscator start-up call does nothing here.
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ZalveZa.PT.Adapter
{
    partial class PTProductProcessProjectInvoice_Result
    {
        private ZalveZa.PrjLib.GanttChartView _ganttView;
        private System.ComponentModel.BindingList<ZalveZa.PrjLib.Task> lstTasks;
        private ZalveZa.PT.Presentation.PTProductProcessProjectInvoice_Query queryPresentation;
        private Dictionary<long, List<long>> dictCellsValue = new Dictionary<long, List<long>>();
        private Dictionary<long, DataGridViewRow> dictRowsChanged = new Dictionary<long, DataGridViewRow>();
        private Dictionary<long, DataGridViewRow> dictInProcessRowsChanged = new Dictionary<long, DataGridViewRow>();
        private List<DataGridViewCell> cellsChanged = new List<DataGridViewCell>();
        private Dictionary<long, DataGridViewRow> rowsToSave = new Dictionary<long, DataGridViewRow>();

        public PTProductProcessProjectInvoice_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid, ZalveZa.PrjLib.GanttChartView ganttView,
            ZalveZa.PrjLib.TasksTreeGrid tasksTreeGrid)
            : this(dataGrid)
        {
            this._ganttView = ganttView;
            dataGrid.CellBeginEdit += new DataGridViewCellCancelEventHandler(PTProductProcessProjectInvoice_Result_GridCellBeginningEdit);
            dataGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(PTProductProcessProjectInvoice_Result_GridCellFormatting);
            dataGrid.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
        }
    }
}

namespace ZalveZa.PT.Presentation
{
    partial class PTProductProcessProjectInvoice_Query
    {
        private ZalveZa.PT.Adapter.PTProductProcessProjectInvoice_Result adapterResult;
        internal ZalveZa.PT.ProductPlan.CtlFilter ctlFilter;
        private long customerNCodeId;
        private DataView workProcedureView;
        private bool pendingRefresh;
        private Dictionary<long, List<DataRow>> detailsByInvoiceId = new Dictionary<long, List<DataRow>>();

        internal long CustomerNCodeID
        {
            get { return customerNCodeId; }
            set { customerNCodeId = value; }
        }

        internal Dictionary<long, List<DataRow>> DictProcedureRows
        {
            get { return detailsByInvoiceId; }
        }
    }
}

namespace ZalveZa.PT.ProductPlan
{
    partial class CtlFilter
    {
        private static void InitializeInstance(CtlFilter target) { }
    }
}
