/*
 * Supplies a fixed map from invoice-detail field names to Chinese text labels, built by one static
 * method that keeps no shared state.
 */
using System.Collections.Generic;

namespace ZENROVIO.BLLSM.BillModifyConfig {
    public class BillMofidyConfig {
        public static Dictionary<string, string> SMInvoiceDetailVerifyColumn() {
            // Each call builds a new 17-entry dictionary, so a caller changing it never affects
            // later calls; lookups are case-sensitive because no comparer is given.
            Dictionary < string, string> dic = new Dictionary<string, string>() { { "ItemNCodeName", "产品名称" }, 
            { "InvoiceQty", "订货数" }, { "MeterialDiscountRate", "材料打折" },
             { "BillPrice", "销售价格" }, { "TotalAmount", "生产单金额" }, { "DiscountRate", "折扣率" },
              { "OriginalDiscountAmount", "折扣额" }, { "Description", "备注" }, 
              { "DoorPricePolicy", "平方价" }, { "DoorComputePriceQty", "平方数" }, { "DoorPriceAddMinus", "加减价总额" },
               { "DoorPriceAdjust", "手工调价" }, { "DoorPriceAddMinusDesc", "加减价及调价说明" }, { "SNQty", "标签数" },
                { "IsClosed", "生产单关闭状态" }, { "CloseReason", "生产单关闭说明" }, { "CloseAdjustAmount", "关闭调整金额" } };
            return dic;
        }
    }
}
