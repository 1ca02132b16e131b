using System;
using System.Data;

// RP's (066) own event arguments, handlers and invoice kinds, written from the payment manager's filter and
// header, and the in-stock payment grid that raise and read them.
namespace ZalveZa.RP
{
    /// <summary>Which payable invoices the payment manager lists: purchase (stock) invoices or other invoices.</summary>
    public enum RPInvoiceType
    {
        RPPurchase,
        RPInvoice
    }
}

namespace ZalveZa.RP.Args
{
    public class SelectPaymentTypeArgs : EventArgs
    {
        public SelectPaymentTypeArgs(RPInvoiceType invoiceType)
        {
            ERPInvoiceType = invoiceType;
        }

        public RPInvoiceType ERPInvoiceType { get; private set; }
    }

    public delegate void TSSelectPaymentTypeHandler(object sender, SelectPaymentTypeArgs e);

    /// <summary>The supplier chosen in the filter's list.</summary>
    public class AfterListViewSelectArgs : EventArgs
    {
        public AfterListViewSelectArgs(long supplierNCodeID)
        {
            SupplierNCodeID = supplierNCodeID;
        }

        public long SupplierNCodeID { get; private set; }
    }

    public delegate void TSAfterListViewSelectHandler(object sender, AfterListViewSelectArgs e);

    /// <summary>The stock bill numbers of the selected in-stock rows, comma separated.</summary>
    public class DataGridViewCellsSelectionArgs : EventArgs
    {
        public DataGridViewCellsSelectionArgs(string stockBillNoStr)
        {
            StockBillNoStr = stockBillNoStr;
        }

        public string StockBillNoStr { get; private set; }
    }

    public delegate void AfterDataGridViewCellsSelectionHandler(object sender, DataGridViewCellsSelectionArgs e);
}

namespace ZalveZa.RP.Controls
{
    /// <summary>The filter's criteria and supplier list kept for one invoice kind while the other is shown.</summary>
    internal class HistoryFilter
    {
        public string FromDateAltText;
        public string ToDateAltText;
        public object SecondaryFilter;
        public string FromDateText;
        public string ToDateText;
        public bool IsRangeEnabled;
        public object PrimaryFilter;
        public DataTable HistoryTable;
    }
}

// Namespaces that RP's query pages import and use nothing from: declared empty so their using directives stand.
namespace ZalveZa.BaseObject { }
namespace ZalveZa.UITool { }
