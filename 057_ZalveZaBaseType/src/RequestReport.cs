/*
 * Acts as a process-wide switchboard of static events that passes report, fax, mailing, POS-bill
 * and decision-analysis requests to whatever handlers have subscribed, so callers need no
 * reference to the code that fulfils them. Each request travels in an argument object that the
 * caller builds. The Raise or request method hands that object to every subscriber in turn, and
 * the caller then reads back whatever the handlers wrote into it. ShowReport and
 * PreviewContinuously chain two events: a first handler must place an IPageApp in the arguments,
 * and ShowReportEvent is then fired with that page once it reports ready. GetReportTempldateTypes
 * likewise feeds the result of the system-flag event into the template-type event.
 */
using System.Windows.Forms;

using ZalveZa.IUI;
using ZalveZa.Report;
using CYSAREX.DWPUB.Contants;

namespace ZalveZa.BaseType
{
    /// <summary>
    /// All members are static, so subscriptions and LoadedRptDLL are shared by every caller in the
    /// process and last until removed; no instance is ever needed.
    /// </summary>
    public class RequestReport
    {
        /// <summary>
        /// 报表模板类型改变请求事件委托定义
        /// </summary>
        /// <param name="e">事件参数</param>
        public delegate void GetReportTemplateTypeEventHandler(RequestReportTemplateTypeArgs e);
        /// <summary>
        /// 报表模板请求事件委托定义
        /// </summary>
        /// <param name="e">事件参数</param>
        public delegate void GetReportTemplateEventHandler(RequestReportArgs e);
        /// <summary>
        /// 系统配置接口
        /// </summary>
        /// <param name="e">事件参数</param>
        public delegate void GetSysReportFlagHandler(RequestSysReportFlagArgs e);
        /// <summary>
        /// 请求生成报表事件委托定义
        /// </summary>
        /// <param name="e">事件参数</param>
        public delegate void PrepareReportEventHandler(RequestReportArgs e);
        /// <summary>
        /// 请求生成报表事件委托定义
        /// </summary>
        /// <param name="e">事件参数</param>
        public delegate void GetReportEventHandle(RequestReportArgs e);
        /// <summary>
        /// 获取单据界面事件
        /// </summary>
        /// <param name="ipage">单据界面对象</param>
        public delegate void ShowReportEventHandle(ZalveZa.IUI.IPageApp ipage);
        /// <summary>
        /// Delegates for continuous preview, fax, mailing, POS and decision-analysis requests; each
        /// takes one argument object, and handlers return results by setting its members rather
        /// than through a return value.
        /// </summary>
        public delegate void GetPreviewContinuouslyPageEventHandle(GetPreviewContinuouslyPageEventArgs e);
        public delegate void ReportFaxEventHandler(FaxInfo e);
        public delegate void ReportFaxContinuouslyEventHandler(FaxInfoCollection e);
        public delegate void ReportAmbassadorEventHandler(AmbassadorInfo e);
        public delegate void ReportAmbassadorContinuouslyEventHandler(AmbassadorInfoCollection e);
        public delegate void RequestPOSBillEventHandle(RequestPOSBillArgs e);
        public delegate void DecisionAnalysisReportEventHandler(DecisionAnalysisInfo e);

        #region 打印事件

        /// <summary>
        /// 全局API事件 - 报表编辑控件请求报表事件（处理报表：报表模板类别、报表返回格式、报表描述）
        /// </summary>
        public static event GetReportEventHandle GetReportEvent;

        /// <summary>
        /// 绑定GetReportEvent事件
        /// </summary>
        /// <param name="handle"></param>
        public static void BindGetReportEvent(GetReportEventHandle handle)
        {
            // Adds to the multicast event, so earlier subscribers are kept, and binding the same
            // handler twice makes it run twice per raise.
            GetReportEvent += handle;
        }

        /// <summary>
        /// 报表编辑控件请求报表模板类型改变事件
        /// </summary>
        public static event GetReportTemplateTypeEventHandler GetReportTemplateTypeEvent;

        /// <summary>
        /// 绑定GetReportTemplateTypeEvent事件
        /// </summary>
        /// <param name="handle"></param>
        public static void BindGetReportTemplateTypeEvent(GetReportTemplateTypeEventHandler handle)
        {
            GetReportTemplateTypeEvent += handle;
        }

        /// <summary>
        /// Runs every bound handler in subscription order with the same args; with no subscriber it
        /// returns without touching e, so the caller reads the args exactly as it built them.
        /// </summary>
        public static void RaiseReportTemplateTypeEvent(RequestReportTemplateTypeArgs e)
        {
            if (GetReportTemplateTypeEvent != null)
            {
                GetReportTemplateTypeEvent(e);
            }
        }

        /// <summary>
        /// 报表编辑控件请求报表模板事件
        /// </summary>
        public static event GetReportTemplateEventHandler GetReportTemplateEvent;

        /// <summary>
        /// 绑定GetReportTemplateEvent事件
        /// </summary>
        /// <param name="handle"></param>
        public static void BindGetReportTemplateEvent(GetReportTemplateEventHandler handle)
        {
            GetReportTemplateEvent += handle;
        }

