/*
 * Carries what a client-side print, preview or fax request needs: company name, business page ID,
 * current master record, data sets, criteria and field tables, begin/end print callbacks and the
 * report template configuration row. Each constructor copies its arguments into fields and then
 * inspects the template row. A ".frx" extension selects FastReport with ReportFastParms, and any
 * other extension selects Rdlc with ReportRdlParms. The action type alone drives the DirectPrint,
 * DirectFax, PreviewContinuously and FaxContinuously flags. Code that processes the request writes
 * results back through settable members such as Handled, ReportStream, DataSource and FaxInfo.
 */
namespace ZalveZa.BaseType
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using ZalveZa.IUI;

    /// <summary>
    /// 请求打印的事件参数类：客户端用
    /// </summary>
    public class RequestReportArgs
    {

        #region 变量

        //公司名称
        string strCompanyName = "";
        //公司名称带Logo图标
        string strCompanyLogo = "";
        //当前业务处理页面ID：可以编辑及保存数据
        int iBizObjID;
        //打印类型 
        enRequestReportActionType iReportActionType;
        //客户端界面对象引用【报表界面实现时使用】
        IPageApp iPageReport;
        //是否新增或修改页面上打印
        bool bReportIsFromEditPage = false;
        //页面上对应的标题，打印时有用
        string strReportPageTitle = "";
        //当前主记录
        DataRow drCurMasterRecord;
        //源数据集
        DataSet dsDataSource;
        //条件对象[Column,Type,Value]，可能没有查询条件传来时为Null
        DataTable dtCriteria;
        //字段表对象 [表名，字段名称，转换名称]
        DataTable dtFieldConfig;
        //结果对象
        DataSet dsResultConfig;
        //报表输出的流对象
        System.IO.Stream stream;
        //传入参数分页大小
        int iTableRowCount;
        // 报表模板类型
        int iReportTemplateTypeID;
        // 事件是否已经处理
        bool bHandled = false;
        // 是否是打印预览生成报表模板
        bool bGenTemplate = false;
        // 打印是否已经处理
        bool bHandledPrint = false;
        // 报表窗口关闭事件
        EventHandler iEndPrintHandler = null;
        // 报表窗口打开事件
        EventHandler iBeginPrintHandler = null;
        // 报表模板配置
        DataRow iReportTemplateConfigDataRow = null; 
        // 报表参数
        IReportParms iReportParms = null; 
        // 自定义数据参数
        object customData = null;
        // 适配器对象
        object presentation;
        /// <summary>
        /// Holds the enum's default value until GenReportParm(DataRow) or
        /// AssignTemplateTypeAndCreateParms sets it; when the template row is null, no constructor
        /// sets it.
        /// </summary>
        private enReportTemplateType reportTemplateType;
        // 报表英文名
        private Dictionary<string, string> iDictTableName;
        // 报表表名、单据对应关系
        private Dictionary<DataTable, int> iTableBizObj;
        // 添加报表配置，传服务端时需要的报表路径
        private string strReportPath = "";
        // 是否在打印界面显示编辑按钮
        private bool hideEditButton = false;
        // 是否在打印界面显示转交接按钮
        private bool showAmbassadorButton = false;
        /// <summary>
        /// Both start null and are filled only through their setters; Fax and Ambassador expose
        /// these same fields read-only.
        /// </summary>
        FaxInfo objFaxInfo = null;
        AmbassadorInfo objAmbassadorInfo = null;

        #endregion

        /// <summary>
        /// 构造函数：用于当前编辑单据实体打印，重载1
        /// </summary>
        /// <param name="strCompanyName"></param>
        /// <param name="strCompanyLog"></param>
        /// <param name="bizObjID"></param>
        /// <param name="bReportIsFromEditPage"></param>
        /// <param name="pageTitle"></param>
        /// <param name="drRecord"></param>
        /// <param name="dsDataSource"></param>
        /// <param name="dtCriteria"></param>
        /// <param name="dtFieldConfig"></param>
        /// <param name="dsResultConfig"></param>
        public RequestReportArgs(enRequestReportActionType actionType, string strCompanyName, string strCompanyLogo,
            int bizObjID, bool bReportIsFromEditPage, string pageTitle, DataRow drRecord,
            DataSet dsDataSource, DataTable dtCriteria, DataTable dtFieldConfig, DataSet dsResultConfig, EventHandler beginPrintHandler, EventHandler endPrintHandler
            , int iReportTemplateTypeID, DataRow drReportTemplateConfig, object presentation, Dictionary<string, string> dictTableNames, Dictionary<DataTable, int> dictTableBizObj)
            :
            this(actionType, strCompanyName, strCompanyLogo, bizObjID, bReportIsFromEditPage, pageTitle, drRecord, dsDataSource, dtCriteria, dtFieldConfig, dsResultConfig, beginPrintHandler, endPrintHandler, iReportTemplateTypeID, drReportTemplateConfig, presentation, dictTableNames)
        {
            // Runs after the chained constructor has finished, so the table-to-business-object map
            // is all this overload adds; every other constructor leaves that map null until
            // InitTableBizObj is called.
            this.iTableBizObj = dictTableBizObj;
            return; 
        }

        /// <summary>
        /// 构造函数：用于当前编辑单据实体打印，带适配器对象
        /// </summary>
        /// <param name="strCompanyName"></param>
        /// <param name="strCompanyLogo"></param>
        /// <param name="bizObjID"></param>
        /// <param name="bReportIsFromEditPage"></param>
        /// <param name="pageTitle"></param>
        /// <param name="drRecord"></param>
        /// <param name="dsDataSource"></param>
        /// <param name="dtCriteria"></param>
        /// <param name="dtFieldConfig"></param>
        /// <param name="dsResultConfig"></param>
        /// <param name="presentation"></param>
        public RequestReportArgs(enRequestReportActionType actionType, string strCompanyName, string strCompanyLogo,
            int bizObjID, bool bReportIsFromEditPage, string pageTitle, DataRow drRecord,
            DataSet dsDataSource, DataTable dtCriteria, DataTable dtFieldConfig, DataSet dsResultConfig, EventHandler beginPrintHandler, EventHandler endPrintHandler
            , int iReportTemplateTypeID, DataRow drReportTemplateConfig, object presentation, Dictionary<string, string> dictTableNames)
        {
            // This is the only overload that keeps both the logo and the presentation object; the
            // others leave presentation null.
            iReportActionType = actionType;
            this.strCompanyName = strCompanyName;
            this.strCompanyLogo = strCompanyLogo;
            this.iBizObjID = bizObjID;
            this.bReportIsFromEditPage = bReportIsFromEditPage;
            this.strReportPageTitle = pageTitle;
            this.dsDataSource = dsDataSource;
            this.iEndPrintHandler = endPrintHandler;
            this.iBeginPrintHandler = beginPrintHandler;
            this.drCurMasterRecord = drRecord;
            this.dtCriteria = dtCriteria;
            this.dtFieldConfig = dtFieldConfig;
            this.dsResultConfig = dsResultConfig;
            this.iReportTemplateConfigDataRow = drReportTemplateConfig;
            this.iReportTemplateTypeID = iReportTemplateTypeID;
            this.presentation = presentation;
            this.iDictTableName = dictTableNames;
            // Template type and parameter object come from the config row passed in. When that row
            // is null, both stay at their defaults: ReportParms returns null and TemplateType
            // returns the default enum value.
            GenReportParm(drReportTemplateConfig);
        }

        /// <summary>
        /// 构造函数：用于当前编辑单据实体打印，重载2
        /// </summary>
        /// <param name="strCompanyName"></param>
        /// <param name="strCompanyLog"></param>
        /// <param name="bizObjID"></param>
        /// <param name="bReportIsFromEditPage"></param>
        /// <param name="pageTitle"></param>
        /// <param name="drRecord"></param>
        /// <param name="dsDataSource"></param>
        /// <param name="dtCriteria"></param>
        /// <param name="dtFieldConfig"></param>
        /// <param name="dsResultConfig"></param>
        public RequestReportArgs(enRequestReportActionType actionType, string strCompanyName,
            int bizObjID, bool bReportIsFromEditPage, string pageTitle, DataRow drRecord,
            DataSet dsDataSource, DataTable dtCriteria, DataTable dtFieldConfig, DataSet dsResultConfig, EventHandler beginPrintHandler, EventHandler endPrintHandler
            , int iReportTemplateTypeID, DataRow drReportTemplateConfig, Dictionary<string, string> dictTableNames)
        {
            // There is no logo argument, so strCompanyLogo keeps its initial empty string;
            // presentation and the table-to-business-object map stay null.
            iReportActionType = actionType;
            this.strCompanyName = strCompanyName;            
            this.iBizObjID = bizObjID;
            this.bReportIsFromEditPage = bReportIsFromEditPage;
            this.strReportPageTitle = pageTitle;
            this.dsDataSource = dsDataSource;
            this.iEndPrintHandler = endPrintHandler;
            this.iBeginPrintHandler = beginPrintHandler;
            this.drCurMasterRecord = drRecord;
            this.dtCriteria = dtCriteria;
            this.dtFieldConfig = dtFieldConfig;
            this.dsResultConfig = dsResultConfig;
            this.iReportTemplateConfigDataRow = drReportTemplateConfig;
            this.iReportTemplateTypeID = iReportTemplateTypeID;
            this.iDictTableName = dictTableNames; 
            GenReportParm(drReportTemplateConfig); 
        }

        /// <summary>
        /// 构造函数：用于当前编辑单据实体打印，重载3
        /// </summary>
        /// <param name="strCompanyName"></param>
        /// <param name="strCompanyLog"></param>
        /// <param name="bizObjID"></param>
        /// <param name="bReportIsFromEditPage"></param>
        /// <param name="pageTitle"></param>
        /// <param name="drRecord"></param>
        /// <param name="dsDataSource"></param>
        /// <param name="dtCriteria"></param>
        /// <param name="dtFieldConfig"></param>
        /// <param name="dsResultConfig"></param>
        public RequestReportArgs(enRequestReportActionType actionType, string strCompanyName, string strCompanyLogo,
            int bizObjID, bool bReportIsFromEditPage, string pageTitle, DataRow drRecord,
            DataSet dsDataSource, DataTable dtCriteria, DataTable dtFieldConfig, DataSet dsResultConfig, EventHandler beginPrintHandler, EventHandler endPrintHandler
            , int iReportTemplateTypeID, DataRow drReportTemplateConfig, Dictionary<string, string> dictTableNames)
        {
            // Matches the presentation overload except that presentation stays null.
            iReportActionType = actionType;
            this.strCompanyName = strCompanyName;
            this.strCompanyLogo = strCompanyLogo;
            this.iBizObjID = bizObjID;
            this.bReportIsFromEditPage = bReportIsFromEditPage;
            this.strReportPageTitle = pageTitle;
            this.dsDataSource = dsDataSource;
            this.iEndPrintHandler = endPrintHandler;
            this.iBeginPrintHandler = beginPrintHandler;
            this.drCurMasterRecord = drRecord;
            this.dtCriteria = dtCriteria;
            this.dtFieldConfig = dtFieldConfig;
            this.dsResultConfig = dsResultConfig;
            this.iReportTemplateConfigDataRow = drReportTemplateConfig;
            this.iReportTemplateTypeID = iReportTemplateTypeID;
            this.iDictTableName = dictTableNames;
            GenReportParm(drReportTemplateConfig);
        }
        /// <summary>
        /// 定死是方法，直接在这里赋值
        /// </summary>
        /// <returns></returns>
        public void InitTableBizObj()
        {
            // Creates an empty map only when none exists, so a map passed to the first constructor
            // is kept. Callers that used any other constructor must call this before relying on
            // TableBizObj being non-null.
            if (this.iTableBizObj == null)
            {
                this.iTableBizObj = new Dictionary<DataTable, int>(0);
            }
        }
        // 生成报表参数类
        private void GenReportParm(enReportTemplateType reportTemplateType)
        {
            // Any value other than FastReport, Rdlc included, gets ReportRdlParms. Each call
            // creates a new object, replacing whatever ReportParms held before.
            if (reportTemplateType == enReportTemplateType.FastReport)
            {
                this.iReportParms = new ReportFastParms();
            }
            else
            {
                iReportParms = new ReportRdlParms();
            }
        }

        /// <summary>
        /// Meaningful only after a template row or AssignTemplateTypeAndCreateParms has set it;
        /// before that it is the enum's default value.
        /// </summary>
        public enReportTemplateType TemplateType
        {
            get
            {
                return this.reportTemplateType;
            }
        }

        /// <summary>
        /// Returns the dictionary passed to the constructor itself, not a copy; it may be null.
        /// </summary>
        public Dictionary<string, string> TableNames
        {
            get
            {
                return this.iDictTableName;
            }
        }

        /// <summary>
        /// Null unless the first constructor received a map or InitTableBizObj has been called.
        /// </summary>
        public Dictionary<DataTable, int> TableBizObj
        {
            get
            {
                return this.iTableBizObj;
            }
        }

        /// <summary>
        /// Public, so a caller can switch report engines after construction. It sets the type
        /// before building the parameters, and the previous parameter object is discarded, so
        /// values already written into ReportParms are lost.
        /// </summary>
        public void AssignTemplateTypeAndCreateParms(enReportTemplateType templateType)
        {
            this.reportTemplateType = templateType;
            this.GenReportParm(templateType);
        }

        /// <summary>
        /// 确定是哪个报表生成新的类
        /// </summary>
        /// <param name="drReportTemplateConfig"></param>
        private void GenReportParm(DataRow drReportTemplateConfig)
        {
            // With no template row the method returns early, and neither TemplateType nor
            // ReportParms is assigned.
            if (drReportTemplateConfig == null)
            {
                return;
            }
            // The extension is trimmed and compared ignoring case, so " .FRX " gives FastReport,
            // while ".rdlc", an empty string or DBNull (whose ToString is empty) all give Rdlc.
            // The row must have a ReportTemplateNameExt column, or DataRow's indexer throws
            // ArgumentException.
            if (drReportTemplateConfig["ReportTemplateNameExt"].ToString().Trim().Equals(".frx", System.StringComparison.CurrentCultureIgnoreCase))
            {
                AssignTemplateTypeAndCreateParms(enReportTemplateType.FastReport);
            }
            else
            {
                AssignTemplateTypeAndCreateParms(enReportTemplateType.Rdlc);
            }
        }

        /// <summary>
        /// 自定义数据参数
        /// </summary>
        public object CustomData
        {
            // Untyped slot for caller data; it starts null and this class never inspects it.
            get
            {
                return customData;
            }
            set
            {
                customData = value;
            }
        }

        /// <summary>
        /// 系统参数
        /// </summary>
        public IReportParms ReportParms
        {
            // Null until a template row or AssignTemplateTypeAndCreateParms has run; after that it
            // is a ReportFastParms or ReportRdlParms instance matching TemplateType.
            get
            {
                return this.iReportParms;
            }

        }
        /// <summary>
        /// 打印类型
        /// </summary>
        public enRequestReportActionType ActionType
        {
            get 
            {
                return this.iReportActionType; 
            }
        }

        /// <summary>
        /// 是否马上直接打印
        /// </summary>
        public bool DirectPrint
        {
            get
            {
                // Each of these flag properties compares the single action type with one enum
                // member, so all of them follow any change to the action type.
                if (this.iReportActionType == enRequestReportActionType.DirectPrint)
                    return true;
                else
                    return false; 
            }
            set
            {
                // Setting true switches the action type to DirectPrint. Setting false does
                // nothing, so the earlier action type is not restored.
                if (value && this.iReportActionType != enRequestReportActionType.DirectPrint)
                    this.iReportActionType = enRequestReportActionType.DirectPrint; 
            }
        }

        /// <summary>
        /// 单次直接发传真
        /// </summary>
        public bool DirectFax
        {
            get
            {
                // Read-only, unlike DirectPrint, so the fax modes can only come from the action
                // type given to the constructor.
                if (this.iReportActionType == enRequestReportActionType.DirectFax)
                    return true;
                else
                    return false; 
            }
        }

        /// <summary>
        /// 显示报表
        /// </summary>
        public bool PreviewContinuously
        {
            get
            {
                if (this.iReportActionType == enRequestReportActionType.PreviewContinuously)
                    return true;
                else
                    return false; 
            }
        }

        /// <summary>
        /// 是否批量直接发传真
        /// </summary>
        public bool FaxContinuously
        {
            get
            {
                // Maps to DirectFaxContinuously, the batch fax mode, not to DirectFax.
                if (this.iReportActionType == enRequestReportActionType.DirectFaxContinuously)
                    return true;
                else
                    return false; 
            }
        }

        /// <summary>
        /// Settable counterpart of the read-only Fax property; both use the same objFaxInfo field.
        /// </summary>
        public FaxInfo FaxInfo
        {
            get
            {
                return this.objFaxInfo;
            }
            set
            {
                this.objFaxInfo = value;
            }
        }

        public AmbassadorInfo AmbassadorInfo
        {
            get
            {
                return this.objAmbassadorInfo;
            }
            set
            {
                this.objAmbassadorInfo = value;
            }
        }
        /// <summary>
        /// 公司名称
        /// </summary>
        public string CompanyName
        {
            get { return this.strCompanyName; }
        }
        /// <summary>
        /// 公司信息，加入了Logo图片
        /// </summary>
        public string CompanyLogo
        {
            // Stays an empty string when the constructor without a logo argument is used.
            get { return this.strCompanyLogo; }
        }
        /// <summary>
        /// 当前业务处理页面ID：可以编辑及保存数据
        /// </summary>
        public int BizObjID
        {
            // Settable, unlike the other identifying values, so the business page ID can be
            // reassigned after construction.
            get { return this.iBizObjID; }
            set { this.iBizObjID = value; }
        }
        /// <summary>
        /// 是否新增或修改页面上打印
        /// </summary>
        public bool ReportIsFromEditPage
        {
            get { return this.bReportIsFromEditPage; }
        }
        /// <summary>
        /// 当前页面的标题，打印时有用
        /// </summary>
        public string PageTitle
        {
            get { return this.strReportPageTitle; }
        }
        /// <summary>
        /// 查询条件
        /// </summary>
        public DataTable DTCriteria
        {
            get { return this.dtCriteria; }
        }
        /// <summary>
        /// Grid配置信息
        /// </summary>
        public DataTable DTFieldConfig
        {
            get { return this.dtFieldConfig; }
        }
        /// <summary>
        /// 当前源数据集
        /// </summary>
        public DataSet DataSource
        {
            // Settable, so a handler can replace the data set the report is built from; the field
            // holds the reference that was passed in.
            get { return this.dsDataSource; }
            set {this.dsDataSource = value; }
        }
        /// <summary>
        /// 打印结果配置
        /// </summary>
        public DataSet DSResultConfig
        {
            get { return this.dsResultConfig; }
        }
        /// <summary>
        /// 取数据流对象
        /// </summary>
        public System.IO.Stream ReportStream
        {
            // Null until someone assigns the rendered output; this class never opens, rewinds or
            // disposes the stream.
            get { return this.stream; }
            set { this.stream = value; }
        }

        /// <summary>
        /// Starts at 0 and no constructor sets it, so a caller has to assign it.
        /// </summary>
        public int TableRowCount
        {
            get { return this.iTableRowCount;}
            set { this.iTableRowCount = value; }
        }
        #region 新增属性

        /// <summary>
        /// 报表模板类型
        /// </summary>
        public int ReportTemplateTypeID
        {
            // The ID passed to the constructor. It is stored independently of TemplateType, which
            // comes from the config row's extension instead.
            get
            {
                return this.iReportTemplateTypeID;
            }
        }
        /// <summary>
        /// 当前主表格战记录属性
        /// </summary>
        public DataRow MTRecordDR
        {
            // Settable, so the master record can be swapped after construction; no other field is
            // updated with it.
            get
            {
                return this.drCurMasterRecord;
            }
            set
            {
                this.drCurMasterRecord = value;
            }
        }
        
        #endregion 新增属性

        /// <summary>
        /// 客户端界面对象引用【报表界面实现时使用】
        /// </summary>
        public IPageApp IPageReport
        {
            // Starts null; no constructor sets it, so it is filled only through this setter.
            get { return this.iPageReport; }
            set { this.iPageReport = value; }
        }
        /// <summary>
        /// 是否已经处理
        /// </summary>
        public bool Handled
        {
            // Starts false; it is set from outside, and nothing in this class reads it.
            get{ return this.bHandled; }
            set{ this.bHandled = value; }
        }
        /// <summary>
        /// 是否是打印预览生成报表模板
        /// </summary>
        public bool IsGenTemplate
        {
            get { return this.bGenTemplate; }
            set { this.bGenTemplate = value; }
        }

        /// <summary>
        /// 打印是否已经处理(报表设计窗口)
        /// </summary>
        public bool HandledPrint
        {
            // Kept separate from Handled; it also starts false and is only stored here.
            get { return this.bHandledPrint; }
            set { this.bHandledPrint = value; }
        }

        /// <summary>
        /// 打印窗口关闭委托方法
        /// </summary>
        public EventHandler EndPrintHandler
        {
            // Read-only. These callbacks are whatever the constructor received, possibly null, and
            // this class never invokes them.
            get{ return this.iEndPrintHandler; }
        }

        /// <summary>
        /// 打印窗口开始委托方法
        /// </summary>
        public EventHandler BeginPrintHandler
        {
            get { return this.iBeginPrintHandler; }
        }

        /// <summary>
        /// 报表模板配置
        /// </summary>
        public DataRow ReportTemplateConfig
        {
            // The same row used to choose the template type; GetAdditionalParameter reads further
            // columns from it.
            get { return this.iReportTemplateConfigDataRow; }
        }

        /// <summary>
        /// 适配器对象
        /// </summary>
        public Object Presentation
        {
            get { return this.presentation; }
        }

        /// <summary>
        /// 修改报表模板，添加报表配置
        /// 传服务端时需要的报表路径
        /// </summary>
        public string ReportPath
        {
            // Starts as an empty string, not null.
            get
            {
                return this.strReportPath; 
            }
            set
            {
                this.strReportPath = value; 
            }
        }

        /// <summary>
        /// 是否在打印界面显示编辑按钮
        /// </summary>
        public bool HideEditButton
        {
            // Starts false and is only stored; this class attaches no behaviour to it.
            get
            {
                return this.hideEditButton; 
            }
            set
            {
                this.hideEditButton = value; 
            }
        }

        /// <summary>
        /// 是否在打印界面显示转交接按钮
        /// </summary>
        public bool ShowAmbassadorButton
        {
            get
            {
                return this.showAmbassadorButton;
            }
            set
            {
                this.showAmbassadorButton = value;
            }
        }

        /// <summary>
        /// 是否禁止打印(只允许预览)
        /// </summary>
        public bool ForbidPrint { get; set; }

        // FaxInfo/AmbassadorInfo在调用处的其他名称
        public FaxInfo Fax { get { return this.objFaxInfo; } }
        /// <summary>
        /// Read-only aliases that return the same objects as FaxInfo and AmbassadorInfo.
        /// </summary>
        public AmbassadorInfo Ambassador { get { return this.objAmbassadorInfo; } }

        /// <summary>
        /// 报表模板配置中的附加参数(如ReportTemplateNameExt)，没有时为空串
        /// </summary>
        public object GetAdditionalParameter(string name)
        {
            DataRow row = this.iReportTemplateConfigDataRow;
            // Returns an empty string in three cases: no template row, no column with that name,
            // or a DBNull value. A missing value therefore reads as an empty string rather than
            // DBNull.
            if (row == null || !row.Table.Columns.Contains(name) || row[name] == DBNull.Value)
                return "";
            // Otherwise returns the raw column value as object, neither cast nor trimmed; for
            // ReportTemplateNameExt that might be ".frx".
            return row[name];
        }
    }

}
