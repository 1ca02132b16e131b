using ZalveZa.BaseType;
using ZalveZa.Constants;
using ZalveZa.IUI;

namespace ZalveZa.BD
{
    internal partial class BDPageFactory
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BDPageFactory()
        {
            // Runtime setup runs first, before nae receives this instance, and that order is kept
            // on every construction.
            InitializeRuntime();
            // nae is handed the fully built factory, so nothing after this line can alter what it
            // sees at registration.
            nae(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static void GetPage(object e)
        {
            int pageType = GetPageType(e);
            // Zero means no page was requested. A non-null PageResult means an earlier handler
            // already supplied a screen, so the first result set is never overwritten and no
            // second instance is built.
            if (pageType == 0 || GetPageResult(e) != null)
            {
                return;
            }

            // Each case builds exactly one page and returns at once. Every constructed type must
            // implement IPageApp, or SetPageResult throws InvalidCastException after the page has
            // already been created.
            switch (pageType)
            {
                case 1022:
                    SetPageResult(e, new ZalveZa.BD.MMUOM_b(GetPageParams(e)));
                    return;
                case 1062:
                    SetPageResult(e, new ZalveZa.BD.ReportTemplate_d(GetPageParams(e)));
                    return;
                case 1054:
                    SetPageResult(e, new ZalveZa.BD.ReportTemplateConfig(GetPageParams(e)));
                    return;
                case 1063:
                    SetPageResult(e, new ZalveZa.BD.ReportTemplate_q(GetPageParams(e)));
                    return;
                case 1067:
                    SetPageResult(e, new ZalveZa.BD.BDAccessory_q(GetPageParams(e)));
                    return;
                case 1068:
                    SetPageResult(e, new ZalveZa.BD.BDAccessory_d(GetPageParams(e)));
                    return;
                case 31001:
                    SetPageResult(e, new ZalveZa.BD.BDCustomer_q(GetPageParams(e)));
                    return;
                case 31002:
                    SetPageResult(e, new ZalveZa.BD.NCode_d(GetPageParams(e)));
                    return;
                case 31004:
                    SetPageResult(e, new ZalveZa.BD.ImageOutPage_d(GetPageParams(e)));
                    return;
                case 31005:
                    SetPageResult(e, new ZalveZa.BD.ImageInPage_d(GetPageParams(e)));
                    return;
                case 31007:
                    SetPageResult(e, new ZalveZa.BD.NCodeForbidden_q(GetPageParams(e)));
                    return;
                case 31010:
                    SetPageResult(e, new ZalveZa.BD.CustomerItem_q(GetPageParams(e)));
                    return;
                case 31011:
                    SetPageResult(e, new ZalveZa.BD.NCodePage(GetPageParams(e)));
                    return;
                case 31012:
                    SetPageResult(e, new ZalveZa.BD.NCodePageRight_q(GetPageParams(e)));
                    return;
#if BD_PAGES_PENDING
                case 31013:
                    SetPageResult(e, new ZalveZa.BD.BDNCodePage(GetPageParams(e)));
                    return;
#endif
                case 31014:
                    SetPageResult(e, new ZalveZa.BD.BDNCodeTreeReturn(GetPageParams(e)));
                    return;
                case 31015:
                    SetPageResult(e, new ZalveZa.BD.SBConfig(GetPageParams(e)));
                    return;
                case 31016:
                    SetPageResult(e, new ZalveZa.BD.BDNCodeTreeReturn4Transfer(GetPageParams(e)));
                    return;
                case 31020:
                    SetPageResult(e, new ZalveZa.BD.SMSSend(GetPageParams(e)));
                    return;
                case 31021:
                    SetPageResult(e, new ZalveZa.BD.BDInvoiceHistoryPrice_q(GetPageParams(e)));
                    return;
                case 31022:
                    // This page and a few others below take no parameters, so PageParams is
                    // neither read nor cast for these numbers.
                    SetPageResult(e, new ZalveZa.BD.TeachVideo.BDTeachVideo());
                    return;
                case 31023:
                    SetPageResult(e, new ZalveZa.BD.Locker_q(GetPageParams(e)));
                    return;
#if BD_PAGES_PENDING
                case 31024:
                    SetPageResult(e, new ZalveZa.BD.SessionActive_q(GetPageParams(e)));
                    return;
#endif
                case 31025:
                    SetPageResult(e, new ZalveZa.BD.BDNCodePageNew(GetPageParams(e)));
                    return;
                case 31026:
                    // No parameters are passed here, so any values in PageParams are ignored for
                    // this number.
                    SetPageResult(e, new ZalveZa.BD.BDBillCodingRuleSetting_q());
                    return;
                case 31027:
                    SetPageResult(e, new ZalveZa.BD.BDSteelImage_q(GetPageParams(e)));
                    return;
                case 31028:
                    SetPageResult(e, new ZalveZa.BD.PTRoute.BDPTRoute_q(GetPageParams(e)));
                    return;
                case 31029:
                    SetPageResult(e, new ZalveZa.BD.BDItemLocation_q(GetPageParams(e)));
                    return;
                case 31030:
                    SetPageResult(e, new ZalveZa.BD.BDReportType_d());
                    return;
                case 31032:
                    SetPageResult(e, new ZalveZa.BD.SLDoorGlass.DoorGlassMainForm(GetPageParams(e)));
                    return;
                case 31033:
                    SetPageResult(e, new ZalveZa.BD.BDOutStockDriver_q(GetPageParams(e)));
                    return;
                case 31034:
                    SetPageResult(e, new ZalveZa.BD.SBSysLog_q(GetPageParams(e)));
                    return;
                case 31035:
                    SetPageResult(e, new ZalveZa.BD.PTRoute.PTWorkProcedure_q(GetPageParams(e)));
                    return;
                case 31036:
                    SetPageResult(e, new ZalveZa.BD.MMItemColorDoorNum_q(GetPageParams(e)));
                    return;
#if BD_PAGES_PENDING
                case 31037:
                    SetPageResult(e, new ZalveZa.BD.MMItemMaterialIn_q(GetPageParams(e)));
                    return;
                case 31038:
                    SetPageResult(e, new ZalveZa.BD.BDNCodeBatchTransfer(GetPageParams(e)));
                    return;
                case 31039:
                    SetPageResult(e, new ZalveZa.BD.MMBOMDoorWPPicture(GetPageParams(e)));
                    return;
#endif
                case 31040:
                    SetPageResult(e, new ZalveZa.BD.BDParm4BomDoorWPPicture_q(GetPageParams(e)));
                    return;
                case 31041:
                    SetPageResult(e, new ZalveZa.BD.WPFactorySeries.FactorySeriesBatchControl(GetPageParams(e)));
                    return;
                case 31042:
                    SetPageResult(e, new ZalveZa.BD.WPFactorySeries.BDBOMDoorParm4BatchControl(GetPageParams(e)));
                    return;
                case 31043:
                    SetPageResult(e, new ZalveZa.BD.WPFactorySeries.BatchEditSNFormula4FactorySeries_q(GetPageParams(e)));
                    return;
                case 31044:
                    SetPageResult(e, new ZalveZa.BD.BDFormulaIO());
                    return;
#if BD_PAGES_PENDING
                case 31045:
                    SetPageResult(e, new ZalveZa.BD.SOLRELIAWeixinBuy.frmWeixin());
                    return;
#endif
                case 31046:
                    SetPageResult(e, new ZalveZa.BD.Controls.TSFactorySeriesAndBOMSelect(GetPageParams(e)));
                    return;
#if BD_PAGES_PENDING
                case 31047:
                    SetPageResult(e, new ZalveZa.BD.WPFactorySeries.BatchControlFactorySeries_tv());
                    return;
#endif
                case 31048:
                    SetPageResult(e, new ZalveZa.BD.BDWebOrderForbidItem());
                    return;
                case 31049:
                    SetPageResult(e, new ZalveZa.BD.BDMeterialSeriesReturn(GetPageParams(e)));
                    return;
                case 31050:
                    SetPageResult(e, new ZalveZa.BD.BDMMItenBaseAllReturn(GetPageParams(e)));
                    return;
#if BD_PAGES_PENDING
                case 31051:
                    SetPageResult(e, new ZalveZa.BD.SOLRELIAWeixinBuy.WeixinBuyRegist(GetPageParams(e)));
                    return;
#endif
                case 31052:
                    SetPageResult(e, new ZalveZa.BD.BDWarehouseInfoReturn(GetPageParams(e)));
                    return;
#if BD_PAGES_PENDING
                case 31053:
                    SetPageResult(e, new ZalveZa.BD.SOLRELIAWeixinBuy.WeixinTryFunction(GetPageParams(e)));
                    return;
                case 31054:
                    SetPageResult(e, new ZalveZa.BD.JointMaterialSale.BDConfig4MaterialSale());
                    return;
#endif
                case 31055:
                    SetPageResult(e, new ZalveZa.BD.JointMaterialSale.BDPushOrder2MTV(GetPageParams(e)));
                    return;
                case 31056:
                    SetPageResult(e, new ZalveZa.BD.IMWarehouse_q(GetPageParams(e)));
                    return;
                case 31057:
                    SetPageResult(e, new ZalveZa.BD.IMNCodePage());
                    return;
                case 31060:
                    SetPageResult(e, new ZalveZa.BD.SMSSetting());
                    return;
                case 31061:
                    SetPageResult(e, new ZalveZa.BD.Alarm.BDAlarmConfig());
                    return;
                // Unknown numbers leave PageResult null, so another handler of the same event can
                // still answer the request.
                default:
                    return;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int GetPageType(object e)
        {
            // This is a direct cast, so a null or foreign argument throws here instead of yielding
            // zero.
            return ((GetPageEventArgs)e).PageType;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetPageResult(object e)
        {
            // Null here means no screen has been chosen yet. GetPage relies on this to tell
            // pending requests from answered ones.
            return ((GetPageEventArgs)e).PageResult;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static StringDict GetPageParams(object e)
        {
            // A null PageParams passes through the cast as null and reaches the page constructor
            // unchanged. A value of any other type than StringDict throws InvalidCastException.
            return (StringDict)((GetPageEventArgs)e).PageParams;
        }

        /// <summary>
        /// The cast to IPageApp happens before assignment, so a failed cast leaves the previous
        /// PageResult untouched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetPageResult(object e, object page)
        {
            ((GetPageEventArgs)e).PageResult = (IPageApp)page;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            // The constructor calls this before anything else, so it completes before nae runs.
            u.ba.ytt();
        }
    }
}