        /// <summary>
        /// Despite its name, this raises GetReportTemplateEvent; handlers are expected to fill the
        /// requested template into e.
        /// </summary>
        public static void RaiseGenReportTemplateEvent(RequestReportArgs e)
        {
            if (GetReportTemplateEvent != null)
            {
                GetReportTemplateEvent(e);
            }
        }

        /// <summary>
        /// 报表编辑控件请求系统配置事件
        /// </summary>
        public static event GetSysReportFlagHandler GetSysReportFlagEvent;

        /// <summary>
        /// 绑定SysReportFlagEvent事件
        /// </summary>
        /// <param name="handle"></param>
        public static void BindSysReportFlagEvent(GetSysReportFlagHandler handle)
        {
            GetSysReportFlagEvent += handle;
        }

        /// <summary>
        /// Called first by GetReportTempldateTypes; handlers write the configuration value into
        /// e.SysReportFlag.
        /// </summary>
        public static void RaiseSysReportFlagEvent(RequestSysReportFlagArgs e)
        {
            if (GetSysReportFlagEvent != null)
            {
                GetSysReportFlagEvent(e);
            }
        }

        /// <summary>
        /// 请求生成报表事件
        /// </summary>
        public static event PrepareReportEventHandler PrepareReportEvent;

        /// <summary>
        /// 绑定请求生成报表事件
        /// </summary>
        /// <param name="handler"></param>
        public static void BindPrepareReportEvent(PrepareReportEventHandler handler)
        {
            PrepareReportEvent += handler;
        }

        /// <summary>
        /// Same guarded pattern: with no subscriber nothing is prepared and no error is raised.
        /// </summary>
        public static void RaisePrepareReportEvent(RequestReportArgs e)
        {
            if (PrepareReportEvent != null)
            {
                PrepareReportEvent(e);
            }
        }

        /// <summary>
        /// 获取界面事件
        /// </summary>
        public static event ShowReportEventHandle ShowReportEvent;

        /// <summary>
        /// 请求显示报表
        /// </summary>
        public static void ShowReport(RequestReportArgs args)
        {
            IPageApp ipage = null;
            if (GetReportEvent != null)
            {
                // GetReportEvent handlers must put the report page into args.IPageReport; the rest
                // of the method only reads it back.
                GetReportEvent(args);
            }
            // The as cast turns a missing page, or an object of another type, into null, which
            // ends the request silently.
            ipage = args.IPageReport as IPageApp;
            if (ipage == null)
            {
                return;
            }

            // This check comes before PreShowPage, so without a ShowReportEvent subscriber the
            // page is never even prepared.
            if (ShowReportEvent == null)
            {
                return;
            }

            if (!ipage.IsPageReady)
            {
                // The handler is attached before PreShowPage is called, so a PageReady raised
                // during that call is still caught.
                ipage.PageReady += (e, o) =>
                {
                    // The event data must be a UIReadyEventArgs or the cast throws; a page whose
                    // readiness was cancelled is not shown.
                    if (!((UIReadyEventArgs)o).UICancel)
                    {
                        // Tested again because PageReady may fire later, after the subscribers to
                        // ShowReportEvent have changed.
                        if (ShowReportEvent != null)
                        {
                            // The page shown is taken from the event sender, not from the ipage
                            // local.
                            ShowReportEvent(e as IPageApp);
                        }
                    }
                };
                ipage.PreShowPage();
            }
            else
            {
                // A page that is already ready is shown at once, synchronously within this call.
                ShowReportEvent(ipage);
            }
        }

        public static event GetPreviewContinuouslyPageEventHandle GetPreviewContinuouslyPageEvent;

        /// <summary>
        /// 绑定GetPreviewContinuouslyPageEvent事件
        /// </summary>
        /// <param name="handle"></param>
        public static void BindGetPreviewContinuouslyPageEvent(GetPreviewContinuouslyPageEventHandle handle)
        {
            GetPreviewContinuouslyPageEvent += handle;
        }

        /// <summary>
        /// 请求连续预览报表
        /// </summary>
        public static void PreviewContinuously(GetPreviewContinuouslyPageEventArgs args)
        {
            // Mirrors ShowReport step for step; only the first event differs, and the prepared
            // page is still shown through ShowReportEvent.
            IPageApp ipage = null;
            if (GetPreviewContinuouslyPageEvent != null)
            {
                // Handlers of the continuous-preview event must set args.IPageReport, or the
                // method returns at the null check below.
                GetPreviewContinuouslyPageEvent(args);
            }
            ipage = args.IPageReport as IPageApp;
            if (ipage == null)
            {
                return;
            }

            if (ShowReportEvent == null)
            {
                return;
            }

            if (!ipage.IsPageReady)
            {
                ipage.PageReady += (e, o) =>
                {
                    if (!((UIReadyEventArgs)o).UICancel)
                    {
                        if (ShowReportEvent != null)
                        {
                            ShowReportEvent(e as IPageApp);
                        }
                    }
                };
                ipage.PreShowPage();
            }
            else
            {
                ShowReportEvent(ipage);
            }
        }

