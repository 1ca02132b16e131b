/*
 * Answers page request events by mapping a numeric page type to a new page object built from the
 * request's parameters. The event is left untouched when the type is zero, or when a result is
 * already present, so an earlier result is never replaced. It is also left untouched when the type
 * lies outside 39001 to 40000. Within that range only the listed cases 39001 to 39010 produce a
 * page. A type such as 39500 passes the guards but leaves PageResult null.
 */
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.PM;
namespace PageRouting
{
    internal partial class PageRouter
    {
        /// <summary>
        /// 获取页面事件的处理程序
        /// </summary>
        public static void HandlePageRequest(object e)
        {
            // The argument is cast to GetPageEventArgs at each use; any other object type throws
            // InvalidCastException here.
            int pageType = ((GetPageEventArgs)e).PageType;
            if (pageType == 0)
                return;
            if (((GetPageEventArgs)e).PageResult != null)
                return;
            // Both bounds are inclusive: 39001 and 40000 pass this check, while 39000 and 40001
            // return.
            if (pageType < 39001 || pageType > 40000)
                return;
            // Cases appear out of numeric order; a switch matches by value, so their order has no
            // effect.
            switch (pageType)
            {                
                // Each case casts PageParams to StringDict before constructing the page. A
                // parameter object of another type throws InvalidCastException, while null passes
                // through the cast as null.
                case 39001: // 39001, 采购订单头
                    {
                        ((GetPageEventArgs)e).PageResult = new PurchaseOrderHeader_q((StringDict)(((GetPageEventArgs)e).PageParams));
                        break;
                    }
                case 39008: // 39008 MTS采购订单浏览
                    {
                        ((GetPageEventArgs)e).PageResult = new PMPurchaseOrderHeader4SOLRELIA_q((StringDict)(((GetPageEventArgs)e).PageParams));
                        break;
                    }
                case 39010: // 39010 采购申请与明细
                    {
                        ((GetPageEventArgs)e).PageResult = new PMApplicationDetail_b((StringDict)(((GetPageEventArgs)e).PageParams));
                        break;
                    }
                case 39002: // 39002, 采购订单明细
                    {
                        ((GetPageEventArgs)e).PageResult = new PurchaseOrderDetail_b((StringDict)(((GetPageEventArgs)e).PageParams));
                        break;
                    }
                case 39003: // 39003, 采购订单明细材料
                    {
                        ((GetPageEventArgs)e).PageResult = new PurchaseOrderDetailMeterial_b((StringDict)(((GetPageEventArgs)e).PageParams));
                        break;
                    }
                case 39005: // 39005, 采购订单明细附件
                    {
                        ((GetPageEventArgs)e).PageResult = new PurchaseOrderDetailFitting_b((StringDict)(((GetPageEventArgs)e).PageParams));
                        break;
                    }
                case 39004: // 39004, 采购订单明细玻璃
                    {
                        ((GetPageEventArgs)e).PageResult = new PurchaseOrderDetailGlass_b((StringDict)(((GetPageEventArgs)e).PageParams));
                        break;
                    }
                case 39009: // 39009 采购订单申请
                    {
                        ((GetPageEventArgs)e).PageResult = new PMApplicationHeader_q((StringDict)(((GetPageEventArgs)e).PageParams));
                        break;
                    }
                case 39006: // 39006 采购删加备注表（采购等于订单）
                    {
                        ((GetPageEventArgs)e).PageResult = new PurchaseOrderHeaderRef_q((StringDict)(((GetPageEventArgs)e).PageParams));
                        break;
                    }
                case 39007: // 39007, 采购订单列表
                    {
                        ((GetPageEventArgs)e).PageResult = new PurchaseOrderList_q((StringDict)(((GetPageEventArgs)e).PageParams));
                        break;
                    }
            }
        }
    }
}
