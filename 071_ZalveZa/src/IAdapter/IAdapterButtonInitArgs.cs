/*
 * Bundles what is needed to initialise a page's buttons. This covers the presentation object,
 * business object id, button and bill relation configuration, bill flow steps, page state flags,
 * page parameters, a report template and the current user's bill approval state. All members are
 * public fields, set by the single constructor and open to reassignment by any holder. Each
 * argument is copied as given except the report template. The template is passed together with the
 * query-header flag through ZalveZa.Helper.WinFunction.SetReportTemplateConfig, and that call's
 * result is stored instead of the raw table.
 */
namespace ZalveZa.IAdapter
{
    using System;
    using System.Data;
    using System.Collections.Generic;

    /// <summary>
    /// 初始化界面按钮的参数，用于参数传递，保持接口的稳定性
    /// </summary>
    public class IAdapterButtonInitArgs
    {      
        /// <summary>
        /// presentation对象，一般是传自身的This
        /// </summary>
        public object Presentation;
        /// <summary>
        /// 当前业务对象id，如Order订购
        /// </summary>
        public int BizObjID;
        /// <summary>
        /// 单据配置(区分查询页面还是编辑页面)
        /// </summary>
        public System.Data.DataTable ButtonConfig;
        /// <summary>
        /// 单据关系配置
        /// </summary>
        public System.Data.DataView BillRelationConfig;

        /// <summary>
        /// 单据的流程步骤
        /// </summary>
        public System.Data.DataView BillFlowStepData;
        /// <summary>
        /// 标识是否为query的header
        /// </summary>
        public bool ForQueryHeader;
        /// <summary>
        /// 标识是否有子业务对象
        /// </summary>
        public bool HasChildBizObj;
        /// <summary>
        /// 页面所处状态，如_Query查询状态，列表状态的等
        /// </summary>
        public String PageStatus;
        /// <summary>
        /// 是否参照模式
        /// </summary>
        public bool IsPromptMode;
        /// <summary>
        /// 页面参数
        /// </summary>
        public BaseType.StringDict PageParms;


        /// <summary>
        /// 列表模版:提供上下箭头调整列位置等基本功能
        /// </summary>
        public DataTable ReportTemplate;  

        #region 单据步骤相关
        /// <summary>
        /// 单据流程步骤数
        /// </summary>
        public int BillApproveStepCount;
        /// <summary>
        /// 用户已经审批最大流程步骤号
        /// </summary>
        public int UserCurrentApproveStep;
        /// <summary>
        /// 是否启用单据审批
        /// </summary>
        public bool BillApproveInUse;
        /// <summary>
        /// 用户的当前步骤，用于审批撤回按钮的显隐判断
        /// </summary>
        public int UserCurrentUnApproveStep;
        /// <summary>
        /// 单据审批流程中，用户与当前流程关联关系
        /// </summary>
        public List<int> ListUserApproveStepSettiing;
        #endregion

        /// <summary>
        /// Parameter order does not follow field order. bizObjID comes before presentation. The
        /// approval arguments run current approve step, current unapprove step, in-use flag, step
        /// count, then the step list. Because several of these are ints, swapping two of them still
        /// compiles.
        /// </summary>
        public IAdapterButtonInitArgs(int bizObjID, object presentation, DataTable dtBtnConfig, DataView dvBillRelation,
            DataView dvBillFlowStep, bool bForQueryHeader, bool bHasChildBizObj, String strPageStatus, bool bIsPromptMode, BaseType.StringDict pageParms,
            DataTable dtReportTemplate,
            int iUserCurrentApproveStep, int iUserCurrentUnApproveStep, bool bBillApproveInUse, int iBillApproveStepCount, List<int> lstUserApproveStepSettiing)
        {
            this.BizObjID = bizObjID;
            this.Presentation = presentation;
            this.ButtonConfig = dtBtnConfig;
            this.BillRelationConfig = dvBillRelation;
            this.BillFlowStepData = dvBillFlowStep;
            this.ForQueryHeader = bForQueryHeader;
            this.HasChildBizObj = bHasChildBizObj;
            this.PageStatus = strPageStatus;
            this.IsPromptMode = bIsPromptMode;
            this.PageParms = pageParms;
            // Each approval value goes to its own field exactly as passed. Any check against
            // BillApproveStepCount is left to the code that reads these fields.
            this.UserCurrentApproveStep = iUserCurrentApproveStep;
            this.BillApproveInUse = bBillApproveInUse;
            this.BillApproveStepCount = iBillApproveStepCount ;
            this.UserCurrentUnApproveStep = iUserCurrentUnApproveStep;
            this.ListUserApproveStepSettiing = lstUserApproveStepSettiing;
            // Depends on the bForQueryHeader argument as well as the template, so the same
            // template can yield different stored results for query headers and other pages.
            this.ReportTemplate = ZalveZa.Helper.WinFunction.SetReportTemplateConfig(dtReportTemplate, bForQueryHeader);
        }
    }
}
