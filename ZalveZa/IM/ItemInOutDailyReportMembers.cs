// Members of page 38017's (item in/out daily report) page, criteria and presentation that their files use and
// no piece declares (lost with their declaration pieces), written from their callers: the criteria hands on
// what its PrepareCriteria/ItemTypeAdd keep (the dates typed, the grouping and display choices, the opening
// balances server procedure 42300 returned).
using ZalveZa.BaseType;

namespace ZalveZa.IM
{
    public partial class ItemInOutDailyReport_q
    {
        public ItemInOutDailyReport_q(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }

        private ZalveZa.IM.Adapter.ItemInOutDailyReport_Criteria _Conditions;

        /// <summary>The report's detail level (1 by item code, 2 in detail); nothing in the files sets it.</summary>
        private int _QueryLevel;

        /// <summary>The page's parameters (its item type among them).</summary>
        private StringDict _Parameters
        {
            get { return PageParms; }
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlDate;
        private System.Windows.Forms.Label lblStarDate;
        private System.Windows.Forms.Label lblEndTime;
        private System.Windows.Forms.Label lblBeginTime;
        private System.Windows.Forms.Label lblEndDate;
    }
}

namespace ZalveZa.IM.Adapter
{
    partial class ItemInOutDailyReport_Criteria
    {
        /// <summary>The opening balances of the report's items (procedure 42300's answer).</summary>
        internal System.Data.DataView BalanceData { get { return dtServiceArgument; } }

        internal bool ByItemAttrib { get { return bIMBookDivideAttribute; } }
        internal bool ByItemBatch { get { return bIMBookDivideBatch; } }
        internal bool ContainUnApprove { get { return bContainUnApprove; } }
        internal bool DisplayStock { get { return bIsDisplayStock; } }
        internal bool DisplaySndUOM { get { return bIsDisplayStndPureQty; } }

        internal string StartDate { get { return strStartDate; } }
        internal string EndDate { get { return strEndDate; } }

        /// <summary>The report's first and last dates as the page's date labels show them.</summary>
        internal string BeginDateText { get { return strStartDate; } }
        internal string EndDateText { get { return strEndDate; } }

        /// <summary>The report's date range as the stock ledger it opens for a row takes it (DateStart/DateEnd).</summary>
        internal string DateLocalLastSettled { get { return strStartDate; } }
        internal string DateCur { get { return strEndDate; } }
    }
}
