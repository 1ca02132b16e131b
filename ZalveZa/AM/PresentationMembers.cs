// Members of 056's presentations and adapters that their files use and no piece declares (lost with their
// designer/second pieces), written from their callers.
using System.Collections.Generic;
using System.Data;
using ZalveZa.UIControl;

namespace ZalveZa.AM.Presentation
{
    partial class ItemPropertyColorHor_Query
    {
        /// <summary>The "Color_" columns of the last result, which the result grid shows.</summary>
        internal List<string> mListColorColumn;
    }

    partial class CustomerSalesType4Month_Query
    {
        private ZalveZa.AM.Adapter.CustomerSalesType4Month_Result mResult;
    }
}

namespace ZalveZa.AM.Adapter
{
    partial class MarkUserSalesAmountStatistics_Criteria
    {
        private ITSEditor StatisticsByEditor;
        private ITSEditor BillDateEditor;
        private ITSEditor BillDateToEditor;
    }

    partial class MonthArea4ItemProperty_Criteria
    {
        private ITSEditor CustomerNCodeID;
        private ITSEditor MakeBillEmpNCodeID;
        private ITSEditor FiscalYear;
        private ITSEditor RegionNCodeID;
        private ITSEditor DepartmentNCodeID;
        private ITSEditor MarkUserNCodeID;
        private ITSEditor StatisticsDateBy;
    }

    partial class MonthArea4ItemProperty_Result
    {
        /// <summary>The summed field whose per-property columns the grid shows (set by the criteria).</summary>
        internal string mstrField4StatisticsSum;

        /// <summary>The item properties used in the year asked for (set by the criteria).</summary>
        internal DataTable mdtAllUsedItemProperty;
    }

    partial class RPCurrentAccount_Result
    {
        /// <summary>Whether the bill detail columns show (from the criteria at each data binding).</summary>
        private bool IncludeDetail;

        /// <summary>Whether the door-parameter column shows (from the criteria at each data binding).</summary>
        private bool IncludeBOMDoorParm;

        /// <summary>The product parameter view (34900), read once.</summary>
        private System.Data.DataView dvXRefProduct;
    }
}

namespace ZalveZa.AM
{
    partial class RPCurrentAccount4AM_q
    {
        // The button layout spacings the page reads; the files show no values (as UIQueryPerm's own start at 0).
        private int buttonSpacing;
        private int buttonLineSpacing;
        private int panelSpacing;
    }

    partial class RPCustomerReceiveSummary_q
    {
        // The button layout spacings the page reads; the files show no values.
        private int numInterval;
        private int numButtonInterval;
        private int numLineInterval;

        private ZalveZa.AM.Presentation.RPCustomerReceiveSummary_Query query;
        private ZalveZa.Adapter.AdapterButtonToolStripPerm AdapterButton;

        /// <summary>The print/preview buttons' child buttons by action, whose clicks the page handles.</summary>
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ZalveZa.BaseType.IERPButton>> cntEvents =
            new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ZalveZa.BaseType.IERPButton>>();

        private System.ComponentModel.IContainer _components;
    }

    partial class SMOverDateInvoiceSummary_q
    {
        // The button layout spacings the page reads; the files show no values.
        private int _ButtonSpace;
        private int _ButtonMargin;
        private int _ButtonGap;

        private ZalveZa.AM.Presentation.SMOverDateInvoiceSummary_Query _Presentation;
        private ZalveZa.Adapter.AdapterButtonToolStripPerm btnPerm;

        /// <summary>The print/preview buttons' child buttons by action, whose clicks the page handles.</summary>
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ZalveZa.BaseType.IERPButton>> _DictChildButtons =
            new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ZalveZa.BaseType.IERPButton>>();
    }

    partial class RPCurrentAccount4Supplier_q
    {
        // The button layout spacings the page reads; the files show no values.
        private int shapewidth;
        private int shapeheight;
        private int SPACE;

        private ZalveZa.AM.Presentation.RPCurrentAccount4Supplier_Query pq;
        private ZalveZa.AM.Adapter.RPCurrentAccount4Supplier_Button adapterButton;

        /// <summary>The print/preview buttons' child buttons by action, whose clicks the page handles.</summary>
        private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ZalveZa.BaseType.IERPButton>> dictMTButtons =
            new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ZalveZa.BaseType.IERPButton>>();
    }

    partial class AMInvoiceWorkProcess_b
    {
        /// <summary>The invoice lines' query (its detail grid), opened by config when the page is built.</summary>
        private ZalveZa.AM.Presentation.SMInvoiceDetail_Query smPersenter;
        private ZalveZa.AM.Adapter.SMInvoiceDetail_Result resultMessage;

        private static void PrepareInstance(object instance) { }
    }

    partial class AMInvoiceWorkProcess4QuickQuery
    {
        /// <summary>The invoice lines' query (its detail grid) and its result adapter.</summary>
        private ZalveZa.AM.Presentation.SMInvoiceDetail_Query iniWLTrack;
        private ZalveZa.AM.Adapter.SMInvoiceDetail_Result rstWLTrack;
    }
}

namespace ZalveZa.AM.Presentation
{
    partial class SMInvoiceDetail_Query
    {
        /// <summary>The door-parameter tables of the last result page, by BOM header.</summary>
        private System.Collections.Generic.Dictionary<long, DataTable> _dicResultDataTable;

        /// <summary>The invoice lines to show, as a comma-separated ID list (the page sets it).</summary>
        internal string InvoiceDetailIDs { get; set; }
    }
}

namespace ZalveZa.AM.Adapter
{
    partial class SMInvoiceDetail_Result
    {
        private System.Windows.Forms.ListView lvCurrent;
        private ZalveZa.AM.Presentation.SMInvoiceDetail_Query presenter;
    }
}

namespace ZalveZa.AM
{
    partial class frmInvoiceWorkProcessFilter
    {
        private void InitPageResource() { }
    }
}
