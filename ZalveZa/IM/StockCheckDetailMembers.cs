// Members of the stock-count detail page (38013) lost with pieces of its classes: the field adapter's filter
// controls (its designer piece; InitFilterControls creates and places them) and the warehouse it reads,
// and the names the bill reads the result's last multi-input under.
using System.Data;
using ZalveZa.UIControl;

namespace ZalveZa.IM.Adapter
{
    public partial class StockCheckDetail_Field
    {
        private System.Windows.Forms.GroupBox grpFields;
        private TSAutoPanel tclButtons;
        private ZalveZa.Controls.TSEditor txtMeterialSeriesNCodeID;
        private ZalveZa.Controls.TSEditor txtItemNCode;
        private ZalveZa.Controls.TSEditor txtItemNCodeName;
        private ZalveZa.Controls.TSEditor txtItemAttrib4;
        internal System.Windows.Forms.Button btnFilter;
        private ITSEditor WHNCodeProvider;
        // The filter row over the detail grid (GetFilter, the result's btnFilter) is laid out when the editors exist.
        private bool showFilterFields = true;

        /// <summary>The header's warehouse (0 when none is chosen).</summary>
        internal long WarehouseID
        {
            get { return GetWhNCodeID(); }
        }
    }

    public partial class StockCheckDetail_Result
    {
        // The changed rows of the last multi-input (OnReadMultiInput) and their table names, as the bill reads them.
        internal DataSet dsInfo
        {
            get { return DSMultiInput; }
            set { DSMultiInput = value; }
        }

        internal string DetailTableName1 { get { return InsertTableName; } }
        internal string DetailTableName2 { get { return UpdateTableName; } }
        internal string DetailTableName3 { get { return DeleteTableName; } }
    }
}

namespace ZalveZa.IM.Adapter
{
    // The material stock-count detail result's fields lost with a piece of it (page 38022): the header's field
    // adapter and query it caches, the last warehouse its location list was read for, the last multi-input
    // (read by the bill as ChangedDataSet/ChangedTableName1-3) and the page parameters holding the count's key.
    public partial class IMMeterialStockCheckDetail_Result
    {
        private IMMeterialStockCheckDetail_Field adapterField;
        private long lastWarehouseID;
        private ZalveZa.IM.Presentation.IMMeterialStockCheckDetail_Query presentationQuery;
        private bool isImporting;
        private DataSet ds;
        private string insertTableName;
        private string updateTableName;
        private string deleteTableName;

        private object wherePKeyList
        {
            get { return this.PageParms; }
        }

        internal DataSet ChangedDataSet
        {
            get { return ds; }
            set { ds = value; }
        }

        internal string ChangedTableName1 { get { return insertTableName; } }
        internal string ChangedTableName2 { get { return updateTableName; } }
        internal string ChangedTableName3 { get { return deleteTableName; } }
    }
}
