/*
 * Result grid for billing-parameter rules, where each row's ButtonAction cell acts as a delete
 * button. Formatting shows "×" on rows with a positive BillParmID and makes the cell read-only
 * otherwise. Clicking a saved row asks for confirmation and logs the action. It then calls stored
 * procedure 1105902 with a one-row table holding the id and reruns the presentation query to
 * refresh the grid. ProjectID must be set before multi-row input is read, because every inserted
 * row is stamped with it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using ZalveZa.PageCommon;
using ZalveZa.BaseType;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using ZalveZa.Adapter;
using ZalveZa.Presentation;

namespace ZalveZa.SM.Adapter
{
    /// <summary>
    /// 门订单计价匹配规则表结果集
    /// </summary>
    public class MMAdjustPriceBillParm_Result : AdapterResultGrid
    {
        public MMAdjustPriceBillParm_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        #region 单击 删除参数事件
        /// <summary>
        /// Click handler for the grid's cell buttons; only the ButtonAction column triggers a
        /// delete.
        /// </summary>
        private void grdMain_TSGridCellButtonClick(object sender, DataGridViewCellEventArgs e)
        {
            string sColName = "";
            long iBillParmID = 0;
            DataTable dt;
            DataRow dr;
            DataView dvTemp = null;
            DataSet dsTemp = null;

            try
            {
                if (e.RowIndex > -1)
                {
                    if (e.ColumnIndex > -1)
                    {
                        // The id is read for every clicked cell, before the column is checked, so
                        // a failed conversion in any column is reported through DealWithError.
                        sColName = Convert.ToString(grdMain.Columns[e.ColumnIndex].DataPropertyName);
                        // Conversion happens before the column check; a row whose BillParmID is
                        // DBNull is treated as unsaved with an id of 0.
                        iBillParmID = grdMain["BillParmID", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt64(grdMain["BillParmID", e.RowIndex].Value);

                        //删除参数
                        if (sColName.Equals("ButtonAction"))
                        {
                            // An id of 0 means an unsaved or empty row, so there is nothing to
                            // delete and the click does nothing.
                            if (iBillParmID > 0)
                            {
                                if (WinFunction.ShowConfirmMessage("确认删除参数？") == DialogResult.Yes)
                                {
                                    // The log entry is written before the procedure call, so it is
                                    // recorded even if the delete then fails.
                                    CommonHelper.SysLog("系统管理", "操作", "系统管理_门订单计价项目_删除参数", string.Format("系统管理门订单计价项目界面中选中【BillParmID】为{0}的添加方案", iBillParmID));

                                    //删除业务表中数据
                                    dt = new DataTable();
                                    // The procedure takes its argument as a one-row DataTable
                                    // whose column is named after the key.
                                    dt.Columns.Add("BillParmID", typeof(Int64));

                                    dr = dt.NewRow();
                                    dr["BillParmID"] = iBillParmID;
                                    dt.Rows.Add(dr);

                                    // dvTemp and dsTemp are passed by ref to receive results;
                                    // nothing reads them afterwards. If this call throws, the
                                    // refresh that follows is skipped.
                                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1105902, dt, ref dvTemp, ref dsTemp);

                                    //更新UI显示
                                    Presentation.PerformQuery();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                // Errors from the confirmation, the log, the procedure or the refresh are all
                // reported here instead of propagating.
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// Runs for each cell as it is formatted. When the column index is negative, sColName stays
        /// empty and the ButtonAction branch is skipped.
        /// </summary>
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            string sColName = "";
            TSDataGridViewTextBoxCell cell;

            try
            {
                if (e.RowIndex > -1)
                {
                    if (e.ColumnIndex > -1)
                    {
                        sColName = Convert.ToString(grdMain.Columns[e.ColumnIndex].DataPropertyName);
                    }


                    //删除参数
                    if (sColName.Equals("ButtonAction"))
                    {
                        long piBillParmID;

                        // DBNull maps to 0, the same rule the click handler uses.
                        if (grdMain["BillParmID", e.RowIndex].Value == DBNull.Value)
                        {
                            piBillParmID = 0;
                        }
                        else
                        {
                            piBillParmID = Convert.ToInt64(grdMain["BillParmID", e.RowIndex].Value);
                        }

                        cell = grdMain[e.ColumnIndex, e.RowIndex] as TSDataGridViewTextBoxCell;
                        // A positive id, for example 15, shows "×" as the button text; 0 leaves
                        // the text unset and makes the cell read-only.
                        if (piBillParmID > 0)
                        {
                            cell.CellButtonText = @"×";
                        }
                        else
                        {
                            cell.ReadOnly = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 属性

        /// <summary>
        /// Starts at 0, so if it is never assigned the inserted rows get a ProjectID of 0.
        /// </summary>
        private long _ProjectID = 0;

        /// <summary>
        /// Presentation.BillDetail.ProjectID 项目编码
        /// </summary>
        public long ProjectID
        {
            get { return _ProjectID; }
            set { _ProjectID = value; }
        }

        #endregion

        #region 覆盖上游表加载上游表结果集

        protected override void OnReadMultiInput(ZalveZa.Presentation.ReadMultiInputArgs args)
        {
            DataTable dtMMOrderDemand;
            int i;

            // The base load runs before ProjectID is written into the insert table.
            base.OnReadMultiInput(args);

            #region 操作表 - 明细
            if (args.DSMultiInput.Tables.Contains(args.InsertTableName))
            {
                dtMMOrderDemand = args.DSMultiInput.Tables[args.InsertTableName];

                // This overwrites ProjectID on every row of the insert table. The column must
                // already exist, since it is not added here.
                for (i = 0; i < dtMMOrderDemand.Rows.Count; i++)
                    dtMMOrderDemand.Rows[i]["ProjectID"] = _ProjectID;
            }
            #endregion
        }

        #endregion
    }
}
