// The SN stock views of SM (the queries and results of SNForm/SMInvoiceHeader4CurrentStock_q's three grids: stock by
// order line, by location, and the current stock status): their lost fields, typed from their use. Each query
// gathers the SN rows (DictSNSource) or SN descriptions (DictSNDesc) its result's tooltips read; the page sets the
// extra condition CriteriaFilter, empty until it does. The results remember the last cell given a tooltip (none at
// first) and their query page, taken on the first data bind.
using System.Collections.Generic;
using System.Data;

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceHeader4CurrentStock_Query
    {
        public string CriteriaFilter { get; set; } = "";

        internal Dictionary<long, DataTable> DictSNSource;
    }

    public partial class SMInvoiceHeader4LocationStock_Query
    {
        public string CriteriaFilter { get; set; } = "";

        internal Dictionary<string, string> DictSNDesc;
    }

    public partial class SMInvoiceHeader4CurrentStockStatus_Query
    {
        internal Dictionary<string, string> DictSNDesc;
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4CurrentStock_Result
    {
        private Presentation.SMInvoiceHeader4CurrentStock_Query oSMInvoiceHeader4CurrentStock_Query;

        /// <summary>Per order line, the SN tooltip text of each part kind.</summary>
        private Dictionary<long, toolTipstrs> DictToolTipText;

        private int MouseLastRowIndex = -1;
        private int MouseLastColumnIndex = -1;

        private class toolTipstrs
        {
            public string Frame;
            public string Fan;
            public string Glass;
            public string remnant;
            public string fitting;
            public string fran;
            public string waist;
        }
    }

    public partial class SMInvoiceHeader4CurrentStockStatus_Result
    {
        private Presentation.SMInvoiceHeader4CurrentStockStatus_Query smSummary;

        private int iRow_Pre = -1;
        private int iCol_Pre = -1;
    }
}
