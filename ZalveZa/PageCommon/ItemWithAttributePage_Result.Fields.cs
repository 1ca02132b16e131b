using System;
using System.Collections.Generic;
using System.Data;
using ZalveZa.UIControl;

namespace ZalveZa.PageCommon.Adapter
{
    // The constructor (as UIBill creates child result adapters) and the fields behind the properties of
    // ItemWithAttributePage_Result.cs that no file declares, typed from their use there.
    public partial class ItemWithAttributePage_Result
    {
        private string mediatorLastClickedItemNCode;
        private Dictionary<string, DataRow> hashtableAttribValue = new Dictionary<string, DataRow>();
        private ITSEditor mediatorWarehouseEditor;
        private long mediatorWarehouseNCodeID;
        private byte mediatorPriceType;
        private long mediatorSupplierNCodeID;
        private long mediatorCustomerNCodeID;
        private DateTime mediatorBillDate;
        private int mediatorMemberID;
        private string mediatorQuantityColumnName;
        private string mediatorPriceColumnName;
        private string mediatorAmountColumnName;
        private string mediatorOriginalPriceColumnName;
        private string mediatorOriginalAmountColumnName;
        private string mediatorPrice4TaxColumnName;
        private string mediatorAmount4TaxColumnName;
        private string mediatorOriginalPrice4TaxColumnName;
        private string mediatorOriginalAmount4TaxColumnName;
        private string mediatorTaxRateColumnName;
        private decimal mediatorExchangeRate;
        private byte mediatorConvertMode;

        public ItemWithAttributePage_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
    }
}
