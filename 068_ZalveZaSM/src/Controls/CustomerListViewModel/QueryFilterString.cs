/*
 * Holds row-filter expressions that pick customer orders for each stage of the order workflow, and
 * maps a list view type to one of them. Most nullable flags are wrapped as isnull(col,0), so a
 * null flag counts as 0 and still matches an "= 0" test. GetFilterByModelType returns the shared
 * static string itself. The fields are public and mutable, so a change made there or elsewhere
 * reaches every later caller.
 */
using System;
using System.Linq;
using CYSAREX.DWPUB.Contants;
using ZalveZa.AppShop;

namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    /// <summary>
    /// Most filters end with isnull(IsCompleted,0)=0, which keeps completed orders out of that
    /// stage's list. Filter4OutStockFinishBill and Filter4WebOrder have no such test.
    /// </summary>
    public class QueryFilterString
    {
        #region static fields

        /// <summary>
        /// 所有
        /// </summary>
        public static string Filter4AllBill = "isnull(IsCompleted,0) = 0 and isnull(IsCanceled,0) = 0 and isnull(IsClosed,0)=0";

        /// <summary>
        /// 新增订单
        /// </summary>
        public static string Filter4AddBill = "( BillVersionDone = 0 and isnull(IsCanceled,0) = 0 and isnull(BillVersionDone1,0) = 0) and isnull(IsCompleted,0)=0";

        /// <summary>
        /// 退单
        /// </summary>
        public static string Filter4ReturnBill = "( BillVersionDone = 1 and ApproveStatus = 0 ) and isnull(IsClosed,0)=0 and isnull(IsCompleted,0)=0";

        /// <summary>
        /// 订单定制
        /// </summary>
        public static string Filter4SubscriptionBill = "( BillVersionDone = 1 and ApproveStatus = 2 and ((BDBillClassID <> 224 and isnull(IsAllowProduce,0) = 0) or (BDBillClassID = 224 and isnull(OriginalInvoiceAmount,0)<>isnull(OriginalReceivedAmount,0)))  and isnull(IsCompleted,0)=0 and isnull(ProduceMode,0)<>1)";

        /// <summary>
        /// 订单定制
        /// </summary>
        public static string Filter4PMCBill = "(isnull(IsPlanned,0) = 0 and BillVersionDone = 1 and ApproveStatus = 2 and (isnull(IsAllowProduce,0) = 0 or isnull(IsAllowProduce2,0)=0)  and isnull(IsCompleted,0)=0 and isnull(ProduceMode,0)<>1)";

        /// <summary>
        /// 订单安排
        /// </summary>
        public static string Filter4ArrangeBill = "(IsAllowProduce = 1 and isnull(IsPlanned,0) = 0 ) and isnull(IsClosed,0)=0 and isnull(IsCompleted,0)=0 and isnull(ProduceMode,0)<>1";

        /// <summary>
        /// 生产订单
        /// </summary>
        public static string Filter4ProcessBill = "(  isnull(IsPlanned,0) = 1) and isnull(IsClosed,0)=0 and isnull(InStockStatus,0) <> 2 and isnull(IsCompleted,0)=0";

        /// <summary>
        /// 成品入库
        /// </summary>
        public static string Filter4InStockBill = "(  isnull(IsPlanned,0) = 1) and isnull(IsClosed,0)=0 and isnull(InStockStatus,0) <> 2 and isnull(IsCompleted,0)=0 and InvoiceQty>0";

        /// <summary>
        /// 订单收款
        /// </summary>
        public static string Filter4GatheringBill = "( (isnull(IsAllowProduce,0) <> 0 or (BDBillClassID = 224 and isnull(OriginalInvoiceAmount,0)<>isnull(OriginalReceivedAmount,0)) and ApproveStatus = 2) and ( isnull(GatheringStatus,0) <> 2 or isnull(IsAllowOutStock,0) = 0 )  and isnull(IsCompleted,0)=0)";

        /// <summary>
        /// 配单
        /// </summary>
        public static string Filter4OutStockBill =
            @"(IsPlanned = 1 and isnull(IsAllowOutStock,0) <> 0  and isnull(IsClosed,0)=0) and OutStockStatus <> 2 and isnull(IsCompleted,0)=0 and isnull(OutStockPlanQty,0) < isnull(SNQty,0)";

        /// <summary>
        /// 配单计划
        /// </summary>
        public static string Filter4OutStockPlanBill = "( isnull(OutStockNeedQty,0) > 0 and OutStockStatus <> 2 ) and isnull(IsClosed,0)=0 and isnull(IsCompleted,0)=0";

        /// <summary>
        /// 配单执行
        /// </summary>
        public static string Filter4OutStockFactBill = "( ( isnull(OutStockFactQty,0) > 0 and OutStockStatus = 0 ) or OutStockStatus = 1 ) and isnull(IsClosed,0)=0 and isnull(OutStockedQty,0)<>isnull(OutStockFactQty,0) and isnull(IsCompleted,0)=0";

        /// <summary>
        /// 发货
        /// </summary>
        public static string Filter4OutStockListBill = "(IsPlanned = 1 and isnull(IsAllowOutStock,0) <> 0  and isnull(IsClosed,0)=0) and OutStockStatus <> 2 and isnull(IsCompleted,0)=0";

        /// <summary>
        /// 发货完结
        /// </summary>
        public static string Filter4OutStockFinishBill = "( isnull(OutStockFactQty,0) > 0 and OutStockStatus >=1 and isnull(IsClosed,0)=0 )";

        /// <summary>
        /// 主管审核
        /// </summary>
        public static string Filter4ManagerApprove = @"BillVersionDone = 0 and isnull(BillVersionDone1,0) = 1 and isnull(BillVersionDone2,0) = 0 and isnull(IsCanceled,0) = 0 and IsCompleted = 0 and isnull(IsCompleted,0)=0";

        /// <summary>
        /// 价格主管审核
        /// </summary>
        public static string Filter4PriceApprove = @"BillVersionDone = 0 and isnull(BillVersionDone1,0) = 1 and isnull(BillVersionDone2,0) = 1 and isnull(IsCanceled,0) = 0 and IsCompleted = 0 and isnull(IsCompleted,0)=0";

        /// <summary>
        /// 云商城订单
        /// </summary>
        public static string Filter4WebOrder = "isnull( IsWebOrder,0)=1 and isnull(WebOrderStatus,2)=1";
        #endregion

        #region static meature



        /// <summary>
        /// Maps a list view type to its filter text. View types with no case here get string.Empty
        /// rather than an exception.
        /// </summary>
        public static string GetFilterByModelType(CustomerListViewType mCustomerListViewType)
        {
            switch (mCustomerListViewType)
            {
                case CustomerListViewType.AddBill:
                    return QueryFilterString.Filter4AddBill;
                case CustomerListViewType.ProductProcess:
                    return QueryFilterString.Filter4ProcessBill;
                // InStock is the production filter plus InvoiceQty>0. An order in production with
                // zero quantity therefore appears under ProductProcess but not under InStock.
                case CustomerListViewType.InStock:
                    return QueryFilterString.Filter4InStockBill;
                // Return takes orders with BillVersionDone = 1 and ApproveStatus = 0. Subscription
                // below also needs BillVersionDone = 1, but with ApproveStatus = 2.
                case CustomerListViewType.Return:
                    return QueryFilterString.Filter4ReturnBill;
                case CustomerListViewType.Subscription:
                    return QueryFilterString.Filter4SubscriptionBill;
                case CustomerListViewType.OutStockPlan:
                    return QueryFilterString.Filter4OutStockPlanBill;
                // The Print view is served by the arrange filter, which takes orders allowed to
                // produce (IsAllowProduce = 1) but not yet planned.
                case CustomerListViewType.Print:
                    // For a PMC manager the arrange filter is tightened to also require
                    // IsAllowProduce2=1. The Contains test looks for the exact text the
                    // replacement inserts, so the rewrite runs once. "(IsAllowProduce = 1 and ..."
                    // becomes "(IsAllowProduce = 1  and IsAllowProduce2=1  and ...", and later
                    // calls find IsAllowProduce2=1 and skip the rewrite.
                    if (ApplicationPermission.App_PMCManager && !QueryFilterString.Filter4ArrangeBill.Contains("IsAllowProduce2=1"))
                    {
                        // The rewritten text is stored back in the static field, so later calls
                        // return it whatever App_PMCManager is then.
                        QueryFilterString.Filter4ArrangeBill = QueryFilterString.Filter4ArrangeBill.Replace("IsAllowProduce = 1", "IsAllowProduce = 1  and IsAllowProduce2=1 ");
                    }
                    return QueryFilterString.Filter4ArrangeBill;
                case CustomerListViewType.OutStockFact:
                    return QueryFilterString.Filter4OutStockFactBill;
                case CustomerListViewType.OutStockFinish:
                    return QueryFilterString.Filter4OutStockFinishBill;
                case CustomerListViewType.AllBill:
                    return QueryFilterString.Filter4AllBill;
                // An order stays in the Gathering list while GatheringStatus is not 2 or outbound
                // is not yet allowed. It drops out only when GatheringStatus = 2 and
                // IsAllowOutStock <> 0.
                case CustomerListViewType.Gathering:
                    return QueryFilterString.Filter4GatheringBill;
                // OutStock also needs OutStockPlanQty < SNQty. An order with SNQty 5 and 3 planned
                // stays listed, and it leaves once 5 are planned.
                case CustomerListViewType.OutStock:
                     return QueryFilterString.Filter4OutStockBill;
                default:
                    return string.Empty;
            }
        }
        #endregion
    }
}
