/*
 * Drives a door invoice-detail grid: its handlers colour rows and cells, block edits to door
 * parameters a row's door does not use, and recompute pricing quantity, unit price, discount
 * amount and total amount as cells change. The per-door list of used parameter columns lives in
 * dicItemUsedParmCode. OnGridSetDataSource replaces that dictionary and fills it on a worker
 * thread whose results are merged back on the grid's thread; item prompts and imports add to it
 * through AddAttr. Before saving, OnReadMultiInput packs each row's used parameters into three
 * carriage-return-separated columns. QueryPresentation and the dictionary are only assigned in
 * OnGridSetDataSource, so the handlers that read them depend on it having run first.
 */
namespace ZalveZa.SM.Adapter
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using ZENROVIO.Base;
    using ZalveZa.Adapter;
    using ZalveZa.AppShop;
    using ZalveZa.BaseType;
    using ZalveZa.Controls;
    using ZalveZa.ConfigData;
    using ZalveZa.Helper;
    using ZalveZa.IAdapter;
    using ZalveZa.IUI;
    using ZalveZa.PageCommon;
    using ZalveZa.Presentation;
    using ZalveZa.SM.Presentation;
    using ZalveZa.UIBase_Perm;
    using ZalveZa.UIControl;

    public class SMInvoiceDetailDoor_Result : ItemWithAttributePage_PermResult
    {
        public SMInvoiceDetailDoor_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// Cached from the parent presentation on the first double-click; nothing else in this
        /// class sets it.
        /// </summary>
        private SMInvoiceDetailDoor_Bill BillPresentation;
        /// <summary>
        /// Cached on the first double-click from the parent edit presentation's AdapterField; it
        /// supplies the bill-version flags, the modify-mode key prefix and the customer fields
        /// passed to the detail dialog.
        /// </summary>
        private SMInvoiceDetailDoor_Field FieldHelper;
        /// <summary>
        /// Set in OnGridSetDataSource; it provides DictParmInfo (parameter column name to
        /// definition row) and mlstColumnName, both read by the grid handlers and by
        /// OnReadMultiInput.
        /// </summary>
        private SMInvoiceDetailDoor_Query QueryPresentation;
        /// <summary>
        /// A value of 1 makes CalcPriceRelactive round the unit price to whole units, and 2 makes
        /// CalcAmountRelactive round the total; any other value leaves both unrounded.
        /// GetConfigValue reads a setting under this same key.
        /// </summary>
        private int SMRoundConfig;
        /// <summary>
        /// Gates the in-grid add and edit actions on double-click; when false,
        /// OnChangeStatusByParent also makes the grid read-only.
        /// </summary>
        private bool EnableGridEdit;
        /// <summary>
        /// Maps a BOMDoorHeaderID to the DoorParm_ column names that door uses. Lists are appended
        /// without de-duplication, which is harmless because every reader only calls Contains on
        /// them.
        /// </summary>
        private Dictionary<long, List<string>> dicItemUsedParmCode;


        /// <summary>
        /// Returns the live dictionary itself, which OnGridSetDataSource swaps for a new instance
        /// on each load, so a reference kept across a reload points at the old data.
        /// </summary>
        public Dictionary<long, List<string>> DicItemUsedParmCode
        {
            get
            {
                return dicItemUsedParmCode;
            }
        }


        private void grdMain_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                object invoiceID = this.grdMain["InvoiceDetailID", e.RowIndex].Value;
            }
            catch (Exception ex)
            {
                // Each grid handler in this class routes its exceptions to
                // WinFunction.DealWithError, so a failure inside one handler is reported rather
                // than thrown back into the DataGridView event.
                WinFunction.DealWithError(ex);
            }
        }


        /// <summary>
        /// Narrows the lookup prompt opened from an item-code or customer-code column by setting a
        /// criteria string on the prompt's business object; other columns and header cells are left
        /// unfiltered.
        /// </summary>
        private void grdMain_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                if (e.ColumnIndex > -1)
                {
                    if (e.RowIndex > -1)
                    {
                        if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemNCodeID") || this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemNCodeName"))
                        {
                            e.CriteriaCustomer = "NCodeClassID=3";
                        }
                        else if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("CustomerNCodeID"))
                        {
                            e.CriteriaCustomer = "NCodeClassID=6";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        /// <summary>
        /// Prepares the lookup page for a DoorParm_ column from that parameter's definition row: it
        /// sets NCodeClassID, sets TreeType to "3" when ParmCodeContent is "155" and to "5"
        /// otherwise, and for "155" also sets a customer criteria. Each key is overwritten when
        /// present and added when absent, so repeated prompts on the same page never add a key
        /// twice.
        /// </summary>
        private void grdMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            Dictionary<string, DataRow> dictParmInfo=null;
            string parmCode = "";
            try
            {
                if (e.ColumnIndex > -1)
                {
                    if (e.RowIndex > -1)
                    {
                        // Indexing DictParmInfo directly means a DoorParm_ column with no
                        // definition entry throws KeyNotFoundException, which the catch below
                        // reports.
                        dictParmInfo = this.QueryPresentation.DictParmInfo;
                        parmCode = (string)this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                        if (parmCode.Contains("DoorParm_"))
                        {
                            if (e.PageParms.ContainsKey("NCodeClassID"))
                            {
                                e.PageParms["NCodeClassID"] = dictParmInfo[parmCode]["NCodeClassID"].ToString();
                            }
                            else
                            {
                                e.PageParms.Add("NCodeClassID", dictParmInfo[parmCode]["NCodeClassID"].ToString());
                            }

                            // Trimmed because the stored content may be padded; the comparison
                            // with "155" is made on the trimmed text.
                            string parmContent = dictParmInfo[parmCode]["ParmCodeContent"].ToString().Trim();
                            string parmType = parmContent == "155" ? "3" : "5";
                            if (!e.PageParms.ContainsKey("TreeType"))
                            {
                                e.PageParms.Add("TreeType", parmType);
                            }
                            else
                            {
                                e.PageParms["TreeType"] = parmType;
                            }

                            if (parmContent == "155")//客户代码
                            {
                                if (e.PageParms.ContainsKey("CustomerCriteria"))
                                {
                                    e.PageParms["CustomerCriteria"] = "ItemType = 20";
                                }
                                else
                                {
                                    e.PageParms.Add("CustomerCriteria", "ItemType=20");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }


        /// <summary>
        /// Foreground colour follows row state: red when DetailModifyStatus is above zero,
        /// otherwise light grey when IsClosed is true, and the row is left alone when
        /// DetailModifyStatus is null. For example, status 2 on a closed row still shows red
        /// because the modify check comes first. Background colour applies only to DoorParm_ cells
        /// whose door is already in dicItemUsedParmCode. Such a cell is white when the door uses
        /// that parameter and light grey when it does not, so the colour matches what CellBeginEdit
        /// allows.
        /// </summary>
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            string strParmCode;
            long bomDoorHeaderID;
            short modifyStatus;
            bool isClosed;
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    if (this.grdMain["DetailModifyStatus", e.RowIndex].Value != DBNull.Value)
                    {
                        modifyStatus = Convert.ToInt16(this.grdMain["DetailModifyStatus", e.RowIndex].Value);
                        // A null IsClosed counts as open; the short-circuit avoids calling
                        // Convert.ToBoolean on DBNull.
                        isClosed = this.grdMain["IsClosed", e.RowIndex].Value != DBNull.Value && Convert.ToBoolean(this.grdMain["IsClosed", e.RowIndex].Value);
                        if (modifyStatus > 0)
                        {
                            e.CellStyle.ForeColor = Color.Red;
                        }
                        else if (isClosed)
                        {
                            e.CellStyle.ForeColor = Color.LightGray;
                        }
                    }

                    strParmCode = (string)this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    if (this.grdMain["BOMDoorHeaderID", e.RowIndex].Value != DBNull.Value && strParmCode.Contains("DoorParm_"))
                    {
                        bomDoorHeaderID = Convert.ToInt64(this.grdMain["BOMDoorHeaderID", e.RowIndex].Value);
                        // Until the background load has merged this door's list, the cell keeps
                        // its default background.
                        if (this.dicItemUsedParmCode.ContainsKey(bomDoorHeaderID))
                        {
                            //门用到的配置变量为白色，其余为灰色
                            if (this.dicItemUsedParmCode[bomDoorHeaderID].Contains(strParmCode))
                            {
                                e.CellStyle.BackColor = Color.White;
                            }
                            else
                            {
                                e.CellStyle.BackColor = Color.LightGray;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }



        /// <summary>
        /// Runs in two stages. In add or edit mode with grid editing enabled, it first saves the
        /// row: a new row with an item chosen gets the header's InvoiceNo and triggers btnAdd, and
        /// a changed existing row triggers btnEdit. It then opens the detail page for any row that
        /// has both an InvoiceDetailID and an item, re-queries the grid after the dialog, and marks
        /// the parent dirty.
        /// </summary>
        private void grdMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            DataRowView rowView;
            int iItemType;
            string modify,upLevel,idKey;
            BillStatus status;
            string pageID;
            PresentationEdit parentPresentation;

            try
            {
                parentPresentation = this.Presentation.ParentPresentation as PresentationEdit;

                // Both caches are filled before the row and column check, so even a double-click
                // on a header cell populates them.
                if (this.BillPresentation == null)
                {
                    this.BillPresentation = this.Presentation.ParentPresentation as SMInvoiceDetailDoor_Bill;
                }

                if (this.FieldHelper == null)
                {
                    this.FieldHelper = parentPresentation.AdapterField as SMInvoiceDetailDoor_Field;
                }

                if (e.RowIndex <= -1 || e.ColumnIndex <= -1)
                {
                    return;
                }

                if (((string)parentPresentation.EditPageStatus == "_Add" || (string)parentPresentation.EditPageStatus == "_Edit") && this.EnableGridEdit)
                {
                    if (this.grdMain["InvoiceDetailID", e.RowIndex].Value == DBNull.Value && this.grdMain["ItemNCodeID", e.RowIndex].Value != DBNull.Value)
                    {//新建
                        this.grdMain["InvoiceNo", e.RowIndex].Value = parentPresentation.AdapterField.GetEditorValue("InvoiceNo");
                        this.Presentation.PerformAction("btnAdd");
                    }
                    else
                    {
                        rowView = this.grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;
                        if (rowView != null)
                        {
                            // EndEdit commits the pending cell edit to the DataRow first; without
                            // it a freshly typed value would still leave RowState Unmodified and
                            // btnEdit would be skipped.
                            rowView.EndEdit();
                            if (rowView.Row.RowState == DataRowState.Modified)
                            {
                                this.Presentation.PerformAction("btnEdit");
                            }
                        }
                    }
                }

                // The ID is read again after the save actions above, so a new row continues to the
                // dialog only if saving has filled its InvoiceDetailID.
                if (this.grdMain["InvoiceDetailID", e.RowIndex].Value == DBNull.Value)
                {
                    return;
                }

                if (this.grdMain["ItemNCodeID", e.RowIndex].Value == DBNull.Value)
                {
                    return;
                }

                PerformVerifyPermission.VerifyPermissionDirect(10000, "DetailView");

                // A null ItemType counts as 0, which selects the general detail page below.
                iItemType = this.grdMain["ItemType", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(this.grdMain["ItemType", e.RowIndex].Value);

                // The dialog never opens in add mode: "_Add" becomes "_Edit" because the detail
                // row already exists. Multi-approval with either bill version flag set overrides
                // both with "_VersionDone".
                idKey = (string)parentPresentation.EditPageStatus;
                if (idKey == "_Add")
                {
                    idKey = "_Edit";
                }

                if (ApplicationPermission.App_MultiApprove && (this.FieldHelper.BillVersionDone1 || this.FieldHelper.BillVersionDone2))
                {
                    idKey = "_VersionDone";
                }

                status = TSBillStatus.GetBillStatus(((DataRowView)this.grdMain.Rows[e.RowIndex].DataBoundItem).Row);

                // Both values default to "0". DetailModifyStatus is passed on only when the page
                // was opened with ModifyMode "1"; otherwise the dialog receives "0".
                upLevel = "0";
                modify = "0";
                if (this.PageParms.ContainsKey("ModifyMode"))
                {
                    upLevel = this.PageParms["ModifyMode"];
                }
                if (upLevel.Equals("1"))
                {
                    modify = this.grdMain["DetailModifyStatus", e.RowIndex].Value.ToString();
                }

                // Item types 30 and 40 open page 30058, and every other type, including a null
                // type counted as 0, opens page 30026.
                pageID = ((iItemType == 30 || iItemType == 40) ? 30058 : 30026).ToString();

                ZalveZa.BaseType.RequestPage.ShowDialogPage(ZalveZa.BaseType.RequestPage.GetPageByURLParams(new string[]{
                   pageID,
                   "_PageStatus",idKey,
                   "_ParentPKeyValue",(this.PageParms)["_ParentPKeyValue"],
                   "_PKeyValue",this.grdMain["InvoiceDetailID",e.RowIndex].Value.ToString(),
                   "BillStatus", status.ToString(),
                   this.FieldHelper.ModifyModeDictionaryKey+"BillStatus",this.grdMain[TSBillStatusConst.BillStatusColName,e.RowIndex].Value.ToString(),
                   "ItemNCodeID",this.grdMain["ItemNCodeID",e.RowIndex].Value.ToString(),
                   "BOMHeaderID",this.grdMain["BOMHeaderID",e.RowIndex].Value.ToString(),
                   "BOMDoorHeaderID",this.grdMain["BOMDoorHeaderID",e.RowIndex].Value.ToString(),
                   "CustomerNCodeID",this.FieldHelper.CustomerNCodeID.ToString(),
                   "BillModifyStatus",modify,
                   "ModifyMode",upLevel,
                   "PreferenceBill", parentPresentation.AdapterField.GetEditor("PreferenceBill").Value4DB.ToString(),
                   "CustomerNCodeName", this.FieldHelper.CustomerNCodeName,
                   "CustomerRegionNCodeName", this.FieldHelper.CustomerRegionNCodeName,
                   "CreditLevelNCodeName", this.FieldHelper.CreditLevelNCodeName,
                   "InvoiceName", parentPresentation.AdapterField.GetEditor("InvoiceName").Value4DB.ToString()}));

                // Re-querying reloads the grid, and with it the background parameter load, so
                // edits made in the dialog show here. Setting IsDataDirty then flags the parent as
                // changed.
                this.Presentation.PerformQuery();
                parentPresentation.IsDataDirty = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }


        /// <summary>
        /// Recomputes the dependent values of the edited row. A parameter column whose definition
        /// has ParmCodeContent 1 or 2 refreshes DoorComputePriceQty. Policy, quantity-basis,
        /// add-minus and material-rate columns refresh OriginalBillPrice. Quantity, discount rate
        /// and unit price refresh the discount amount, and those three plus DoorPriceAdjust refresh
        /// the total. If this handler also receives the change events raised by those writes, one
        /// edit cascades from pricing quantity through price to both amounts.
        /// </summary>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            Dictionary<string, DataRow> dictParmInfo;
            string dbParmCode;
            DataRow drvParmDef;
            int iMethod = 0;
            try
            {
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    dictParmInfo = this.QueryPresentation.DictParmInfo;
                    dbParmCode = (string)this.grdMain.Columns[e.ColumnIndex].DataPropertyName;

                    if (dictParmInfo.ContainsKey(dbParmCode))
                    {
                        drvParmDef = dictParmInfo[dbParmCode];
                        // A null ParmCodeContent counts as method 0, so that parameter triggers no
                        // pricing-quantity recalculation.
                        iMethod = drvParmDef["ParmCodeContent"] == DBNull.Value ? 0 : Convert.ToInt32(drvParmDef["ParmCodeContent"]);
                        if (iMethod == 2 || iMethod == 1)
                        {
                            this.CalcComputePriceQtyRelactive(this.grdMain.Rows[e.RowIndex]);
                        }
                    }

                    if (dbParmCode == "DoorPricePolicy" || dbParmCode == "DoorComputePriceQty" || dbParmCode == "DoorPriceAddMinus" || dbParmCode == "MeterialDiscountRate")
                    {
                        this.CalcPriceRelactive(this.grdMain.Rows[e.RowIndex]);
                    }

                    if (dbParmCode == "InvoiceQty" || dbParmCode == "DiscountRate" || dbParmCode == "OriginalBillPrice")
                    {
                        this.CalcQtyRelactive(this.grdMain.Rows[e.RowIndex]);
                    }

                    if (dbParmCode == "InvoiceQty" || dbParmCode == "DiscountRate" || dbParmCode == "OriginalBillPrice" || dbParmCode == "DoorPriceAdjust")
                    {
                        this.CalcAmountRelactive(this.grdMain.Rows[e.RowIndex]);
                    }
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }



        /// <summary>
        /// After an item is picked in the ItemNCodeName column, it loads that door's parameter list
        /// so formatting, edit gating and saving can use it immediately, without waiting for a
        /// reload. It also forces DoorComputePriceQty to 1 for calculation method 0, the same value
        /// CalcComputePriceQtyRelactive gives that method.
        /// </summary>
        private void grdMain_CellPromptReturn(object sender, CellPromptReturnArgs e)
        {
            DataView dataView;
            string columnName;
            try
            {

                if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && e.SelectedDataRow != null)
                {
                    if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemNCodeName"))
                    {
                        this.AddAttr(Convert.ToInt64(e.SelectedDataRow["BOMDoorHeaderID"]));

                        if (Convert.ToInt16(e.SelectedDataRow["DoorComputePriceMethod"]) == 0)
                        {
                            this.grdMain["DoorComputePriceQty", e.RowIndex].Value = 1;
                        }

                        // Only for unsaved rows: the column whose definition has ParmCodeContent 3
                        // is copied from the row above when blank, so consecutive new lines
                        // inherit that value. The RowIndex - 1 guard skips the first row, which
                        // has nothing above it.
                        if (this.grdMain["InvoiceDetailID", e.RowIndex].Value == DBNull.Value)
                        {
                            dataView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34900, "ParmCodeContent,ColumnName", "ParmCodeContent = 3");
                            if (dataView.Count > 0 && e.RowIndex - 1 >= 0)
                            {
                                columnName = dataView[0]["ColumnName"].ToString().TrimEnd();
                                //为空时取上一行的值
                                if (this.grdMain.Columns.Contains(columnName) && this.grdMain[columnName, e.RowIndex].Value.ToString().TrimEnd() == "")
                                {
                                    this.grdMain[columnName, e.RowIndex].Value = this.grdMain[columnName, e.RowIndex - 1].Value;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }


        /// <summary>
        /// Decides whether a DoorParm_ cell may be edited. The edit is cancelled when the row's
        /// door does not use that parameter. When the door does use it, the edit is allowed if
        /// WPFactorySeriesID is null or at most 0, or if the column is not in mlstColumnName;
        /// otherwise it is cancelled. For example, a door using DoorParm_A with WPFactorySeriesID 5
        /// and DoorParm_A listed in mlstColumnName cannot edit it. Doors not yet in the dictionary
        /// are not restricted.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            string sGridCellName;
            long bomDoorHeaderID;
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    sGridCellName = (string)this.grdMain.Columns[e.ColumnIndex].DataPropertyName;

                    if (this.grdMain["BOMDoorHeaderID", e.RowIndex].Value != DBNull.Value && sGridCellName.Contains("DoorParm_"))
                    {
                        bomDoorHeaderID = Convert.ToInt64(this.grdMain["BOMDoorHeaderID", e.RowIndex].Value);

                        if (this.dicItemUsedParmCode.ContainsKey(bomDoorHeaderID))
                        {
                            if (!this.dicItemUsedParmCode[bomDoorHeaderID].Contains(sGridCellName))
                            {
                                e.Cancel = true;
                            }
                            else if (this.grdMain["WPFactorySeriesID", e.RowIndex].Value == DBNull.Value
                                || Convert.ToInt64(this.grdMain["WPFactorySeriesID", e.RowIndex].Value) <= 0
                                || !this.QueryPresentation.mlstColumnName.Contains(sGridCellName))
                            {
                                e.Cancel = false;
                            }
                            else
                            {
                                e.Cancel = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }


        /// <summary>
        /// 按计算方法计算计价数量
        /// </summary>
        /// <param name="row"></param>
        private void CalcComputePriceQtyRelactive(DataGridViewRow row)
        {
            decimal decimalParm2 = 0;
            decimal decimalParm1 = 0;
            decimal decimalValue;
            decimal decimalQty = 0;
            int iMethod;
            // Queried once with no filter; the RowFilter changes below then pick the column that
            // holds parameter 2 and the one that holds parameter 1 from the same view.
            DataView dataView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34900, "ParmCodeContent,ColumnName", "");

            dataView.RowFilter = "ParmCodeContent = 2";
            // A missing column, a null cell or blank text leaves that parameter at 0, and the
            // formula uses 0.
            if (dataView.Count > 0 && this.grdMain.Columns.Contains(dataView[0]["ColumnName"].ToString().TrimEnd()))
            {
                object parmValue = row.Cells[dataView[0]["ColumnName"].ToString().TrimEnd()].Value;
                if (parmValue != DBNull.Value && parmValue.ToString() != "")
                {
                    decimalParm2 = Convert.ToDecimal(parmValue);
                }
            }

            dataView.RowFilter = "ParmCodeContent = 1";
            if (dataView.Count > 0 && this.grdMain.Columns.Contains(dataView[0]["ColumnName"].ToString().TrimEnd()))
            {
                object parmValue = row.Cells[dataView[0]["ColumnName"].ToString().TrimEnd()].Value;
                if (parmValue != DBNull.Value && parmValue.ToString() != "")
                {
                    decimalParm1 = Convert.ToDecimal(parmValue);
                }
            }

            if (row.Cells["DoorComputePriceMethod"].Value != DBNull.Value)
            {
                iMethod = Convert.ToInt16(row.Cells["DoorComputePriceMethod"].Value);
            }
            else
            {
                iMethod = 0;
            }

            if (row.Cells["DoorComputePriceMinArea"].Value != DBNull.Value)
            {
                decimalValue = Convert.ToDecimal(row.Cells["DoorComputePriceMinArea"].Value);
            }
            else
            {
                decimalValue = 0;
            }

            // Method 0 gives 1 and method 5 gives 0. Methods 1 to 4 scale the parameters, then
            // raise the result to DoorComputePriceMinArea if it is smaller. For example, method 1
            // with parameter 1 = 2000, parameter 2 = 900 and minimum 2 gives 1800000 / 1000000 =
            // 1.8, which is raised to 2. Method 3 with the same parameters gives (2900 * 2) / 1000
            // = 5.8. A method outside 0 to 5 matches no case and leaves the initial 0.
            switch (iMethod)
            {
                case 0:
                    decimalQty = 1;
                    break;
                case 1:
                    decimalQty = (decimalParm1 * decimalParm2) / 1000000;
                    if (decimalValue > decimalQty)
                    {
                        decimalQty = decimalValue;
                    }
                    break;
                case 2:
                    decimalQty = decimalParm1 / 1000;
                    if (decimalValue > decimalQty)
                    {
                        decimalQty = decimalValue;
                    }
                    break;
                case 3:
                    decimalQty = ((decimalParm1 + decimalParm2) * 2) / 1000;
                    if (decimalValue > decimalQty)
                    {
                        decimalQty = decimalValue;
                    }
                    break;
                case 4:
                    decimalQty = (decimalParm1 * 2 + decimalParm2) / 1000;
                    if (decimalValue > decimalQty)
                    {
                        decimalQty = decimalValue;
                    }
                    break;
                case 5:
                    decimalQty = 0;
                    break;
            }

            row.Cells["DoorComputePriceQty"].Value = decimalQty;
        }


        /// <summary>
        /// 计算单价
        /// </summary>
        /// <param name="row"></param>
        private void CalcPriceRelactive(DataGridViewRow row)
        {
            // OriginalBillPrice = policy * pricing quantity * material rate / 100 + add-minus,
            // with each null cell counted as 0. For example, 300 * 2 * 90 / 100 + 50 = 590. A null
            // material rate therefore leaves only the add-minus amount.
            decimal ret;

            decimal decimalDoorPricePolicy;
            if (row.Cells["DoorPricePolicy"].Value != DBNull.Value)
            {
                decimalDoorPricePolicy = Convert.ToDecimal(row.Cells["DoorPricePolicy"].Value);
            }
            else
            {
                decimalDoorPricePolicy = 0;
            }

            decimal decimalDoorComputePriceQty = row.Cells["DoorComputePriceQty"].Value == DBNull.Value ? 0 : Convert.ToDecimal(row.Cells["DoorComputePriceQty"].Value);
            decimal decimalDoorPriceAddMinus = row.Cells["DoorPriceAddMinus"].Value == DBNull.Value ? 0 : Convert.ToDecimal(row.Cells["DoorPriceAddMinus"].Value);
            decimal decimalMeterialDiscountRate = row.Cells["MeterialDiscountRate"].Value == DBNull.Value ? 0 : Convert.ToDecimal(row.Cells["MeterialDiscountRate"].Value);

            ret = decimalDoorPricePolicy * decimalDoorComputePriceQty * decimalMeterialDiscountRate / 100 + decimalDoorPriceAddMinus;

            // Rounding is applied to the price only when the setting is 1; the setting value 2
            // rounds the total in CalcAmountRelactive instead.
            if (this.SMRoundConfig == 1)
            {
                ret = this.RoundDecimal(ret, 0);
            }

            row.Cells["OriginalBillPrice"].Value = ret;
        }


        /// <summary>
        /// 计算折扣额
        /// </summary>
        /// <param name="row"></param>
        private void CalcQtyRelactive(DataGridViewRow row)
        {
            // OriginalDiscountAmount = quantity * price * (100 - rate) / 100. For example, 3 * 590
            // * (100 - 95) / 100 = 88.5. This is never rounded.
            decimal QtyInvoice;
            if (row.Cells["InvoiceQty"].Value != DBNull.Value)
            {
                QtyInvoice = Convert.ToDecimal(row.Cells["InvoiceQty"].Value);
            }
            else
            {
                QtyInvoice = 0;
            }

            decimal iDiscountRate = row.Cells["DiscountRate"].Value == DBNull.Value ? 0 : Convert.ToDecimal(row.Cells["DiscountRate"].Value);
            decimal iOriginalBillPrice = row.Cells["OriginalBillPrice"].Value == DBNull.Value ? 0 : Convert.ToDecimal(row.Cells["OriginalBillPrice"].Value);

            decimal iOriginalDiscountAmount = QtyInvoice * iOriginalBillPrice * (100 - iDiscountRate) / 100;

            row.Cells["OriginalDiscountAmount"].Value = iOriginalDiscountAmount;
        }


        /// <summary>
        /// 计算金额
        /// </summary>
        /// <param name="row"></param>
        private void CalcAmountRelactive(DataGridViewRow row)
        {
            // OriginalTotalAmount = price * quantity * rate / 100 + DoorPriceAdjust, so
            // DiscountRate is the percentage kept. With no adjustment, this amount plus the
            // discount amount equals price * quantity: 3 * 590 * 95 / 100 = 1681.5, and 1681.5 +
            // 88.5 = 1770.
            decimal QtyInvoice;
            decimal iDiscountRate;
            decimal iOriginalBillPrice;
            decimal iDoorPriceAdjust;
            decimal amount;

            if (row.Cells["InvoiceQty"].Value != DBNull.Value)
            {
                QtyInvoice = Convert.ToDecimal(row.Cells["InvoiceQty"].Value);
            }
            else
            {
                QtyInvoice = 0;
            }

            if (row.Cells["DiscountRate"].Value != DBNull.Value)
            {
                iDiscountRate = Convert.ToDecimal(row.Cells["DiscountRate"].Value);
            }
            else
            {
                iDiscountRate = 0;
            }

            if (row.Cells["OriginalBillPrice"].Value != DBNull.Value)
            {
                iOriginalBillPrice = Convert.ToDecimal(row.Cells["OriginalBillPrice"].Value);
            }
            else
            {
                iOriginalBillPrice = 0;
            }

            iDoorPriceAdjust = row.Cells["DoorPriceAdjust"].Value == DBNull.Value ? 0 : Convert.ToDecimal(row.Cells["DoorPriceAdjust"].Value);

            amount = iOriginalBillPrice * QtyInvoice * iDiscountRate / 100 + iDoorPriceAdjust;

            // Only setting 2 rounds here; the result is written even when the setting leaves it
            // unrounded.
            if (this.SMRoundConfig == 2)
            {
                amount = this.RoundDecimal(amount, 0);
            }

            row.Cells["OriginalTotalAmount"].Value = amount;
        }

        /// <summary>
        /// 加载门配置变量
        /// </summary>
        /// <param name="lngParentID"></param>
        private void AddAttr(long lngParentID)
        {
            // Runs a synchronous query on the calling thread, unlike the bulk load. Calling it
            // again for the same door appends the same column names a second time.
            using (DataView dataView1 = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49804, "BOMDoorHeaderID,ColumnName", "BOMDoorHeaderID=" + lngParentID))
            {
                foreach (DataRowView drv in dataView1)
                {
                    long lngID = Convert.ToInt64(drv["BOMDoorHeaderID"]);
                    string stritem = drv["ColumnName"].ToString().TrimEnd();

                    if (!this.dicItemUsedParmCode.ContainsKey(lngID))
                    {
                        List<string> lstCode = new List<string>();
                        lstCode.Add(stritem);
                        this.dicItemUsedParmCode.Add(lngID, lstCode);
                    }
                    else
                    {
                        this.dicItemUsedParmCode[lngID].Add(stritem);
                    }
                }
            }
        }

        /// <summary>
        /// 后台加载当前数据用到的门配置变量
        /// </summary>
        /// <param name="data"></param>
        private void LoadItemUsedParmCode(object data)
        {
            // The argument is the two-element array built in OnGridSetDataSource: a detached
            // one-column copy of the door header IDs, and the dictionary that was current when the
            // load started.
            object[] args = (object[])data;
            DataView dvInput = (DataView)args[0];
            Dictionary<long, List<string>> target = (Dictionary<long, List<string>>)args[1];
            Dictionary<long, List<string>> loaded = new Dictionary<long, List<string>>();
            StringBuilder sb = new StringBuilder();

            // Builds a comma list of every non-null header ID; repeated IDs stay in the list, and
            // the IN filter tolerates them.
            foreach (DataRowView drv in dvInput)
            {
                if (drv["BOMDoorHeaderID"] != DBNull.Value)
                {
                    if (sb.ToString() != "")
                    {
                        sb.Append(",");
                    }
                    sb.Append(Convert.ToInt64(drv["BOMDoorHeaderID"]).ToString());
                }
            }

            // With no door rows nothing is queried and nothing is merged, so the dictionary stays
            // empty.
            if (sb.ToString() != "")
            {
                using (DataView dataView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49804, "BOMDoorHeaderID,ParmCodeContent,BOMDoorParmID,ColumnName", "BOMDoorHeaderID in (" + sb.ToString() + ")"))
                {
                    foreach (DataRowView dr in dataView)
                    {
                        long lngID = Convert.ToInt64(dr["BOMDoorHeaderID"]);
                        string stritem = dr["ColumnName"].ToString().TrimEnd();
                        // Results collect in a local dictionary because this runs off the UI
                        // thread; the shared dictionary is touched only in the merge posted below.
                        if (!loaded.ContainsKey(lngID))
                        {
                            List<string> lstCode = new List<string>();
                            lstCode.Add(stritem);
                            loaded.Add(lngID, lstCode);
                        }
                        else
                        {
                            loaded[lngID].Add(stritem);
                        }
                    }
                }
                // BeginInvoke queues the merge on the grid's thread, where the handlers read the
                // dictionary, and does not wait for it to run.
                this.grdMain.BeginInvoke(new MethodInvoker(delegate { this.MergeItemUsedParmCode(target, loaded); }));
            }
        }

        private void MergeItemUsedParmCode(Dictionary<long, List<string>> target, Dictionary<long, List<string>> loaded)
        {
            // If a later OnGridSetDataSource has already replaced the dictionary, this result
            // belongs to the earlier load and is dropped.
            if (target != this.dicItemUsedParmCode)
            {
                return;
            }
            foreach (KeyValuePair<long, List<string>> kvp in loaded)
            {
                if (!target.ContainsKey(kvp.Key))
                {
                    target.Add(kvp.Key, kvp.Value);
                }
                else
                {
                    // A door already added by AddAttr while the load was running gets its columns
                    // appended again; Contains checks are unaffected.
                    target[kvp.Key].AddRange(kvp.Value);
                }
            }
        }

        /// <summary>
        /// 四舍五入到指定小数位
        /// </summary>
        private decimal RoundDecimal(decimal value, int digits)
        {
            // Works on the magnitude and restores the sign afterwards, so halves round away from
            // zero on both sides. Math.Round on decimal alone rounds halves to even. For example,
            // -2.5 becomes 2.5, then 2.500001 rounds to 3, and the result is -3. The callers here
            // pass 0 digits, so multiple stays 1.
            bool isNegative = false;
            if (value < 0)
            {
                isNegative = true;
                value = -value;
            }

            int multiple = 1;
            for (int i = 0; i < digits; i++)
            {
                multiple *= 10;
            }

            value = Math.Round(value * multiple + 0.000001m, 0) / multiple;

            if (isNegative)
            {
                value = -value;
            }
            return value;
        }

        protected void GetConfigValue(out int iSMRoundConfig)
        {
            DataTable dtIn;
            DataRow drIn;
            DataView dvOut = null;
            DataSet dsOut = null;
            string configValue;

            dtIn = new DataTable("IN");
            dtIn.Columns.Add("SessionID", typeof(long));
            dtIn.Columns.Add("LoginName", typeof(string));
            dtIn.Columns.Add("ConfigKey", typeof(string));
            dtIn.Columns.Add("ConfigValue", typeof(string));
            dtIn.Columns.Add("ConfigSort", typeof(short));
            drIn = dtIn.NewRow();
            drIn["ConfigKey"] = "SMRoundConfig";
            drIn["ConfigSort"] = 0;
            dtIn.Rows.Add(drIn);
            // AcceptChanges marks the new row Unchanged before the table is sent.
            dtIn.AcceptChanges();

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(109, dtIn, ref dvOut, ref dsOut);

            iSMRoundConfig = 0;
            if (dsOut.Tables.Count > 0 && dsOut.Tables[0].Rows.Count > 0)
            {
                configValue = dsOut.Tables[0].Rows[0]["@ConfigValue"].ToString();
                iSMRoundConfig = Convert.ToInt32(configValue);
            }
        }

        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            ActionTime.SMInvoiceDetailDoor("基类开始OnGridSetDataSource", enActionTime.Action);
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            ActionTime.SMInvoiceDetailDoor("基类结束OnGridSetDataSource", enActionTime.Action);

            // Adds the three string columns that OnReadMultiInput fills, but only when they are
            // absent, because Columns.Add throws on a duplicate name.
            if (!dvResult.Table.Columns.Contains("BOMParmCode"))
            {
                dvResult.Table.Columns.Add("BOMParmCode", typeof(string));
            }
            if (!dvResult.Table.Columns.Contains("BOMDoorParmValue"))
            {
                dvResult.Table.Columns.Add("BOMDoorParmValue", typeof(string));
            }
            if (!dvResult.Table.Columns.Contains("BOMDoorParmIsVerifyStr"))
            {
                dvResult.Table.Columns.Add("BOMDoorParmIsVerifyStr", typeof(string));
            }

            this.QueryPresentation = base.Presentation as SMInvoiceDetailDoor_Query;
            // A fresh dictionary on every load. Until the worker's merge lands it is empty, so no
            // cell is greyed or locked and no parameters are packed on save. The merge identifies
            // its target by reference, which is how results from older loads are discarded.
            this.dicItemUsedParmCode = new Dictionary<long, List<string>>();

            Thread thread = new Thread(new ParameterizedThreadStart(delegate(object d)
            {
                try
                {
                    this.LoadItemUsedParmCode(d);
                }
                catch (Exception ex)
                {
                    // A page closed before its parameters loaded has no grid left to merge them
                    // into, and no one to tell.
                    if (this.grdMain.IsHandleCreated)
                    {
                        WinFunction.DealWithError(ex);
                    }
                }
            }));
            // ToTable copies just the BOMDoorHeaderID column into a new table, so the worker never
            // reads the table bound to the grid while the UI thread uses it.
            thread.Start(new object[] { new DataView(dvResult.ToTable(false, "BOMDoorHeaderID")), this.dicItemUsedParmCode });

            ActionTime.SMInvoiceDetailDoor("自定义结束OnGridSetDataSource", enActionTime.Action);
        }

        /// <summary>
        /// Adds nothing to the base column creation except timing markers around it.
        /// </summary>
        public override void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
            ActionTime.SMInvoiceDetailDoor("基类开始CreateGridColumn", enActionTime.Action);
            base.CreateGridColumn(args);
            ActionTime.SMInvoiceDetailDoor("基类结束CreateGridColumn", enActionTime.Action);
        }
        /// <summary>
        /// Keeps at least ten rows in the grid. It forces read-only only when grid editing is
        /// disabled and otherwise leaves whatever the base call set.
        /// </summary>
        protected override void OnChangeStatusByParent(ChangeStatusByParentEventArgs args)
        {
            base.OnChangeStatusByParent(args);
            this.grdMain.MinRowCount = 10;
            if (!this.EnableGridEdit)
            {
                this.grdMain.ReadOnly = true;
            }
        }


        /// <summary>
        /// For each inserted or updated row with a door header, it fills a null InvoiceNo from the
        /// header editor. If the door's parameter list is loaded, it also writes three aligned,
        /// carriage-return-separated strings: each used parameter's BOMParmCode, the row's value
        /// for it, and a "0" flag per parameter. For example, a door using two parameters valued
        /// "800" and blank yields codes "P1\rP2", values "800\r" and flags "0\r0". A door not yet
        /// in the dictionary keeps those columns unchanged.
        /// </summary>
        protected override void OnReadMultiInput(ReadMultiInputArgs args) //完成后续工作
        {
            ActionTime.SMInvoiceDetailDoor("基类开始OnReadMultiInput", enActionTime.Action);
            base.OnReadMultiInput(args);
            ActionTime.SMInvoiceDetailDoor("基类结束OnReadMultiInput", enActionTime.Action);

            Dictionary<string, DataRow> dictParmInfo = this.QueryPresentation.DictParmInfo;

            if (args.DSMultiInput.Tables.Contains(args.InsertTableName))
            {
                DataTable dtInsert = (DataTable)(args.DSMultiInput.Tables[args.InsertTableName]);

                foreach (DataRow dr in dtInsert.Rows)
                {
                    string strBOMParmCodes = "";
                    string strParmValues = "";
                    string verify = "";

                    if (dr["BOMDoorHeaderID"] != DBNull.Value)
                    {
                        long lngID = Convert.ToInt64(dr["BOMDoorHeaderID"]);
                        dr["InvoiceNo"] = (dr["InvoiceNo"] == DBNull.Value ? (this.Presentation.ParentPresentation as PresentationEdit).AdapterField.GetEditorValue("InvoiceNo") : dr["InvoiceNo"]);

                        if (this.dicItemUsedParmCode.ContainsKey(lngID))
                        {
                            List<string> codeitems = this.dicItemUsedParmCode[lngID];
                            // Parameters appear in DictParmInfo's enumeration order, not in the
                            // door's list order. Iterating the definitions also means duplicate
                            // entries in the door's list produce no repeated output.
                            foreach (KeyValuePair<string, DataRow> kvp in dictParmInfo)
                            {
                                if (!codeitems.Contains(kvp.Key))
                                {
                                    continue;
                                }

                                string strParmCode = kvp.Value["BOMParmCode"].ToString().TrimEnd();
                                string strParmValue = "";
                                // A parameter column missing from the change table contributes an
                                // empty value but still keeps its place, so the three strings stay
                                // aligned.
                                if (dtInsert.Columns.Contains(kvp.Key))
                                {
                                    strParmValue = dr[kvp.Key].ToString().TrimEnd();
                                }

                                if (strBOMParmCodes != "")
                                {
                                    strBOMParmCodes = strBOMParmCodes + "\r";
                                    strParmValues = strParmValues + "\r";
                                    verify = verify + "\r";
                                }
                                strBOMParmCodes = strBOMParmCodes + strParmCode;
                                strParmValues = strParmValues + strParmValue;
                                verify = verify + "0";
                            }

                            dr["BOMParmCode"] = strBOMParmCodes;
                            dr["BOMDoorParmValue"] = strParmValues;
                            dr["BOMDoorParmIsVerifyStr"] = verify;
                        }
                    }
                }
            }

            if (args.DSMultiInput.Tables.Contains(args.UpdateTableName))
            {
                DataTable dtUpdate = (DataTable)(args.DSMultiInput.Tables[args.UpdateTableName]);

                foreach (DataRow dr in dtUpdate.Rows)
                {
                    // As with inserts, a row without a door header has no parameters to write.
                    if (dr["BOMDoorHeaderID"] == DBNull.Value)
                    {
                        continue;
                    }
                    long lngID = Convert.ToInt64(dr["BOMDoorHeaderID"]);
                    string strBOMParmCodes = "";
                    string strParmValues = "";
                    string verify = "";
                    dr["InvoiceNo"] = (dr["InvoiceNo"] == DBNull.Value ? (this.Presentation.ParentPresentation as PresentationEdit).AdapterField.GetEditorValue("InvoiceNo") : dr["InvoiceNo"]);

                    if (this.dicItemUsedParmCode.ContainsKey(lngID))
                    {
                        List<string> codeitems = this.dicItemUsedParmCode[lngID];
                        foreach (KeyValuePair<string, DataRow> kvp in dictParmInfo)
                        {
                            if (!codeitems.Contains(kvp.Key))
                            {
                                continue;
                            }

                            string strParmCode = kvp.Value["BOMParmCode"].ToString().TrimEnd();
                            string strParmValue = "";
                            if (dtUpdate.Columns.Contains(kvp.Key))
                            {
                                strParmValue = dr[kvp.Key].ToString().TrimEnd();
                            }

                            if (strBOMParmCodes != "")
                            {
                                strBOMParmCodes = strBOMParmCodes + "\r";
                                strParmValues = strParmValues + "\r";
                                verify = verify + "\r";
                            }
                            strBOMParmCodes = strBOMParmCodes + strParmCode;
                            strParmValues = strParmValues + strParmValue;
                            verify = verify + "0";
                        }

                        dr["BOMParmCode"] = strBOMParmCodes;
                        dr["BOMDoorParmValue"] = strParmValues;
                        dr["BOMDoorParmIsVerifyStr"] = verify;
                    }
                }
            }

            ActionTime.SMInvoiceDetailDoor("自定义结束OnReadMultiInput", enActionTime.Action);
        }

        /// <summary>
        /// Empty hook with no caller in this class; subclasses can override it.
        /// </summary>
        protected virtual void OnShowMovePanel(DataRowView rowView)
        {

        }

        /// <summary>
        /// After the base import, loads the parameter list of every imported row that has a door
        /// header, one query per row. This lets imported rows be coloured, gated and packed on save
        /// like rows picked through the prompt. Rows repeating a header add that door's columns
        /// again.
        /// </summary>
        protected override void OnImportMultiInputData(ImportMultiInputDataEventArgs args)
        {
            base.OnImportMultiInputData(args);

            foreach (DataRow dr in args.ImportDataTable.Rows)
            {
                if (dr["BOMDoorHeaderID"] == DBNull.Value)
                {
                    continue;
                }
                long lngID = Convert.ToInt64(dr["BOMDoorHeaderID"]);
                AddAttr(lngID);
            }
        }
    }
}
