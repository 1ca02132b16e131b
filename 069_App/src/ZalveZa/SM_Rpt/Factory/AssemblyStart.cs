/*
 * On construction, subscribes handlers to the two static RequestReport events, so template-type
 * requests and pre-preview preparation are both forwarded to Report_SM. Every instance created
 * adds one more subscription to each event.
 */
using ZalveZa.BaseType;
using System.Windows.Forms;
namespace ZalveZa.SM_Rpt.Factory
{
    /// <summary>
    /// 动态链接库加载时，系统自动调用的类。
    /// 此类完成报表相关的初始化操作
    /// </summary>
    public class AssemblyStart
    {
        /// <summary>
        /// 必须添加无参数性的构造函数
        /// </summary>
        public AssemblyStart()
        {
            //订阅获取报表模板类的事件
            RequestReport.GetReportTemplateTypeEvent += new RequestReport.GetReportTemplateTypeEventHandler(AssemblyStart_GetReportTemplateTypeEvent);

            //订阅报表预览前的事件，用于填充数据、指定模块名称等
            RequestReport.PrepareReportEvent += new RequestReport.PrepareReportEventHandler(AssemblyStart_PrepareReportEvent);
            
        }

        /// <summary>
        /// 具体报表订阅报表预览前的事件
        /// </summary>
        /// <param name="e"></param>
        void AssemblyStart_PrepareReportEvent(RequestReportArgs e)
        {
            // Passes the preparation arguments to Report_SM unchanged.
            Report_SM.PepareReport(e);
        }

        /// <summary>
        /// 具体报表订阅的获取报表模板类的事件
        /// </summary>
        /// <param name="e"></param>
        void AssemblyStart_GetReportTemplateTypeEvent(RequestReportTemplateTypeArgs e)
        {
            // Passes the template-type request arguments to Report_SM unchanged.
            Report_SM.GetReportTemplateTypes(e);
        }
    }//end AssemblyStart
}