        /// <summary>
        /// 请求生成传真事件
        /// </summary>
        public static event ReportFaxEventHandler ReportFaxEvent;

        /// <summary>
        /// The fax, mailing and decision-analysis events have no Bind method; subscribers use += on
        /// the public event directly.
        /// </summary>
        public static void RaiseReportFaxEvent(FaxInfo e)
        {
            if (ReportFaxEvent != null)
            {
                ReportFaxEvent(e);
            }
        }

        /// <summary>
        /// 请求生成连续打印传真事件
        /// </summary>
        public static event ReportFaxContinuouslyEventHandler ReportFaxContinuouslyEvent;

        /// <summary>
        /// Collection form of the fax request, handing all entries to the handlers in one call.
        /// </summary>
        public static void RaiseReportFaxContinuouslyEvent(FaxInfoCollection e)
        {
            if (ReportFaxContinuouslyEvent != null)
            {
                ReportFaxContinuouslyEvent(e);
            }
        }

        /// <summary>
        /// 请求生成邮寄对账单事件
        /// </summary>
        public static event ReportAmbassadorEventHandler ReportAmbassadorEvent;

        /// <summary>
        /// Single mailing request; with no subscriber it is dropped without notice.
        /// </summary>
        public static void RaiseReportAmbassadorEvent(AmbassadorInfo e)
        {
            if (ReportAmbassadorEvent != null)
            {
                ReportAmbassadorEvent(e);
            }
        }

        /// <summary>
        /// 请求生成连续邮寄对账单事件
        /// </summary>
        public static event ReportAmbassadorContinuouslyEventHandler ReportAmbassadorContinuouslyEvent;

        /// <summary>
        /// Collection form of the mailing request, raised once for the whole set.
        /// </summary>
        public static void RaiseReportAmbassadorContinuouslyEvent(AmbassadorInfoCollection e)
        {
            if (ReportAmbassadorContinuouslyEvent != null)
            {
                ReportAmbassadorContinuouslyEvent(e);
            }
        }
        /// <summary>
        /// 请求POS单事件
        /// </summary>
        public static event RequestPOSBillEventHandle RequestPOSBillEvent;

        /// <summary>
        /// 绑定请求POS单事件
        /// </summary>
        /// <param name="handle"></param>
        public static void BindRequestPOSBillEvent(RequestPOSBillEventHandle handle)
        {
            RequestPOSBillEvent += handle;
        }

        /// <summary>
        /// 执行请求POS单
        /// </summary>
        /// <param name="e"></param>
        public static void RequestPOSBill(RequestPOSBillArgs e)
        {
            // With no subscriber the POS bill request is dropped silently and e is left as the
            // caller built it.
            if (RequestPOSBillEvent != null)
            {
                RequestPOSBillEvent(e);
            }
        }


        #endregion

        /// <summary>
        /// 获取类型的报表模板类型
        /// </summary>
        /// <param name="iBizObjID">业务对象ID</param>
        public static ReportTemplateTypes GetReportTempldateTypes(int iBizObjID, bool isQueryPage)
        {
            //得到系统设置参数
            RequestSysReportFlagArgs reportSysArgs = new RequestSysReportFlagArgs();
            // The system flag must be fetched first because its value is passed into the
            // template-type request below.
            RaiseSysReportFlagEvent(reportSysArgs);
            // Read back from the args, so it holds whatever the system-flag handlers assigned.
            string strConfigVal = reportSysArgs.SysReportFlag;

            // The third argument negates isQueryPage: a query page passes false, any other page
            // passes true.
            RequestReportTemplateTypeArgs args = new RequestReportTemplateTypeArgs(strConfigVal, iBizObjID, !isQueryPage);
            RaiseReportTemplateTypeEvent(args);
            // Returns whatever the template-type handlers left in args; with no handler it is the
            // value set when RequestReportTemplateTypeArgs was constructed.
            return args.ReportTemplateTypes;
        }

        /// <summary>
        /// Backing store for LoadedRptDLL; being static, one value is shared by the whole process.
        /// </summary>
        private static string gs_sLoadedRptDLL = "";
        /// <summary>
        /// 已加载完毕的报表类库名称
        /// </summary>
        public static string LoadedRptDLL
        {
            get
            {
                return gs_sLoadedRptDLL;
            }
            // No check or notification on set; any value, null included, is stored as given.
            set
            {
                gs_sLoadedRptDLL = value;
            }
        }

        #region 辅助决策系统打印

        /// <summary>
        /// 全局API事件 - 辅助决策系统打印事件（处理报表：报表模板类别、报表返回格式、报表描述）
        /// </summary>
        public static event DecisionAnalysisReportEventHandler DecisionAnalysisReportEvent;

        /// <summary>
        /// Handlers receive the DecisionAnalysisInfo and act on it directly; nothing is read back
        /// here.
        /// </summary>
        public static void RaiseDecisionAnalysisReportEvent(DecisionAnalysisInfo e)
        {
            if (DecisionAnalysisReportEvent != null)
            {
                DecisionAnalysisReportEvent(e);
            }
        }

        #endregion

    }    
}
