// The lost pieces of IM's old stock manager's material and fitting queries (061 Presentation/IMStockBillManagerMeterial_Query,
// IMStockBillManagerMeterialTwain_Query, IMStockBillManagerFitting_Query, and the glass query IMStockBillManagerGlass_Query
// in Ts_ZalveZa.IM_IMGoodsInOut_RevokeInCheckInSearch_Query.cs): the filters its main form (frmStockMain) sets before a query and the
// queries send as their procedure's parameters ("" = no filter), the colour list the two-unit query collects
// for its result, and the material query's data and zero-stock fields its properties wrap.
using System.Collections.Generic;
using System.Data;

namespace ZalveZa.IM.Presentation
{
    partial class IMStockBillManagerMeterialTwain_Query
    {
        public string ItemNCodeNameFilter = "";
        public string ItemNCodeFilter = "";
        public string ItemAttrib1Filter = "";
        public string ItemAttrib2Filter = "";
        public string ItemAttrib3Filter = "";
        public string ItemAttrib4Filter = "";
        public string ItemAttrib6Filter = "";
        public string ItemModelFilter = "";
        public string MeterialSeriesNCodeNameFilter = "";
        public string StockStatusFilter = "";

        /// <summary>The stock colours of the last result (one column group each), as OnHandleQueryResult collects them.</summary>
        public List<string> LstColorColumn;
    }

    partial class IMStockBillManagerMeterial_Query
    {
        private DataView _dTDataSource;
        private bool _displayZeroStock;

        public string WarehouseNCodeIDFilter = "";
        public string ItemNCodeNameFilter = "";
        public string ItemNCodeFilter = "";
        public string ItemAttrib1Filter = "";
        public string ItemAttrib2Filter = "";
        public string ItemAttrib3Filter = "";
        public string ItemAttrib4Filter = "";
        public string ItemAttrib6Filter = "";
        public string ItemModelFilter = "";
        public string MeterialSeriesNCodeNameFilter = "";
        public string StockStatusFilter = "";
    }

    partial class IMStockBillManagerFitting_Query
    {
        public string ItemNCodeNameFilter = "";
        public string ItemNCodeFilter = "";
        public string ItemAttrib1Filter = "";
        public string ItemAttrib2Filter = "";
        public string ItemAttrib3Filter = "";
        public string ItemAttrib4Filter = "";
        public string ItemAttrib6Filter = "";
        public string ItemModelFilter = "";
        public string MeterialSeriesNCodeNameFilter = "";
        public string StockStatusFilter = "";
    }

    partial class IMStockBillManagerGlass_Query
    {
        public string ItemNCodeNameFilter = "";
        public string ItemNCodeFilter = "";
        public string ItemAttrib1Filter = "";
        public string ItemAttrib2Filter = "";
        public string ItemAttrib3Filter = "";
        public string ItemAttrib4Filter = "";
        public string ItemAttrib6Filter = "";
        public string ItemModelFilter = "";
        public string MeterialSeriesNCodeNameFilter = "";
        public string StockStatusFilter = "";
    }
}
