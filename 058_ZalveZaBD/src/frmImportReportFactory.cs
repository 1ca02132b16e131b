/*
 * Shows a checkable tree of reports that still have no template for one business object, and
 * creates templates for the reports the user checks. The constructor stores the business object,
 * report type and query-page flag, then LoadData builds the tree with report types as top-level
 * nodes and their remaining reports beneath them. The AfterCheck handler pushes a node's check
 * state down to its descendants and checks its ancestors when the node is checked. On OK, each
 * checked report node passes its ID to BatchCreatReport, which calls a stored procedure once per
 * report before the form closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;
using ZalveZa.UIBase_Perm;
using ZalveZa.Styles;
using ZalveZa.Report;

namespace ZalveZa.BD
{
    #region 批量创建报表模板UI类  frmImportReportFactory
    /// <summary>
    /// 批量创建报表模板UI类，可以一次创建多个模板
    /// </summary>
    public partial class frmImportReportFactory : UIPageBase
    {
        #region 私有内部变量
        /// <summary>
        /// Business object whose existing templates LoadData leaves out of the tree, and which
        /// every template created here is attached to.
        /// </summary>
        private int mlBizObjID;
        private int mlReportType;
        /// <summary>
        /// Selects query-page templates (1) or other templates (0), both in the LoadData exclusion
        /// filter and in each template created.
        /// </summary>
        private bool mbIsQueryPage = false;
        #endregion

        #region 构造函数
        /// <summary>
        /// 批量创建报表模板
        /// </summary>
        /// <param name="lBizobjID">业务对象</param>
        /// <param name="iReportType">报表类型</param>
        /// <param name="bIsQueryPage">是否查询页面</param>
        public frmImportReportFactory(int lBizobjID, int iReportType, bool bIsQueryPage)
        {
            InitializeComponent();

            // These fields must be set before LoadData, because its report filter reads mlBizObjID
            // and mbIsQueryPage.
            mlBizObjID = lBizobjID;
            mlReportType = iReportType;
            mbIsQueryPage = bIsQueryPage;
            LoadData(iReportType);
            // Handlers are attached only after the tree is filled, so none of them run while nodes
            // are being loaded.
            btnClose.Click += new EventHandler(btnClose_Click);
            tvReportInfoList.AfterCheck += new TreeViewEventHandler(tvReportInfoList_AfterCheck);
            btnOK.Click += new EventHandler(btnOK_Click);
        }
        #endregion

        #region 重写函数
        /// <summary>
        /// 显示页面前
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            // Raises the page-ready event, with default arguments, after the base preparation has
            // finished.
            OnPageReady(e);
        }
        #endregion

        #region 私有内部函数
        /// <summary>
        /// 勾选节点后同步子节点和父节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvReportInfoList_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                // The handler detaches itself while it sets Checked on other nodes, since each
                // such change would raise AfterCheck again and recurse through the tree. The
                // finally block reattaches it even when an error occurs.
                this.tvReportInfoList.AfterCheck -= new TreeViewEventHandler(tvReportInfoList_AfterCheck);
                TreeNode clickEventNode = e.Node;

                // Checking or unchecking a node that has children applies the same state to every
                // descendant.
                if (clickEventNode.Nodes != null && clickEventNode.Nodes.Count != 0)
                {
                    tvReportInfoList_Check(clickEventNode, clickEventNode.Checked);
                }

                // Only a check moves upward: every ancestor up to the root is checked. Unchecking
                // a node leaves its parents as they are, even when none of their children remain
                // checked.
                if (clickEventNode.Checked)
                {
                    while (clickEventNode.Parent != null)
                    {
                        clickEventNode = clickEventNode.Parent;
                        clickEventNode.Checked = true;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                this.tvReportInfoList.AfterCheck += new TreeViewEventHandler(tvReportInfoList_AfterCheck);
            }
        }

        /// <summary>
        /// 子节点
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        private void tvReportInfoList_Check(TreeNode e, bool o)
        {
            foreach (TreeNode n in e.Nodes)
            {
                // A node with children is recursed into before its own state is set, so a subtree
                // takes the new state from the bottom up. Both branches end by setting the node's
                // own Checked.
                switch (0 != n.Nodes.Count ? 1 : 0)
                {
                    case 1:
                        tvReportInfoList_Check(n, o);
                        n.Checked = o;
                        break;

                    default:
                        n.Checked = o;
                        break;
                }
            }
        }

        /// <summary>
        /// 应用创建UI事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Only second-level nodes, the reports under a report type, are acted on. The
                // check state of the type nodes themselves is ignored.
                foreach (TreeNode tn in this.tvReportInfoList.Nodes)
                {
                    if (tn.Nodes.Count != 0)
                    {
                        foreach (TreeNode tnChild in tn.Nodes)
                        {
                            // Both branches do the same thing, so a checked report node creates a
                            // template whether or not it has children.
                            switch (tnChild.Nodes.Count != 0)
                            {
                                case true:
                                    if (true == tnChild.Checked)
                                    {

                                        // Node names hold the ReportInfoID keys given in LoadData,
                                        // so this conversion recovers the numeric report ID.
                                        long llLableID = Convert.ToInt64(tnChild.Name);

                                        BatchCreatReport(llLableID, mlBizObjID, mbIsQueryPage);
                                    }
                                    break;

                                default:
                                    if (true == tnChild.Checked)
                                    {

                                        long llLableID = Convert.ToInt64(tnChild.Name);

                                        BatchCreatReport(llLableID, mlBizObjID, mbIsQueryPage);
                                    }
                                    break;
                            }
                        }
                    }
                }

                // This is reached only after every checked report has been processed. If a
                // creation throws, the reports handled before it already have templates, and the
                // catch reports the error without closing the form.
                WinFunction.ShowNormalMessage("应用成功");
                base.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 关闭UI事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                base.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 载入报表类型及可创建模板的报表
        /// </summary>
        /// <param name="e">报表类型</param>
        private void LoadData(int e)
        {
            this.tvReportInfoList.Nodes.Clear();
            // A new image list is built on every load, and the order of the Add calls fixes the
            // indexes used below. Type nodes use 1 when normal and 2 when selected, report nodes
            // use 3, and index 0 is not referenced here.
            this.tvReportInfoList.ImageList = new ImageList();
            this.tvReportInfoList.ImageList.ImageSize = ZalveZa.Styles.Sheet.Images.TVCodeTop.Size;
            this.tvReportInfoList.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeWarehouse);
            this.tvReportInfoList.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVFiscalPeriodOpen);
            this.tvReportInfoList.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeItem);
            this.tvReportInfoList.ImageList.Images.Add(ZalveZa.Styles.Sheet.Images.TVCodeChild);

            // Loads the report types of the requested category; for example, e = 3 gives the
            // filter "ReportType = 3". Each type becomes a top-level node keyed by its
            // ReportTypeID, so the report rows can find it later.
            DataTable o = (DataTable)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery((int)View.BDReportTypeView, "ReportType = " + e).ToTable();

            for (int i = 0; i < o.Rows.Count; i++)
            {
                string type = o.Rows[i]["ReportTypeID"].ToString();
                string reportTypeName = o.Rows[i]["ReportTypeName"].ToString();
                this.tvReportInfoList.Nodes.Add(type, reportTypeName, 1, 2);
            }

            // Selects reports of those types that have no template yet for this business object
            // and page kind. For BizObjID 12 on a query page, the inner filter reads "BizObjID =12
            // and IsQueryPage=1". The IS NOT NULL condition matters because in SQL, a NULL
            // returned by a NOT IN subquery makes the test unknown for every row, which would hide
            // all reports.
            string strWhere = "ReportTypeID in (select ReportTypeID from BDReportType where ReportType = " + e + ") and ReportInfoID not in " +
                              "(select ReportInfoID from BDReportTemplate where BizObjID =" + mlBizObjID + " and IsQueryPage=" + (mbIsQueryPage ? 1 : 0) + " and ReportInfoID is not NULL)";
            DataTable dt = (DataTable)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery((int)View.BDReportInfoViewForTemplateFactory, strWhere).ToTable();

            for (int j = 0; j < dt.Rows.Count; j++)
            {
                string labelId = dt.Rows[j]["ReportInfoID"].ToString();
                string type = dt.Rows[j]["ReportTypeID"].ToString();
                string labelName = dt.Rows[j]["ReportInfoName"].ToString();

                // The parent node is looked up by the ReportTypeID key given to the type node
                // above.
                TreeNode tn = this.tvReportInfoList.Nodes[type];
                tn.Nodes.Add(labelId, labelName, 3, 3);
            }
        }

        /// <summary>
        /// 批量创建报表模板
        /// </summary>
        /// <param name="reportInfoID">报表</param>
        /// <param name="bizObjID">业务对象</param>
        /// <param name="isQueryPage">是否查询页面</param>
        private void BatchCreatReport(long reportInfoID, long bizObjID, bool isQueryPage)
        {
            // Builds a one-row table whose columns are the inputs the stored procedure receives.
            // ReportTemplateID is sent as DBNull.
            DataTable dt = new DataTable();
            DataRow dr;
            DataView dvReturn = null;
            DataSet dsReturn = null;
            dt.Columns.Add("ReportTemplateID", typeof(Int64));
            dt.Columns.Add("ReportInfoID", typeof(Int64));
            dt.Columns.Add("BizObjID", typeof(Int64));
            dt.Columns.Add("MachineName");
            dt.Columns.Add("IsQueryPage", typeof(bool));

            dr = dt.NewRow();
            dr["ReportTemplateID"] = System.DBNull.Value;
            dr["ReportInfoID"] = reportInfoID;
            dr["IsQueryPage"] = isQueryPage;
            dr["BizObjID"] = bizObjID;
            // The name of the client machine is sent along with the template data.
            dr["MachineName"] = System.Environment.MachineName;
            dt.Rows.Add(dr);

            // The returned view and data set are not read afterwards. Each call sends exactly one
            // row, so checking N reports makes N procedure calls.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP((int)StoreProcedure.sp_BDCreatReprotTemplateBatch, dt, ref dvReturn, ref dsReturn);
        }
        #endregion
    }
    #endregion
}
