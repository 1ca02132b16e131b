using System;
using System.Windows.Forms;
using System.Drawing;

using ZalveZa.IUI;

using CYSAREX.TSErrorException;
using CYSAREX.DomainModel.Model;
using CYSAREX.DomainModel.Entity;
using ZalveZa.UIControl;
using ZalveZa.PERef;
using CYSAREX.DWPUB.Contants;
using ZalveZa.Presentation;
using ZalveZa.Constants;
using ZalveZa.LookUp;
using ZalveZa.Presentation.ClassConstract;


using ZalveZa.ExportTool;
using System.Xml.Schema;

using ZalveZaPresentation.Plugin.Print;
using System.Xml.XPath;
using System.Reflection.Emit;

using FastReport;
using FastReport.Data;
using FastReport.Design;
using FastReport.Export.Pdf;
using FastReport.Preview;
using System.Data.SqlClient;
using ZalveZaPresentation.Plugin.PTCode;
using CYSAREX.MetaData;
using ZalveZa.Comman.PluginHelper;
using ZalveZa.ReportPreview;
using Application = System.Windows.Forms.Application;
using Point = System.Drawing.Point;


using ZalveZaPresentation.Plugin.Batch;
using ZalveZa.PERef.Log;
using ZalveZa.StyleResource;
using ZalveZa.Comman.Print;
using ZalveZa.CommonModel.LookUp;
using ZalveZa.CommonModel;




namespace ZalveZa.Plugin
{
    /// <summary>
    /// 包含快速查询界面的后台控制;
    /// </summary>
    public sealed partial class PluginQuery : IPlugin
    {
        #region IServerControlUI 成员

        /// <summary>
        /// 实现IServerControlUI的RetrieveAllDataEvent事件;
        /// </summary>
        public event TSGetDataEventHandler RetrieveAllDataEvent;

        /// <summary>
        /// 实现IServerControlUI的GetOverviewFieldsEvent事件;
        /// </summary>
        public event GetOverviewFieldsEventHandler GetOverviewFieldsEvent;

        #endregion

        #region IServerControlUI 成员

        /// <summary>
        /// 实现IServerControlUI的HandleQueryResultEvent;
        /// </summary>
        public event HandleQueryResultEventHandler HandleQueryResultEvent;


        /// <summary>
        /// 实现IServerControlUI的GetQuerySelectOrSPTypeEvent事件;
        /// </summary>
        public event GetQuerySelectOrSPTypeEventHandler GetQuerySelectOrSPTypeEvent;

        /// <summary>
        /// CriteriaPageConfirmEvent
        /// </summary>
        public event EventHandler CriteriaPageConfirmEvent;

        /// <summary>
        /// ButtonCustomActionEvent
        /// </summary>
        public event ButtonCustomActionEventHandler ButtonCustomAction;

        /// <summary>
        /// AfterPerformDBActionEvent
        /// </summary>
        public event AfterPerformDBActionEventHandler AfterPerformDBAction;
        /// <summary>
        /// PerformDBActionErrorEvent
        /// </summary>
        public event PlgPerformDBActionErrorEventHandler PerformDBActionErrorEvent;
        /// <summary>
        /// 实现IServerControlUI的RequestReportArgsEvent事件;
        /// </summary>
        public event RequestReportArgsEvnetHandler RequestReportArgsEvent;

        /// <summary>
        /// 打印开始
        /// </summary>
        public event EventHandler BeginPrint;

        /// <summary>
        /// 打印结束
        /// </summary>
        public event EventHandler EndPrint;

        #endregion
    }

}
