/*
 * Extends the stock bill detail grid so that quantities are worked out from an area, ItemAttrib1 ×
 * ItemAttrib2 / 1,000,000, together with the row's two unit IDs. Cell events on grdMain do four
 * things: they lock and grey quantity cells that are derived, set the parameters and criteria for
 * item prompts, and recompute CostPrice, CommonQty, PureQty, SndPureQty and SndUOMRate when an
 * item, size or quantity cell changes. When the grid gets an empty data view and PageParms carries
 * ImportItemInfo, OnGridSetDataSource first builds rows from that tab-separated text, using the
 * same price and quantity rules, and then hands the new view to the base class.
 * ValidateMinusStockQty checks the rows against warehouse balances, and ValidateMultiInput checks
 * them against item presets. In both, config values and the user's answer decide whether
 * validation passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.Adapter;
using ZalveZa.IM.Enums;
using ZalveZa.IM.IEventArgs;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZalveZa.Controls;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.IM.Adapter
{
    public partial class StockBillDetailGlass_Result : StockBillDetail_Result
    {
        /// <summary>
        /// The unit ID that marks a quantity as derived. When a row's StockBillUOMID or SndUOMID
        /// equals it, the matching quantity cell is locked and greyed, and its value is computed
        /// from the area instead of typed.
        /// </summary>
        private const int PIECE_UOM_ID = 5;

        /// <summary>
        /// Write-only: it stores the value in the inherited eDimenType field and has no getter.
        /// </summary>
        public DimenType EDimenType
        {
            set { this.eDimenType = value; }
        }

        /// <summary>
        /// After the base class builds the columns, this resets the drop-down list columns of the
        /// ItemNCode prompt, so the picker shows the code, name, three attributes and ItemAttrib6.
        /// SndPureQtyBal is added only under the same _BizObjID and bFilterSndPureQtyBal test that
        /// OnGridCellBizObjCreated uses to filter on that balance, so the shown column and the
        /// filter stay in step.
        /// </summary>
        public override void CreateGridColumn(ZalveZa.IAdapter.IAdapterResultCreateColumnArgs args)
        {
            // The base call must run first because the ItemNCode column read next is created
            // there.
            base.CreateGridColumn(args);
            var etRlt = this.grdMain.Columns["ItemNCode"] as TSDataGridViewTextBoxColumn;
            // Clearing first makes the list exactly the columns added below, dropping any that the
            // base class put there.
            etRlt.ListColumns.Clear();
            etRlt.ListColumns.Add("ItemNCode");
            etRlt.ListColumns.Add("NCodeName");
            etRlt.ListColumns.Add("ItemAttrib1");
            etRlt.ListColumns.Add("ItemAttrib2");
            etRlt.ListColumns.Add("ItemAttrib3");
            etRlt.ListColumns.Add("ItemAttrib6");
            if (this.PageParms.ContainsKey("_BizObjID"))
            {
                if (PageParms["_BizObjID"] == "10155" && this.bFilterSndPureQtyBal)
                {
                    etRlt.ListColumns.Add("SndPureQtyBal");
                }
            }
        }

        /// <summary>
        /// Supplies extra parameters to the prompt opened from an ItemAttrib6 cell: NCodeClassID
        /// and TreeType are set to fixed values. Other columns and header cells (negative indexes)
        /// leave e.PageParms untouched.
        /// </summary>
        private void OnGridCellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemAttrib6"))
                    {
                        // Updating when the key is present and adding otherwise keeps each key in
                        // the dictionary once.
                        if (e.PageParms.ContainsKey("NCodeClassID"))
                        {
                            e.PageParms["NCodeClassID"] = "2069";
                        }
                        else
                        {
                            e.PageParms.Add("NCodeClassID", "2069");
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
            }
            catch (Exception ex)
            {
                // Exceptions are reported through WinFunction.DealWithError instead of escaping
                // into the grid event.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Stops editing of quantities that this class derives. CommonQty is read-only on rows
        /// whose StockBillUOMID equals PIECE_UOM_ID, and SndPureQty on rows whose SndUOMID equals
        /// it. A missing unit column or a DBNull cell counts as ID 0, so the cell stays editable.
        /// OnGridCellFormatting applies the same test to grey these cells, so the two methods must
        /// change together.
        /// </summary>
        private void OnGridCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("CommonQty"))
                    {
                        int iCommonUOMID = 0;
                        if (this.grdMain.Columns.Contains("StockBillUOMID"))
                            iCommonUOMID = this.grdMain["StockBillUOMID", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(this.grdMain["StockBillUOMID", e.RowIndex].Value);
                        if (iCommonUOMID == PIECE_UOM_ID)
                        {
                            e.Cancel = true;
                        }
                    }
                    else if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("SndPureQty"))
                    {
                        int iSndUOMID = 0;
                        if (this.grdMain.Columns.Contains("SndUOMID"))
                            iSndUOMID = this.grdMain["SndUOMID", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(this.grdMain["SndUOMID", e.RowIndex].Value);
                        if (iSndUOMID == PIECE_UOM_ID)
                        {
                            e.Cancel = true;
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
        /// Paints CommonQty or SndPureQty light grey under exactly the conditions in which
        /// OnGridCellBeginEdit cancels editing, as a visual cue for locked cells. The formatted
        /// value itself is left unchanged.
        /// </summary>
        private void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("CommonQty"))
                    {
                        int iCommonUOMID = 0;
                        if (this.grdMain.Columns.Contains("StockBillUOMID"))
                            iCommonUOMID = this.grdMain["StockBillUOMID", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(this.grdMain["StockBillUOMID", e.RowIndex].Value);
                        if (iCommonUOMID == PIECE_UOM_ID)
                        {
                            e.CellStyle.BackColor = Color.LightGray;
                        }
                    }
                    else if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("SndPureQty"))
                    {
                        int iSndUOMID = 0;
                        if (this.grdMain.Columns.Contains("SndUOMID"))
                            iSndUOMID = this.grdMain["SndUOMID", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(this.grdMain["SndUOMID", e.RowIndex].Value);
                        if (iSndUOMID == PIECE_UOM_ID)
                        {
                            e.CellStyle.BackColor = Color.LightGray;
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
        /// When the ItemNCode prompt creates its business object, the customer criteria become
        /// ItemType=2. Under the same _BizObjID and bFilterSndPureQtyBal condition as
        /// CreateGridColumn, a clause requiring SndPureQtyBal &lt;&gt; 0 is joined to it with
        /// "and".
        /// </summary>
        private void OnGridCellBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemNCode"))
                {
                    // The assignment replaces any criteria set before this handler instead of
                    // extending them.
                    e.CriteriaCustomer = "ItemType=2";
                    if (PageParms.ContainsKey("_BizObjID"))
                    {
                        if (PageParms["_BizObjID"] == "10155" && this.bFilterSndPureQtyBal)
                        {
                            if (!(string.IsNullOrWhiteSpace(e.CriteriaCustomer)))
                            {
                                e.CriteriaCustomer = e.CriteriaCustomer + " and ";
                            }
                            e.CriteriaCustomer = e.CriteriaCustomer + " SndPureQtyBal <> 0 ";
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
        /// Recomputes the dependent cells of one row after a cell in it changes. The price lookup
        /// runs first, for item and attribute columns. Then at most one quantity branch runs,
        /// chosen by the changed column (ItemAttrib1/2, CommonQty, SndPureQty, SndUOMRate or
        /// ItemNCodeID). A stock balance query for item and size changes runs last.
        /// </summary>
        void OnGridCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Detaching stops the cell writes below from re-entering this handler. The finally
            // block reattaches it even when an exception or the early return exits.
            this.grdMain.CellValueChanged -= OnGridCellValueChanged;
            try
            {
                // These locals are read once up front, so the branches below see the values from
                // before this call wrote anything. CommonQty, SndPureQty and SndUOMRate are read
                // again from the grid wherever a branch needs the updated value.
                int iCommonUOMID = 0, iSndUOMID = 0;
                Decimal dItemAttrib1 = 0, dItemAttrib2 = 0, dItemAttrib3 = 0;
                string dEdge = "", dGlass = "";
                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    // A missing unit column or a DBNull cell gives 0, which never equals
                    // PIECE_UOM_ID.
                    iCommonUOMID = 0;
                    if (this.grdMain.Columns.Contains("StockBillUOMID"))
                        iCommonUOMID = this.grdMain["StockBillUOMID", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(this.grdMain["StockBillUOMID", e.RowIndex].Value);
                    iSndUOMID = 0;
                    if (this.grdMain.Columns.Contains("SndUOMID"))
                        iSndUOMID = this.grdMain["SndUOMID", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(this.grdMain["SndUOMID", e.RowIndex].Value);
                    // DBNull size attributes count as 0, which makes the area, and every quantity
                    // derived from it, 0.
                    dItemAttrib1 = this.grdMain["ItemAttrib1", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain["ItemAttrib1", e.RowIndex].Value);
                    dItemAttrib2 = this.grdMain["ItemAttrib2", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain["ItemAttrib2", e.RowIndex].Value);
                    dItemAttrib3 = this.grdMain["ItemAttrib3", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain["ItemAttrib3", e.RowIndex].Value);
                    // An empty char array makes TrimEnd strip trailing white space.
                    dEdge = this.grdMain["ItemAttrib5", e.RowIndex].Value.ToString().TrimEnd(new char[] { });
                    dGlass = this.grdMain["ItemAttrib6", e.RowIndex].Value.ToString().TrimEnd(new char[] { });

                    // All six item and attribute columns affect the looked-up price, but only
                    // ItemAttrib1 and ItemAttrib2 feed the quantity formulas further down.
                    if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemNCodeID")
                        || this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemAttrib1")
                        || this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemAttrib2")
                        || this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemAttrib3")
                        || this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemAttrib5")
                        || this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemAttrib6"))
                    {
                        // Picks the price source. Bill class 102 with TSStockReadCurrentPrice on
                        // uses GetLastGlassPrice. Class 121 with
                        // TSPickingStockReadCurrentPriceType equal to 1 uses
                        // GetLastGlassPriceByBDBillClassID with "121". Every other case uses
                        // GetGlassPrice.
                        int iBDBillClassID = base.Presentation.ParentPresentation.BDBillClassID;
                        bool bReadCurrentPrice = false; ZalveZa.AppConfig.Settings.GetConfigValue("TSStockReadCurrentPrice", ref bReadCurrentPrice);
                        long iReadCurrentPriceType = 0; ZalveZa.AppConfig.Settings.GetConfigValue("TSPickingStockReadCurrentPriceType", ref iReadCurrentPriceType);

                        if (iBDBillClassID == 102 && bReadCurrentPrice)
                        {
                            // Only a positive item ID triggers the lookup; a DBNull ID counts as 0
                            // and leaves CostPrice as it was.
                            if ((this.grdMain["ItemNCodeID", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt64(this.grdMain["ItemNCodeID", e.RowIndex].Value)) > 0)
                            {
                                this.grdMain["CostPrice", e.RowIndex].Value = CommonHelper.GetLastGlassPrice(
                                   Convert.ToInt64(this.grdMain["ItemNCodeID", e.RowIndex].Value),
                                   dItemAttrib1, dItemAttrib2, dItemAttrib3, dEdge, dGlass);
                            }
                        }
                        else if (iBDBillClassID == 121 && iReadCurrentPriceType == 1)
                        {
                            if ((this.grdMain["ItemNCodeID", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt64(this.grdMain["ItemNCodeID", e.RowIndex].Value)) > 0)
                            {
                                this.grdMain["CostPrice", e.RowIndex].Value = CommonHelper.GetLastGlassPriceByBDBillClassID(
                                    Convert.ToInt64(this.grdMain["ItemNCodeID", e.RowIndex].Value),
                                    dItemAttrib1, dItemAttrib2, dItemAttrib3, dEdge, dGlass, "121");
                            }
                        }
                        else
                        {
                            // This branch tests only for DBNull, and a returned price of 0 keeps
                            // the existing CostPrice instead of clearing it. The two branches
                            // above write whatever the lookup returns, including 0.
                            if (this.grdMain["ItemNCodeID", e.RowIndex].Value != DBNull.Value)
                            {
                                decimal currPrice = CommonHelper.GetGlassPrice(
                                        Convert.ToInt64(this.grdMain["ItemNCodeID", e.RowIndex].Value),
                                        dItemAttrib1, dItemAttrib2, dItemAttrib3, dEdge, dGlass);
                                this.grdMain["CostPrice", e.RowIndex].Value = currPrice == 0 ? this.grdMain["CostPrice", e.RowIndex].Value : currPrice;
                            }
                        }

                    }

                    // Size change. A unit equal to PIECE_UOM_ID makes its quantity derived from
                    // the other one. Example: sizes 1200 and 800 give an area of 0.96. If only the
                    // common unit is derived and SndPureQty is 3, CommonQty and PureQty become
                    // 2.88 and SndUOMRate becomes 2.88 / 3 = 0.96.
                    if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemAttrib1")
                        || this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemAttrib2"))
                    {
                        if (iCommonUOMID == PIECE_UOM_ID && this.grdMain.Columns.Contains("CommonQty"))
                        {
                            // An empty or zero SndPureQty is first set to 1, so a fresh row gets
                            // the area of one unit instead of 0.
                            if (iSndUOMID != PIECE_UOM_ID && this.grdMain.Columns.Contains("SndPureQty"))
                            {
                                if (this.grdMain["SndPureQty", e.RowIndex].Value == DBNull.Value || Convert.ToDecimal(this.grdMain["SndPureQty", e.RowIndex].Value) == 0)
                                { this.grdMain["SndPureQty", e.RowIndex].Value = 1; }
                            }

                            // When both units equal PIECE_UOM_ID the multiplier stays 1: CommonQty
                            // and PureQty become the bare area, and the next block sets SndPureQty
                            // to the area too. SndUOMRate then ends as 1, or 0 when the area is 0.
                            Decimal dSndPureQty = 1;
                            if (iSndUOMID != PIECE_UOM_ID)
                            {
                                dSndPureQty = this.grdMain["SndPureQty", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain["SndPureQty", e.RowIndex].Value);
                            }
                            // Every write of PureQty in this handler sets it to the same value as
                            // CommonQty.
                            this.grdMain["CommonQty", e.RowIndex].Value = (dItemAttrib1 * dItemAttrib2) / 1000000 * dSndPureQty;
                            this.grdMain["PureQty", e.RowIndex].Value = (dItemAttrib1 * dItemAttrib2) / 1000000 * dSndPureQty;

                        }

                        // Mirror of the block above for a derived secondary quantity. An empty or
                        // zero CommonQty (and PureQty) is seeded with 1, then SndPureQty = area ×
                        // CommonQty, e.g. 0.96 × 5 = 4.8.
                        if (iSndUOMID == PIECE_UOM_ID && this.grdMain.Columns.Contains("SndPureQty"))
                        {
                            if (iCommonUOMID != PIECE_UOM_ID && this.grdMain.Columns.Contains("CommonQty"))
                            {
                                if (this.grdMain["CommonQty", e.RowIndex].Value == DBNull.Value || Convert.ToDecimal(this.grdMain["CommonQty", e.RowIndex].Value) == 0)
                                {
                                    this.grdMain["CommonQty", e.RowIndex].Value = 1;

                                    this.grdMain["PureQty", e.RowIndex].Value = 1;
                                }
                            }
                            Decimal dCommonQty = 1;
                            if (iCommonUOMID != PIECE_UOM_ID)
                            {
                                dCommonQty = this.grdMain["CommonQty", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain["CommonQty", e.RowIndex].Value);
                            }
                            this.grdMain["SndPureQty", e.RowIndex].Value = (dItemAttrib1 * dItemAttrib2) / 1000000 * dCommonQty;
                        }

                        // After a size change the rate is recomputed as CommonQty / SndPureQty. It
                        // falls back to 0 when SndPureQty is empty or 0, so the division never
                        // runs on zero.
                        if (this.grdMain.Columns.Contains("SndUOMRate"))
                        {
                            this.grdMain["SndUOMRate", e.RowIndex].Value = (this.grdMain["SndPureQty", e.RowIndex].Value == DBNull.Value || Convert.ToDecimal(this.grdMain["SndPureQty", e.RowIndex].Value) == 0) ? 0 : Convert.ToDecimal(this.grdMain["CommonQty", e.RowIndex].Value) / Convert.ToDecimal(this.grdMain["SndPureQty", e.RowIndex].Value);
                        }

                    }
                    else if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("CommonQty"))
                    {
                        // CommonQty changed. If the common unit equals PIECE_UOM_ID, only the rate
                        // is refreshed. If only the secondary unit equals it, SndPureQty is
                        // derived from the area. Otherwise the rate is forced to 1 and SndPureQty
                        // copies CommonQty.
                        if (iCommonUOMID == PIECE_UOM_ID)
                        {
                            this.grdMain["SndUOMRate", e.RowIndex].Value = (this.grdMain["SndPureQty", e.RowIndex].Value == DBNull.Value || Convert.ToDecimal(this.grdMain["SndPureQty", e.RowIndex].Value) == 0) ? 0 : Convert.ToDecimal(this.grdMain["CommonQty", e.RowIndex].Value == DBNull.Value ? 0 : this.grdMain["CommonQty", e.RowIndex].Value) / Convert.ToDecimal(this.grdMain["SndPureQty", e.RowIndex].Value);
                        }
                        else if (iCommonUOMID != PIECE_UOM_ID && iSndUOMID == PIECE_UOM_ID)
                        {
                            this.grdMain["SndPureQty", e.RowIndex].Value = ((dItemAttrib1 * dItemAttrib2) / 1000000) * (this.grdMain["CommonQty", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain["CommonQty", e.RowIndex].Value));
                        }
                        else
                        {
                            this.grdMain["SndUOMRate", e.RowIndex].Value = 1;
                            // With the rate just set to 1, the zero guard never trips and
                            // SndPureQty equals CommonQty, e.g. 7.5 gives 7.5.
                            this.grdMain["SndPureQty", e.RowIndex].Value = (this.grdMain["SndUOMRate", e.RowIndex].Value == DBNull.Value || Convert.ToDecimal(this.grdMain["SndUOMRate", e.RowIndex].Value) == 0) ? 0 : Convert.ToDecimal(this.grdMain["CommonQty", e.RowIndex].Value) / Convert.ToDecimal(this.grdMain["SndUOMRate", e.RowIndex].Value);
                        }
                    }
                    else if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("SndPureQty"))
                    {
                        // Mirror of the CommonQty branch with the roles swapped. A derived
                        // secondary unit refreshes the rate, and a derived common unit sets
                        // CommonQty and PureQty to area × SndPureQty. Otherwise the rate becomes 1
                        // and both quantities copy SndPureQty.
                        if (iSndUOMID == PIECE_UOM_ID)
                        {
                            this.grdMain["SndUOMRate", e.RowIndex].Value = (this.grdMain["SndPureQty", e.RowIndex].Value == DBNull.Value || Convert.ToDecimal(this.grdMain["SndPureQty", e.RowIndex].Value) == 0) ? 0 : (this.grdMain["CommonQty", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain["CommonQty", e.RowIndex].Value)) / Convert.ToDecimal(this.grdMain["SndPureQty", e.RowIndex].Value);

                        }
                        else if (iSndUOMID != PIECE_UOM_ID && iCommonUOMID == PIECE_UOM_ID)
                        {
                            // Example: an area of 0.96 and SndPureQty 4 give CommonQty and PureQty
                            // of 3.84.
                            this.grdMain["CommonQty", e.RowIndex].Value = ((dItemAttrib1 * dItemAttrib2) / 1000000) * (this.grdMain["SndPureQty", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain["SndPureQty", e.RowIndex].Value));
                            this.grdMain["PureQty", e.RowIndex].Value = ((dItemAttrib1 * dItemAttrib2) / 1000000) * (this.grdMain["SndPureQty", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain["SndPureQty", e.RowIndex].Value));
                        }
                        else
                        {
                            this.grdMain["SndUOMRate", e.RowIndex].Value = 1;
                            this.grdMain["CommonQty", e.RowIndex].Value = (this.grdMain["SndPureQty", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain["SndPureQty", e.RowIndex].Value)) * (this.grdMain["SndUOMRate", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain["SndUOMRate", e.RowIndex].Value));
                            this.grdMain["PureQty", e.RowIndex].Value = (this.grdMain["SndPureQty", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain["SndPureQty", e.RowIndex].Value)) * (this.grdMain["SndUOMRate", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain["SndUOMRate", e.RowIndex].Value));
                        }

                    }
                    else if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("SndUOMRate"))
                    {

                        // Rate changed. With a derived secondary unit, SndPureQty = CommonQty /
                        // rate (0 for an empty or zero rate), e.g. 2.88 / 0.96 = 3. In every other
                        // case CommonQty and PureQty = SndPureQty × rate.
                        if (iSndUOMID == PIECE_UOM_ID)
                        {
                            this.grdMain["SndPureQty", e.RowIndex].Value = (this.grdMain["SndUOMRate", e.RowIndex].Value == DBNull.Value || Convert.ToDecimal(this.grdMain["SndUOMRate", e.RowIndex].Value) == 0) ? 0 : (Convert.ToDecimal(this.grdMain["CommonQty", e.RowIndex].Value == DBNull.Value ? 0 : this.grdMain["CommonQty", e.RowIndex].Value) / Convert.ToDecimal(this.grdMain["SndUOMRate", e.RowIndex].Value));
                        }
                        else
                        {
                            this.grdMain["CommonQty", e.RowIndex].Value = (this.grdMain["SndPureQty", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain["SndPureQty", e.RowIndex].Value)) * (this.grdMain["SndUOMRate", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain["SndUOMRate", e.RowIndex].Value));
                            this.grdMain["PureQty", e.RowIndex].Value = (this.grdMain["SndPureQty", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain["SndPureQty", e.RowIndex].Value)) * (this.grdMain["SndUOMRate", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToDecimal(this.grdMain["SndUOMRate", e.RowIndex].Value));

                        }
                    }
                    else if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemNCodeID") && base.Presentation.ParentPresentation.BDBillClassID == 102)
                    {
                        // Runs for bill class 102 with TSStockReadCurrentPrice on. It runs after
                        // the price block at the top, which also handles ItemNCodeID, so the value
                        // written here is the one CostPrice keeps. That value is the CostPrice of
                        // the newest class-102 record for the item in view query 40101, or 0 when
                        // there is none.
                        bool __READ_LASTTIME = false;

                        ZalveZa.AppConfig.Settings.GetConfigValue("TSStockReadCurrentPrice", ref __READ_LASTTIME);
                        if (__READ_LASTTIME)
                        {
                            // A DBNull item counts as 0, so no query runs for an empty item.
                            long longItemNCodeID = (this.grdMain["ItemNCodeID", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt64(this.grdMain["ItemNCodeID", e.RowIndex].Value));
                            if (longItemNCodeID > 0)
                            {
                                var viewTemp = (DataView)(ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(40101, "CostPrice,BillDate",
                                    " BDBillClassID = 102 and ItemNCodeID = " + longItemNCodeID));
                                // Sorting the client view by BillDate descending puts the newest
                                // record at index 0.
                                viewTemp.Sort = "BillDate desc";
                                Decimal costPrice = 0;
                                if (viewTemp.Count > 0)
                                {
                                    costPrice = Convert.ToDecimal(viewTemp[0]["CostPrice"]);
                                }
                                this.grdMain["CostPrice", e.RowIndex].Value = costPrice;
                            }
                        }
                    }

                    // After any item or size change, the stock balance for that item and size is
                    // fetched from view query 1014600. ToCriteriaNumber writes the sizes in
                    // invariant-culture form and maps empty values to 0.
                    if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemNCodeID")
                        || this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemAttrib1")
                        || this.grdMain.Columns[e.ColumnIndex].DataPropertyName.Equals("ItemAttrib2"))
                    {
                        var viewTemp = (DataView)(ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1014600, "PureQtyBal,SndPureQtyBal",
                            string.Concat(new string[]
                        {
                            "ItemNCodeID=",
                            this.grdMain["ItemNCodeID", e.RowIndex].Value != DBNull.Value? Convert.ToInt64(this.grdMain["ItemNCodeID", e.RowIndex].Value).ToString(CultureInfo.InvariantCulture):"0",
                            "and ItemAttrib1=",
                            ToCriteriaNumber(this.grdMain["ItemAttrib1", e.RowIndex].Value),
                            "and ItemAttrib2=",
                            ToCriteriaNumber(this.grdMain["ItemAttrib2", e.RowIndex].Value)
                        })));
                        if (viewTemp != null && viewTemp.Count > 0)
                        {
                            // An empty balance text counts as 0; only the first returned row is
                            // examined.
                            Decimal dPQty = (viewTemp[0]["PureQtyBal"].ToString()) == "" ? 0 : Convert.ToDecimal(viewTemp[0]["PureQtyBal"].ToString());
                            Decimal dSndPQty = viewTemp[0]["SndPureQtyBal"].ToString() == "" ? 0 : Convert.ToDecimal(viewTemp[0]["SndPureQtyBal"].ToString());
                            String strErrInfo = "";
                            if (dPQty < 0)
                            {
                                strErrInfo += "";
                            }
                            if (dSndPQty < 0)
                            {
                                if (strErrInfo != "")
                                {
                                    strErrInfo += "";
                                }
                                strErrInfo += "";
                            }
                            if (strErrInfo != "")
                            {
                                strErrInfo = "该行" + strErrInfo + " 在库数量小于0！";
                                WinFunction.ShowNormalMessage(strErrInfo);
                            }

                        }

                    }
                }

                // Returning from inside try still runs the finally block, so the handler is
                // reattached.
                return;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                // The reattach must happen on every exit path; without it the grid would stop
                // recalculating after the first change or error.
                this.grdMain.CellValueChanged += OnGridCellValueChanged;
            }

        }

        #region dvResult处理
        /// <summary>
        /// Passes straight through to the base implementation.
        /// </summary>
        protected override void OnImportMultiInputData(ZalveZa.Presentation.ImportMultiInputDataEventArgs args)
        {
            base.OnImportMultiInputData(args);
        }

        protected override void OnGridColumnBuilt()
        {
            base.OnGridColumnBuilt();
        }
        /// <summary>
        /// The import step must run before the base call because it may replace dvResult, passed by
        /// ref, with a new view that the base then binds.
        /// </summary>
        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, List<System.Data.DataColumn> lstAggregateAddColumns)
        {
            OnGridSetDataSourceTestDesignMode(ref dvResult);
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }
        /// <summary>
        /// Builds grid rows from PageParms["ImportItemInfo"] when the grid has no rows. Records are
        /// split on '\r' and fields on '\t'. Fields 0–6 are required: an item ID plus six more
        /// values for the ItemInfo constructor. Fields 7–17 are optional quantity, text and ID
        /// values. Each item is matched to a catalog row from view query 30800, copied into a table
        /// with the grid's schema, priced, and given recomputed quantities. The new view then
        /// replaces e. A non-empty view, or a missing or empty parameter, leaves e as it was.
        /// </summary>
        private void OnGridSetDataSourceTestDesignMode(ref DataView e)
        {
            List<ItemInfo> lstItem;
            string str, strItemIDs;
            DataView dv;
            DataTable dt, dtOld;
            int iCount = 0;
            int iBDBillClassID;
            bool bReadLastTime = false;
            long iReadCuttentPriceType = 0;
            // Only an empty result is replaced, so rows already loaded are never overwritten by an
            // import.
            if (e.Count != 0)
                return;
            if (!PageParms.ContainsKey("ImportItemInfo"))
                return;

            lstItem = new List<ItemInfo>();
            str = PageParms["ImportItemInfo"];
            if (str == "")
                return;

            // A record with fewer than seven fields throws when rows[6] is read, and a non-numeric
            // first field throws in Convert.ToInt64.
            var strs = str.Split(new char[] { '\r' });
            iCount = 0;
            while (iCount < strs.Length)
            {
                var rows = strs[iCount].Split(new char[] { '\t' });
                ItemInfo itemInfo = new ItemInfo(Convert.ToInt64(rows[0]), rows[1], rows[2], rows[3], rows[4], rows[5], rows[6], 0, 0);
                if (rows.Length > 7)
                {
                    decimal dQty = 0;
                    // TryParse leaves 0 for unparsable text, so a bad quantity imports as 0
                    // instead of failing.
                    decimal.TryParse(rows[7], out dQty);
                    itemInfo.Qty = dQty;
                }
                if (rows.Length > 8)
                    itemInfo.InvoiceName = rows[8];
                if (rows.Length > 9)
                    itemInfo.CustomBrand = rows[9];
                // An empty ID field becomes -1, which the copy loop below treats as not given and
                // skips.
                if (rows.Length > 10)
                    itemInfo.InvoiceNo = Convert.ToInt64(rows[10] == "" ? "-1" : rows[10]);
                if (rows.Length > 11)
                    itemInfo.InvoiceDetailID = Convert.ToInt64(rows[11] == "" ? "-1" : rows[11]);
                if (rows.Length > 12)
                    itemInfo.BOMCustomerAutoID = Convert.ToInt64(rows[12] == "" ? "-1" : rows[12]);
                if (rows.Length > 13)
                    itemInfo.MaterialClassType = Convert.ToInt32(rows[13] == "" ? "-1" : rows[13]);
                if (rows.Length > 14)
                    itemInfo.BOMDoorStructNCodeName = rows[14];
                if (rows.Length > 15)
                    itemInfo.ItemDescription = rows[15];
                if (rows.Length > 16)
                    itemInfo.CustomerNCodeName = rows[16];
                if (rows.Length > 17)
                    itemInfo.Description = rows[17];
                lstItem.Add(itemInfo);
                iCount++;
            }

            strItemIDs = "";
            foreach (ItemInfo item in lstItem)
            {
                if (strItemIDs != "")
                    strItemIDs += "";
                strItemIDs += item.ItemNCodeID;
            }
            // One query fetches the catalog rows for all imported item IDs through an "in" list.
            dv = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30800, "NCodeItemID in (" + strItemIDs + ")");

            // The catalog's column names differ from the grid's. Each column is renamed to the
            // grid name only when that name is not already taken, since a DataTable cannot hold
            // two columns with the same name.
            foreach (DataColumn dc in dv.Table.Columns)
            {
                if (dc.ColumnName.Equals("NCodeItemID") && !dv.Table.Columns.Contains("ItemNCodeID"))
                    dc.ColumnName = "ItemNCodeID";
                if (dc.ColumnName.Equals("NCode") && !dv.Table.Columns.Contains("ItemNCode"))
                    dc.ColumnName = "ItemNCode";
                if (dc.ColumnName.Equals("NCodeName") && !dv.Table.Columns.Contains("ItemNCodeName"))
                    dc.ColumnName = "ItemNCodeName";
                if (dc.ColumnName.Equals("UOMGroupBaseUOMID") && !dv.Table.Columns.Contains("UOMID"))
                    dc.ColumnName = "UOMID";
            }

            if (!dv.Table.Columns.Contains("IsLockRate"))
            {
                dv.Table.Columns.Add("IsLockRate", typeof(bool));
            }

            //加载自定义列
            foreach (DataColumn dc in e.Table.Columns)
            {
                // Columns that the grid has and the catalog lacks are added, so the rows copied
                // below can carry every grid field.
                if (!dv.Table.Columns.Contains(dc.ColumnName))
                {
                    dv.Table.Columns.Add(dc.ColumnName, dc.DataType);
                }
            }

            // Clone copies only the schema, giving an empty table to import the matched rows into.
            dt = dv.Table.Clone();
            if (!dt.Columns.Contains("SMDetailCustomBrand"))
            {
                dt.Columns.Add("SMDetailCustomBrand", typeof(string));
            }

            foreach (ItemInfo item in lstItem)
            {
                // Each item filters the shared view again. An ID with no catalog row is skipped
                // silently, and an ID listed twice yields two rows copied from the same catalog
                // record.
                dv.RowFilter = "ItemNCodeID=" + item.ItemNCodeID;
                if (dv.Count <= 0)
                    continue;
                // ImportRow appends a copy to dt, so the new row is the last one in the table.
                dt.ImportRow(dv[0].Row);
                DataRow drItem = dt.Rows[dt.Rows.Count - 1];
                drItem["ItemNCodeID"] = item.ItemNCodeID;
                // Empty size fields keep the catalog's value instead of clearing it.
                if (item.ItemAttrib1 != "")
                    drItem["ItemAttrib1"] = item.ItemAttrib1;
                if (item.ItemAttrib2 != "")
                    drItem["ItemAttrib2"] = item.ItemAttrib2;
                if (item.ItemAttrib3 != "")
                    drItem["ItemAttrib3"] = item.ItemAttrib3;
                drItem["ItemAttrib5"] = item.ItemAttrib5;
                drItem["ItemAttrib6"] = item.ItemAttrib6;
                drItem["SndPureQty"] = item.Qty;
                drItem["CustomBrand"] = item.CustomBrand;
                if (item.InvoiceName != null && item.InvoiceName != "")
                {
                    if (!drItem["Description"].ToString().Equals(""))
                        drItem["Description"] = drItem["Description"].ToString() + ",";
                    drItem["Description"] = drItem["Description"].ToString() + "订单编号:" + item.InvoiceName;
                }
                if (item.CustomBrand != null && item.CustomBrand != "")
                {
                    if (!drItem["Description"].ToString().Equals(""))
                        drItem["Description"] = drItem["Description"].ToString() + ",";
                    drItem["Description"] = drItem["Description"].ToString() + "生产单号:" + item.CustomBrand;
                }
                // -1 marks an absent value and leaves the catalog's value in place.
                if (item.InvoiceNo != -1)
                    drItem["InvoiceNo"] = item.InvoiceNo;
                if (item.InvoiceDetailID != -1)
                    drItem["InvoiceDetailID"] = item.InvoiceDetailID;
                if (item.BOMCustomerAutoID != -1)
                    drItem["BOMCustomerAutoID"] = item.BOMCustomerAutoID;
                if (item.MaterialClassType != -1)
                    drItem["MaterialClassType"] = item.MaterialClassType;
                drItem["BOMDoorStructNCodeName"] = item.BOMDoorStructNCodeName;
                drItem["Description"] = item.Description;
                drItem["ItemDescription"] = item.ItemDescription;
                drItem["CustomerNCodeName"] = item.CustomerNCodeName;
                drItem["InvoiceName"] = item.InvoiceName;
                if (drItem.Table.Columns.Contains("SMDetailCustomBrand"))
                    drItem["SMDetailCustomBrand"] = item.CustomBrand;
            }

            //结转物料信息以及单位信息
            dtOld = e.Table.Clone();
            dtOld.Rows.Clear();
            iBDBillClassID = base.Presentation.ParentPresentation.BDBillClassID;
            ZalveZa.AppConfig.Settings.GetConfigValue("TSStockReadCurrentPrice", ref bReadLastTime);
            ZalveZa.AppConfig.Settings.GetConfigValue("TSPickingStockReadCurrentPriceType", ref iReadCuttentPriceType);
            // dtOld has exactly the grid's columns, so the view handed to the base matches the
            // layout of its data source.
            foreach (DataRow drv in dt.Rows)
            {
                DataRow drTemp = dtOld.NewRow();
                // Only columns present in both tables are copied; the others stay at their
                // defaults.
                foreach (DataColumn dc in e.Table.Columns)
                {
                    if (dt.Columns.Contains(dc.ColumnName))
                    {
                        drTemp[dc.ColumnName] = drv[dc.ColumnName];
                    }
                }
                // Sizes are read with the same DBNull-as-0 rule as the cell handler, so import and
                // editing compute area and price the same way.
                Decimal ItemAttrib1 = drTemp["ItemAttrib1"] == DBNull.Value ? 0 : Convert.ToDecimal(drTemp["ItemAttrib1"]);
                Decimal ItemAttrib2 = drTemp["ItemAttrib2"] == DBNull.Value ? 0 : Convert.ToDecimal(drTemp["ItemAttrib2"]);
                Decimal ItemAttrib3 = drTemp["ItemAttrib3"] == DBNull.Value ? 0 : Convert.ToDecimal(drTemp["ItemAttrib3"]);
                String ItemAttrib5 = drTemp["ItemAttrib5"].ToString().TrimEnd(new char[] { });
                String ItemAttrib6 = drTemp["ItemAttrib6"].ToString().TrimEnd(new char[] { });
                drTemp["SalePriceType"] = 0;
                drTemp["ItemBatch"] = "";
                // Imported rows are written with IsLockRate 1, SalePriceType 0 and an empty
                // ItemBatch.
                drTemp["IsLockRate"] = 1;
                drTemp["SndUOMRate"] = drv["ItemSndUOMRate"];

                // Uses the same three price sources and conditions as OnGridCellValueChanged,
                // except that a result of 0 is stored as it is.
                if (iBDBillClassID == 102 && bReadLastTime)
                {
                    drTemp["CostPrice"] =
                        CommonHelper.GetLastGlassPrice(Convert.ToInt64(drTemp["ItemNCodeID"]), ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib5, ItemAttrib6);
                }
                else if (iBDBillClassID == 121 && iReadCuttentPriceType == 1)
                {
                    drTemp["CostPrice"] =
                        CommonHelper.GetLastGlassPriceByBDBillClassID(Convert.ToInt64(drTemp["ItemNCodeID"]), ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib5, ItemAttrib6, "121");
                }
                else
                {
                    drTemp["CostPrice"] = CommonHelper.GetGlassPrice(Convert.ToInt64(drTemp["ItemNCodeID"]), ItemAttrib1, ItemAttrib2, ItemAttrib3, ItemAttrib5, ItemAttrib6);
                }
                // ReadItemUOMRate replaces the ItemSndUOMRate copied above with the area, or 0
                // when either size is DBNull. That rate is kept only when SndPureQty is empty or
                // when the middle case below runs.
                ReadItemUOMRate(drTemp);
                //重新计算单位
                if (drTemp["SndPureQty"] != DBNull.Value && (drTemp["SndPureQty"].ToString() != ""))
                {
                    // Quantities are recomputed only when the import stored a quantity in
                    // SndPureQty. The unit IDs are read from the row, but whether to read them
                    // depends on the grid's columns.
                    Int32 iCommonUOMID = 0;
                    if (this.grdMain.Columns.Contains("StockBillUOMID"))
                        iCommonUOMID = drTemp["StockBillUOMID"] == DBNull.Value ? 0 : Convert.ToInt32(drTemp["StockBillUOMID"]);
                    Int32 iSndUOMID = 0;
                    if (this.grdMain.Columns.Contains("SndUOMID"))
                        iSndUOMID = drTemp["SndUOMID"] == DBNull.Value ? 0 : Convert.ToInt32(drTemp["SndUOMID"]);
                    // Same three cases as editing SndPureQty in the grid. A derived secondary unit
                    // sets the rate, and a derived common unit sets CommonQty and PureQty to area
                    // × SndPureQty. Otherwise the rate is 1 and both quantities equal SndPureQty.
                    if (iSndUOMID == PIECE_UOM_ID)
                    {
                        drTemp["SndUOMRate"] = (drTemp["SndPureQty"] == DBNull.Value || Convert.ToDecimal(drTemp["SndPureQty"]) == 0) ? 0 : (drTemp["CommonQty"] == DBNull.Value ? 0 : Convert.ToDecimal(drTemp["CommonQty"])) / Convert.ToDecimal(drTemp["SndPureQty"]);

                    }
                    else if (iSndUOMID != PIECE_UOM_ID && iCommonUOMID == PIECE_UOM_ID)
                    {
                        drTemp["CommonQty"] = ((ItemAttrib1 * ItemAttrib2) / 1000000) * (drTemp["SndPureQty"] == DBNull.Value ? 0 : Convert.ToDecimal(drTemp["SndPureQty"]));
                        drTemp["PureQty"] = ((ItemAttrib1 * ItemAttrib2) / 1000000) * (drTemp["SndPureQty"] == DBNull.Value ? 0 : Convert.ToDecimal(drTemp["SndPureQty"]));
                    }
                    else
                    {
                        drTemp["SndUOMRate"] = 1;
                        drTemp["CommonQty"] = (drTemp["SndPureQty"] == DBNull.Value ? 0 : Convert.ToDecimal(drTemp["SndPureQty"])) * (drTemp["SndUOMRate"] == DBNull.Value || Convert.ToDecimal(drTemp["SndUOMRate"]) == 0 ? 0 : Convert.ToDecimal(drTemp["SndUOMRate"]));
                        drTemp["PureQty"] = (drTemp["SndPureQty"] == DBNull.Value ? 0 : Convert.ToDecimal(drTemp["SndPureQty"])) * (drTemp["SndUOMRate"] == DBNull.Value || Convert.ToDecimal(drTemp["SndUOMRate"]) == 0 ? 0 : Convert.ToDecimal(drTemp["SndUOMRate"]));
                    }
                }
                // TotalAmount = CommonQty × CostPrice, with DBNull counted as 0, e.g. 3.84 × 50 =
                // 192.
                drTemp["TotalAmount"] = (drTemp["CommonQty"] == DBNull.Value ? 0 : Convert.ToDecimal(drTemp["CommonQty"])) *
                                    (drTemp["CostPrice"] == DBNull.Value ? 0 : Convert.ToDecimal(drTemp["CostPrice"]));
                dtOld.Rows.Add(drTemp);
            }
            // Rows whose item had no catalog match are absent from this view.
            e = dtOld.DefaultView;
        }

        /// <summary>
        /// Turns a cell value into numeric text for a filter expression. Null, DBNull or empty text
        /// give "0". Anything else is parsed as a decimal and written with the invariant culture,
        /// so the separator is always a point, e.g. 12.5 gives "12.5". Text that is not a number
        /// throws FormatException.
        /// </summary>
        private static string ToCriteriaNumber(object value)
        {
            if (value == null || value == DBNull.Value || string.IsNullOrEmpty(value.ToString()))
                return "0";
            return Convert.ToDecimal(value).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sets SndUOMRate to ItemAttrib1 × ItemAttrib2 / 1,000,000 when both are non-DBNull, and
        /// to 0 otherwise; e.g. 1200 and 800 give 0.96. The row must have all three columns.
        /// </summary>
        public void ReadItemUOMRate(DataRow dr)
        {
            if (dr["ItemAttrib1"] != DBNull.Value)
            {
                if (dr["ItemAttrib2"] != DBNull.Value)
                {
                    dr["SndUOMRate"] = (Convert.ToDecimal(dr["ItemAttrib1"]) * Convert.ToDecimal(dr["ItemAttrib2"])) / 1000000;
                    return;
                }
            }
            dr["SndUOMRate"] = 0;
        }
        #endregion dvResult处理结束
        /// <summary>
        /// Checks each grid row with a positive item ID against warehouse balances. It returns
        /// false when a shortage blocks the user or the user declines. The bill classes checked
        /// depend on IsGoingToApprove: 121, 129 and 122 when approving, 102 and 109 otherwise. Any
        /// other class returns true without querying. A row is reported when it is missing from one
        /// or both of the filtered balance copies.
        /// </summary>
        public bool ValidateMinusStockQty(bool IsGoingToApprove)
        {

            bool blResult = true;

            int iBillClassID = base.Presentation.ParentPresentation.BDBillClassID;
            bool bNeedCheck;
            if (IsGoingToApprove)
                bNeedCheck = iBillClassID == 121 || iBillClassID == 129 || iBillClassID == 122;
            else
                bNeedCheck = iBillClassID == 102 || iBillClassID == 109;
            if (bNeedCheck)
            {
                StringBuilder sb = new StringBuilder();
                string strQtyFilter = "";
                string strSndQtyFilter = "";
                foreach (DataGridViewRow drv in this.grdMain.Rows)
                {
                    Int64 lItemNCodeId = drv.Cells["ItemNCodeID"].Value == DBNull.Value ? 0 : Convert.ToInt64(drv.Cells["ItemNCodeID"].Value);
                    Decimal decItemAttrib1 = drv.Cells["ItemAttrib1"].Value == DBNull.Value ? 0 : Convert.ToDecimal(drv.Cells["ItemAttrib1"].Value);
                    Decimal decItemAttrib2 = drv.Cells["ItemAttrib2"].Value == DBNull.Value ? 0 : Convert.ToDecimal(drv.Cells["ItemAttrib2"].Value);
                    Decimal decItemAttrib3 = drv.Cells["ItemAttrib3"].Value == DBNull.Value ? 0 : Convert.ToDecimal(drv.Cells["ItemAttrib3"].Value);
                    String strItemAttrib6 = drv.Cells["ItemAttrib6"].Value.ToString().TrimEnd(new char[] { });
                    Decimal decPureQty = drv.Cells["PureQty"].Value == DBNull.Value ? 0 : Convert.ToDecimal(drv.Cells["PureQty"].Value);
                    Decimal decSndPureQty = drv.Cells["SndPureQty"].Value == DBNull.Value ? 0 : Convert.ToDecimal(drv.Cells["SndPureQty"].Value);
                    if (lItemNCodeId <= 0)
                        continue;
                    // In sql, {5} compares PureQty with RealPureQtyBal; in sndSql, {6} compares
                    // SndPureQty with SndRealPureQtyBal. Both formats receive all seven arguments
                    // but each uses only its own. Single quotes in ItemAttrib6 are doubled so the
                    // text literal stays closed.
                    string sql = String.Format("ItemNCodeID={0} and isnull(ItemAttrib1,0)={1} and isnull(ItemAttrib2,0)={2} and isnull(ItemAttrib3,0)={3} and isnull(ItemAttrib6,'')='{4}' and\r\n                                    isnull(RealPureQtyBal,0)>={5} ",
                        lItemNCodeId, decItemAttrib1, decItemAttrib2, decItemAttrib3, strItemAttrib6.Replace("'", "''"), decPureQty, decSndPureQty);
                    string sndSql = String.Format("ItemNCodeID={0} and isnull(ItemAttrib1,0)={1} and isnull(ItemAttrib2,0)={2} and isnull(ItemAttrib3,0)={3} and isnull(ItemAttrib6,'')='{4}' and\r\n                                     isnull(SndRealPureQtyBal,0)>={6}",
                        lItemNCodeId, decItemAttrib1, decItemAttrib2, decItemAttrib3, strItemAttrib6.Replace("'", "''"), decPureQty, decSndPureQty);
                    if (strQtyFilter != "")
                        strQtyFilter += "";
                    strQtyFilter += sql;
                    if (strSndQtyFilter != "")
                        strSndQtyFilter += "";
                    strSndQtyFilter += sndSql;
                }
                // Balances are queried only when at least one row had a positive item ID.
                if (!string.IsNullOrEmpty(strQtyFilter))
                {
                    // The warehouse view is filtered twice and each result copied with ToTable.
                    // The two filtered sets must be independent, because changing RowFilter on one
                    // shared view would change both.
                    DataView dvBalWarehouse = ValidateMinusStockQty_GetBalWarehouseDv();
                    dvBalWarehouse.RowFilter = strQtyFilter;
                    DataView dvBalItem = new DataView(dvBalWarehouse.ToTable());
                    dvBalWarehouse.RowFilter = strSndQtyFilter;
                    DataView dvBalItemWarehouse = new DataView(dvBalWarehouse.ToTable());

                    foreach (DataGridViewRow r in this.grdMain.Rows)
                    {
                        String strItemName = "";
                        Int64 lItemNCodeId = r.Cells["ItemNCodeID"].Value == DBNull.Value ? 0 : Convert.ToInt64(r.Cells["ItemNCodeID"].Value);
                        Decimal decItemAttrib1 = r.Cells["ItemAttrib1"].Value == DBNull.Value ? 0 : Convert.ToDecimal(r.Cells["ItemAttrib1"].Value);
                        Decimal decItemAttrib2 = r.Cells["ItemAttrib2"].Value == DBNull.Value ? 0 : Convert.ToDecimal(r.Cells["ItemAttrib2"].Value);
                        Decimal decItemAttrib3 = r.Cells["ItemAttrib3"].Value == DBNull.Value ? 0 : Convert.ToDecimal(r.Cells["ItemAttrib3"].Value);
                        String strItemAttrib6 = r.Cells["ItemAttrib6"].Value.ToString().TrimEnd(new char[] { });
                        String strItemAttrib5 = r.Cells["ItemNCodeName"].Value.ToString().TrimEnd(new char[] { });
                        if (lItemNCodeId <= 0)
                            continue;
                        // The per-row key leaves out the quantity tests, so a count of 0 means
                        // that row failed the stock condition in that copy.
                        string strFilter = String.Format("ItemNCodeID={0} and isnull(ItemAttrib1,0)={1} and isnull(ItemAttrib2,0)={2} and isnull(ItemAttrib3,0)={3} and isnull(ItemAttrib6,'')='{4}'",
                            lItemNCodeId,
                            decItemAttrib1,
                            decItemAttrib2,
                            decItemAttrib3,
                            strItemAttrib6.Replace("'", "''")
                            );
                        dvBalItem.RowFilter = strFilter;
                        dvBalItemWarehouse.RowFilter = strFilter;
                        // The message names the item (from ItemNCodeName), the three sizes rounded
                        // to whole numbers by "0", and ItemAttrib6. It says whether the quantity,
                        // the secondary quantity or both are short.
                        if (dvBalItem.Count == 0 && dvBalItemWarehouse.Count == 0)
                        {
                            strItemName = "玻璃[" + strItemAttrib5 + "],规格[" + decItemAttrib1.ToString("0") + "X" + decItemAttrib2.ToString("0") + "X" +
                                decItemAttrib3.ToString("0") + "],材质[" + strItemAttrib6 + "]-库存 数量 以及 辅助数量 不足！";
                            sb.AppendLine(strItemName);
                        }
                        else if (dvBalItem.Count == 0)
                        {
                            strItemName = "玻璃[" + strItemAttrib5 + "],规格[" + decItemAttrib1.ToString("0") + "X" + decItemAttrib2.ToString("0") + "X" +
                                decItemAttrib3.ToString("0") + "],材质[" + strItemAttrib6 + "]-库存 数量 不足！";
                            sb.AppendLine(strItemName);
                        }
                        else if (dvBalItemWarehouse.Count == 0)
                        {
                            strItemName = "玻璃[" + strItemAttrib5 + "],规格[" + decItemAttrib1.ToString("0") + "X" + decItemAttrib2.ToString("0") + "X" +
                                decItemAttrib3.ToString("0") + "],材质[" + strItemAttrib6 + "]-库存 辅助数量 不足！";
                            sb.AppendLine(strItemName);
                        }
                    }

                    // Both settings start as true and matter only when shortages were found. With
                    // IMAllowMinusBal false, the shortages are shown and the check fails. With
                    // IMAllowMinusBal true and IMPromptMinusBal true, the user is asked to
                    // confirm, and No fails the check. With IMPromptMinusBal false, the check
                    // passes silently.
                    bool __ALLOW_MINUS = true;
                    ZalveZa.AppConfig.Settings.GetConfigValue("IMAllowMinusBal", ref __ALLOW_MINUS);
                    bool __POMPT_MINUS = true;
                    ZalveZa.AppConfig.Settings.GetConfigValue("IMPromptMinusBal", ref __POMPT_MINUS);
                    if (sb.ToString() != "")
                    {
                        if (!__ALLOW_MINUS)
                        {
                            sb.AppendLine("");
                            WinFunction.ShowNormalMessage(sb.ToString());
                            blResult = false;
                        }
                        else if (__POMPT_MINUS)
                        {
                            if (!IsGoingToApprove)
                                sb.AppendLine("");
                            else
                                sb.AppendLine("");
                            if (WinFunction.ShowConfirmMessage(sb.ToString()) == DialogResult.No)
                                blResult = false;
                        }
                    }
                }
            }
            // True unless a check above failed or the user declined.
            return blResult;

        }

        /// <summary>
        /// Queries per-item stock in IMBalItem for the detail lines of the bill whose number is
        /// _ParentPKeyValue. Detail lines are joined to balances on the item and six attributes,
        /// treating null the same as 0 or ''. Rows are grouped by that key and the balance values,
        /// and a group is kept when its summed PureQty or summed SndPureQty fits in the balance.
        /// The output columns use the RealPureQtyBal and SndRealPureQtyBal names that
        /// ValidateMinusStockQty filters on.
        /// </summary>
        private DataView ValidateMinusStockQty_GetBalItemDv()
        {
            string strParentPKeyValue = this.PageParms["_ParentPKeyValue"];
            string sql = @"
select  d.ItemNCodeID,
	nullif(d.ItemAttrib1,0) as ItemAttrib1,
	nullif(d.ItemAttrib2,0) as ItemAttrib2,
	nullif(d.ItemAttrib3,0) as ItemAttrib3,
	nullif(d.ItemAttrib4,'') as ItemAttrib4,
	nullif(d.ItemAttrib5,'') as ItemAttrib5,
	nullif(d.ItemAttrib6,'') as ItemAttrib6,
    sum(bi.RealPureQtyBal) as RealPureQtyBal,
    sum(bi.SndRealPureQtyBal) as SndRealPureQtyBal
from IMStockBillDetail d
left outer join IMBalItem bi on
	bi.ItemNCodeID=d.ItemNCodeID
	and isnull(bi.ItemAttrib1,0) = isnull(d.ItemAttrib1,0)
	and isnull(bi.ItemAttrib2,0) = isnull(d.ItemAttrib2,0)
	and isnull(bi.ItemAttrib3,0) = isnull(d.ItemAttrib3,0)
	and isnull(bi.ItemAttrib4,'') = isnull(d.ItemAttrib4,'')
	and isnull(bi.ItemAttrib5,'') = isnull(d.ItemAttrib5,'')
	and isnull(bi.ItemAttrib6,'') = isnull(d.ItemAttrib6,'')
where StockBillNo = {0}
group by d.ItemNCodeID,nullif(d.ItemAttrib1,0),nullif(d.ItemAttrib2,0),nullif(d.ItemAttrib3,0),
	nullif(d.ItemAttrib4,''),nullif(d.ItemAttrib5,''),nullif(d.ItemAttrib6,''), bi.RealPureQtyBal,bi.SndRealPureQtyBal
having (sum(d.PureQty) <= bi.RealPureQtyBal or sum(d.SndPureQty)<=bi.SndRealPureQtyBal) 
";
            long lParentPKeyValue;
            // TryParse yields 0 for a missing or non-numeric key, so only a number is formatted
            // into the SQL text.
            long.TryParse(strParentPKeyValue, out lParentPKeyValue);
            string strSql = string.Format(sql, lParentPKeyValue);
            int iError = 0;
            CYSAREX.Data.Contants.enDataProxyError enumError = default(CYSAREX.Data.Contants.enDataProxyError);
            string strError = "";
            int iCount = 0;
            DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery(strSql, "", ref iError, ref enumError, ref strError, ref iCount);
            // The error outputs of DirectQuery are passed to WinFunction.ParseDBReturn before the
            // view is returned.
            WinFunction.ParseDBReturn(iError, enumError, strError);
            return dv;
        }

        /// <summary>
        /// Same query against IMBalWarehouse, limited to the warehouse in the parent's
        /// WarehouseNCodeID editor (0 when that is null). PureQtyBal and SndPureQtyBal are aliased
        /// to RealPureQtyBal and SndRealPureQtyBal, so ValidateMinusStockQty's filters apply
        /// unchanged. Because the where clause tests bi.WarehouseNCodeID, detail lines with no
        /// balance row in that warehouse drop out despite the left join.
        /// </summary>
        private DataView ValidateMinusStockQty_GetBalWarehouseDv()
        {
            string strParentPKeyValue = this.PageParms["_ParentPKeyValue"];
            long iWarehouseNCodeID = this.Presentation.ParentPresentation.AdapterField.GetEditorValue("WarehouseNCodeID") == null ? 0 : Convert.ToInt64(this.Presentation.ParentPresentation.AdapterField.GetEditorValue("WarehouseNCodeID"));
            string sql = @"
select  d.ItemNCodeID,
	nullif(d.ItemAttrib1,0) as ItemAttrib1,
	nullif(d.ItemAttrib2,0) as ItemAttrib2,
	nullif(d.ItemAttrib3,0) as ItemAttrib3,
	nullif(d.ItemAttrib4,'') as ItemAttrib4,
	nullif(d.ItemAttrib5,'') as ItemAttrib5,
	nullif(d.ItemAttrib6,'') as ItemAttrib6,
    sum(bi.PureQtyBal) as RealPureQtyBal,
    sum(bi.SndPureQtyBal) as SndRealPureQtyBal
from IMStockBillDetail d
left outer join IMBalWarehouse bi on
	bi.ItemNCodeID=d.ItemNCodeID
	and isnull(bi.ItemAttrib1,0) = isnull(d.ItemAttrib1,0)
	and isnull(bi.ItemAttrib2,0) = isnull(d.ItemAttrib2,0)
	and isnull(bi.ItemAttrib3,0) = isnull(d.ItemAttrib3,0)
	and isnull(bi.ItemAttrib4,'') = isnull(d.ItemAttrib4,'')
	and isnull(bi.ItemAttrib5,'') = isnull(d.ItemAttrib5,'')
	and isnull(bi.ItemAttrib6,'') = isnull(d.ItemAttrib6,'')
where StockBillNo = {0} and bi.WarehouseNCodeID = {1}
group by d.ItemNCodeID,nullif(d.ItemAttrib1,0),nullif(d.ItemAttrib2,0),nullif(d.ItemAttrib3,0),
	nullif(d.ItemAttrib4,''),nullif(d.ItemAttrib5,''),nullif(d.ItemAttrib6,''), bi.PureQtyBal,bi.SndPureQtyBal
having (sum(d.PureQty) <= bi.PureQtyBal or sum(d.SndPureQty)<=bi.SndPureQtyBal) 
";
            long lParentPKeyValue;
            long.TryParse(strParentPKeyValue, out lParentPKeyValue);
            string strSql = string.Format(sql, lParentPKeyValue, iWarehouseNCodeID);
            int iError = 0;
            CYSAREX.Data.Contants.enDataProxyError enumError = default(CYSAREX.Data.Contants.enDataProxyError);
            string strError = "";
            int iCount = 0;
            DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery(strSql, "", ref iError, ref enumError, ref strError, ref iCount);
            WinFunction.ParseDBReturn(iError, enumError, strError);
            return dv;
        }

        /// <summary>
        /// After the base validation passes, some rows must match a preset in view query 40501 on
        /// all six attributes. A row is checked when it has an item ID and that item's catalog
        /// entry in query 30800 has IsRestrainBill=1. Rows without a match are collected and shown
        /// together. Unless the user answers Yes, they are marked with ErrorText and the method
        /// returns false.
        /// </summary>
        public override bool ValidateMultiInput(out bool bInputNotEmpty)
        {
            // A failed base check returns at once, before any preset queries run.
            bool b = base.ValidateMultiInput(out bInputNotEmpty);
            if (!b)
                return b;
            // i counts every grid row, including skipped ones, so each dictionary key equals the
            // grid row index used for ErrorText below, and no key repeats.
            int i = 0;
            int ii;
            String str, str1, str2, str3, str4, str5, str6;
            Int64 int64;
            Dictionary<int, String> dic = new Dictionary<int, string>();
            foreach (DataGridViewRow r in this.grdMain.Rows)
            {
                if (r.Cells["ItemNCodeID"].Value != DBNull.Value)
                {
                    int64 = Convert.ToInt64(r.Cells["ItemNCodeID"].Value);
                    // Empty size text shows as "0" in the message; the filter itself uses
                    // ToCriteriaNumber.
                    str = string.IsNullOrEmpty(r.Cells["ItemAttrib1"].Value.ToString()) ? "0" : r.Cells["ItemAttrib1"].Value.ToString();
                    str1 = string.IsNullOrEmpty(r.Cells["ItemAttrib2"].Value.ToString()) ? "0" : r.Cells["ItemAttrib2"].Value.ToString();
                    str2 = string.IsNullOrEmpty(r.Cells["ItemAttrib3"].Value.ToString()) ? "0" : r.Cells["ItemAttrib3"].Value.ToString();
                    str3 = r.Cells["ItemAttrib4"].Value.ToString();
                    str4 = r.Cells["ItemAttrib5"].Value.ToString();
                    str5 = r.Cells["ItemAttrib6"].Value.ToString();
                    // One catalog query runs per row; only items flagged IsRestrainBill=1 are
                    // checked further.
                    DataView dvItem = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30800, "NCodeItemID=" + int64 + " and IsRestrainBill=1");
                    if (dvItem.Count != 0)
                    {
                        // Text attributes are quoted with their single quotes doubled, and numeric
                        // ones go through ToCriteriaNumber.
                        str6 = "isnull(ItemAttrib1,0)=" + ToCriteriaNumber(r.Cells["ItemAttrib1"].Value) + " and isnull(ItemAttrib2,0)=" + ToCriteriaNumber(r.Cells["ItemAttrib2"].Value) + " and isnull(ItemAttrib3,0)=" + ToCriteriaNumber(r.Cells["ItemAttrib3"].Value) + " and isnull(ItemAttrib4,'')='" + str3.Replace("'", "''") + "' and isnull(ItemAttrib5,'')='" + str4.Replace("'", "''") + "' and isnull(ItemAttrib6,'')='" + str5.Replace("'", "''") + "' and ItemNCodeID=" + int64;
                        if (((DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(40501, str6)).Count == 0)
                        {
                            // str is reused here for the message text, which labels the values as
                            // length, width, thickness and material.
                            str = "[" + dvItem[0]["NCodeName"].ToString() + "]中不存在长度为[" + str + "]宽度为[" + str1 + "]厚度为[" + str2 + "]材质为[" + str5 + "]的物料预设";
                            dic.Add(i, str);
                        }
                    }
                }
                i++;
            }
            if (dic.Keys.Count > 0)
            {
                string strText = "";
                foreach (KeyValuePair<int, String> kp in dic)
                {
                    if (strText != "")
                        strText += "\r\n";
                    strText += kp.Value;
                }
                // Answering Yes accepts the rows as they are, and b stays true.
                if (WinFunction.ShowConfirmMessage(strText + "\r\n") != DialogResult.Yes)
                {
                    b = false;
                    ii = 0;
                    while (ii < this.grdMain.Rows.Count)
                    {
                        if (dic.ContainsKey(ii))
                        {
                            this.grdMain.Rows[ii].ErrorText = dic[ii];
                        }
                        ii++;
                    }
                }
            }
            return b;
        }
    }
}
