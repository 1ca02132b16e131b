// Returned-goods sales orders (page 30052, SMInvoiceHeader4Recycle_q): the page no file holds, written as its
// siblings in ZalveZa/SM/SMQueryPages.cs (the framework query page over the presentation and adapters the module
// keeps under its name; its query reads the criteria as SMInvoiceHeaderDoor_Criteria, the door order's criteria),
// the result's (grid) constructor UIQuery creates it with, and the lost fields of its query, typed from their use.
using System;
using System.Collections.Generic;
using System.Data;
using ZalveZa.BaseType;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM
{
    public class SMInvoiceHeader4Recycle_q : UIQueryPerm
    {
        public SMInvoiceHeader4Recycle_q(StringDict pageParms) : base(pageParms) { }

        protected override Type PresentationQueryType
        {
            get { return typeof(Presentation.SMInvoiceHeader4Recycle_Query); }
        }

        protected override Type AdapterCriteriaType
        {
            get { return typeof(Adapter.SMInvoiceHeaderDoor_Criteria); }
        }

        protected override Type AdapterResultType
        {
            get { return typeof(Adapter.SMInvoiceHeader4Recycle_Result); }
        }
    }
}

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceHeader4Recycle_Query
    {
        /// <summary>The customer filter set through CustomerCriterial.</summary>
        private string CustCriteria = "";

        /// <summary>The page's result and criteria adapters, taken from AdapterResult / AdapterCriteria on first use.</summary>
        private Adapter.SMInvoiceHeader4Recycle_Result ResultTable;
        private Adapter.SMInvoiceHeaderDoor_Criteria QueryCriteria;

        /// <summary>The time of day of the last query.</summary>
        private string strQueryTime;
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeaderDoorCommon_Result
    {
        /// <summary>The rows of the order(s) selected in the grid.</summary>
        protected List<DataRow> CurrentEntityData
        {
            get { return ReadSelectedLine(); }
        }
    }

    public partial class SMInvoiceHeader4Recycle_Result
    {
        public SMInvoiceHeader4Recycle_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}
