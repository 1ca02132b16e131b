/*
 * Customizes a coded-item result grid within a larger partial page class. After the base class
 * builds the grid columns, it hides a fixed set of columns when the page's _BizObjID parameter is
 * "10003" and ApplicationPermission.App_SimpleBill is set. A cell-formatting handler marks
 * CustomSellBrand cells as selectable. SaveRowNCode packs one grid row into a one-row DataTable,
 * runs a stored procedure through PageCommonHelper.ClientExcuteSQL, and then either writes the
 * returned id and code back into the row or shows the returned message as the row's error text.
 * Change detection always reports no change, and multi-input validation defers to the base class.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.BD.Controls;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.AppShop;
using ZalveZa.IUI;

namespace ZalveZa.BD.Adapter
{
    /// <summary>
    /// 
    ///   主要功能如下：
    /// 
    ///  （1）编码结果集适配器
    /// 
    /// </summary>
    public partial class BDNCodePage_Result : ItemAttribQueryPage_PermResult
    {
        protected override void  OnGridColumnBuilt()
        {
 	         // The base call runs first so the columns exist before their visibility is changed
 	         // here.
 	         base.OnGridColumnBuilt();

            //客户
            if (this.PageParms["_BizObjID"] == "10003")
            {
                if (ApplicationPermission.App_SimpleBill)//简单开单取消预付金
                {
                    // Each column is checked with Contains before it is indexed, so a grid lacking
                    // any of these columns skips it instead of failing on the lookup.
                    if (grdMain.Columns.Contains("ProvinceID"))
                    {
                        grdMain.Columns["ProvinceID"].Visible = false;
                    }

                    if (grdMain.Columns.Contains("CityID"))
                    {
                        grdMain.Columns["CityID"].Visible = false;
                    }

                    if (grdMain.Columns.Contains("DistrictID"))
                    {
                        grdMain.Columns["DistrictID"].Visible = false;
                    }

                    if (grdMain.Columns.Contains("CustomOrderAmountRatePercent"))
                    {
                        grdMain.Columns["CustomOrderAmountRatePercent"].Visible = false;
                    }

                    if (grdMain.Columns.Contains("IsNeedSubscription"))
                    {
                        grdMain.Columns["IsNeedSubscription"].Visible = false;
                    }

                    if (grdMain.Columns.Contains("CreditLevelNCodeID"))
                    {
                        grdMain.Columns["CreditLevelNCodeID"].Visible = false;
                    }

                    if (grdMain.Columns.Contains("GuaranteeAmount"))
                    {
                        grdMain.Columns["GuaranteeAmount"].Visible = false;
                    }

                    if (grdMain.Columns.Contains("CustomerLeaveAdvanceAmount"))
                    {
                        grdMain.Columns["CustomerLeaveAdvanceAmount"].Visible = false;
                    }
                }
            }
        }


        private void DataGridView_ForeCellFormat(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // A negative column index belongs to a header cell, so those cells are skipped.
                if (e.ColumnIndex > -1)
                {
                    TSDataGridViewTextBoxCell cell;

                    DataGridViewColumn col = grdMain.Columns[e.ColumnIndex];

                    if (col.Name == "CustomSellBrand")
                    {
                        // The cell is fetched with "as", and setting DataIsCanSelected on the next
                        // line relies on it being a TSDataGridViewTextBoxCell.
                        cell = grdMain["CustomSellBrand", e.RowIndex] as TSDataGridViewTextBoxCell;

                        cell.DataIsCanSelected = true;

                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception raised while formatting goes to WinFunction.DealWithError instead
                // of propagating out of the grid event.
                WinFunction.DealWithError(ex);
            }
        }


        /// <summary>
        /// e is a row index into grdMain. The method returns without saving when the index is
        /// negative, NCodeClassID is zero or less, or the row's trimmed NCodeName is empty.
        /// </summary>
        private void SaveRowNCode(int e)
        {
            DataGridViewRow row;
            int spID;
            long curRowNCodeItemID;
            string curRowNCodeName;
            string curRowNCode;
            DataTable dtResult;
            DataRow drClientSearchParm;
            DataView dvSPResult = null;
            DataSet dsResult = null;
            string strResult = null;


            if (e < 0)
                return;

            if (NCodeClassID <= 0)
                return;

            row = (DataGridViewRow)this.grdMain.Rows[e];

            // A DBNull item id is treated as 0. For example, a row with no id gives
            // curRowNCodeItemID 0, which selects spID 1001700 and later lets the returned
            // @NCodeItemID be written into the row.
            if (row.Cells["NCodeItemID"].Value == DBNull.Value)
            {
                curRowNCodeItemID = 0;
            }
            else
            {
                curRowNCodeItemID = Convert.ToInt64(row.Cells["NCodeItemID"].Value);
            }

            // TrimEnd with an empty char array trims trailing whitespace, so a name made only of
            // spaces counts as empty below.
            curRowNCodeName = (string)row.Cells["NCodeName"].Value.ToString().TrimEnd(new char[0]);
            curRowNCode = (string)row.Cells["NCode"].Value.ToString().TrimEnd(new char[0]);

            if (curRowNCodeName == "")
                return;

            // This one-row table carries the row's values to ExecuteSP, and its column names and
            // types define what is passed to the procedure.
            dtResult = new DataTable();

            dtResult.Columns.Add("NCodeItemID", typeof(long));
            dtResult.Columns.Add("NCodeClassID", typeof(int));
            dtResult.Columns.Add("NCode", typeof(string));
            dtResult.Columns.Add("NCodeName", typeof(string));
            dtResult.Columns.Add("Description", typeof(string));
            dtResult.Columns.Add("ParentNCodeItemID", typeof(long));
            dtResult.Columns.Add("NCodeIsLeaf", typeof(bool));
            dtResult.Columns.Add("IsFromDirect", typeof(bool));

            drClientSearchParm = dtResult.NewRow();

            drClientSearchParm["NCodeItemID"] = curRowNCodeItemID;

            drClientSearchParm["NCodeClassID"] = NCodeClassID;

            drClientSearchParm["NCode"] = curRowNCode;

            drClientSearchParm["NCodeName"] = curRowNCodeName;

            drClientSearchParm["Description"] = row.Cells["Description"].Value.ToString();

            // ParentNCodeItemID is copied as the raw cell value, so a DBNull parent stays DBNull.
            drClientSearchParm["ParentNCodeItemID"] = grdMain["ParentNCodeItemID", e].Value;

            // The int 1 is converted by the DataTable to true for this bool column.
            drClientSearchParm["NCodeIsLeaf"] = 1;

            drClientSearchParm["IsFromDirect"] = false;

            dtResult.Rows.Add(drClientSearchParm);

            dtResult.AcceptChanges();

            if (dtResult.Rows.Count <= 0)
                return;

            dtResult.Rows[0]["NCodeClassID"] = NCodeClassID;

            spID = 0;

            // Item ids of zero or less use procedure id 1001700, and positive ids use 1001701.
            if (curRowNCodeItemID <= 0)
            {
                spID = 1001700;
            }
            else
            {
                spID = 1001701;
            }

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(spID, dtResult, ref dvSPResult, ref dsResult, ref strResult);

            // Any strResult other than the empty string is shown on the row, and the grid values
            // are left unchanged.
            if (strResult != "")
            {
                row.ErrorText = strResult;
                return;
            }

            if (dsResult == null)
                return;

            if (dsResult.Tables.Count <= 0)
                return;

            if (dsResult.Tables[0].Rows.Count <= 0)
                return;

            // Only a row that had no id takes the new id from the first result row's @NCodeItemID,
            // while @NCode is copied back in both cases.
            if (curRowNCodeItemID == 0)
            {
                row.Cells["NCodeItemID"].Value = dsResult.Tables[0].Rows[0]["@NCodeItemID"];
            }

            row.Cells["NCode"].Value = dsResult.Tables[0].Rows[0]["@NCode"];

            // Clearing ErrorText removes an earlier failure message once a save returns a result
            // row.
            row.ErrorText = "";
        }




        /// <summary>
        /// 检查输入是否改变
        /// </summary>
        /// <returns></returns>
        public override bool IsInputChanged()
        {
            // Always returns false regardless of edits made in the grid.
            return false;
        }

        public override bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            // Adds nothing of its own, and bInputNotEmpty comes from the base implementation.
            return base.ValidateMultiInput(out bInputNotEmpty);
        }

        
    }


}
