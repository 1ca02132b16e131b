using ZalveZa.BaseType;

namespace ZalveZa.IM.Factory
{
    /// <summary>
    /// Maps a page number to a new inventory screen and stores it in e.PageResult; numbers it does
    /// not know leave the result untouched.
    /// </summary>
    class ClassCommandFactory
    {
        public static void GetPage(GetPageEventArgs e)
        {
            // Page number zero means no screen was asked for.
            int page_type = e.PageType;
            if (page_type == 0)
            {
                return;
            }
            // A result already set by another handler is kept, so the first handler to answer
            // wins.
            if (e.PageResult != null)
            {
                return;
            }
            // This module owns only 38001 to 39000 inclusive; other numbers are left for other
            // handlers.
            if (page_type < 38001 || page_type > 39000)
            {
                return;
            }
            // Unlisted numbers in range, such as 38024, 38026, 38027 and anything above 38033,
            // fall to default and leave the result null.
            switch (page_type)
            {
#if IM_PAGES_PENDING
                case 38001:
                    // This screen and those for 38010 and 38016 are built without e.PageParams, so
                    // any parameters sent with these numbers are not passed on.
                    e.PageResult = new ZalveZa.IM.IMStockBillManager_q();
                    break;
                // Meterial, Glass and Fitting detail screens get separate numbers (38002, 38003,
                // 38005); a new detail kind needs its own number here.
#endif
                case 38002:
                    e.PageResult = new ZalveZa.IM.StockBillDetailMeterial_b(e.PageParams);
                    break;
                case 38003:
                    e.PageResult = new ZalveZa.IM.StockBillDetailGlass_b(e.PageParams);
                    break;
                case 38004:
                    e.PageResult = new ZalveZa.IM.IMStockBillHeader_q(e.PageParams);
                    break;
                case 38005:
                    e.PageResult = new ZalveZa.IM.StockBillDetailFitting_b(e.PageParams);
                    break;
                case 38006:
                    e.PageResult = new ZalveZa.IM.StockDeskBook_q(e.PageParams);
                    break;
                case 38007:
                    e.PageResult = new ZalveZa.IM.FiscalPeriodOperation(e.PageParams);
                    break;
                case 38008:
                    e.PageResult = new ZalveZa.IM.FDFiscalYear_q(e.PageParams);
                    break;
                case 38009:
                    e.PageResult = new ZalveZa.IM.ItemInOutCollectionNew_q(e.PageParams);
                    break;
                case 38010:
                    e.PageResult = new ZalveZa.IM.PMC.PurchaseMeterialControl_q();
                    break;
                case 38011:
                    e.PageResult = new ZalveZa.IM.StockCheckHeader_add(e.PageParams);
                    break;
                case 38012:
                    e.PageResult = new ZalveZa.IM.StockCheckHeader_q(e.PageParams);
                    break;
                case 38013:
                    e.PageResult = new ZalveZa.IM.StockCheckDetail_b(e.PageParams);
                    break;
                case 38014:
                    e.PageResult = new ZalveZa.IM.PeriodCloseBillUnAprove_q(e.PageParams);
                    break;
                case 38015:
                    e.PageResult = new ZalveZa.IM.IMStockBillHeaderNoPrice_q(e.PageParams);
                    break;
                case 38016:
                    e.PageResult = new ZalveZa.IM.IMBalStockValue_q();
                    break;
                case 38017:
                    e.PageResult = new ZalveZa.IM.ItemInOutDailyReport_q(e.PageParams);
                    break;
                case 38018:
                    e.PageResult = new ZalveZa.IM.IMStockBillHeaderRef_q(e.PageParams);
                    break;
                case 38019:
                    e.PageResult = new ZalveZa.IM.StockDeskBookDaily_q(e.PageParams);
                    break;
                case 38020:
                    e.PageResult = new ZalveZa.IM.HiddenList_q(e.PageParams);
                    break;
                case 38021:
                    e.PageResult = new ZalveZa.IM.IMBalWarehouse_q(e.PageParams);
                    break;
                case 38022:
                    e.PageResult = new ZalveZa.IM.IMMeterialStockCheckDetail_b(e.PageParams);
                    break;
                case 38023:
                    e.PageResult = new ZalveZa.IM.IMMeterialStockCheckHeaderAdd_b(e.PageParams);
                    break;
                case 38025:
                    e.PageResult = new ZalveZa.IM.MaterialSell.IMMaterialOutStockBill_q(e.PageParams);
                    break;
                case 38028:
                    e.PageResult = new ZalveZa.IM.OuterOrder.IMOuterOrderInStock_q(e.PageParams);
                    break;
                case 38029:
                    e.PageResult = new ZalveZa.IM.IMStockBillManagerNew_q(e.PageParams);
                    break;
                case 38030:
                    e.PageResult = new ZalveZa.IM.IMMaterialInStockBill_q(e.PageParams);
                    break;
                case 38031:
                    e.PageResult = new ZalveZa.IM.StockBillHeaderFast_q(e.PageParams);
                    break;
                case 38032:
                    e.PageResult = new ZalveZa.IM.IMLocation_q(e.PageParams);
                    break;
                case 38033:
                    e.PageResult = new ZalveZa.IM.IMLocationBalStock_q(e.PageParams);
                    break;
                default:
                    break;
            }
        }
    }
}
