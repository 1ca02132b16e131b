/*
 * Adds production-route detail behaviour to a data grid page: each grid row is one work procedure
 * in the route selected in a tree, and edits to that row are sent to the server as it changes.
 * Cell edits pass through the CellValueChanged handler, which enforces a single auto-in-stock row
 * and then calls SaveMainDetail. SaveMainDetail builds a one-row DataTable and runs stored
 * procedure 98200 for a new row or 98201 for an existing one. Deleting a row runs 98202 through
 * SaveDetailRow, and a server error cancels the delete. CellFormatting and CreateGridColumn shape
 * the ButtonAction column and hide columns, and the tree events re-run the page query.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.AppConfig;
using ZalveZa.AppShop;
using ZalveZa.Constants;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.BaseType;
using ZalveZa.PageCommon;
using ZalveZa.IPagePublic;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.Presentation;
using ZalveZa.BD.Controls;
using ZalveZa.BD.Presentation;
using ZalveZa.BD.PTRoute;
using ZalveZa.UIControl;

namespace ZalveZa.BD.Adapter
{
    public partial class BDPTRoute_Result : ItemAttribQueryPage_Result
    {
        public BDPTRoute_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// Opens the formula settings dialog for the clicked row when the clicked column is bound
        /// to "ButtonAction"; any exception goes to WinFunction.DealWithError.
        /// </summary>
        void BDPTRoute_Result_ClickButton(object sender, DataGridViewCellEventArgs e)
        {
            string sButton = "";

            try
            {
                // A negative column index is the row-header cell, so nothing is done for it.
                if (e.ColumnIndex < 0)
                {
                    #region 列表标题操作
                    return;
                    #endregion
                }
                else
                {
                    #region 按钮操作
                    if (e.RowIndex >= 0)
                    {
                        sButton = Convert.ToString(this.grdMain.Columns[e.ColumnIndex].DataPropertyName);
                        if (sButton == "ButtonAction")
                        {
                            // A DBNull RouteDetailID is passed as 0, which is the value a row has
                            // before its first save.
                            long lRouteDetailID = (this.grdMain["RouteDetailID", e.RowIndex].Value == System.DBNull.Value) ? 0 : Convert.ToInt64(this.grdMain["RouteDetailID", e.RowIndex].Value);
                            RequestPage.ShowDialogPage(new BDRouteSNQtyFormulaSetting(lRouteDetailID));
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ExceptionHandling)
            {
                WinFunction.DealWithError(ExceptionHandling);
            }
        }

        /// <summary>
        /// Sets how the ButtonAction cell is shown for each row as the grid paints it.
        /// </summary>
        void BDPTRoute_Result_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            string sButton = "";

            try
            {
                if (e.ColumnIndex < 0)
                {
                    #region 列表标题操作
                    return;
                    #endregion
                }
                else
                {
                    #region 按钮操作
                    if (e.RowIndex >= 0)
                    {
                        sButton = Convert.ToString(this.grdMain.Columns[e.ColumnIndex].DataPropertyName);
                        if (sButton == "ButtonAction")
                        {
                            // 定义列修改按钮
                            TSDataGridViewTextBoxCell cell = base.grdMain[e.ColumnIndex, e.RowIndex] as TSDataGridViewTextBoxCell;

                            long lRouteDetailID = (this.grdMain["RouteDetailID", e.RowIndex].Value == System.DBNull.Value) ? 0 : Convert.ToInt64(this.grdMain["RouteDetailID", e.RowIndex].Value);
                            // Only a saved row (RouteDetailID above 0) gets the button caption; an
                            // unsaved row's cell is made read-only instead.
                            if (lRouteDetailID > 0)
                            {
                                cell.CellButtonText = "公式管理";
                            }
                            else
                            {
                                cell.ReadOnly = true;
                            }
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ExceptionHandling)
            {
                WinFunction.DealWithError(ExceptionHandling);
            }
        }

        /// <summary>
        /// Runs the server-side delete before the grid removes the row and cancels the removal when
        /// SaveDetailRow reports failure; if it throws, e.Cancel keeps its prior value.
        /// </summary>
        void BDPTRoute_Result_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                bool bResult = SaveDetailRow(e.Row);

                e.Cancel = !bResult;
            }
            catch (Exception ExceptionHandling)
            {
                WinFunction.DealWithError(ExceptionHandling);
            }
        }

        void BDPTRoute_Result_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // The handler detaches itself because it writes cells below (other rows'
            // IsAutoInStock, and RouteDetailID inside SaveMainDetail), which would otherwise raise
            // this event again and recurse; the finally block reattaches it, including after the
            // early returns.
            this.grdMain.CellValueChanged -= new DataGridViewCellEventHandler(BDPTRoute_Result_CellValueChanged);

            try
            {
                TreeNode tvOption = TreeOption.TSSelectNode;
                if (tvOption == null)
                {
                    WinFunction.ShowNormalMessage("请选择正确的生产路线！");
                    return;
                }

                // The selected tree node carries its route record as a DataRow in Tag, and the
                // route id is read from the column named by TreeOption.TSTreeKeyName.
                DataRow rOption = tvOption.Tag as DataRow;
                if (rOption == null)
                {
                    WinFunction.ShowNormalMessage("请选择正确的生产路线！");
                    return;
                }
                long lRouteNCodeID = Convert.ToInt64(rOption[TreeOption.TSTreeKeyName]);

                string sColumnName = Convert.ToString(this.grdMain.Columns[e.ColumnIndex].DataPropertyName);
                if (sColumnName == "IsAutoInStock") // 只能有一个自动入库工序
                {
                    // Applies only when the edited row has a work procedure and its box was
                    // checked; unchecking leaves the other rows as they are.
                    if (this.grdMain["WorkProcedureNCodeID", e.RowIndex].Value != System.DBNull.Value && Convert.ToBoolean(this.grdMain["IsAutoInStock", e.RowIndex].Value))
                    {
                        foreach (DataGridViewRow dr in this.grdMain.Rows)
                        {
                            if (dr == this.grdMain.Rows[e.RowIndex])
                            { continue; }
                            // These rows are cleared in the grid only; with the handler detached,
                            // their change does not go through SaveMainDetail here.
                            dr.Cells["IsAutoInStock"].Value = 0;
                        }
                    }
                }

                // 保存明细
                if (sColumnName == "WorkProcedureNCodeID" || sColumnName == "Description"
                    || sColumnName == "WorkTeamNCodeID" || sColumnName == "WorkDays"
                    || sColumnName == "WarningDate" || sColumnName == "WorkProcedureSeq" || sColumnName == "IsAutoInStock")
                {
                    // A row with no work procedure chosen is not saved yet, so a partly filled new
                    // row stays local until the procedure is set.
                    if (this.grdMain["WorkProcedureNCodeID", e.RowIndex].Value != System.DBNull.Value)
                    {
                        SaveMainDetail(e.RowIndex, lRouteNCodeID);
                    }
                }
            }
            catch (Exception ExceptionHandling)
            {
                WinFunction.DealWithError(ExceptionHandling);
            }
            finally
            {
                this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(BDPTRoute_Result_CellValueChanged);
            }
        }

        /// <summary>
        /// Lazily casts base.Presentation to BDPTRoute_Query and caches it in qpQuery; if the cast
        /// fails, null is returned and the cast is retried on the next access.
        /// </summary>
        private BDPTRoute_Query QueryD
        {
            get
            {
                if (this.qpQuery == null)
                {
                    this.qpQuery = base.Presentation as BDPTRoute_Query;
                }
                return this.qpQuery;
            }
        }

        void BDPTRoute_Result_TSGridCellButtonClick(object sender, ZalveZa.BD.Controls.TSTreeViewEventArgs e)
        {
            try
            {
                // An empty selection key becomes 0; a non-numeric key makes Convert.ToInt64 throw,
                // which the catch reports without running the query.
                this.QueryD.PTRouteID = String.IsNullOrEmpty(e.SelectionKeyValue) ? 0 : Convert.ToInt64(e.SelectionKeyValue);
                ((PresentationQuery)base.Presentation).PerformQuery();
            }
            catch (Exception ExceptionHandling)
            {
                WinFunction.DealWithError(ExceptionHandling);
            }
        }

        /// <summary>
        /// Re-runs the query after a tree node is deleted so the grid no longer shows its details.
        /// </summary>
        void BDPTRoute_Result_TSTreeViewAfterDelete(object sender, EventArgs e)
        {
            try
            {
                ((PresentationQuery)base.Presentation).PerformQuery();
            }
            catch (Exception ExceptionHandling)
            {
                WinFunction.DealWithError(ExceptionHandling);
            }
        }


        #region 明细行的新增，修改和删除操作

        /// <summary>
        /// 保存明细行
        /// </summary>
        /// <param name="iRowIndex"></param>
        private void SaveMainDetail(int iRowIndex, long iRouteNCodeID)
        {
            // Reads the row, picks Add or Update from RouteDetailID, and sends one detail record
            // to the server; on success a new row gets its server id written back.
            if (iRowIndex < 0)
            {
                return;
            }

            DataGridViewRow oRow = this.grdMain.Rows[iRowIndex];
            long lRouteDetailID = (oRow.Cells["RouteDetailID"].Value == System.DBNull.Value) ? 0 : Convert.ToInt64(oRow.Cells["RouteDetailID"].Value);
            long iWorkProcedureNCodeID = oRow.Cells["WorkProcedureNCodeID"].Value == System.DBNull.Value ? 0 : Convert.ToInt64(oRow.Cells["WorkProcedureNCodeID"].Value);
            // A DBNull name gives an empty string here, and an empty name ends the save below.
            string sWorkProcedureNCodeName = oRow.Cells["WorkProcedureNCodeName"].Value.ToString().TrimEnd();
            long lWorkTeamNCodeID = oRow.Cells["WorkTeamNCodeID"].Value == System.DBNull.Value ? 0 : Convert.ToInt64(oRow.Cells["WorkTeamNCodeID"].Value);
            int iWorkProcedureSeq = oRow.Cells["WorkProcedureSeq"].Value == System.DBNull.Value ? 0 : Convert.ToInt32(oRow.Cells["WorkProcedureSeq"].Value);
            bool bIsAutoInStock = (oRow.Cells["IsAutoInStock"].Value != System.DBNull.Value && Convert.ToBoolean(oRow.Cells["IsAutoInStock"].Value));
            if (sWorkProcedureNCodeName == "")
            {
                return;
            }

            // 定义从何操作
            string sButtonAction = "Add";
            // For example, RouteDetailID 0 keeps "Add" and selects procedure 98200, while
            // RouteDetailID 57 becomes "Update" and selects 98201.
            if (lRouteDetailID > 0)
            {
                sButtonAction = "Update";
            }

            // 更新或增加操作
            DataTable dtDetail = new DataTable();
            dtDetail.Columns.Add("RouteDetailID", typeof(Int64));
            dtDetail.Columns.Add("WorkProcedureNCodeIDStr", typeof(string));
            dtDetail.Columns.Add("WorkProcedureNCodeID", typeof(Int64));
            dtDetail.Columns.Add("RouteNCodeID", typeof(Int64));
            dtDetail.Columns.Add("WorkProcedureSeq", typeof(Int32));
            dtDetail.Columns.Add("WorkTeamNCodeID", typeof(Int64));
            dtDetail.Columns.Add("WorkDays", typeof(decimal));
            dtDetail.Columns.Add("WarningDate", typeof(decimal));
            dtDetail.Columns.Add("Description", typeof(string));
            dtDetail.Columns.Add("ErrorWorkProcedureNCodeName", typeof(string));
            dtDetail.Columns.Add("IsAutoInStock", typeof(Boolean));

            DataRow dr = dtDetail.NewRow();
            dr["RouteDetailID"] = lRouteDetailID;
            // The procedure id is stored in the string column too; the DataTable converts the long
            // to its text form.
            dr["WorkProcedureNCodeIDStr"] = iWorkProcedureNCodeID;
            dr["WorkProcedureNCodeID"] = iWorkProcedureNCodeID;
            dr["WorkProcedureSeq"] = iWorkProcedureSeq;
            dr["Description"] = oRow.Cells["Description"].Value.ToString();
            dr["RouteNCodeID"] = iRouteNCodeID;
            // WorkDays and WarningDate are copied raw from the cells and converted to decimal by
            // the DataTable columns.
            dr["WorkDays"] = oRow.Cells["WorkDays"].Value;
            dr["WarningDate"] = oRow.Cells["WarningDate"].Value;
            dr["WorkTeamNCodeID"] = lWorkTeamNCodeID;
            dr["IsAutoInStock"] = bIsAutoInStock;
            dtDetail.Rows.Add(dr);
            // AcceptChanges leaves the single row in Unchanged state before it is passed to
            // ExecuteSP.
            dtDetail.AcceptChanges();
            if (dtDetail.Rows.Count <= 0)
            {
                return;
            }

            DataView dvOut = null;
            DataSet dsOut = null;
            string sOut = null;
            int iSPID = 98201;
            if (sButtonAction == "Add")
            {
                iSPID = 98200;
            }
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(iSPID, dtDetail, ref dvOut, ref dsOut, ref sOut);
            // A non-empty sOut is the server's error message; it is shown on the row's error
            // marker and the grid values are left as entered.
            if (sOut != "")
            {
                oRow.ErrorText = sOut;
                return;
            }

            if (dsOut == null || dsOut.Tables.Count <= 0 || dsOut.Tables[0].Rows.Count <= 0)
            {
                return;
            }

            // Writing the returned "@RouteDetailID" into a new row means the next edit of that row
            // selects "Update" instead of inserting again.
            if (lRouteDetailID == 0)
            {
                oRow.Cells["RouteDetailID"].Value = dsOut.Tables[0].Rows[0]["@RouteDetailID"];
            }
            // The result may carry a "@WorkProcedureNCodeIDStr" column whose text becomes the
            // row's error text; without it the error text is cleared.
            if (dsOut.Tables[0].Columns.Contains("@WorkProcedureNCodeIDStr"))
            {
                oRow.ErrorText = dsOut.Tables[0].Rows[0]["@WorkProcedureNCodeIDStr"].ToString();
            }
            else
            {
                oRow.ErrorText = "";
            }
        }

        /// <summary>
        /// Returns false only when the server reports an error; rows with DBNull or non-positive
        /// RouteDetailID were never saved, so they return true and are just removed from the grid.
        /// </summary>
        private bool SaveDetailRow(DataGridViewRow oRow)
        {
            if (oRow.Cells["RouteDetailID"].Value != System.DBNull.Value)
            {
                long lRouteDetailID = Convert.ToInt64((oRow.Cells["RouteDetailID"].Value == System.DBNull.Value) ? 0 : oRow.Cells["RouteDetailID"].Value);
                if (lRouteDetailID > 0)
                {
                    DataTable dtDetail = new DataTable();
                    dtDetail.Columns.Add("RouteDetailID", typeof(Int64));
                    DataRow dr = dtDetail.NewRow();
                    dr["RouteDetailID"] = lRouteDetailID;
                    dtDetail.Rows.Add(dr);
                    dtDetail.AcceptChanges();

                    DataView dvOut = null;
                    DataSet dsOut = null;
                    string sOut = null;
                    // Sends the single RouteDetailID to procedure 98202; on error the message is
                    // set on the row and shown to the user.
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(98202, dtDetail, ref dvOut, ref dsOut, ref sOut);
                    if (sOut != "")
                    {
                        oRow.ErrorText = sOut;
                        WinFunction.ShowNormalMessage(sOut);
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion


        /// <summary>
        /// 修改GRID的数据呈现
        /// </summary>
        public override void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
            int i = 0;
            int iColumnCount = 0;
            TSDataGridViewTextBoxColumn oColumn = null;
            string sDataPropertyName;
            long lWorkProcessType = 0;

            // The base class builds the columns first; the loop below then adjusts only columns
            // that are TSDataGridViewTextBoxColumn.
            base.CreateGridColumn(args);

            iColumnCount = this.grdMain.Columns.Count;
            for (i = 0; i < iColumnCount; i++)
            {
                oColumn = this.grdMain.Columns[i] as TSDataGridViewTextBoxColumn;
                if (oColumn != null)
                {
                    sDataPropertyName = (String)oColumn.DataPropertyName;
                    // The setting is read again for each column; when it equals 1, every column
                    // whose property name starts with "IsAutoInStock" is hidden.
                    AppConfig.Settings.GetConfigValue("PTSysWorkProcessType", ref lWorkProcessType);
                    if (lWorkProcessType == 1 && sDataPropertyName.StartsWith("IsAutoInStock"))
                    {
                        oColumn.Visible = false;
                    }
                    if (sDataPropertyName == "WorkProcedureNCodeName")
                    {
                        oColumn.PopupManageButtonVisible = false;// 取消弹出按钮
                    }
                }
            }
        }
    }
}
