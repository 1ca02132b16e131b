using System.Collections.Generic;
using System.Data;
using CYSAREX.DWPUB.BLL;
using ZENROVIO.DALProfile;

namespace ZENROVIO.BLLSM
{
    /// <summary>The fields of the detail update's transaction runner, typed as BLLSMInvoiceDetail.Update (.9) sets
    /// them and RunDetailUpdate (.23) reads them.</summary>
    public partial class BLLSMInvoiceDetail
    {
        private sealed partial class DetailUpdateRunner
        {
            public BLLSMInvoiceDetail Owner;
            public DALExecuteArgs ExecuteArgs;
            public t_Bool IsValid;
            public t_BigID HeaderId;
            public t_BigID DetailId;
            public t_BigID ParentId;
            public t_nUser UserId;
            public t_nDesc Location;
            public t_nDesc Category;
            public t_BigID RepairId;
            public t_Qty ScrapQty;
            public t_Bool IsLocked;
            public t_Float DiscountRate;
            public t_Price ListPrice;
            public t_Float TaxRate;
            public t_Price CostPrice;
            public t_Price RepairPrice;
            public t_Price BasePrice;
            public t_Amount DiscountAmount;
            public t_Price SalePrice;
            public t_BigID MaterialId;
            public t_BigDesc LongDescription;
            public t_BigDesc LongNote;
            public t_Bool IsRepair;
            public t_nDesc OptionalRemark;
            public t_Desc DescriptionText;
            public t_Status ItemStatus;
            public t_BigID LinkedId;
            public t_ID IndexId;
            public t_Table TableName;
            public t_nDesc ExtraRemark4;
            public t_Status ExtraStatus;
            public t_Status DetailStatus;
            public Dictionary<int, DataTable> TableCache;
            public t_Qty BaseQty;
            public t_BigID BatchId;
            public t_nDesc Coding;
            public t_nDesc Description;
            public DataTable DetailTable;
            public t_nDesc ExtraRemark1;
            public t_nDesc ExtraRemark2;
            public t_nDesc ExtraRemark3;
            public t_Status InvoiceStatus;
            public t_Qty IssuedQty;
            public t_Amount LineAmount;
            public t_Status LineStatus;
            public t_BigID OrderId;
            public t_Qty PendingQty;
            public t_BigID ProductId;
            public t_Qty Quantity;
            public t_Qty ReceivedQty;
            public t_nDesc Remark;
            public t_Qty RequiredQty;
            public t_Qty ReservedQty;
            public t_Qty ReturnedQty;
            public string SearchText;
            public t_Qty ShippedQty;
            public t_Qty StockQty;
            public t_BigID TargetId;
            public t_Amount TaxAmount;
            public decimal TotalAmount;
            public t_Price UnitPrice;
            public t_Qty UsedQuantity;
            public t_BigID WorkOrderId;
            public t_BigID PriceListId;
            public t_SmallID SmallId;
            public t_Bool IsConfirmed;
        }
    }
}
