/*
 * Lets the user attach work procedures to a production route: routes appear in the left tree and
 * main grid, and candidate procedures appear in a second grid filled by a separate query. On "add
 * to", the selected procedure IDs are joined into one comma-separated string and sent, with the
 * selected route's key, as a one-row DataTable to ExecuteSP. Any procedure names the call returns
 * are reported as already on the route, and then the main query is rerun. The click relies on
 * workProcedureResult being set by InitQuery's handler and on localQuery being set by
 * OnGetPresentationQuery.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.BD.Adapter;
using ZalveZa.BD.Presentation;
using ZalveZa.BD.PTRoute;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.Helper;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.BD.PTRoute
{
    public partial class BDPTRoute_q : UIQueryPerm
    {
        /// <summary>
        /// Set only inside the UIOpenResult handler in InitQuery; btnAddTo_Click reads its
        /// ResultGrid, so that handler must have run before the button is used.
        /// </summary>
        private BDWorkProcedure_Result workProcedureResult;
        /// <summary>
        /// Kept so btnAddTo_Click can rerun the main query after adding; the as-cast leaves it null
        /// if the base returns a different query type.
        /// </summary>
        private BDPTRoute_Query localQuery;

        protected override Type AdapterResultType
        {
            get
            {
                return typeof(BDPTRoute_Result);
            }
        }

        protected override Type PresentationQueryType
        {
            get
            {
                return typeof(BDPTRoute_Query);
            }
        }

        protected override PresentationQuery OnGetPresentationQuery()
        {
            this.localQuery = base.OnGetPresentationQuery() as BDPTRoute_Query;
            return this.localQuery;
        }

        protected override IAdapterResult OnGetAdapterResult(UIOpenResultEventArgs e)
        {
            // One adapter feeds both the main grid and the route tree.
            return new BDPTRoute_Result(this.grdMain, this.tsLeftTree);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Built after the base load, using the key, parent-key and text column names set in
            // the designer to link rows into nodes.
            this.tsLeftTree.BuildTreeView();
        }

        private void InitQuery()
        {
            #region 为查询方案加入panel容器控件
            StringDict dictArgs = new StringDict();
            dictArgs.Add("_BizObjID", "10124");
            // A second query, separate from the page's main query, whose settings are looked up by
            // the _BizObjID argument.
            PresentationQueryPerm query = new PresentationQueryPerm(dictArgs, this.Controls);
            // Swaps in an adapter bound to grdWorkProcedure, so this query's rows go to the
            // procedure grid instead of grdMain; errors are shown rather than thrown.
            query.UIOpenResult += delegate(object sender, UIOpenResultEventArgs e1)
            {
                try
                {
                    workProcedureResult = new BDWorkProcedure_Result(this.grdWorkProcedure);
                    e1.ResultAdapter = workProcedureResult;
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }
            };

            if (AppConfig.Settings.AllowDevConfig)
                query.CreateDevConfigMenu(new Control[] { this.grdWorkProcedure });

            query.OpenByConfig();
            #endregion
        }

        private void btnAddTo_Click(object sender, EventArgs e)
        {
            try
            {
                #region 检查选择的是否正确
                TreeNode selectNode = this.tsLeftTree.TSSelectNode;
                if (selectNode == null)
                {
                    WinFunction.ShowNormalMessage("请选择正确的生产路线！");
                    return;
                }
                // A node whose Tag is not a DataRow gets the same message as having no selection.
                DataRow noderow = selectNode.Tag as DataRow;
                if (noderow == null)
                {
                    WinFunction.ShowNormalMessage("请选择正确的生产路线！");
                    return;
                }
                #endregion

                #region 获取工序列表中选中的行
                TSDataGridViewExt grdWork = this.workProcedureResult.ResultGrid;
                string codeidurings = "";
                // Full-row selection wins; cells are used only when no whole rows are selected.
                // With cells in rows 2 and 4 the string is "id2,id4", and two cells in one row add
                // that row's ID twice.
                if (grdWork.SelectedRows.Count > 0)
                {
                    foreach (DataGridViewRow r in grdWork.SelectedRows)
                    {
                        if (codeidurings != "")
                            codeidurings += ",";
                        codeidurings += r.Cells["NCodeItemID"].Value.ToString();
                    }
                }
                else if (grdWork.SelectedCells.Count > 0)
                {
                    foreach (DataGridViewCell cell in grdWork.SelectedCells)
                    {
                        if (codeidurings != "")
                            codeidurings += ",";
                        codeidurings += grdWork["NCodeItemID", cell.RowIndex].Value.ToString();
                    }
                }

                if (codeidurings == "")
                {
                    WinFunction.ShowNormalMessage("请选择需要添加到生产路线的工序！");
                    return;
                }
                #endregion

                #region 创建datatable，与数据库对应
                //创建datatable，与数据库对应
                DataTable dt = new DataTable();
                // All IDs travel in WorkProcedureNCodeIDStr on a single row; RouteDetailID,
                // Description, sequence and team stay DBNull, and WorkDays is fixed at 1.
                dt.Columns.Add("RouteDetailID", typeof(System.Int64));
                dt.Columns.Add("WorkProcedureNCodeIDStr", typeof(System.String));
                dt.Columns.Add("RouteNCodeID", typeof(System.Int64));
                dt.Columns.Add("Description", typeof(System.String));
                dt.Columns.Add("WorkProcedureSeq", typeof(System.Int32));
                dt.Columns.Add("WorkTeamNCodeID", typeof(System.Int64));
                dt.Columns.Add("WorkDays", typeof(System.Decimal));
                dt.Columns.Add("ErrorWorkProcedureNCodeName", typeof(System.String));

                DataRow dr = dt.NewRow();
                dr["WorkProcedureNCodeIDStr"] = codeidurings;
                dr["RouteNCodeID"] = noderow[this.tsLeftTree.TSTreeKeyName];
                dr["WorkDays"] = 1;
                dt.Rows.Add(dr);
                dt.AcceptChanges();
                #endregion

                #region 执行工序添加操作
                // Read before the call, with trailing spaces trimmed, and used only in the
                // message.
                string routeName = noderow[this.tsLeftTree.TSNodeText_ColumnName].ToString().TrimEnd();
                DataView dv = null;
                DataSet ds = null;
                // dv and ds are filled through ref, so ds is checked for null, no tables and no
                // rows before reading.
                PageCommonHelper.ClientExcuteSQL.ExecuteSP(98200, dt, ref dv, ref ds);
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // An empty value means nothing clashed and no message is shown; otherwise it
                    // holds the names listed as already on the route.
                    string errName = ds.Tables[0].Rows[0]["@ErrorWorkProcedureNCodeName"].ToString();
                    if (errName != "")
                        WinFunction.ShowNormalMessage("以下工序已存在于生产路线[" + routeName + "]，添加失败！\n" + errName);
                }
                #endregion

                // Runs whether or not names were reported, so the listing shows whatever was
                // added.
                localQuery.PerformQuery();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnDeviceSetting_Click(object sender, EventArgs e)
        {
            try
            {
                RequestPage.ShowDialogPage(new BDWorkProcedureDevice());
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Empty handler wired to pnlTitle.Paint in the designer.
        /// </summary>
        private void BDPTRoute_q_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
