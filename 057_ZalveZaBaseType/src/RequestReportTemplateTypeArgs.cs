/*
 * Carries a request for the available report template types, together with the company name,
 * business page ID and whether printing comes from an edit page. The type list is created empty
 * and exposed without a setter, so whoever handles the request adds entries to it in place, and
 * Handled records whether that happened.
 */
namespace ZalveZa.BaseType
{
    /// <summary>
    /// 请求打印的事件参数类：客户端用
    /// </summary>
    public class RequestReportTemplateTypeArgs
    {

        #region 变量

        //公司名称
        string iCompanyName = "";
        //当前业务处理页面ID：可以编辑及保存数据
        int iBizObjID;
        // 事件是否已经处理
        bool bHandled = false;
        // 是否在新增及编辑的界面上打印
        bool iReportIsFromEditPage = false;
        // 报表模板类型
        ReportTemplateTypes iReportTemplateTypeResultData = null;

        #endregion

        /// <summary>
        /// 构造函数：用于当前编辑单据实体打印
        /// </summary>
        /// <param name="strCompanyName"></param>
        /// <param name="iBizObjID"></param>
        /// <param name="bReportIsFromEditPage"></param>        
        public RequestReportTemplateTypeArgs(string strCompanyName,
            int iBizObjID, bool bReportIsFromEditPage)
        {
            // Created before anything else, so ReportTemplateTypes is never null, even when no
            // entries are added.
            this.iReportTemplateTypeResultData = new ReportTemplateTypes();
            this.iCompanyName = strCompanyName;
            this.iBizObjID = iBizObjID;
            this.iReportIsFromEditPage = bReportIsFromEditPage;
        }

        /// <summary>
        /// 报表模板类型定义
        /// </summary>
        public ReportTemplateTypes ReportTemplateTypes
        {
            // Returns the same instance on every call, so entries added through one reference are
            // seen through all of them.
            get { return iReportTemplateTypeResultData; }
        }

        /// <summary>
        /// 医院公司名称
        /// </summary>
        public string CompanyName
        {
            get { return this.iCompanyName; }
        }

        /// <summary>
        /// 当前业务处理页面ID
        /// </summary>
        public int BizObjID
        {
            get { return this.iBizObjID; }
        }

        /// <summary>
        /// 是否新增或修改页面上打印
        /// </summary>
        public bool ReportIsFromEditPage
        {
            get { return this.iReportIsFromEditPage; }
        }
        /// <summary>
        /// 是否已经处理
        /// </summary>
        public bool Handled
        {
            // Starts false and is only stored here.
            get { return this.bHandled; }
            set { this.bHandled = value; }
        }
    }
}
