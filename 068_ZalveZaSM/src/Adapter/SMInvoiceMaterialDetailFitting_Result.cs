/*
 * Customizes an invoice's fitting-material detail grid. It sets the fields the ItemNCode lookup
 * lists, hides CostPrice unless the user holds a view permission, and fills CostPrice after each
 * load from a stock-balance query keyed on the parent invoice number. Grid handlers turn an
 * AllCube entry into InvoiceQty and narrow the item prompt to item type 3. When the material-code
 * continue function is on and the PreferenceBillMaterial parameter is not "20", they also limit
 * the prompt to one warehouse and, optionally, to items in stock. The warehouse comes from the
 * parent page's FittingWarehouseNCodeID editor when rotation is permitted, otherwise from a fixed
 * default name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Adapter;
using ZalveZa.IAdapter;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm;
using ZalveZa.Presentation;
using ZalveZa.Helper;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceMaterialDetailFitting_Result : ItemWithAttributePage_PermResult
    {
        public SMInvoiceMaterialDetailFitting_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        public override void CreateGridColumn(IAdapterResultCreateColumnArgs args)
        {
            // The base builds the columns first, so the ItemNCode and CostPrice adjustments below
            // act on its result.
            base.CreateGridColumn(args);

            TSDataGridViewTextBoxColumn col = this.grdMain.Columns["ItemNCode"] as TSDataGridViewTextBoxColumn;
            // Clearing before adding leaves the lookup with exactly these fields, in this order.
            col.ListColumns.Clear();
            col.ListColumns.Add("ItemNCode");
            col.ListColumns.Add("NCodeName");

            // The same condition gates the warehouse filter in both prompt handlers, so the
            // balance column appears only when the prompt is warehouse-bound.
            if (!(PageParms.ContainsKey("PreferenceBillMaterial") && PageParms["PreferenceBillMaterial"] == "20") && HasMaterialCodeContinueFunction)
            {
                col.ListColumns.Add("PureQtyBal");
            }

            if (this.grdMain.Columns.Contains("CostPrice"))
            {
                bool allow = false;
                string message = "";
                // Only the allow result is used and the message is discarded. A user without the
                // permission still loads CostPrice but cannot see the column.
                PerformVerifyPermission.VerifyPermission("20022_ViewCostPrice", out allow, out message);
                this.grdMain.Columns["CostPrice"].Visible = allow;
            }
        }

        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            // The flag is held only around the bind and price fill, so CostPrice accepts its own
            // edits and rows are not left marked as modified.
            m_IsAdapterRefreshGrd = true;
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            DataTable dtResult = dvResult.Table;
            CostPrice(dtResult);
            m_IsAdapterRefreshGrd = false;
        }

        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Unhooking stops the InvoiceQty write and the expression recalculation from
            // re-entering this handler. The finally block re-hooks it, even on an early return or
            // an error.
            grdMain.CellValueChanged -= grdMain_CellValueChanged;
            try
            {
                // Header cells report negative indexes and have no bound row.
                if (e.ColumnIndex < 0 || e.RowIndex < 0)
                    return;

                string field = (string)grdMain.Columns[e.ColumnIndex].DataPropertyName;
                DataRow row = (grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView).Row;
                if (field == ("AllCube"))
                {
                    if (!row.Table.Columns.Contains("CubeRate"))
                    {
                        return;
                    }

                    // A null AllCube counts as 0. For example, AllCube 3 with CubeRate 12 gives
                    // InvoiceQty 36, and AllCube 0 sets InvoiceQty to 0.
                    int cube = row["AllCube"] == DBNull.Value ? 0 : Convert.ToInt32(row["AllCube"]);

                    if (cube == 0)
                    {
                        row["InvoiceQty"] = 0;
                    }
                    else
                    {
                        int rate = row["CubeRate"] == DBNull.Value ? 0 : Convert.ToInt32(row["CubeRate"]);
                        // A missing or zero CubeRate leaves InvoiceQty as it was, but the row is
                        // still recalculated below.
                        if (rate != 0)
                        {
                            int qty = cube * rate;
                            row["InvoiceQty"] = qty;
                        }
                    }

                    // Recomputes this row's expression columns that depend on InvoiceQty.
                    CalColumnExpressionOneRow(grdMain, "InvoiceQty", e.RowIndex);
                }


            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
            finally
            {
                grdMain.CellValueChanged += grdMain_CellValueChanged;
            }
        }

        private void grdMain_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                if ((string)grdMain.Columns[e.ColumnIndex].DataPropertyName == "ItemNCode")
                {
                    // Assigning here replaces any earlier prompt criteria, and the warehouse
                    // filter below is ANDed onto it.
                    e.CriteriaCustomer = "ItemType = 3";
                }

                if (!(this.PageParms.ContainsKey("PreferenceBillMaterial") && (this.PageParms["PreferenceBillMaterial"] == "20")) && this.HasMaterialCodeContinueFunction)
                {
                    IAdapterField pageItemEditor = this.Presentation.ParentPresentation.AdapterField as IAdapterField;
                    ITSEditor editor = pageItemEditor.GetEditor("FittingWarehouseNCodeID") as ITSEditor;

                    // The fixed default warehouse name is used unless rotation is permitted and
                    // the editor exists.
                    string warehouse = "配件仓";
                    if (m_IsPermitRotate)
                    {
                        if (editor != null)
                        {
                            warehouse = (string)editor.Text;
                        }
                    }

                    // Doubling single quotes keeps a warehouse name that contains an apostrophe
                    // inside the filter literal.
                    string source = string.Format("WarehouseNCodeName = '{0}'", (warehouse ?? string.Empty).Replace("'", "''"));

                    if (m_IsFilterNoStock)
                    {
                        source = source + " and PureQtyBal > 0";
                    }

                    // For example, "ItemType = 3" becomes "ItemType = 3 and WarehouseNCodeName =
                    // 'X' and PureQtyBal > 0" when no-stock filtering is on.
                    e.CriteriaCustomer = string.IsNullOrEmpty(e.CriteriaCustomer) ? source : e.CriteriaCustomer + " and " + source;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            try
            {
                if (!(this.PageParms.ContainsKey("PreferenceBillMaterial") && (this.PageParms["PreferenceBillMaterial"] == "20")) && this.HasMaterialCodeContinueFunction)
                {
                    IAdapterField pageItemEditor = this.Presentation.ParentPresentation.AdapterField as IAdapterField;
                    ITSEditor editor = pageItemEditor.GetEditor("FittingWarehouseNCodeID") as ITSEditor;

                    string warehouse = "配件仓";

                    if (m_IsPermitRotate)
                    {
                        if (editor != null)
                        {
                            warehouse = (string)editor.Text;
                        }
                    }

                    string source = string.Format(" WarehouseNCodeName = '{0}'", (warehouse ?? string.Empty).Replace("'", "''"));

                    if (m_IsFilterNoStock)
                    {
                        source = source + " and PureQtyBal > 0";
                    }

                    // An existing non-empty CustomCriteria A becomes "( A ) and ( source )". An
                    // empty one becomes "( source )".
                    if (!e.PageParms.ContainsKey("CustomCriteria"))
                    {
                        e.PageParms.Add("CustomCriteria", source);
                    }
                    else
                    {
                        string criteirs = e.PageParms["CustomCriteria"];
                        if (criteirs != "")
                        {
                            criteirs = "( " + criteirs + " ) and ";
                        }

                        criteirs = criteirs + "( " + source + " )";
                        e.PageParms["CustomCriteria"] = criteirs;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #region 取进价

        /// <summary>
        /// Reads cost prices for the parent invoice's items from the invoice header's fitting
        /// warehouse, then copies them into the grid table by ItemNCodeID.
        /// </summary>
        private void CostPrice(System.Data.DataTable dtResult)
        {
            if (!dtResult.Columns.Contains("CostPrice"))
            {
                return;
            }

            string a3PID = (string)Presentation.ParentPKeyValue;
            string strSQL = string.Empty;
            if (!string.IsNullOrEmpty(a3PID))
            {
                strSQL = @"
select d.InvoiceDetailID, w.CostPrice,w.ItemNCodeID,w.ItemAttrib1,w.ItemAttrib4,w.WarehouseNCodeID
from dbo.SMInvoiceDetail d
	inner join  IMBalWarehouse w on 
		d.ItemNCodeID = w.ItemNCodeID
	inner join SMInvoiceHeader h on 
		h.InvoiceNo=d.InvoiceNo and
		h.FittingWarehouseNCodeID=w.WarehouseNCodeID 
where d.InvoiceNo ='" + a3PID.Replace("'", "''") + "'";
            }

            // Without a parent invoice number no query runs, and existing CostPrice values stay as
            // they are.
            if (strSQL == "")
            {
                return;
            }

            System.Data.DataTable dtTemp = PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteDirectQuery(strSQL).Table;
            DataRow[] dtrs;
            foreach (DataRow dr in dtResult.Rows)
            {
                // Rows without an item are skipped, so their CostPrice is left untouched.
                if (dr["ItemNCodeID"] == DBNull.Value)
                {
                    continue;
                }

                string strItemNCodeID = dr["ItemNCodeID"].ToString();

                dtrs = dtTemp.Select(string.Format("ItemNCodeID={0} ", strItemNCodeID));
                if (dtrs.Length != 0)
                {
                    // When several balance rows match, only the first one is used. A null
                    // CostPrice there is written as 0.
                    dr["CostPrice"] = Convert.ToDecimal(dtrs[0]["CostPrice"] == DBNull.Value ? 0 : dtrs[0]["CostPrice"]);
                }

                if (m_IsAdapterRefreshGrd)
                {
                    // Accepting the changes commits the filled price as the row's original value,
                    // so it does not count as a user edit.
                    dr.AcceptChanges();
                }
            }
        }

        #endregion
     

    }
}
