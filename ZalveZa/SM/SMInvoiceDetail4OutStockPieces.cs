// Members of the SM out-stock detail bill (page 30037) that its pieces use and no piece declares, typed from
// their use: the page's constructor and designer container (as SMPageConstructors.cs does for other pages),
// the bill presentation's input flag and header number, the result adapter's last quantity and SN view (its table's
// columns as ReloadSNCode and the bill's save use them).
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using ZalveZa.BaseType;

namespace ZalveZa.SM
{
    public partial class SMInvoiceDetail4OutStock_b
    {
        private IContainer components;

        public SMInvoiceDetail4OutStock_b(StringDict pageParms)
            : base(pageParms)
        {
            InitializeComponent();
        }
    }
}

namespace ZalveZa.SM.Presentation
{
    public partial class SMInvoiceDetail4OutStock_Bill
    {
        /// <summary>Set false once the SN codes were sent; IsInputChanged answers it.</summary>
        private bool m_bInputChanged;

        /// <summary>The bill's header number: its _PKeyValue page parameter, as the save of its lines reads it.</summary>
        private long OutStockHeaderNo
        {
            get { return long.Parse(((Dictionary<string, string>)PageParms)["_PKeyValue"]); }
        }
    }
}

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceDetail4OutStock_Result
    {
        /// <summary>The quantity a cell held before its edit.</summary>
        private int iOldQty;

        /// <summary>The selected SN codes by OutStockDetailID, one row a line as ReloadSNCode fills it and the bill's
        /// save reads it: the count and the selected, added and deleted codes (lists of strings).</summary>
        private DataView dvSNSelect = new DataView(new DataTable { Columns = { { "OutStockDetailID", typeof(long) },
            { "SelectSNQty", typeof(int) }, { "lstSelect", typeof(object) }, { "lstAdd", typeof(object) }, { "lstDelete", typeof(object) } } });
    }
}
