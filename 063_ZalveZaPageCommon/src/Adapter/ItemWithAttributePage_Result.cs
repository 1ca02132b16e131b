/*
 * Drives an item grid, grdMain, whose rows carry six attributes, ItemAttrib1 to ItemAttrib6, each
 * editable only while the matching UseItemAttribN flag is set. Begin-edit, flag changes, row
 * copies, imports and multi-select prompt returns all apply that rule. Moving the current cell
 * raises ShowStatusMessageEvent and then queues a lookup in hashtableAttribValue keyed on item
 * code, attributes and batch; that cache is cleared when the parent page's edit status turns to
 * "_Approved" or "_VersionDone". PriceType, 1 or 2, selects the service call in GetPrice and the
 * tax rule in AddPropertiesCheckBoxCell, and ValidateMultiInput can ask about duplicate item rows.
 */
namespace ZalveZa.PageCommon.Adapter
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using ZalveZa.StyleResource;
    using ZalveZa.StyleResource.Grid;
    using CYSAREX.Data.Contants;
    using ZalveZa.AppConfig;
    using ZalveZa.Data;
    using ZalveZa.Helper;
    using ZalveZa.UIControl;
    using ZalveZa.Controls;
    using TS.RMT;
    using ZalveZa.Presentation;
    using ZalveZa.BaseType;
    using System.Text.RegularExpressions;
    using System.ComponentModel;

    public partial class ItemWithAttributePage_Result : ZalveZa.Adapter.AdapterResultGridMT
    {
        /// <summary>
        /// Has the same parameters as grdMain_RowPrePaint, so that method can be wrapped and handed
        /// to grdMain.BeginInvoke, which takes a Delegate plus an object array of arguments.
        /// </summary>
        private delegate void RowPrePaintHandler(int rowIndex, int columnIndex);

        /// <summary>
        /// Raised by dgvMain_CurrentCellChanged through OnShowStatusMessageEvent with an empty
        /// message; a handler that sets Cnacel on the arguments stops the queued attribute lookup
        /// for that cell change.
        /// </summary>
        public event ShowStatusMessageHandler ShowStatusMessageEvent;

        private void dgvMain_NoOperation(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Vetoes editing of an attribute cell whose use flag is off. The flag is read from the
        /// bound DataRowView; DBNull counts as off and any non-zero value as on, so a flag of 1
        /// lets ItemAttrib3 be edited while 0 or DBNull sets e.Cancel. Columns other than
        /// ItemAttrib1 to ItemAttrib6 fall through the switch and are never cancelled.
        /// </summary>
        private void dgvMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                DataRowView thisDataRowView = null;
                // An out-of-range row index throws here and the catch simply returns, leaving the
                // edit allowed; a row with no bound DataRowView yields null and is also allowed.
                try
                {
                    thisDataRowView = this.grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                }
                catch
                {
                    return;
                }

                if (thisDataRowView != null)
                {
                    string strPropertyName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    // Each case reads the UseItemAttribN column with the same number as the
                    // attribute being edited; if the bound table lacks that flag column the
                    // indexer throws and the error goes to WinFunction.DealWithError.
                    switch (strPropertyName)
                    {
                        case "ItemAttrib1":
                            {
                                if (thisDataRowView["UseItemAttrib1"] == DBNull.Value || Convert.ToInt32(thisDataRowView["UseItemAttrib1"]) == 0)
                                {
                                    e.Cancel = true;
                                }

                                break;
                            }
                        case "ItemAttrib2":
                            {
                                if (thisDataRowView["UseItemAttrib2"] == DBNull.Value || Convert.ToInt32(thisDataRowView["UseItemAttrib2"]) == 0)
                                {
                                    e.Cancel = true;
                                }

                                break;
                            }
                        case "ItemAttrib3":
                            {
                                if (thisDataRowView["UseItemAttrib3"] == DBNull.Value || Convert.ToInt32(thisDataRowView["UseItemAttrib3"]) == 0)
                                {
                                    e.Cancel = true;
                                }

                                break;
                            }
                        case "ItemAttrib4":
                            {
                                if (thisDataRowView["UseItemAttrib4"] == DBNull.Value || Convert.ToInt32(thisDataRowView["UseItemAttrib4"]) == 0)
                                {
                                    e.Cancel = true;
                                }

                                break;
                            }
                        case "ItemAttrib5":
                            {
                                if (thisDataRowView["UseItemAttrib5"] == DBNull.Value || Convert.ToInt32(thisDataRowView["UseItemAttrib5"]) == 0)
                                {
                                    e.Cancel = true;
                                }

                                break;
                            }
                        case "ItemAttrib6":
                            {
                                if (thisDataRowView["UseItemAttrib6"] == DBNull.Value || Convert.ToInt32(thisDataRowView["UseItemAttrib6"]) == 0)
                                {
                                    e.Cancel = true;
                                }

                                break;
                            }
                    }
                }
            }
            catch (Exception eW)
            {
                WinFunction.DealWithError(eW);
            }
        }

        /// <summary>
        /// Reacts only to changes in the six UseItemAttribN columns, mapping each to the attribute
        /// column with the same number and handing both, with the bound row and the grid row, to
        /// SetItemAttribEditable. Every other column leaves without work.
        /// </summary>
        private void dgvMain_UseItemAttribChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string strPropertyName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                if (strPropertyName == "UseItemAttrib1" || strPropertyName == "UseItemAttrib2" || strPropertyName == "UseItemAttrib3" ||
                    strPropertyName == "UseItemAttrib4" || strPropertyName == "UseItemAttrib5" || strPropertyName == "UseItemAttrib6")
                {
                    DataRowView drv = null;
                    DataGridViewRow rowView = null;
                    // Both lookups use e.RowIndex; if it is out of range the handler returns
                    // quietly instead of reporting an error.
                    try
                    {
                        drv = this.grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                        rowView = (DataGridViewRow)this.grdMain.Rows[e.RowIndex];
                    }
                    catch
                    {
                        return;
                    }

                    switch (strPropertyName)
                    {
                        case "UseItemAttrib1":
                            this.SetItemAttribEditable(strPropertyName, "ItemAttrib1", drv, rowView);
                            break;
                        case "UseItemAttrib2":
                            this.SetItemAttribEditable(strPropertyName, "ItemAttrib2", drv, rowView);
                            break;
                        case "UseItemAttrib3":
                            this.SetItemAttribEditable(strPropertyName, "ItemAttrib3", drv, rowView);
                            break;
                        case "UseItemAttrib4":
                            this.SetItemAttribEditable(strPropertyName, "ItemAttrib4", drv, rowView);
                            break;
                        case "UseItemAttrib5":
                            this.SetItemAttribEditable(strPropertyName, "ItemAttrib5", drv, rowView);
                            break;
                        case "UseItemAttrib6":
                            this.SetItemAttribEditable(strPropertyName, "ItemAttrib6", drv, rowView);
                            break;
                    }
                }
            }
            catch (Exception eW)
            {
                WinFunction.DealWithError(eW);
            }
        }

        /// <summary>
        /// Applies one flag to one attribute. DBNull reads as false; otherwise Convert.ToBoolean
        /// decides, so 0 is false and 1 is true. When the flag is off the attribute becomes DBNull
        /// and its cell is locked; when on, the value is written back unchanged and the cell
        /// unlocked. Example: clearing UseItemAttrib2 on a row whose ItemAttrib2 is 1200 sets
        /// ItemAttrib2 to DBNull and makes that cell read-only.
        /// </summary>
        private void SetItemAttribEditable(string strUseColumnName, string strAttribColumnName, DataRowView drv, DataGridViewRow rowView)
        {
            bool bUseItemAttrib = drv[strUseColumnName] != DBNull.Value ? Convert.ToBoolean(drv[strUseColumnName]) : false;
            drv[strAttribColumnName] = bUseItemAttrib ? drv[strAttribColumnName] : DBNull.Value;
            rowView.Cells[strAttribColumnName].ReadOnly = !bUseItemAttrib;
        }

        /// <summary>
        /// Keeps the stored edit status in step with the parent page and, for a row with a
        /// non-blank ItemNCode, clears the status bar through ShowStatusMessageEvent and queues
        /// grdMain_RowPrePaint for the current row and the ItemNCode column. Without a parent
        /// presentation nothing happens, not even the status tracking.
        /// </summary>
        private void dgvMain_CurrentCellChanged(object sender, EventArgs e)
        {
            StatusMessageArgs args = null;
            try
            {
                DataGridViewRow rowView = (DataGridViewRow)grdMain.CurrentRow;

                if (this.Presentation.ParentPresentation == null)
                {
                    return;
                }

                string strEditPageStatus = (string)this.Presentation.ParentPresentation.EditPageStatus;
                // The cache hashtableAttribValue is emptied only on the change into "_Approved" or
                // "_VersionDone": while mediatorLastClickedItemNCode already holds that status,
                // later cell moves keep the cache. Any other status is just stored, so a page
                // going "_Approved", then another status, then "_Approved" again clears the cache
                // twice.
                if (this.mediatorLastClickedItemNCode != "_Approved" && strEditPageStatus == "_Approved")
                {
                    this.mediatorLastClickedItemNCode = strEditPageStatus;
                    this.hashtableAttribValue.Clear();
                }
                else if (this.mediatorLastClickedItemNCode != "_VersionDone" && strEditPageStatus == "_VersionDone")
                {
                    this.mediatorLastClickedItemNCode = strEditPageStatus;
                    this.hashtableAttribValue.Clear();
                }
                else
                {
                    this.mediatorLastClickedItemNCode = strEditPageStatus;
                }

                if (rowView != null)
                {
                    if (this.grdMain.Columns.Contains("ItemNCode"))
                    {
                        // A null or blank code stops before the status bar is cleared.
                        if (rowView.Cells["ItemNCode"].Value == null || rowView.Cells["ItemNCode"].Value.ToString().TrimEnd() == "")
                        {
                            return;
                        }

                        // The event carries an empty message; a subscriber may set Cnacel to keep
                        // the lookup below from being queued.
                        args = new StatusMessageArgs("", false);
                        this.OnShowStatusMessageEvent(args);
                        if (args.Cnacel)
                        {
                            return;
                        }

                        // BeginInvoke posts the call to the grid's message queue, so the lookup
                        // runs after the current-cell change has finished rather than inside it;
                        // the row and column indexes are captured now and checked again when the
                        // call runs.
                        this.grdMain.BeginInvoke(new RowPrePaintHandler(this.grdMain_RowPrePaint), new object[] { rowView.Index, rowView.Cells["ItemNCode"].ColumnIndex });
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Raises ShowStatusMessageEvent with this adapter as sender; with no subscriber nothing
        /// runs and args is left as constructed. Being protected virtual, a derived page can add to
        /// or replace this step.
        /// </summary>
        protected virtual void OnShowStatusMessageEvent(StatusMessageArgs args)
        {
            if (this.ShowStatusMessageEvent != null)
            {
                this.ShowStatusMessageEvent(this, args);
            }
        }

        /// <summary>
        /// Runs later via BeginInvoke, so the row may be gone: negative indexes or an empty grid
        /// return early. The column's DataPropertyName picks the branch; ItemNCode, ItemAttrib1 to
        /// ItemAttrib6 and ItemBatch build a key and scan hashtableAttribValue for it, and any
        /// other column matches no case.
        /// </summary>
        private void grdMain_RowPrePaint(int rowIndex, int columnIndex)
        {
            try
            {
                if (rowIndex < 0 || columnIndex < 0 || this.grdMain.Rows.Count <= 0)
                {
                    return;
                }

                string strDataPropertyName = this.grdMain.Columns[columnIndex].DataPropertyName;
                DataGridViewRow rowView = (DataGridViewRow)this.grdMain.Rows[rowIndex];
                if (rowView != null)
                {
                    // A DBNull code becomes an empty string and ends the method, so rows without
                    // an item code never touch the cache.
                    string strItemNCode = (rowView.Cells["ItemNCode"].Value != DBNull.Value) ? rowView.Cells["ItemNCode"].Value.ToString().TrimEnd() : "";
                    if (strItemNCode.Equals(""))
                    {
                        return;
                    }

                    string strItemAttrib1;
                    string strItemAttrib2;
                    string strItemAttrib3;
                    string strItemAttrib4;
                    string strItemAttrib5;
                    string strItemAttrib6;
                    string strItemBatch;

                    string strWarehouseNCodeID = "";
                    // Looks up the WarehouseNCodeID editor on the parent page and keeps it in
                    // mediatorWarehouseEditor; its Value4DB is read as trimmed text, and the empty
                    // default stays when there is no parent or no such editor.
                    if (this.Presentation.ParentPresentation != null)
                    {
                        this.mediatorWarehouseEditor = (ITSEditor)this.Presentation.ParentPresentation.AdapterField.GetEditor("WarehouseNCodeID");
                        if (this.mediatorWarehouseEditor != null)
                        {
                            strWarehouseNCodeID = this.mediatorWarehouseEditor.Value4DB.ToString().TrimEnd();
                        }
                    }

                    switch (strDataPropertyName)
                    {
                        case "ItemNCode":
                            {
                                // Each attribute cell is read as trimmed text with DBNull mapped
                                // to an empty string, so a null attribute and an empty one give
                                // the same key part.
                                strItemAttrib1 = (rowView.Cells["ItemAttrib1"].Value != DBNull.Value) ? rowView.Cells["ItemAttrib1"].Value.ToString().TrimEnd() : "";
                                strItemAttrib2 = (rowView.Cells["ItemAttrib2"].Value != DBNull.Value) ? rowView.Cells["ItemAttrib2"].Value.ToString().TrimEnd() : "";
                                strItemAttrib3 = (rowView.Cells["ItemAttrib3"].Value != DBNull.Value) ? rowView.Cells["ItemAttrib3"].Value.ToString().TrimEnd() : "";
                                strItemAttrib4 = (rowView.Cells["ItemAttrib4"].Value != DBNull.Value) ? rowView.Cells["ItemAttrib4"].Value.ToString().TrimEnd() : "";
                                strItemAttrib5 = (rowView.Cells["ItemAttrib5"].Value != DBNull.Value) ? rowView.Cells["ItemAttrib5"].Value.ToString().TrimEnd() : "";
                                strItemAttrib6 = (rowView.Cells["ItemAttrib6"].Value != DBNull.Value) ? rowView.Cells["ItemAttrib6"].Value.ToString().TrimEnd() : "";

                                // Without an ItemBatch column the batch part of the key is empty,
                                // which keeps the key at eight comma-separated parts in every
                                // branch.
                                if (this.grdMain.Columns.Contains("ItemBatch"))
                                {
                                    strItemBatch = rowView.Cells["ItemBatch"].Value != null ? rowView.Cells["ItemBatch"].Value.ToString().TrimEnd() : "";
                                }
                                else
                                {
                                    strItemBatch = "";
                                }

                                // The key joins code, six attributes and batch with commas.
                                // Example: code A01, ItemAttrib1 "1.5" and everything else empty
                                // gives "A01,1.5,,,,,,". Matching is an exact, case-sensitive
                                // string comparison, and the loop stops at the first equal key.
                                foreach (KeyValuePair<string, DataRow> item in this.hashtableAttribValue)
                                {
                                    if (item.Key.Equals(strItemNCode + "," + strItemAttrib1 + "," + strItemAttrib2 + "," + strItemAttrib3 + "," + strItemAttrib4 + "," + strItemAttrib5 + "," + strItemAttrib6 + "," + strItemBatch))
                                    {
                                        DataRow drTemp = item.Value;
                                        break;
                                    }
                                }

                                break;
                            }
                        case "ItemAttrib1":
                        case "ItemAttrib2":
                        case "ItemAttrib3":
                        case "ItemAttrib4":
                        case "ItemAttrib5":
                        case "ItemAttrib6":
                            {
                                // Same key build as the ItemNCode branch, so an edit to any
                                // attribute cell looks up the entry for the row's full
                                // combination.
                                strItemAttrib1 = (rowView.Cells["ItemAttrib1"].Value != DBNull.Value) ? rowView.Cells["ItemAttrib1"].Value.ToString().TrimEnd() : "";
                                strItemAttrib2 = (rowView.Cells["ItemAttrib2"].Value != DBNull.Value) ? rowView.Cells["ItemAttrib2"].Value.ToString().TrimEnd() : "";
                                strItemAttrib3 = (rowView.Cells["ItemAttrib3"].Value != DBNull.Value) ? rowView.Cells["ItemAttrib3"].Value.ToString().TrimEnd() : "";
                                strItemAttrib4 = (rowView.Cells["ItemAttrib4"].Value != DBNull.Value) ? rowView.Cells["ItemAttrib4"].Value.ToString().TrimEnd() : "";
                                strItemAttrib5 = (rowView.Cells["ItemAttrib5"].Value != DBNull.Value) ? rowView.Cells["ItemAttrib5"].Value.ToString().TrimEnd() : "";
                                strItemAttrib6 = (rowView.Cells["ItemAttrib6"].Value != DBNull.Value) ? rowView.Cells["ItemAttrib6"].Value.ToString().TrimEnd() : "";

                                if (this.grdMain.Columns.Contains("ItemBatch"))
                                {
                                    strItemBatch = rowView.Cells["ItemBatch"].Value != DBNull.Value ? rowView.Cells["ItemBatch"].Value.ToString().TrimEnd() : "";
                                }
                                else
                                {
                                    strItemBatch = "";
                                }

                                foreach (KeyValuePair<string, DataRow> item in this.hashtableAttribValue)
                                {
                                    if (item.Key.Equals(strItemNCode + "," + strItemAttrib1 + "," + strItemAttrib2 + "," + strItemAttrib3 + "," + strItemAttrib4 + "," + strItemAttrib5 + "," + strItemAttrib6 + "," + strItemBatch))
                                    {
                                        DataRow drTemp = item.Value;
                                        break;
                                    }
                                }

                                break;
                            }
                        case "ItemBatch":
                            {
                                strItemAttrib1 = (rowView.Cells["ItemAttrib1"].Value != DBNull.Value) ? rowView.Cells["ItemAttrib1"].Value.ToString().TrimEnd() : "";
                                strItemAttrib2 = (rowView.Cells["ItemAttrib2"].Value != DBNull.Value) ? rowView.Cells["ItemAttrib2"].Value.ToString().TrimEnd() : "";
                                strItemAttrib3 = (rowView.Cells["ItemAttrib3"].Value != DBNull.Value) ? rowView.Cells["ItemAttrib3"].Value.ToString().TrimEnd() : "";
                                strItemAttrib4 = (rowView.Cells["ItemAttrib4"].Value != DBNull.Value) ? rowView.Cells["ItemAttrib4"].Value.ToString().TrimEnd() : "";
                                strItemAttrib5 = (rowView.Cells["ItemAttrib5"].Value != DBNull.Value) ? rowView.Cells["ItemAttrib5"].Value.ToString().TrimEnd() : "";
                                strItemAttrib6 = (rowView.Cells["ItemAttrib6"].Value != DBNull.Value) ? rowView.Cells["ItemAttrib6"].Value.ToString().TrimEnd() : "";
                                strItemBatch = (rowView.Cells["ItemBatch"].Value != DBNull.Value) ? rowView.Cells["ItemBatch"].Value.ToString().TrimEnd() : "";

                                foreach (KeyValuePair<string, DataRow> item in this.hashtableAttribValue)
                                {
                                    if (item.Key.Equals(strItemNCode + "," + strItemAttrib1 + "," + strItemAttrib2 + "," + strItemAttrib3 + "," + strItemAttrib4 + "," + strItemAttrib5 + "," + strItemAttrib6 + "," + strItemBatch))
                                    {
                                        DataRow drTemp = item.Value;
                                        break;
                                    }
                                }

                                break;
                            }
                    }
                }
            }
            catch (Exception eW)
            {
                WinFunction.DealWithError(eW);
            }
        }

        /// <summary>
        /// 在页面大块数据绑定前操作
        /// </summary>
        /// <param name="dvResult">取得结果的容器对象</param>
        /// <param name="iToPageIndex">设定页号</param>
        /// <param name="iPageTotalCount">设定页面总页数</param>
        /// <param name="lstAggregateAddColumns">设定容器中的字段汇总</param>
        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        /// <summary>
        /// Builds a one-line status-bar summary from an item's code, attributes and unit, reading
        /// stock fields from dr. Attributes 1 to 3 are parsed as decimals, null or empty read as 0,
        /// and shown without trailing zeros, so "2.500" becomes "2.5" and "0" becomes empty;
        /// attributes 4 to 6 are trimmed. Empty values for attributes 2, 4, 5, 6 and for the unit
        /// are shown with a placeholder word.
        /// </summary>
        private void AddRowFromParameters(string ItemNCode, string ItemAttrib1, string ItemAttrib2, string ItemAttrib3, string ItemAttrib4, string ItemAttrib5, string ItemAttrib6, string ItemBatch, ref DataRow dr)
        {
            enTSTextBoxValueType txtBoxValueType;
            int iPointNumber;
            string strPointType;
            string strDecimalPointValue;
            string strFormat;
            HorizontalAlignment textAlign;
            bool bIsModel;
            bool bIsInt;
            bool bOtherSetting;
            int hasWarehouseNCodeID;
            string UOM;
            string strVW_PureQtyBal_Display;
            decimal decItemAttrib1;
            decimal decItemAttrib2;
            decimal decItemAttrib3;

            // 统一一下格式
            ZalveZa.Helper.WinFunction.GetDataTypeInfo4Edit("t_Qty", out txtBoxValueType, out iPointNumber, out strPointType, out strDecimalPointValue, out strFormat, out textAlign, out bIsModel, out bIsInt, out bOtherSetting);
            // The display format for the t_Qty data type comes from
            // WinFunction.GetDataTypeInfo4Edit; an empty format falls back to "n2", two decimals
            // with group separators, so 1234.5 prints as "1,234.50" under an English culture.
            if (strFormat == "")
            {
                strFormat = "n2";
            }

            // HasWarehouseNCodeID picks which balances are read: 0 reads the real, virtual,
            // entrusted, locked and safety-stock balances, anything else reads PureQtyBal. A
            // DBNull in HasWarehouseNCodeID or in any of these balances makes the Convert call
            // throw.
            hasWarehouseNCodeID = Convert.ToInt32(dr["HasWarehouseNCodeID"]);
            string strWarehouseNCodeName = dr["WarehouseNCodeName"].ToString().TrimEnd();
            if (hasWarehouseNCodeID == 0)
            {
                string strRealPureQtyBal = Convert.ToDecimal(dr["RealPureQtyBal"]).ToString(strFormat);
                string strVirtualPureQtyBal = Convert.ToDecimal(dr["VirtualPureQtyBal"]).ToString(strFormat);
                string strEntrustedPureQtyBal = Convert.ToDecimal(dr["EntrustedPureQtyBal"]).ToString(strFormat);
                string strLockQtyBal = Convert.ToDecimal(dr["LockQtyBal"]).ToString(strFormat);
                string strSaftyStorage = Convert.ToDecimal(dr["SaftyStorage"]).ToString(strFormat);
            }
            else
            {
                string strPureQtyBal = Convert.ToDecimal(dr["PureQtyBal"]).ToString(strFormat);
            }

            UOM = dr["UOM"].ToString().TrimEnd();

            #region 最终显示的数量

            strVW_PureQtyBal_Display = "物料(" + ItemNCode + ")";

            // string.IsNullOrEmpty guards only null and "", so text of spaces alone reaches
            // Convert.ToDecimal as "" after TrimEnd and throws a FormatException, as does any
            // non-numeric text.
            decItemAttrib1 = string.IsNullOrEmpty(ItemAttrib1) ? 0 : Convert.ToDecimal(ItemAttrib1.TrimEnd());
            decItemAttrib2 = string.IsNullOrEmpty(ItemAttrib2) ? 0 : Convert.ToDecimal(ItemAttrib2.TrimEnd());
            decItemAttrib3 = string.IsNullOrEmpty(ItemAttrib3) ? 0 : Convert.ToDecimal(ItemAttrib3.TrimEnd());

            ItemAttrib1 = decItemAttrib1 != 0 ? this.ConvertDecimalToString(decItemAttrib1) : "";
            ItemAttrib2 = decItemAttrib2 != 0 ? this.ConvertDecimalToString(decItemAttrib2) : "";
            ItemAttrib3 = decItemAttrib3 != 0 ? this.ConvertDecimalToString(decItemAttrib3) : "";
            ItemAttrib4 = ItemAttrib4.TrimEnd();
            ItemAttrib5 = ItemAttrib5.TrimEnd();
            ItemAttrib6 = ItemAttrib6.TrimEnd();

            strVW_PureQtyBal_Display = strVW_PureQtyBal_Display + " 长：" + ItemAttrib1 + ",宽：" + (ItemAttrib2 == "" ? "无" : ItemAttrib2) + ",颜色：" + (ItemAttrib4 == "" ? "无" : ItemAttrib4) + ",玻璃款式：" + (ItemAttrib5 == "" ? "无" : ItemAttrib5) + ",玻璃材质：" + (ItemAttrib6 == "" ? "无" : ItemAttrib6) + ")";
            strVW_PureQtyBal_Display = strVW_PureQtyBal_Display + " 单位(" + (UOM.TrimEnd() != "" ? UOM.TrimEnd() : "无") + ")";
            // The finished text goes to RequestPage.ShowStatusMessage as a Normal message; nothing
            // is returned and dr is only read.
            ZalveZa.BaseType.RequestPage.ShowStatusMessage(strVW_PureQtyBal_Display, ZalveZa.BaseType.StatusMessageType.Normal);

            #endregion 最终显示的数量
        }

        /// <summary>
        /// Turns a decimal into its shortest plain text using three patterns tried in order.
        /// "1.500" matches the first and gives "1.5"; "12" matches the second and stays "12";
        /// "3.000" fails the first, which needs a non-zero digit after the point, fails the second,
        /// and the third gives "3". Text matching none, such as a value written with a comma
        /// separator under the current culture, is returned as ToString produced it.
        /// </summary>
        private string ConvertDecimalToString(decimal _decimal)
        {
            string strRecord = "";
            // (-*) allows any number of leading minus signs, and the value group ends at the last
            // non-zero digit, so trailing zeros fall outside the captured value.
            System.Text.RegularExpressions.Regex reg = new Regex(@"\A(?<value>(-*)([0-9]+)\.([0-9]*)([1-9]))(0*)\z");
            strRecord = _decimal.ToString();

            if (reg.IsMatch(strRecord))
            {
                return reg.Match(strRecord).Result("${value}");
            }

            reg = new Regex(@"\A(?<value>(-*)([0-9]+))\z");
            if (reg.IsMatch(strRecord))
            {
                return reg.Match(strRecord).Result("${value}");
            }

            reg = new Regex(@"\A(?<value>(-*)([0-9]+))\.(0+)\z");
            if (reg.IsMatch(strRecord))
            {
                return reg.Match(strRecord).Result("${value}");
            }

            return strRecord;
        }

        /// <summary>
        /// 进行窗体数据验证
        /// </summary>
        /// <param name="bInputNotEmpty">输出参数：检测表单中是否有输入</param>
        /// <returns>检测的返回值</returns>
        public override bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            bool result = false;
            bool bRemindExistSameRows = false;

            result = base.ValidateMultiInput(out bInputNotEmpty);
            // The flag starts false and is passed by ref, so the check runs only when
            // GetConfigValue sets it to true.
            AppConfig.Settings.GetConfigValue("RemindExistSameRows", ref bRemindExistSameRows);
            if (!(result && bRemindExistSameRows))
            {
                return result;
            }

            // ToTable copies the grid's DataView, so the filter and sort set on the copy's
            // DefaultView leave the grid untouched.
            DataTable dtTemp = ((DataView)this.grdMain.DataSource).ToTable();
            if (!dtTemp.Columns.Contains("ItemNCodeID") ||
                !dtTemp.Columns.Contains("ItemAttrib1") ||
                !dtTemp.Columns.Contains("ItemAttrib2") ||
                !dtTemp.Columns.Contains("ItemAttrib3") ||
                !dtTemp.Columns.Contains("ItemAttrib4") ||
                !dtTemp.Columns.Contains("ItemAttrib5") ||
                !dtTemp.Columns.Contains("ItemAttrib6"))
            {
                return result;
            }

            // Rows without ItemNCodeID are ignored, and sorting on the item plus all six
            // attributes puts identical rows next to each other, so comparing each row with the
            // one before is enough to find a repeat.
            dtTemp.DefaultView.RowFilter = "ItemNCodeID is not null";
            dtTemp.DefaultView.Sort = "ItemNCodeID,ItemAttrib1,ItemAttrib2,ItemAttrib3,ItemAttrib4,ItemAttrib5,ItemAttrib6";

            string strItemNCodeID = "";
            decimal decItemAttrib1 = 0;
            decimal decItemAttrib2 = 0;
            decimal decItemAttrib3 = 0;
            string strItemAttrib4 = "";
            string strItemAttrib5 = "";
            string strItemAttrib6 = "";

            string strPreItemNCodeID = "";
            decimal decPreItemAttrib1 = 0;
            decimal decPreItemAttrib2 = 0;
            decimal decPreItemAttrib3 = 0;
            string strPreItemAttrib4 = "";
            string strPreItemAttrib5 = "";
            string strPreItemAttrib6 = "";

            foreach (DataRowView drv in dtTemp.DefaultView)
            {
                strItemNCodeID = drv.Row["ItemNCodeID"].ToString();
                // Attributes 1 to 3 are compared as decimals with DBNull read as 0, so "1.50" and
                // "1.5" count as the same and an empty attribute equals 0; attributes 4 to 6 are
                // compared as text, DBNull giving an empty string.
                decItemAttrib1 = drv.Row["ItemAttrib1"] != DBNull.Value ? Convert.ToDecimal(drv.Row["ItemAttrib1"].ToString()) : 0;
                decItemAttrib2 = drv.Row["ItemAttrib2"] != DBNull.Value ? Convert.ToDecimal(drv.Row["ItemAttrib2"].ToString()) : 0;
                decItemAttrib3 = drv.Row["ItemAttrib3"] != DBNull.Value ? Convert.ToDecimal(drv.Row["ItemAttrib3"].ToString()) : 0;
                strItemAttrib4 = drv.Row["ItemAttrib4"].ToString();
                strItemAttrib5 = drv.Row["ItemAttrib5"].ToString();
                strItemAttrib6 = drv.Row["ItemAttrib6"].ToString();

                // 与上一行物料及辅助属性完全相同
                if (strPreItemNCodeID != "" &&
                    strPreItemNCodeID == strItemNCodeID &&
                    decPreItemAttrib1 == decItemAttrib1 &&
                    decPreItemAttrib2 == decItemAttrib2 &&
                    decPreItemAttrib3 == decItemAttrib3 &&
                    strPreItemAttrib4 == strItemAttrib4 &&
                    strPreItemAttrib5 == strItemAttrib5 &&
                    strPreItemAttrib6 == strItemAttrib6)
                {
                    // On the first repeated row the user is asked whether to continue, and any
                    // answer but Yes fails the validation. The loop stops after this question
                    // either way, so at most one prompt appears. Example: two rows for the same
                    // item with 2.5 in attribute 1 and nothing else set raise the prompt once.
                    if (WinFunction.ShowConfirmMessage("提示：明细行存在两个或以上相同物料相同辅助属性的行！是否继续？") != DialogResult.Yes)
                    {
                        result = false;
                    }

                    break;
                }

                // The empty initial strPreItemNCodeID keeps the first row from being compared;
                // after each row without a match its values become the new comparison base.
                strPreItemNCodeID = strItemNCodeID;
                decPreItemAttrib1 = decItemAttrib1;
                decPreItemAttrib2 = decItemAttrib2;
                decPreItemAttrib3 = decItemAttrib3;
                strPreItemAttrib4 = strItemAttrib4;
                strPreItemAttrib5 = strItemAttrib5;
                strPreItemAttrib6 = strItemAttrib6;
            }

            return result;
        }

        /// <summary>
        /// These properties wrap the mediator fields of the same name; each setter's Convert call
        /// receives a value already of the target type, so the value is stored as given. PriceType
        /// drives the price logic: 0 ends DealWithCellValueChanged after DetailIndex handling,
        /// while 1 and 2 choose the branches in GetPrice and AddPropertiesCheckBoxCell.
        /// </summary>
        protected long WarehouseNCodeID
        {
            get { return mediatorWarehouseNCodeID; }
            set { mediatorWarehouseNCodeID = value; }
        }

        protected byte PriceType
        {
            get { return mediatorPriceType; }
            set { mediatorPriceType = Convert.ToByte(value); }
        }

        protected long SupplierNCodeID
        {
            get { return mediatorSupplierNCodeID; }
            set { mediatorSupplierNCodeID = Convert.ToInt64(value); }
        }

        protected long CustomerNCodeID
        {
            get { return mediatorCustomerNCodeID; }
            set { mediatorCustomerNCodeID = Convert.ToInt64(value); }
        }

        protected DateTime BillDate
        {
            get { return mediatorBillDate; }
            set { mediatorBillDate = Convert.ToDateTime(value); }
        }

        protected int MemberID
        {
            get { return mediatorMemberID; }
            set { mediatorMemberID = Convert.ToInt32(value); }
        }

        /// <summary>
        /// DealWithCellValueChanged treats edits to the column named here like item and attribute
        /// edits, and GetPrice reads the quantity it sends from that column of the row.
        /// </summary>
        protected string QuantityColumnName
        {
            get { return mediatorQuantityColumnName; }
            set { mediatorQuantityColumnName = Convert.ToString(value); }
        }

        /// <summary>
        /// AddPropertiesCheckBoxCell writes to the columns named by PriceColumnName,
        /// OriginalPriceColumnName and OriginalPrice4TaxColumnName only when the name is neither
        /// null nor empty.
        /// </summary>
        protected string PriceColumnName
        {
            get
            {
                return mediatorPriceColumnName;
            }

            set
            {
                mediatorPriceColumnName = Convert.ToString(value);
            }
        }

        protected string AmountColumnName
        {
            get
            {
                return mediatorAmountColumnName;
            }

            set
            {
                mediatorAmountColumnName = Convert.ToString(value);
            }
        }

        protected string OriginalPriceColumnName
        {
            get
            {
                return mediatorOriginalPriceColumnName;
            }

            set
            {
                mediatorOriginalPriceColumnName = Convert.ToString(value);
            }
        }

        protected string OriginalAmountColumnName
        {
            get
            {
                return mediatorOriginalAmountColumnName;
            }

            set
            {
                mediatorOriginalAmountColumnName = Convert.ToString(value);
            }
        }

        protected string Price4TaxColumnName
        {
            get
            {
                return mediatorPrice4TaxColumnName;
            }

            set
            {
                mediatorPrice4TaxColumnName = Convert.ToString(value);
            }
        }

        protected string Amount4TaxColumnName
        {
            get
            {
                return mediatorAmount4TaxColumnName;
            }

            set
            {
                mediatorAmount4TaxColumnName = Convert.ToString(value);
            }
        }

        protected string OriginalPrice4TaxColumnName
        {
            get
            {
                return mediatorOriginalPrice4TaxColumnName;
            }

            set
            {
                mediatorOriginalPrice4TaxColumnName = Convert.ToString(value);
            }
        }

        protected string OriginalAmount4TaxColumnName
        {
            get
            {
                return mediatorOriginalAmount4TaxColumnName;
            }

            set
            {
                mediatorOriginalAmount4TaxColumnName = Convert.ToString(value);
            }
        }

        protected string TaxRateColumnName
        {
            get
            {
                return mediatorTaxRateColumnName;
            }

            set
            {
                mediatorTaxRateColumnName = Convert.ToString(value);
            }
        }

        protected decimal ExchangeRate
        {
            get
            {
                return mediatorExchangeRate;
            }

            set
            {
                mediatorExchangeRate = Convert.ToDecimal(value);
            }
        }

        protected byte ConvertMode
        {
            get
            {
                return mediatorConvertMode;
            }

            set
            {
                mediatorConvertMode = Convert.ToByte(value);
            }
        }

        /// <summary>
        /// Wraps DealWithCellValueChanged so any exception from it goes to
        /// WinFunction.DealWithError instead of escaping the grid event.
        /// </summary>
        private void dgvMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                this.DealWithCellValueChanged(e);
            }
            catch (Exception eW)
            {
                WinFunction.DealWithError(eW);
            }
        }

        /// <summary>
        /// Reacts to one changed cell; header positions with negative indexes are ignored. An
        /// ItemNCode change on a grid with DetailIndex may number the row, then PriceType 0 ends
        /// the method; otherwise only item changes, non-zero numeric attributes 1 to 3, non-blank
        /// attributes 4 to 6 and the quantity column pass the switch, and all other columns return.
        /// </summary>
        private void DealWithCellValueChanged(DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            string strPropertyName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
            if (strPropertyName == "ItemNCode" && this.grdMain.Columns.Contains("DetailIndex"))
            {
                // The count comes from a copy of the bound data filtered to rows with a non-empty
                // ItemNCode; iDetailIndex is that count minus one and is written only when the
                // edited grid row index equals it. Example: coded rows at grid indexes 0, 1, 2
                // give count 3, so editing the code at index 2 sets DetailIndex 2 while an edit at
                // index 1 writes nothing. With no coded rows nothing is written.
                DataView dv = ((DataView)this.grdMain.DataSource).ToTable().DefaultView;
                try
                {
                    int iDetailIndex = 0;
                    dv.Sort = "DetailIndex desc";
                    dv.RowFilter = "ItemNCode is not null and ItemNCode <>''";
                    if (dv.Count > 0)
                    {
                        iDetailIndex = dv.Count - 1;
                    }

                    if (e.RowIndex == dv.Count - 1)
                    {
                        this.grdMain["DetailIndex", e.RowIndex].Value = iDetailIndex;
                    }
                }
                finally
                {
                    if (dv != null)
                    {
                        dv.Dispose();
                    }
                }
            }

            if (this.PriceType == 0)
            {
                return;
            }

            switch (strPropertyName)
            {
                case "ItemNCode":
                    break;
                case "ItemAttrib1":
                case "ItemAttrib2":
                case "ItemAttrib3":
                    {
                        object objValue = this.grdMain.Rows[e.RowIndex].Cells[strPropertyName].Value;
                        // A numeric attribute that is DBNull or 0 stops here, so setting attribute
                        // 2 to 0 triggers no further work; Convert.ToDecimal also accepts numeric
                        // text in the cell.
                        if (objValue == DBNull.Value || Convert.ToDecimal(objValue) == 0)
                        {
                            return;
                        }

                        break;
                    }
                case "ItemAttrib4":
                case "ItemAttrib5":
                case "ItemAttrib6":
                    {
                        object objValue = this.grdMain.Rows[e.RowIndex].Cells[strPropertyName].Value;
                        if (objValue == DBNull.Value || Convert.ToString(objValue).Trim() == "")
                        {
                            return;
                        }

                        break;
                    }
                default:
                    {
                        // Any column that is not the item, an attribute or the configured quantity
                        // column ends the method; if QuantityColumnName is null, every such column
                        // ends it.
                        if (strPropertyName != this.QuantityColumnName)
                        {
                            return;
                        }

                        break;
                    }
            }

            try
            {
                this.grdMain.CellValueChanged -= new DataGridViewCellEventHandler(this.dgvMain_CellValueChanged);
            }
            finally
            {
                this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(this.dgvMain_CellValueChanged);
            }
        }

        /// <summary>
        /// Looks up the bound row at iRowIndex; an index outside grdMain.Rows throws and becomes a
        /// silent return, and a row with no DataRowView returns too.
        /// </summary>
        protected void RowReadPrice(int iRowIndex)
        {
            DataRowView drv = null;
            try
            {
                drv = grdMain.Rows[iRowIndex].DataBoundItem as DataRowView;
                DataGridViewRow rowView = (DataGridViewRow)grdMain.Rows[iRowIndex];
            }
            catch
            {
                return;
            }

            if (drv == null)
            {
                return;
            }

            object objColumnValue = drv["ItemNCode"];
            if (objColumnValue != null && objColumnValue != DBNull.Value)
            {
            }
        }

        #region 获取物料最新价格

        /**
         * 获取物料最新价格
         * @param DataRowView 当前行最新值
         * @param decRealQuotePrice 单价
         * @param intPriceSourceType 单价来源类型
         */
        protected void GetPrice(DataRowView drv, out decimal decRealQuotePrice, out int intPriceSourceType)
        {
            int iReturn = 0;
            enDataProxyError enProxyError = enDataProxyError.None;
            string strMsg = "";
            int iChkWarehouseResult = 0;
            int iProcID = 0;
            DataTable dt = null;
            DataView dv = null;
            DataSet dsResult = null;
            DataRow drNew = null;
            byte byPriceType;

            // Outputs are set before any branch, so every early return leaves them at 0.
            decRealQuotePrice = 0;
            intPriceSourceType = 0;
            byPriceType = this.PriceType;

            if (byPriceType == 1)
            {
                // PriceType 1 sends the supplier, item, attributes and quantity under procedure ID
                // 61905 and reads back RealQuotePrice, PurchaseLatestPrice and the latest
                // supplier's ID, code and name.
                iProcID = 61905;
                dt = new DataTable("IN");
                dt.Columns.Add("SessionID", typeof(long));
                dt.Columns.Add("LoginName", typeof(string));
                dt.Columns.Add("SupplierNCodeID", typeof(long));
                dt.Columns.Add("ItemNCodeID", typeof(long));
                dt.Columns.Add("ItemAttrib1", typeof(decimal));
                dt.Columns.Add("ItemAttrib2", typeof(decimal));
                dt.Columns.Add("ItemAttrib3", typeof(decimal));
                dt.Columns.Add("ItemAttrib4", typeof(string));
                dt.Columns.Add("ItemAttrib5", typeof(string));
                dt.Columns.Add("ItemAttrib6", typeof(string));
                dt.Columns.Add("Quantity", typeof(decimal));
                dt.Columns.Add("Validate", typeof(int));
                dt.Columns.Add("RealQuotePrice", typeof(decimal));
                dt.Columns.Add("RealLimitPrice", typeof(decimal));
                dt.Columns.Add("PurchaseLatestPrice", typeof(decimal));
                dt.Columns.Add("ItemNCode", typeof(string));
                dt.Columns.Add("LatestSupplierNCodeID", typeof(long));
                dt.Columns.Add("LatestSupplierNCode", typeof(string));
                dt.Columns.Add("LatestSupplierNCodeName", typeof(string));

                drNew = dt.NewRow();
                drNew["LoginName"] = AppConfig.Settings.LoginName;
                drNew["SupplierNCodeID"] = this.SupplierNCodeID;

                #region 物料属性需要写入t_Qty类型的字段

                // Attributes 1 to 3 go in as decimals and a DBNull source leaves the parameter
                // DBNull; attributes 4 to 6 and ItemNCode are sent trimmed, and blank text is left
                // DBNull rather than sent as "".
                if (drv["ItemAttrib1"] != DBNull.Value)
                {
                    drNew["ItemAttrib1"] = Convert.ToDecimal(drv["ItemAttrib1"]);
                }

                if (drv["ItemAttrib2"] != DBNull.Value)
                {
                    drNew["ItemAttrib2"] = Convert.ToDecimal(drv["ItemAttrib2"]);
                }

                if (drv["ItemAttrib3"] != DBNull.Value)
                {
                    drNew["ItemAttrib3"] = Convert.ToDecimal(drv["ItemAttrib3"]);
                }

                #endregion

                if (drv["ItemAttrib4"] != DBNull.Value && Convert.ToString(drv["ItemAttrib4"]).TrimEnd() != "")
                {
                    drNew["ItemAttrib4"] = Convert.ToString(drv["ItemAttrib4"]).TrimEnd();
                }

                if (drv["ItemAttrib5"] != DBNull.Value && Convert.ToString(drv["ItemAttrib5"]).TrimEnd() != "")
                {
                    drNew["ItemAttrib5"] = Convert.ToString(drv["ItemAttrib5"]).TrimEnd();
                }

                if (drv["ItemAttrib6"] != DBNull.Value && Convert.ToString(drv["ItemAttrib6"]).TrimEnd() != "")
                {
                    drNew["ItemAttrib6"] = Convert.ToString(drv["ItemAttrib6"]).TrimEnd();
                }

                if (drv["ItemNCode"] != DBNull.Value && Convert.ToString(drv["ItemNCode"]).TrimEnd() != "")
                {
                    drNew["ItemNCode"] = Convert.ToString(drv["ItemNCode"]).TrimEnd();
                }

                // A DBNull quantity is sent as 0 rather than as null.
                if (drv[this.QuantityColumnName] != DBNull.Value)
                {
                    drNew["Quantity"] = Convert.ToDecimal(drv[this.QuantityColumnName]);
                }
                else
                {
                    drNew["Quantity"] = 0;
                }

                // Validate is fixed at 1, and AcceptChanges marks the new row Unchanged before the
                // table is sent.
                drNew["Validate"] = 1;
                dt.Rows.Add(drNew);
                dt.AcceptChanges();

                WSSynCaller.Execute(iProcID, dt, "", ref dv, ref dsResult, ref iReturn, ref enProxyError, ref strMsg, ref iChkWarehouseResult);
                // ParseDBReturn sees the result first; then a non-zero return code, a proxy error
                // or any non-empty message shows strMsg and returns with both outputs still 0.
                ZalveZa.Helper.WinFunction.ParseDBReturn(iReturn, enProxyError, strMsg);
                if (iReturn != 0 || enProxyError != enDataProxyError.None || strMsg != "")
                {
                    ZalveZa.Helper.WinFunction.ShowErrorMessage(strMsg);
                    return;
                }

                if (dv != null && dv.Count > 0)
                {
                    decRealQuotePrice = dv[0]["@RealQuotePrice"] != DBNull.Value ? Convert.ToDecimal(dv[0]["@RealQuotePrice"]) : 0;
                    // Each extra result goes into the current row only when that row exists and
                    // the grid has a column of that name, so pages without these columns still get
                    // the price.
                    if (this.grdMain.CurrentRow != null && this.grdMain.Columns.Contains("PurchaseLatestPrice"))
                    {
                        this.grdMain.CurrentRow.Cells["PurchaseLatestPrice"].Value = dv[0]["@PurchaseLatestPrice"];
                    }

                    // 取出供应商
                    if (this.grdMain.CurrentRow != null && this.grdMain.Columns.Contains("LatestSupplierNCodeID"))
                    {
                        this.grdMain.CurrentRow.Cells["LatestSupplierNCodeID"].Value = dv[0]["@LatestSupplierNCodeID"];
                    }

                    if (this.grdMain.CurrentRow != null && this.grdMain.Columns.Contains("LatestSupplierNCode"))
                    {
                        this.grdMain.CurrentRow.Cells["LatestSupplierNCode"].Value = dv[0]["@LatestSupplierNCode"];
                    }

                    if (this.grdMain.CurrentRow != null && this.grdMain.Columns.Contains("LatestSupplierNCodeName"))
                    {
                        this.grdMain.CurrentRow.Cells["LatestSupplierNCodeName"].Value = dv[0]["@LatestSupplierNCodeName"];
                    }
                }
            }
            else if (byPriceType == 2)
            {
                // PriceType 2 sends the customer, member, bill date, item, attributes and quantity
                // under procedure ID 52403 and reads back RealQuotePrice, PriceSourceType and
                // RealBasePrice; a DBNull price or source type comes back as 0.
                iProcID = 52403;
                dt = new DataTable("IN");
                dt.Columns.Add("SessionID", typeof(long));
                dt.Columns.Add("LoginName", typeof(string));
                dt.Columns.Add("CustomerNCodeID", typeof(long));
                dt.Columns.Add("MemberID", typeof(int));
                dt.Columns.Add("ItemNCodeID", typeof(long));
                dt.Columns.Add("ItemAttrib1", typeof(decimal));
                dt.Columns.Add("ItemAttrib2", typeof(decimal));
                dt.Columns.Add("ItemAttrib3", typeof(decimal));
                dt.Columns.Add("ItemAttrib4", typeof(string));
                dt.Columns.Add("ItemAttrib5", typeof(string));
                dt.Columns.Add("ItemAttrib6", typeof(string));
                dt.Columns.Add("Quantity", typeof(decimal));
                dt.Columns.Add("Validate", typeof(int));
                dt.Columns.Add("RealQuotePrice", typeof(decimal));
                dt.Columns.Add("RealLimitPrice", typeof(decimal));
                dt.Columns.Add("RealMinQty", typeof(decimal));
                dt.Columns.Add("RealMinAmount", typeof(decimal));
                dt.Columns.Add("PriceSourceType", typeof(int));
                dt.Columns.Add("ItemNCode", typeof(string));
                dt.Columns.Add("BillDate", typeof(DateTime));

                drNew = dt.NewRow();
                drNew["LoginName"] = AppConfig.Settings.LoginName;
                drNew["CustomerNCodeID"] = this.CustomerNCodeID;
                drNew["MemberID"] = this.MemberID;

                #region 物料属性需要写入t_Qty类型的字段

                if (drv["ItemAttrib1"] != DBNull.Value)
                {
                    drNew["ItemAttrib1"] = Convert.ToDecimal(drv["ItemAttrib1"]);
                }

                if (drv["ItemAttrib2"] != DBNull.Value)
                {
                    drNew["ItemAttrib2"] = Convert.ToDecimal(drv["ItemAttrib2"]);
                }

                if (drv["ItemAttrib3"] != DBNull.Value)
                {
                    drNew["ItemAttrib3"] = Convert.ToDecimal(drv["ItemAttrib3"]);
                }

                #endregion

                if (drv["ItemAttrib4"] != DBNull.Value && Convert.ToString(drv["ItemAttrib4"]).TrimEnd() != "")
                {
                    drNew["ItemAttrib4"] = Convert.ToString(drv["ItemAttrib4"]).TrimEnd();
                }

                if (drv["ItemAttrib5"] != DBNull.Value && Convert.ToString(drv["ItemAttrib5"]).TrimEnd() != "")
                {
                    drNew["ItemAttrib5"] = Convert.ToString(drv["ItemAttrib5"]).TrimEnd();
                }

                if (drv["ItemAttrib6"] != DBNull.Value && Convert.ToString(drv["ItemAttrib6"]).TrimEnd() != "")
                {
                    drNew["ItemAttrib6"] = Convert.ToString(drv["ItemAttrib6"]).TrimEnd();
                }

                if (drv["ItemNCode"] != DBNull.Value && Convert.ToString(drv["ItemNCode"]).TrimEnd() != "")
                {
                    drNew["ItemNCode"] = Convert.ToString(drv["ItemNCode"]).TrimEnd();
                }

                if (drv[this.QuantityColumnName] != DBNull.Value)
                {
                    drNew["Quantity"] = Convert.ToDecimal(drv[this.QuantityColumnName]);
                }
                else
                {
                    drNew["Quantity"] = 0;
                }

                drNew["BillDate"] = this.BillDate;
                drNew["Validate"] = 1;
                dt.Rows.Add(drNew);
                dt.AcceptChanges();

                WSSynCaller.Execute(iProcID, dt, "", ref dv, ref dsResult, ref iReturn, ref enProxyError, ref strMsg, ref iChkWarehouseResult);
                ZalveZa.Helper.WinFunction.ParseDBReturn(iReturn, enProxyError, strMsg);
                if (iReturn != 0 || enProxyError != enDataProxyError.None || strMsg != "")
                {
                    ZalveZa.Helper.WinFunction.ShowErrorMessage(strMsg);
                    return;
                }

                if (dv != null && dv.Count > 0)
                {
                    decRealQuotePrice = dv[0]["@RealQuotePrice"] != DBNull.Value ? Convert.ToDecimal(dv[0]["@RealQuotePrice"]) : 0;
                    intPriceSourceType = dv[0]["@PriceSourceType"] != DBNull.Value ? Convert.ToInt32(dv[0]["@PriceSourceType"]) : 0;

                    // RealBasePrice is copied into the current row's BasePrice cell only when that
                    // row exists and the column is present.
                    if (this.grdMain.CurrentRow != null && this.grdMain.Columns.Contains("BasePrice"))
                    {
                        this.grdMain.CurrentRow.Cells["BasePrice"].Value = dv[0]["@RealBasePrice"];
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Writes a looked-up price into the row. With an original-price column configured,
        /// PriceType 1 or 2 decides from the setting PMPriceIsContainTax or PriceIsContainTax
        /// whether the price already includes tax, and any other PriceType writes no price. Without
        /// that column the price goes unchanged into PriceColumnName. PriceSourceType is copied
        /// whenever the grid has that column.
        /// </summary>
        private void AddPropertiesCheckBoxCell(DataGridViewRow RowView, decimal decPrice, int intPriceSourceType)
        {
            bool bTaxRate = false;
            string strTaxRate;
            bool bPMPriceIsContainTax = false;

            if (this.OriginalPriceColumnName != null && this.OriginalPriceColumnName != "")
            {
                if (this.PriceType == 1)
                {
                    AppConfig.Settings.GetConfigValue("PMPriceIsContainTax", ref bPMPriceIsContainTax);
                    // TaxRate is read as a percentage in text, blank meaning 0. Example: price 113
                    // at rate 13 with tax included stores 113 / 1.13 = 100 as the original price
                    // and 113 as the taxed price; with tax excluded, price 100 stores 100 and 100
                    // × 1.13 = 113.
                    strTaxRate = RowView.Cells["TaxRate"].Value.ToString().TrimEnd() == "" ? "0" : RowView.Cells["TaxRate"].Value.ToString().TrimEnd();

                    // 单价含税
                    if (bPMPriceIsContainTax)
                    {
                        RowView.Cells[this.OriginalPriceColumnName].Value = decPrice / (1 + (Convert.ToDecimal(strTaxRate) / 100));
                        if (this.OriginalPrice4TaxColumnName != null && this.OriginalPrice4TaxColumnName != "")
                        {
                            RowView.Cells[this.OriginalPrice4TaxColumnName].Value = decPrice;
                        }
                    }
                    else
                    {
                        RowView.Cells[this.OriginalPriceColumnName].Value = decPrice;
                        if (this.OriginalPrice4TaxColumnName != null && this.OriginalPrice4TaxColumnName != "")
                        {
                            RowView.Cells[this.OriginalPrice4TaxColumnName].Value = decPrice * (1 + (Convert.ToDecimal(strTaxRate) / 100));
                        }
                    }
                }
                else if (this.PriceType == 2)
                {
                    AppConfig.Settings.GetConfigValue("PriceIsContainTax", ref bTaxRate);
                    // Same split as PriceType 1, only the setting differs; the tax-inclusive
                    // division is not rounded here, so 100 at a 7 percent rate stores 93.4579439…
                    // as the original price.
                    strTaxRate = RowView.Cells["TaxRate"].Value.ToString().TrimEnd() == "" ? "0" : RowView.Cells["TaxRate"].Value.ToString().TrimEnd();

                    // 单价含税
                    if (bTaxRate)
                    {
                        RowView.Cells[this.OriginalPriceColumnName].Value = decPrice / (1 + (Convert.ToDecimal(strTaxRate) / 100));
                        if (this.OriginalPrice4TaxColumnName != null && this.OriginalPrice4TaxColumnName != "")
                        {
                            RowView.Cells[this.OriginalPrice4TaxColumnName].Value = decPrice;
                        }
                    }
                    else
                    {
                        RowView.Cells[this.OriginalPriceColumnName].Value = decPrice;
                        if (this.OriginalPrice4TaxColumnName != null && this.OriginalPrice4TaxColumnName != "")
                        {
                            RowView.Cells[this.OriginalPrice4TaxColumnName].Value = decPrice * (1 + (Convert.ToDecimal(strTaxRate) / 100));
                        }
                    }
                }
            }
            else if (this.PriceColumnName != null && this.PriceColumnName != "")
            {
                // Reached only when no original-price column name is set; an empty PriceColumnName
                // as well leaves every price cell untouched.
                RowView.Cells[this.PriceColumnName].Value = decPrice;
            }

            if (RowView.DataGridView.Columns.Contains("PriceSourceType"))
            {
                RowView.Cells["PriceSourceType"].Value = intPriceSourceType;
            }
        }

        #region 处理点击物料选择框的弹出选择框入口

        /// <summary>
        /// Fills the parameters a cell prompt needs before it opens. ItemAttrib4, ItemAttrib5,
        /// ItemAttrib6, Description and ChargeNCode or ChargeNCodeName each get TreeType "5" and
        /// their own NCodeClassID; the check-then-set-or-add pattern overwrites a value already
        /// present instead of throwing on a duplicate key. Other columns leave PageParms as given.
        /// </summary>
        private void dgvMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            try
            {
                string strPropertyName = this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                if (strPropertyName.Equals("ItemAttrib4"))
                {
                    if (e.PageParms.ContainsKey("TreeType"))
                    {
                        e.PageParms["TreeType"] = "5";
                    }
                    else
                    {
                        e.PageParms.Add("TreeType", "5");
                    }

                    if (e.PageParms.ContainsKey("NCodeClassID"))
                    {
                        e.PageParms["NCodeClassID"] = "1008";
                    }
                    else
                    {
                        e.PageParms.Add("NCodeClassID", "1008");
                    }
                }

                if (strPropertyName.Equals("ItemAttrib5"))
                {
                    if (e.PageParms.ContainsKey("TreeType"))
                    {
                        e.PageParms["TreeType"] = "5";
                    }
                    else
                    {
                        e.PageParms.Add("TreeType", "5");
                    }

                    if (e.PageParms.ContainsKey("NCodeClassID"))
                    {
                        e.PageParms["NCodeClassID"] = "2017";
                    }
                    else
                    {
                        e.PageParms.Add("NCodeClassID", "2017");
                    }
                }

                if (strPropertyName.Equals("ItemAttrib6"))
                {
                    if (e.PageParms.ContainsKey("TreeType"))
                    {
                        e.PageParms["TreeType"] = "5";
                    }
                    else
                    {
                        e.PageParms.Add("TreeType", "5");
                    }

                    if (e.PageParms.ContainsKey("NCodeClassID"))
                    {
                        e.PageParms["NCodeClassID"] = "2069";
                    }
                    else
                    {
                        e.PageParms.Add("NCodeClassID", "2069");
                    }
                }

                if (strPropertyName == "Description")
                {
                    if (e.PageParms.ContainsKey("NCodeClassID"))
                    {
                        e.PageParms["NCodeClassID"] = "1019";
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
                    {
                        e.PageParms.Add("TreeType", "5");
                    }
                }

                if (strPropertyName == "ChargeNCodeName" || strPropertyName == "ChargeNCode")
                {
                    if (e.PageParms.ContainsKey("NCodeClassID"))
                    {
                        e.PageParms["NCodeClassID"] = "8";
                    }
                    else
                    {
                        e.PageParms.Add("NCodeClassID", "8");
                    }

                    if (e.PageParms.ContainsKey("TreeType"))
                    {
                        e.PageParms["TreeType"] = "5";
                    }
                    else
                    {
                        e.PageParms.Add("TreeType", "5");
                    }
                }
            }
            catch (Exception eW)
            {
                WinFunction.DealWithError(eW);
            }
        }
        #endregion

        /// <summary>
        /// Applies values chosen in a multi-select prompt. The change handler is detached while the
        /// base fills rows, so those writes don't each run DealWithCellValueChanged, and the
        /// finally reattaches it even if the base throws. Affected rows then get their attribute
        /// read-only flags refreshed and, for an ItemNCode prompt, DealWithCellValueChanged runs
        /// once per row as if the code had been typed.
        /// </summary>
        protected override void OnGridMultiSelectPromptReturn(AdapterResultPromptReturnArgs args)
        {
            CellPromptReturnArgs _CellPromptReturnArgs;
            List<DataGridViewRow> affectRows;
            string columnPropertyName;

            _CellPromptReturnArgs = (CellPromptReturnArgs)args.CellPromptReturnArgs;
            affectRows = null;
            columnPropertyName = this.grdMain.Columns[_CellPromptReturnArgs.ColumnIndex].DataPropertyName;

            try
            {
                // Removing with a new delegate instance works because delegates compare equal when
                // they share target and method.
                this.grdMain.CellValueChanged -= new DataGridViewCellEventHandler(this.dgvMain_CellValueChanged);
                base.OnGridMultiSelectPromptReturn(args);
                affectRows = args.AffectRows;
                SetItemAttribSettings(affectRows);
            }
            finally
            {
                this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(this.dgvMain_CellValueChanged);
            }

            if (affectRows == null)
            {
                return;
            }

            if (columnPropertyName == "ItemNCode")
            {
                foreach (DataGridViewRow r in affectRows)
                {
                    // The built arguments point at the ItemNCode column and each row's current
                    // index, so DetailIndex numbering and the PriceType checks run as for a typed
                    // edit.
                    DataGridViewCellEventArgs e = new DataGridViewCellEventArgs(this.grdMain.Columns["ItemNCode"].Index, r.Index);
                    this.DealWithCellValueChanged(e);
                }
            }
        }

        /// <summary>
        /// Read-only flags live on grid cells, not in the bound data, so copied rows get theirs set
        /// here from their own UseItemAttribN values.
        /// </summary>
        private void dgvMain_CopyRowEvent(object sender, TSDataGridViewCopyRowEventArgs e)
        {
            SetItemAttribSettings(e.NewRows);
        }

        /// <summary>
        /// After the base import fills rows, the same read-only rule is applied to every affected
        /// row; the list is assigned back to args unchanged.
        /// </summary>
        protected override void OnImportMultiInputData(ImportMultiInputDataEventArgs args)
        {
            List<DataGridViewRow> affectRows;

            DataTable dtImport;
            dtImport = args.ImportDataTable;

            base.OnImportMultiInputData(args);

            affectRows = args.AffectRows;
            SetItemAttribSettings(affectRows);
            args.AffectRows = affectRows;
        }

        /// <summary>
        /// Locks each of the six attribute cells whose UseItemAttribN is DBNull or false and
        /// unlocks the rest. A null or empty list does nothing, and rows without a bound
        /// DataRowView are skipped. Only the ItemAttrib1 and UseItemAttrib1 columns are checked, so
        /// a table with that pair must also carry the other five pairs and matching grid cells, or
        /// the lookup throws.
        /// </summary>
        private void SetItemAttribSettings(List<DataGridViewRow> affectRows)
        {
            if (affectRows != null && affectRows.Count > 0)
            {
                foreach (DataGridViewRow r in affectRows)
                {
                    DataRowView drv;
                    drv = r.DataBoundItem as DataRowView;
                    if (drv != null)
                    {
                        if (drv.DataView.Table.Columns.Contains("ItemAttrib1") && drv.DataView.Table.Columns.Contains("UseItemAttrib1"))
                        {
                            // Convert.ToBoolean reads 0 as false and any other number as true, so
                            // a flag of 2 unlocks the cell just as 1 does.
                            r.Cells["ItemAttrib1"].ReadOnly = ((drv["UseItemAttrib1"] == DBNull.Value || !Convert.ToBoolean(drv["UseItemAttrib1"])));
                            r.Cells["ItemAttrib2"].ReadOnly = ((drv["UseItemAttrib2"] == DBNull.Value || !Convert.ToBoolean(drv["UseItemAttrib2"])));
                            r.Cells["ItemAttrib3"].ReadOnly = ((drv["UseItemAttrib3"] == DBNull.Value || !Convert.ToBoolean(drv["UseItemAttrib3"])));
                            r.Cells["ItemAttrib4"].ReadOnly = ((drv["UseItemAttrib4"] == DBNull.Value || !Convert.ToBoolean(drv["UseItemAttrib4"])));
                            r.Cells["ItemAttrib5"].ReadOnly = ((drv["UseItemAttrib5"] == DBNull.Value || !Convert.ToBoolean(drv["UseItemAttrib5"])));
                            r.Cells["ItemAttrib6"].ReadOnly = ((drv["UseItemAttrib6"] == DBNull.Value || !Convert.ToBoolean(drv["UseItemAttrib6"])));
                        }
                    }
                }
            }
        }
    }
}
