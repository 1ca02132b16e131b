/*
 * Adapts a material result grid to its editing events and multi-row input. The grid handlers give
 * a button column its caption from a row-count query and open a child BOM door header detail
 * dialog whose returned id is written back into the row. Other handlers set per-column parameters
 * and criteria for the cell picker. When multi-row input is read, every inserted row gets the
 * shared lFactorySeriesID, so callers must assign that field first or the rows receive 0.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.BD.SLDoorGlass;

using ZalveZa.Adapter;
using ZalveZa.Presentation;

namespace ZalveZa.BD.Adapter
{
    public class MaterialManager_Result : AdapterResultGrid
    {
        /// <summary>
        /// Series id copied into each row of the insert table by OnReadMultiInput; it stays 0 until
        /// a caller sets it.
        /// </summary>
        public long lFactorySeriesID;

        /// <summary>
        /// Only passes the grid to the base class; all behavior lives in the overrides and handlers
        /// below.
        /// </summary>
        public MaterialManager_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        #region 用于BOM折弯表尺寸按钮相关的事件

        /// <summary>
        /// Handles a click on the button column: opens the detail dialog for the row's material and
        /// stores the header id the dialog ends with.
        /// </summary>
        private void grdMain_TSGridCellButtonClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Negative indexes mean a header row or the row-header column, which carry no cell
                // to act on.
                if (e.RowIndex > -1)
                {
                    if (e.ColumnIndex <= -1)
                        return;

                    string strButtonName = (string)grdMain.Columns[e.ColumnIndex].DataPropertyName;

                    // A DBNull MaterialID reads as 0, so rows without a saved material never open
                    // the dialog.
                    long lMaterialID = grdMain.Rows[e.RowIndex].Cells["MaterialID"].Value == System.DBNull.Value ? 0 : Convert.ToInt64(grdMain.Rows[e.RowIndex].Cells["MaterialID"].Value);

                    if (strButtonName == "ButtonAction")
                    {
                        if (lMaterialID > 0)
                        {
                            frmMMChildBOMDoorHeaderDetail frm = null;

                            // A missing header id is passed to the dialog as 0.
                            long lChildBOMDoorHeaderID = grdMain.Rows[e.RowIndex].Cells["ChildBOMDoorHeaderID"].Value == System.DBNull.Value ? 0 : Convert.ToInt64(grdMain.Rows[e.RowIndex].Cells["ChildBOMDoorHeaderID"].Value);

                            frm = new frmMMChildBOMDoorHeaderDetail( lMaterialID, lChildBOMDoorHeaderID);
                            ZalveZa.BaseType.RequestPage.ShowDialogPage(frm);

                            // The id is read from the form after ShowDialogPage returns, so the
                            // cell receives whatever ChildBOMDoorHeaderID the form holds at that
                            // point.
                            grdMain.Rows[e.RowIndex].Cells["ChildBOMDoorHeaderID"].Value = frm.ChildBOMDoorHeaderID;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
               // Any failure is handed to the shared error handler and not rethrown, so the grid
               // keeps running.
               ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Sets the button column's caption to the number of matching detail rows, or locks the
        /// cell when the row has no material.
        /// </summary>
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.RowIndex > -1)
                {
                    if (e.ColumnIndex <= -1)
                        return;

                    System.Data.DataView dvwWindowsBendDetail;
                    string strdataGridViewColumnType = (string)grdMain.Columns[e.ColumnIndex].DataPropertyName;

                    long lMaterialID = grdMain.Rows[e.RowIndex].Cells["MaterialID"].Value == System.DBNull.Value ? 0 : Convert.ToInt64(grdMain.Rows[e.RowIndex].Cells["MaterialID"].Value);

                    if (strdataGridViewColumnType == "ButtonAction")
                    {
                        long lBOMDoorHeaderID = grdMain.Rows[e.RowIndex].Cells["ChildBOMDoorHeaderID"].Value == System.DBNull.Value ? 0 : Convert.ToInt64(grdMain.Rows[e.RowIndex].Cells["ChildBOMDoorHeaderID"].Value);

                        // Runs the view query on each formatting pass of a button cell, with the
                        // header id appended as the filter; a DBNull id gives the filter
                        // "ChildBOMDoorHeaderID=0".
                        dvwWindowsBendDetail = (System.Data.DataView)PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1106900, "ChildBOMDoorHeaderID=" + lBOMDoorHeaderID.ToString());
                        // If this cell is not a TSDataGridViewTextBoxCell, the cast yields null
                        // and the next assignment throws into the catch below.
                        TSDataGridViewTextBoxCell InfoCell = grdMain.Rows[e.RowIndex].Cells[e.ColumnIndex] as TSDataGridViewTextBoxCell;

                        // For example, a material with three matching detail rows shows "3行"; a
                        // row with material id 0 gets a read-only cell instead.
                        if (lMaterialID > 0)
                            InfoCell.CellButtonText = dvwWindowsBendDetail.Count.ToString() + "行";
                        else
                            InfoCell.ReadOnly = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Formatting errors are reported without stopping the grid's painting.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 单元格选择框相关的事件处理
        /// <summary>
        /// 用于弹出选择框的参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellPromptParmsNeed(object sender, ZalveZa.Controls.CellPromptParmsNeedArgs e)
        {
            try
            {
                //取出当前所在列的DP值
                string sCurrentColumnName;

                // When the client form caption contains the marker text, no picker parameters are
                // set for any column.
                if (!AppConfig.Settings.ClientFormCaption.Contains("免漆板"))
                {
                    if (e.ColumnIndex <= -1)
                        return;

                    if (e.RowIndex <= -1)
                        return;

                    sCurrentColumnName = (string)grdMain.Columns[e.ColumnIndex].DataPropertyName;

                    // For each of the three columns, NCodeClassID and TreeType are overwritten
                    // when present and added otherwise, so repeated prompts never add a duplicate
                    // key.
                    if (sCurrentColumnName.Equals("BOMDoorStructNCodeName"))
                    {
                        if (e.PageParms.ContainsKey("NCodeClassID"))
                        {
                            e.PageParms["NCodeClassID"] = "1025";
                        }
                        else
                        {
                            e.PageParms.Add("NCodeClassID", "1025");
                        }

                        if (e.PageParms.ContainsKey("TreeType"))
                        {
                            e.PageParms["TreeType"] = "2";//文件夹可选
                        }
                        else
                            e.PageParms.Add("TreeType", "2");
                    }
                    else if (sCurrentColumnName.Equals("Description"))
                    {
                        if (e.PageParms.ContainsKey("NCodeClassID"))
                        {
                            e.PageParms["NCodeClassID"] = "1019"; //折弯规格
                        }
                        else
                        {
                            e.PageParms.Add("NCodeClassID", "1019");
                        }

                        if (e.PageParms.ContainsKey("TreeType"))
                        {
                            e.PageParms["TreeType"] = "5";
                        }
                        else
                            e.PageParms.Add("TreeType", "5");
                    }
                    else if (sCurrentColumnName.Equals("GTFittingValue"))
                    {
                        if (e.PageParms.ContainsKey("NCodeClassID"))
                        {
                            e.PageParms["NCodeClassID"] = "2062";
                        }
                        else
                        {
                            e.PageParms.Add("NCodeClassID", "2062");
                        }

                        if (e.PageParms.ContainsKey("TreeType"))
                        {
                            e.PageParms["TreeType"] = "5";
                        }
                        else
                            e.PageParms.Add("TreeType", "5");
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors while filling parameters are reported and the prompt proceeds with
                // whatever was set.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 选择框的查询条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellPromptBizObjCreated( object sender, ZalveZa.Controls.CellPromptBizObjCreatedArgs e )
        {
            try
            {    
                // Builds the picker's criteria string from the column under edit; columns not
                // matched here leave CriteriaCustomer untouched.
                if ( e.ColumnIndex > -1 )
                {
                    if (e.RowIndex <= -1)
                        return;

                    //取出当前所在列的DP值
                    string sCurrentColumnName = (string)grdMain.Columns[e.ColumnIndex].DataPropertyName;

                    //判断当前所在列
                    if (sCurrentColumnName.Equals("BOMDoorStructNCodeName"))
                    {      //规格
                        // This criteria applies whatever the caption; only the two child item
                        // columns depend on the caption check.
                        e.CriteriaCustomer = "NCodeClassID=" + "1025";
                    }
                    else if (sCurrentColumnName.Equals("ChildItemNCodeID"))
                    {
                        // The ItemType filter is skipped when the caption contains the marker
                        // text, leaving the child item picker unfiltered.
                        if (!AppConfig.Settings.ClientFormCaption.Contains("免漆板"))
                            e.CriteriaCustomer = "ItemType in (1 ,2 ,3)";
                    }
                    else if (sCurrentColumnName.Equals("ChildItemNCode"))
                    {
                        if (!AppConfig.Settings.ClientFormCaption.Contains("免漆板"))
                            e.CriteriaCustomer = "ItemType in (1 ,2 ,3)";
                    }
                }
            }
            catch (System.Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion

        /// <summary>
        /// Lets the base read the input first, then stamps the factory series on the rows it
        /// produced.
        /// </summary>
        protected override void OnReadMultiInput(ZalveZa.Presentation.ReadMultiInputArgs args)
        {
            DataTable ds;

            base.OnReadMultiInput(args);

            // When the insert table is absent nothing is changed; for example, with
            // lFactorySeriesID 7 and two inserted rows, both get FactorySeriesID 7.
            if (args.DSMultiInput.Tables.Contains(args.InsertTableName))
            {
                ds = (DataTable)args.DSMultiInput.Tables[args.InsertTableName];
                for (int i = 0; i < ds.Rows.Count; i++)
                {
                    ds.Rows[i]["FactorySeriesID"] = lFactorySeriesID;
                }
            }
        }
    }

}
