/*
 * Drives an editable grid of planned outgoing-stock rows. It checks the quantities a user types
 * for each component, keeps each row's chosen serial codes as a list in the row's Tag, sends a
 * row's description to a stored procedure, and formats progress cells. Binding goes through
 * OnGridSetDataSource, which rebuilds the customer list view and sets IsOutStock;
 * grdMain_CellFormatting then reads that flag to grey out and lock cells. Edits pass through two
 * CellValueChanged handlers that unhook themselves or each other while they write cells, so their
 * own writes do not start a loop. GetFactOutStockSN finally gathers the serial lists built by the
 * popup and by the IsPlanOutStockAll column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.AppConfig;
using ZalveZa.AppShop;
using ZalveZa.Styles;
using ZalveZa.Controls;
using ZalveZa.SM.SNForm;
using ZalveZa.Adapter;
using ZalveZa.SM.Controls;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Adapter
{
    public partial class SMInvoiceHeader4OutStockPlan_Result : ItemAttribQueryPage_PermResult
    {
        /// <summary>
        /// Hands the result grid to the base query page; the constructor adds no state of its own.
        /// </summary>
        public SMInvoiceHeader4OutStockPlan_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        /// <summary>
        /// Returns the stored criteria when it has been set to a non-empty string, and otherwise
        /// falls back to listViewCustomer.CriterialFilterString, so assigning "" restores the list
        /// view's own filter. A null stored value does not equal "", so it is returned as null.
        /// </summary>
        public string CustomerListViewCriteria
        {
            get
            {
                return (mstrCustomerListViewCriteria == "")
                    ? (string)listViewCustomer.CriterialFilterString
                    : mstrCustomerListViewCriteria;
            }
            set
            {
                mstrCustomerListViewCriteria = value;
            }
        }

        /// <summary>
        /// Wraps mbolIsOutStock, which grdMain_CellFormatting reads directly; UpdateOutStockState
        /// sets it after each data bind.
        /// </summary>
        internal bool IsOutStock
        {
            get
            {
                return mbolIsOutStock;
            }
            set
            {
                mbolIsOutStock = value;
            }
        }

        private void grdMain_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                DataGridViewCell oCurrentCell = grdMain.CurrentCell;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

     
        /// <summary>
        /// Re-runs the query for one customer, but only when an item is selected in lvCustomer and
        /// the page parameter _BizObjID equals "10041"; in every other case the click does nothing.
        /// </summary>
        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvCustomer.SelectedItems.Count > 0)
                {
                    // PageParms is cast to a string dictionary and indexed directly, so a page
                    // without a _BizObjID key throws KeyNotFoundException, which the catch passes
                    // to WinFunction.DealWithError.
                    if (((Dictionary<string, string>)PageParms)["_BizObjID"] == "10041")
                    {
                        // The selected item's Tag text, with trailing white space trimmed (an
                        // empty char array makes TrimEnd trim white space), is held in
                        // mstrCustomerIDS only while PerformQuery runs.
                        mstrCustomerIDS = lvCustomer.SelectedItems[0].Tag.ToString().TrimEnd(new char[] { });
                        ((PresentationQuery)Presentation).PerformQuery();
                        // Resetting to "" right after the query keeps this customer's ID from
                        // outliving this one query.
                        mstrCustomerIDS = "";
                    }
                }
            }
            catch (Exception O)
            {

                WinFunction.DealWithError(O);
            }
        }
     

        /// <summary>
        /// Validates quantity edits on one row. It unhooks itself first because it writes back into
        /// Z_Select, CurrentOutStockFactQty and the edited cell, and each of those writes would
        /// otherwise fire it again. The finally block rehooks it on every exit path, including the
        /// early returns.
        /// </summary>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Records whether grdMain_OutStockCellValueChanged was unhooked here, so the finally
            // block re-adds it only in that case and adds no subscription that was not removed.
            bool bolOutStockDetached = false;
            try
            {
                grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                // Events for the header row or the row header carry -1 indexes. Returning here
                // still runs the finally block, so the handler is rehooked.
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                // Every quantity in this method is read the same way: DBNull, or text that is
                // empty after trimming, counts as 0, and anything else goes through
                // Convert.ToDecimal, so a non-numeric entry throws FormatException and ends in
                // WinFunction.DealWithError. For example, "12 " reads as 12 and an empty cell as
                // 0. The planned total OutStockNeedQty is read up front because two cases compare
                // against it.
                decimal iPlanOutStockNeedQty = Convert.ToDecimal(grdMain["OutStockNeedQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["OutStockNeedQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["OutStockNeedQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                decimal iCurrentOutStockFactQty = default(decimal);
                decimal iCurrentFramOutStockFactQty = default(decimal);
                decimal iCurrentFanOutStockFactQty = default(decimal);
                decimal iCurrentGlassOutStockFactQty = default(decimal);
                decimal iCurrentBoardOutStockFactQty = default(decimal);
                decimal iCurrentWaistOutStockFactQty = default(decimal);
                decimal iCurrentFittingOutStockFactQty = default(decimal);
                decimal iCurrentOtherOutStockFactQty = default(decimal);
                decimal iOutStockFactQty = default(decimal);
                decimal iFramOutStockFactQty = default(decimal);
                decimal iFanOutStockFactQty = default(decimal);
                decimal iGlassOutStockFactQty = default(decimal);
                decimal iBoardOutStockFactQty = default(decimal);
                decimal iWaistOutStockFactQty = default(decimal);
                decimal iFittingOutStockFactQty = default(decimal);
                decimal iOtherOutStockFactQty = default(decimal);
                decimal iFramOutStockNeedQty = default(decimal);
                decimal iFanOutStockNeedQty = default(decimal);
                decimal iGlassOutStockNeedQty = default(decimal);
                decimal iBoardOutStockNeedQty = default(decimal);
                decimal iWaistOutStockNeedQty = default(decimal);
                decimal iFittingOutStockNeedQty = default(decimal);
                decimal iOtherOutStockNeedQty = default(decimal);
                // Columns are matched by Name, not by DataPropertyName; any column not listed
                // falls to default and changes nothing.
                string strColumName = ((DataGridViewColumn)grdMain.Columns[e.ColumnIndex]).Name;
                switch (strColumName)
                {
                    case "OutStockPlanTime":
                        // The row can be ticked only with a planned delivery date. A blank date
                        // shows the message that it must not be empty and clears Z_Select; any
                        // other value ticks the row.
                        if (grdMain["OutStockPlanTime", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["OutStockPlanTime", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "")
                        {
                            WinFunction.ShowErrorMessage("计划发货日期不可为空！");
                            grdMain["Z_Select", e.RowIndex].Value = false;
                        }
                        else
                        {
                            grdMain["Z_Select", e.RowIndex].Value = true;
                        }
                        break;
                    // When the row total is typed directly, the row is ticked, then unticked if
                    // the total exceeds the planned total OutStockNeedQty. Unlike the component
                    // case, the typed value stays in the cell.
                    case "CurrentOutStockFactQty":
                        // grdMain_OutStockCellValueChanged is taken off before Z_Select is
                        // written, because that handler reacts to Z_Select by copying it into
                        // IsPlanOutStockAll, which then refills or clears the row's serial list.
                        grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_OutStockCellValueChanged);
                        bolOutStockDetached = true;
                        grdMain["Z_Select", e.RowIndex].Value = true;
                        iCurrentOutStockFactQty = Convert.ToDecimal(grdMain["CurrentOutStockFactQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["CurrentOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["CurrentOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        // The message says the current shipped total may not exceed the planned
                        // total.
                        if (iCurrentOutStockFactQty > iPlanOutStockNeedQty)
                        {
                            WinFunction.ShowErrorMessage("本次实际发货总数不能大于计划需求总数，请重新输入！");
                            grdMain["Z_Select", e.RowIndex].Value = false;
                        }
                        break;
                    // An edit to any of the seven component columns re-reads all seven components
                    // and rebuilds the row total from them. Each component is then checked against
                    // its own plan and against its cumulative shipped amount.
                    case "CurrentFramOutStockFactQty":
                    case "CurrentFanOutStockFactQty":
                    case "CurrentGlassOutStockFactQty":
                    case "CurrentBoardOutStockFactQty":
                    case "CurrentWaistOutStockFactQty":
                    case "CurrentFittingOutStockFactQty":
                    case "CurrentOtherOutStockFactQty":
                        grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_OutStockCellValueChanged);
                        bolOutStockDetached = true;
                        // The row is ticked before validation, and a failed check below unticks it
                        // again.
                        grdMain["Z_Select", e.RowIndex].Value = true;
                        // The total is rebuilt from the components below rather than taken from
                        // its cell, so whatever the cell held before plays no part.
                        iCurrentOutStockFactQty = 0;
                        iCurrentFramOutStockFactQty = Convert.ToDecimal(grdMain["CurrentFramOutStockFactQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["CurrentFramOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["CurrentFramOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        iCurrentFanOutStockFactQty = Convert.ToDecimal(grdMain["CurrentFanOutStockFactQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["CurrentFanOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["CurrentFanOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        iCurrentGlassOutStockFactQty = Convert.ToDecimal(grdMain["CurrentGlassOutStockFactQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["CurrentGlassOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["CurrentGlassOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        iCurrentBoardOutStockFactQty = Convert.ToDecimal(grdMain["CurrentBoardOutStockFactQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["CurrentBoardOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["CurrentBoardOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        iCurrentWaistOutStockFactQty = Convert.ToDecimal(grdMain["CurrentWaistOutStockFactQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["CurrentWaistOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["CurrentWaistOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        iCurrentFittingOutStockFactQty = Convert.ToDecimal(grdMain["CurrentFittingOutStockFactQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["CurrentFittingOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["CurrentFittingOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        iCurrentOtherOutStockFactQty = Convert.ToDecimal(grdMain["CurrentOtherOutStockFactQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["CurrentOtherOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["CurrentOtherOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        // The cumulative shipped amounts, both the total and each component, are
                        // the second operand of the lower-bound checks. A current entry may be
                        // negative as long as current plus cumulative does not fall below 0.
                        iFramOutStockFactQty = Convert.ToDecimal(grdMain["FramOutStockFactQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["FramOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["FramOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        iFanOutStockFactQty = Convert.ToDecimal(grdMain["FanOutStockFactQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["FanOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["FanOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        iGlassOutStockFactQty = Convert.ToDecimal(grdMain["GlassOutStockFactQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["GlassOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["GlassOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        iBoardOutStockFactQty = Convert.ToDecimal(grdMain["BoardOutStockFactQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["BoardOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["BoardOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        iWaistOutStockFactQty = Convert.ToDecimal(grdMain["WaistOutStockFactQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["WaistOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["WaistOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        iFittingOutStockFactQty = Convert.ToDecimal(grdMain["FittingOutStockFactQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["FittingOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["FittingOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        iOtherOutStockFactQty = Convert.ToDecimal(grdMain["OtherOutStockFactQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["OtherOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["OtherOutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        // The planned amount of each component is the upper bound for the matching
                        // current entry.
                        iFramOutStockNeedQty = Convert.ToDecimal(grdMain["FramOutStockNeedQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["FramOutStockNeedQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["FramOutStockNeedQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        iFanOutStockNeedQty = Convert.ToDecimal(grdMain["FanOutStockNeedQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["FanOutStockNeedQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["FanOutStockNeedQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        iGlassOutStockNeedQty = Convert.ToDecimal(grdMain["GlassOutStockNeedQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["GlassOutStockNeedQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["GlassOutStockNeedQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        iBoardOutStockNeedQty = Convert.ToDecimal(grdMain["BoardOutStockNeedQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["BoardOutStockNeedQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["BoardOutStockNeedQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        iWaistOutStockNeedQty = Convert.ToDecimal(grdMain["WaistOutStockNeedQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["WaistOutStockNeedQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["WaistOutStockNeedQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        iFittingOutStockNeedQty = Convert.ToDecimal(grdMain["FittingOutStockNeedQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["FittingOutStockNeedQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["FittingOutStockNeedQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        iOtherOutStockNeedQty = Convert.ToDecimal(grdMain["OtherOutStockNeedQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["OtherOutStockNeedQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["OtherOutStockNeedQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        // Example: Fram 3, Fan 2 and the other five components blank give a total
                        // of 3 + 2 = 5.
                        iCurrentOutStockFactQty =
                            iCurrentFramOutStockFactQty +
                            iCurrentFanOutStockFactQty +
                            iCurrentGlassOutStockFactQty +
                            iCurrentBoardOutStockFactQty +
                            iCurrentWaistOutStockFactQty +
                            iCurrentFittingOutStockFactQty +
                            iCurrentOtherOutStockFactQty;
                        // The recomputed total is written before any check. Because this handler
                        // is unhooked, the write does not re-enter the CurrentOutStockFactQty
                        // case.
                        grdMain["CurrentOutStockFactQty", e.RowIndex].Value = iCurrentOutStockFactQty;
                        // Holds the value of whichever column was just edited, read by its name. A
                        // failed check subtracts it from the total, so the total cell again
                        // matches the components once the edited cell is cleared. Example: Fram 3
                        // with Fan 2 just entered and a planned total of 4 gives 5 > 4, so Fan is
                        // cleared and the total cell becomes 5 - 2 = 3.
                        decimal iRejectedQty = Convert.ToDecimal(grdMain[strColumName, e.RowIndex].Value == DBNull.Value || ((string)(grdMain[strColumName, e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain[strColumName, e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        iOutStockFactQty = Convert.ToDecimal(grdMain["OutStockFactQty", e.RowIndex].Value == DBNull.Value || ((string)(grdMain["OutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))) == "" ? "0" : ((string)(grdMain["OutStockFactQty", e.RowIndex].Value.ToString().TrimEnd(new char[] { }))));
                        // The checks run in a fixed order: first the row total against the planned
                        // total, then each component's upper bound and lower bound in turn. The
                        // first check that fails clears only the edited column, takes its value out
                        // of the total cell, unticks Z_Select and returns, so only one message is
                        // shown per edit.
                        if (iCurrentOutStockFactQty > iPlanOutStockNeedQty)
                        {
                            WinFunction.ShowErrorMessage("本次实际发货总数不能大于计划需求总数，请重新输入！");
                            grdMain[strColumName, e.RowIndex].Value = DBNull.Value;
                            grdMain["CurrentOutStockFactQty", e.RowIndex].Value = iCurrentOutStockFactQty - iRejectedQty;
                            grdMain["Z_Select", e.RowIndex].Value = false;
                            return;
                        }
                        // Example: 5 already shipped and a current total of -7 sum to -2, which is
                        // rejected; a current total of -5 sums to 0 and passes.
                        if ((iCurrentOutStockFactQty + iOutStockFactQty) < 0)
                        {
                            WinFunction.ShowErrorMessage("本次实际发货总数与累计实际发货总数的和不能少于0，请重新输入！");
                            grdMain[strColumName, e.RowIndex].Value = DBNull.Value;
                            grdMain["CurrentOutStockFactQty", e.RowIndex].Value = iCurrentOutStockFactQty - iRejectedQty;
                            grdMain["Z_Select", e.RowIndex].Value = false;
                            return;
                        }
                        // The component checks run only after both total checks pass, in the order
                        // Fram, Fan, Glass, Board, Waist, Fitting, Other, with each upper bound
                        // before its lower bound. Whichever component fails, the cell that is
                        // cleared is the one the user just edited.
                        if (iCurrentFramOutStockFactQty > iFramOutStockNeedQty)
                        {
                            WinFunction.ShowErrorMessage("本次门框实际发货数不能大于门框计划需求总数，请重新输入！");
                            grdMain[strColumName, e.RowIndex].Value = DBNull.Value;
                            grdMain["CurrentOutStockFactQty", e.RowIndex].Value = iCurrentOutStockFactQty - iRejectedQty;
                            grdMain["Z_Select", e.RowIndex].Value = false;
                            return;
                        }
                        if ((iCurrentFramOutStockFactQty + iFramOutStockFactQty) < 0)
                        {
                            WinFunction.ShowErrorMessage("本次门框实际发货数与累计门框实际发货数的和不能少于0，请重新输入！");
                            grdMain[strColumName, e.RowIndex].Value = DBNull.Value;
                            grdMain["CurrentOutStockFactQty", e.RowIndex].Value = iCurrentOutStockFactQty - iRejectedQty;
                            grdMain["Z_Select", e.RowIndex].Value = false;
                            return;
                        }
                        if (iCurrentFanOutStockFactQty > iFanOutStockNeedQty)
                        {
                            WinFunction.ShowErrorMessage("本次门扇实际发货数不能大于门扇计划需求数，请重新输入！");
                            grdMain[strColumName, e.RowIndex].Value = DBNull.Value;
                            grdMain["CurrentOutStockFactQty", e.RowIndex].Value = iCurrentOutStockFactQty - iRejectedQty;
                            grdMain["Z_Select", e.RowIndex].Value = false;
                            return;
                        }
                        if ((iCurrentFanOutStockFactQty + iFanOutStockFactQty) < 0)
                        {
                            WinFunction.ShowErrorMessage("本次门扇实际发货数与累计门扇实际发货数的和不能少于0，请重新输入！");
                            grdMain[strColumName, e.RowIndex].Value = DBNull.Value;
                            grdMain["CurrentOutStockFactQty", e.RowIndex].Value = iCurrentOutStockFactQty - iRejectedQty;
                            grdMain["Z_Select", e.RowIndex].Value = false;
                            return;
                        }
                        if (iCurrentGlassOutStockFactQty > iGlassOutStockNeedQty)
                        {
                            WinFunction.ShowErrorMessage("本次玻璃实际发货数不能大于玻璃计划需求数，请重新输入！");
                            grdMain[strColumName, e.RowIndex].Value = DBNull.Value;
                            grdMain["CurrentOutStockFactQty", e.RowIndex].Value = iCurrentOutStockFactQty - iRejectedQty;
                            grdMain["Z_Select", e.RowIndex].Value = false;
                            return;
                        }
                        if ((iCurrentGlassOutStockFactQty + iGlassOutStockFactQty) < 0)
                        {
                            WinFunction.ShowErrorMessage("本次玻璃实际发货数与累计玻璃实际发货数的和不能少于0，请重新输入！");
                            grdMain[strColumName, e.RowIndex].Value = DBNull.Value;
                            grdMain["CurrentOutStockFactQty", e.RowIndex].Value = iCurrentOutStockFactQty - iRejectedQty;
                            grdMain["Z_Select", e.RowIndex].Value = false;
                            return;
                        }
                        if (iCurrentBoardOutStockFactQty > iBoardOutStockNeedQty)
                        {
                            WinFunction.ShowErrorMessage("本次板材实际发货数不能大于板材计划需求数，请重新输入！");
                            grdMain[strColumName, e.RowIndex].Value = DBNull.Value;
                            grdMain["CurrentOutStockFactQty", e.RowIndex].Value = iCurrentOutStockFactQty - iRejectedQty;
                            grdMain["Z_Select", e.RowIndex].Value = false;
                            return;
                        }
                        if ((iCurrentBoardOutStockFactQty + iBoardOutStockFactQty) < 0)
                        {
                            WinFunction.ShowErrorMessage("本次板材实际发货数与累计板材实际发货数的和不能少于0，请重新输入！");
                            grdMain[strColumName, e.RowIndex].Value = DBNull.Value;
                            grdMain["CurrentOutStockFactQty", e.RowIndex].Value = iCurrentOutStockFactQty - iRejectedQty;
                            grdMain["Z_Select", e.RowIndex].Value = false;
                            return;
                        }
                        if (iCurrentWaistOutStockFactQty > iWaistOutStockNeedQty)
                        {
                            WinFunction.ShowErrorMessage("本次腰头实际发货数不能大于腰头计划需求数，请重新输入！");
                            grdMain[strColumName, e.RowIndex].Value = DBNull.Value;
                            grdMain["CurrentOutStockFactQty", e.RowIndex].Value = iCurrentOutStockFactQty - iRejectedQty;
                            grdMain["Z_Select", e.RowIndex].Value = false;
                            return;
                        }
                        if ((iCurrentWaistOutStockFactQty + iWaistOutStockFactQty) < 0)
                        {
                            WinFunction.ShowErrorMessage("本次腰头实际发货数与累计腰头实际发货数的和不能少于0，请重新输入！");
                            grdMain[strColumName, e.RowIndex].Value = DBNull.Value;
                            grdMain["CurrentOutStockFactQty", e.RowIndex].Value = iCurrentOutStockFactQty - iRejectedQty;
                            grdMain["Z_Select", e.RowIndex].Value = false;
                            return;
                        }
                        if (iCurrentFittingOutStockFactQty > iFittingOutStockNeedQty)
                        {
                            WinFunction.ShowErrorMessage("本次配件实际发货数不能大于配件计划需求数，请重新输入！");
                            grdMain[strColumName, e.RowIndex].Value = DBNull.Value;
                            grdMain["CurrentOutStockFactQty", e.RowIndex].Value = iCurrentOutStockFactQty - iRejectedQty;
                            grdMain["Z_Select", e.RowIndex].Value = false;
                            return;
                        }
                        if ((iCurrentFittingOutStockFactQty + iFittingOutStockFactQty) < 0)
                        {
                            WinFunction.ShowErrorMessage("本次配件实际发货数与累计配件实际发货数的和不能少于0，请重新输入！");
                            grdMain[strColumName, e.RowIndex].Value = DBNull.Value;
                            grdMain["CurrentOutStockFactQty", e.RowIndex].Value = iCurrentOutStockFactQty - iRejectedQty;
                            grdMain["Z_Select", e.RowIndex].Value = false;
                            return;
                        }
                        if (iCurrentOtherOutStockFactQty > iOtherOutStockNeedQty)
                        {
                            WinFunction.ShowErrorMessage("本次其他实际发货数不能大于其他计划需求总数，请重新输入！");
                            grdMain[strColumName, e.RowIndex].Value = DBNull.Value;
                            grdMain["CurrentOutStockFactQty", e.RowIndex].Value = iCurrentOutStockFactQty - iRejectedQty;
                            grdMain["Z_Select", e.RowIndex].Value = false;
                            return;
                        }
                        // This last check has no return of its own; it reaches break and then the
                        // finally block, which is the same exit the other checks take.
                        if ((iCurrentOtherOutStockFactQty + iOtherOutStockFactQty) < 0)
                        {
                            WinFunction.ShowErrorMessage("本次其他实际发货数与累计其他实际发货数的和不能少于0，请重新输入！");
                            grdMain[strColumName, e.RowIndex].Value = DBNull.Value;
                            grdMain["CurrentOutStockFactQty", e.RowIndex].Value = iCurrentOutStockFactQty - iRejectedQty;
                            grdMain["Z_Select", e.RowIndex].Value = false;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally {

                // Rehooked on every exit: after a validation failure, after an exception and after
                // the early index return.
                grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_CellValueChanged);
                // Only the two quantity cases set the flag, so the date case and unlisted columns
                // leave the other handler's subscription as it was.
                if (bolOutStockDetached)
                {
                    grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_OutStockCellValueChanged);
                }
            }
        }

        /// <summary>
        /// Collects the serial codes of every ticked detail row for the caller. A row counts when
        /// its Z_Select value prints as "1" and its InvoiceDetailID is not empty. A counted row
        /// without a Tag list means no actual quantity was entered for it; the user may skip that
        /// row or stop, and stopping sets bolIsContinue to false and leaves lstSN holding only the
        /// codes gathered before that row.
        /// </summary>
        public void GetFactOutStockSN(out List<string> lstSN, out bool bolIsContinue)
        {
            lstSN = new List<string>();
            bolIsContinue = true;
            foreach (DataGridViewRow row in grdMain.Rows)
            {

                if (row.Cells["Z_Select"].Value.ToString() == "1" && row.Cells["InvoiceDetailID"].Value.ToString() != "")
                {

                    string strCustomBrand= row.Cells["CustomBrand"].Value.ToString();
                    //检查实际发货数SN
                    if (row .Tag==null)
                    {
                        // The prompt names the row by its CustomBrand value; Yes skips the row,
                        // and any other answer ends the whole collection.
                        if (WinFunction.ShowConfirmMessage("生产单[" +strCustomBrand+"]录入实际发货数！是否忽略该明细行？")== DialogResult.Yes)
                        { 
                        continue; 
                    }
                        bolIsContinue = false;
                        return;
                    }

                    // Codes are appended row by row, and duplicates across rows are kept. The Tag
                    // lists come from grdMain_CellContentClick or from the IsPlanOutStockAll case
                    // of grdMain_OutStockCellValueChanged.
                    foreach (string Sn in (row .Tag as List<string>))
                    {
                        lstSN.Add(Sn);
                    }
                }
            }


        }

        /// <summary>
        /// Opens the serial-code popup when the ButtonAction column is clicked on a row with a
        /// positive InvoiceDetailID. The row's Tag list is created on first use and handed to the
        /// SNOutStockFact panel, so the Tag and the panel receive the same list object. The panel's
        /// TSItemChecked event is routed to SNOutStockFact_TSItemChecked.
        /// </summary>
        private void grdMain_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

            Point parentPoint;//保存原先实际发货数弹出界面，相对grdmain的弹出位置

            long SMInvoiceDetailID;//发货单据明细标识
            List<string> lstOutStockFact;//已经保存实际发货数
            DataGridViewRow oDataGridViewRow;
            DataGridViewCell oDataGridViewCell;
            SNOutStockFact pnlSNOutStockFact;
            TSPopupContainer popUp;//实际发货数弹出窗体，不直接表示在界面上
            int popupContainerX, popupContainerY;
            Rectangle tabRefer;//计划发货数rect，主要是获取x,y坐标，准确定位实际发货数弹出界面
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                // This handler matches columns by DataPropertyName, while the two value-changed
                // handlers match by Name.
                string colName = ((DataGridViewColumn)grdMain.Columns[e.ColumnIndex]).DataPropertyName;
                // A DBNull ID reads as 0, which the next test treats as no detail row, so clicks
                // on such rows do nothing.
                SMInvoiceDetailID = grdMain["InvoiceDetailID", e.RowIndex].Value != DBNull.Value ? Convert.ToInt32(grdMain["InvoiceDetailID", e.RowIndex].Value) : 0;
                if (SMInvoiceDetailID > 0)
                {
                    if (colName.Equals("ButtonAction"))
                    {
                        oDataGridViewRow = (DataGridViewRow)grdMain.Rows[e.RowIndex];
                        //保存已输入序列号
                        if (oDataGridViewRow.Tag == null)
                        {
                            lstOutStockFact = new List<string>();
                            oDataGridViewRow.Tag = lstOutStockFact;
                        }
                        else
                        {
                            lstOutStockFact = oDataGridViewRow.Tag as List<string>;
                        }
                        // The clicked cell is cast through object to TSDataGridViewTextBoxCell, so
                        // a ButtonAction cell of any other type throws InvalidCastException, which
                        // the catch hands to WinFunction.DealWithError.
                        oDataGridViewCell = (DataGridViewCell)grdMain[e.ColumnIndex, e.RowIndex];
                        Control parent = grdMain.Parent;
                        Point location = grdMain.Location;
                        // The grid's Location is in its parent's coordinates, so PointToScreen on
                        // the parent turns it into the screen position of the grid's top-left
                        // corner.
                        parentPoint = parent.PointToScreen(new Point(location.X, location.Y));
                        pnlSNOutStockFact = new SNOutStockFact(SMInvoiceDetailID, lstOutStockFact, (TSDataGridViewTextBoxCell)(object)oDataGridViewCell, (DataGridViewRow)grdMain.Rows[e.RowIndex]);
                        pnlSNOutStockFact.TSItemChecked += new TSObjectEventHandle(SNOutStockFact_TSItemChecked);
                        popUp = new TSPopupContainer(grdMain, pnlSNOutStockFact);
                        // The panel is given a reference to its container before the popup is
                        // shown.
                        pnlSNOutStockFact.mPopup = popUp;
                        // The popup's left edge sits at the cell's right edge on screen, and its
                        // top lines up with the cell's top. Example: a grid at screen (100, 200)
                        // and a cell rectangle with X 300, Y 40 and width 80 put the popup at (100
                        // + 300 + 80, 200 + 40) = (480, 240).
                        popupContainerX = parentPoint.X + grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).X;
                        tabRefer = grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
                        popupContainerY = parentPoint.Y + tabRefer.Y;
                        popUp.Show(new Point(popupContainerX + grdMain.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false).Width, popupContainerY));
                    }
                }


            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Reacts to the popup panel. ReturnObject1 is taken as the row, and ReturnObject2 is read
        /// as a boolean that sets IsPlanOutStockAll to 1 or 0; both branches set Z_Select to 1.
        /// </summary>
        private void SNOutStockFact_TSItemChecked(object sender, TSObjectEventArgs o)
        {
            try
            {

                DataGridViewRow oDataGridViewRow;
                oDataGridViewRow = o.ReturnObject1 as DataGridViewRow;
                if (Convert.ToBoolean(o.ReturnObject2))
                {
                    // grdMain_OutStockCellValueChanged is unhooked during these two writes.
                    // Otherwise setting IsPlanOutStockAll would refill or clear the row's Tag
                    // list, and setting Z_Select would copy its value back into IsPlanOutStockAll.
                    grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_OutStockCellValueChanged);
                    oDataGridViewRow.Cells["IsPlanOutStockAll"].Value = 1;
                    oDataGridViewRow.Cells["Z_Select"].Value = 1;
                    grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_OutStockCellValueChanged);
                }
                else
                {
                    grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_OutStockCellValueChanged);
                    oDataGridViewRow.Cells["IsPlanOutStockAll"].Value = 0;
                    oDataGridViewRow.Cells["Z_Select"].Value = 1;
                    grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_OutStockCellValueChanged);
                }

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The second value-changed handler, which acts only on rows that have a detail ID. Ticking
        /// Z_Select copies its value into IsPlanOutStockAll; this handler is still attached at that
        /// point, so the copy fires it again for the IsPlanOutStockAll case, which fills or clears
        /// the row's serial list. Editing OutStockDescription sends the text straight to a stored
        /// procedure.
        /// </summary>
        private void grdMain_OutStockCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                // 判断SMInvoiceDetailID是否为NULL,主要是区别需求数和实际数的界面部分
                long SMInvoiceDetailID = grdMain["InvoiceDetailID", e.RowIndex].Value == DBNull.Value ? 0 : Convert.ToInt32(grdMain["InvoiceDetailID", e.RowIndex].Value);
                // Rows without an InvoiceDetailID are skipped whatever column changed.
                if (SMInvoiceDetailID == 0)
                {
                    return;
                }
                string colName = ((DataGridViewColumn)grdMain.Columns[e.ColumnIndex]).Name;
                switch (colName)
                {
                    case "Z_Select":
                        // This write re-enters the handler through the IsPlanOutStockAll case
                        // below.
                        grdMain["IsPlanOutStockAll", e.RowIndex].Value = grdMain["Z_Select", e.RowIndex].Value;
                        break;
                    case "IsPlanOutStockAll":
                        // Unhooked for the rest of this case because the case writes Z_Select; the
                        // inner finally rehooks it even when the query throws.
                        grdMain.CellValueChanged -= new DataGridViewCellEventHandler(grdMain_OutStockCellValueChanged);
                        try
                        {

                            // The ButtonAction cell shows the number of listed codes as its button
                            // text.
                            TSDataGridViewTextBoxCell cbb = grdMain["ButtonAction", e.RowIndex] as ZalveZa.UIControl.TSDataGridViewTextBoxCell;
                            DataGridViewRow oDataGridViewRow = (DataGridViewRow)grdMain.Rows[e.RowIndex];
                            //保存已输入序列号
                            List<string> lstOutStockFact;
                            if (oDataGridViewRow.Tag == null)
                            {
                                lstOutStockFact = new List<string>();
                                oDataGridViewRow.Tag = lstOutStockFact;

                            }
                            else
                            {
                                lstOutStockFact = oDataGridViewRow.Tag as List<string>;
                            }
                            //如果计划发货数全部转换成实际发货数，则直接显示该批次已经进仓序列号
                            if ((grdMain["IsPlanOutStockAll", e.RowIndex].Value == DBNull.Value ? false : Convert.ToBoolean(grdMain["IsPlanOutStockAll", e.RowIndex].Value)))
                            {
                                // A full conversion also ticks the row. With the handler unhooked,
                                // this write does not reach the Z_Select case.
                                grdMain["Z_Select", e.RowIndex].Value = 1;

                                // Fetches this detail row's codes from view query 1013300, using a
                                // filter built by appending the numeric detail ID to the text.
                                // Codes already in the list are skipped, so repeated runs add no
                                // duplicates.
                                foreach (DataRowView Sndrv in ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, " SNOuStockStatus = 1 and InvoiceDetailID=" + SMInvoiceDetailID))
                                {
                                    if (lstOutStockFact.Contains(Sndrv["SNCode"].ToString()))
                                    {
                                        continue;
                                    }
                                    lstOutStockFact.Add(Sndrv["SNCode"].ToString());

                                }

                            }
                            else
                            {
                                // Turning IsPlanOutStockAll off empties the list in place, so the
                                // row's Tag, which holds this same object, is empty afterwards.
                                lstOutStockFact.Clear();
                            }
                            // Example: three codes in the list make the button read "3"; a cleared
                            // list makes it read "0".
                            cbb.CellButtonText = lstOutStockFact.Count.ToString();
                            // Repaints the row so the new button text shows.
                            grdMain.InvalidateRow(e.RowIndex);
                        }
                        finally
                        {
                            grdMain.CellValueChanged += new DataGridViewCellEventHandler(grdMain_OutStockCellValueChanged);

                        }

                        break;
                    // Saves the description at once. The text, with DBNull turned into "", is
                    // packed into a one-row DataTable together with the session ID, login name and
                    // detail ID and passed to ExecuteSP. The result view and data set that come
                    // back are not read here.
                    case "OutStockDescription":

                        string strPromist = (grdMain["OutStockDescription", e.RowIndex].Value == DBNull.Value ? "" : grdMain["OutStockDescription", e.RowIndex].Value.ToString());



                        DataTable dt = new DataTable();
                        dt.Columns.Add("SessionID", typeof(long));
                        dt.Columns.Add("LoginName", typeof(string));
                        dt.Columns.Add("InvoiceDetailID", typeof(long));
                        dt.Columns.Add("OutStockDescription", typeof(string));
                        DataRow dtr = dt.NewRow();
                        dtr["SessionID"] = Settings.SessionID;
                        dtr["LoginName"] = Settings.LoginName;
                        dtr["InvoiceDetailID"] = SMInvoiceDetailID;
                        dtr["OutStockDescription"] = strPromist;
                        dt.Rows.Add(dtr);
                        // AcceptChanges marks the added row as Unchanged before the table is
                        // passed on.
                        dt.AcceptChanges();
                        DataView dvSPResult = null;
                        DataSet dsSPResult = null;
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000138, dt, ref dvSPResult, ref dsSPResult);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// After the base class binds the page, the customer list is rebuilt from the whole result
        /// table. Editing is then allowed unless the list counts all bills.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            listViewCustomer.CustomerInfo = dvResult.Table;
            listViewCustomer.BuildListView();
            UpdateOutStockState(ref dvResult);
        }

        private void UpdateOutStockState(ref DataView dvResult)
        {
            // IsOutStock follows the inverse of the list view's IsAllBill. When it is false, the
            // formatting handler locks the grid.
            IsOutStock = !listViewCustomer.IsAllBill;
        }

        /// <summary>
        /// Runs for each cell as it is formatted. Process columns are set to display their bar with
        /// a "0" format. When IsOutStock is false, the cell's text turns gray and every cell except
        /// Z_Select becomes read-only as it is formatted. A cell that is still editable afterwards
        /// gets Sheet.ColorGridSubTotal as its background, which marks it as editable.
        /// </summary>
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs o)
        {
            try
            {
                // Process cells are found with an as cast, which yields null for columns whose
                // template was not swapped in OnGridColumnBuilt, and those columns are left alone.
                string colName = ((DataGridViewColumn)grdMain.Columns[o.ColumnIndex]).DataPropertyName;
                if (colName.Equals("InStockProcess") || colName.Equals("OutStockProcess"))
                {
                    ZalveZa.Controls.TSDataGridViewProcessCell processCell = ((DataGridViewRow)grdMain.Rows[o.RowIndex]).Cells[o.ColumnIndex] as ZalveZa.Controls.TSDataGridViewProcessCell;
                    if (processCell != null)
                    {
                        processCell.IsDisplayProcess = true;
                        processCell.FormatString = "0";
                    }
                }
                if (!mbolIsOutStock)
                {
                    o.CellStyle.ForeColor = Color.Gray;
                    // Z_Select stays writable, so rows can still be ticked while the rest of the
                    // grid is locked.
                    if (colName != "Z_Select")
                    {
                        grdMain[o.ColumnIndex, o.RowIndex].ReadOnly = true;
                    }
                }
                // This test runs after the lock above, so a cell locked in this pass does not get
                // the highlight.
                if (!grdMain[o.ColumnIndex, o.RowIndex].ReadOnly)
                {
                    o.CellStyle.BackColor = Sheet.ColorGridSubTotal;
                }
                if (colName.Equals("RequireProcess"))
                {
                    ZalveZa.Controls.TSDataGridViewProcessCell processCell1 = ((DataGridViewRow)grdMain.Rows[o.RowIndex]).Cells[o.ColumnIndex] as ZalveZa.Controls.TSDataGridViewProcessCell;
                    if (processCell1 != null)
                    {
                        processCell1.IsDisplayProcess = true;
                        processCell1.FormatString = "0";
                        // Removing the handler before adding it keeps a single subscription, even
                        // though this code runs on every formatting pass for the cell.
                        processCell1.TSProcessPainting -= new ZalveZa.Controls.TSDataGridViewProcessCell.TSProcessPaintEventHandler(Present_ProcessPainting);
                        processCell1.TSProcessPainting += new ZalveZa.Controls.TSDataGridViewProcessCell.TSProcessPaintEventHandler(Present_ProcessPainting);
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Sets the text shown to the right of a RequireProcess bar from two day counts: Number1,
        /// the days left before cutting, and Number2, the days left before shipping. If cutting
        /// comes later, the text is 超 (over) with the excess days, and otherwise 剩 (left) with the
        /// remaining days, each followed by 天 (days). Example: 5 and 3 give 超2天, 2 and 6 give 剩4天,
        /// and equal counts give 剩0天. The int cast drops the fraction, so 2.7 shows as 2.
        /// </summary>
        private void Present_ProcessPainting(object e, ZalveZa.Controls.TSProcessPaintArgs o)
        {
            decimal decCutDay;//切割日期剩余天数
            decimal decOutDay;//发货日期剩余天数
            try
            {
                decCutDay = o.Number1;
                  {
                    decOutDay = o.Number2;
                    if (decCutDay > decOutDay)
                    {
                        o.CellProcessRightText = "超" + (int)(decCutDay - decOutDay) + "天";
                    }
                    else
                    {

                        o.CellProcessRightText = "剩" + (int)(decOutDay - decCutDay) + "天";

                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// After the base builds the columns, each of the three process columns that exists gets a
        /// TSDataGridViewProcessCell template, so grdMain_CellFormatting can find process cells in
        /// it. AllowProduceTime2 is hidden unless ApplicationPermission.App_PMCManager is set.
        /// </summary>
        protected override void OnGridColumnBuilt()
        {

            base.OnGridColumnBuilt();
           if (grdMain.Columns.Contains("InStockProcess"))
            {
                grdMain.Columns["InStockProcess"].CellTemplate = new ZalveZa.Controls.TSDataGridViewProcessCell();
            }
            if (grdMain.Columns.Contains("OutStockProcess"))
            {

                grdMain.Columns["OutStockProcess"].CellTemplate = new ZalveZa.Controls.TSDataGridViewProcessCell();

            }
            if (grdMain.Columns.Contains("RequireProcess"))
            {
                grdMain.Columns["RequireProcess"].CellTemplate = new ZalveZa.Controls.TSDataGridViewProcessCell();
            }
            if (grdMain.Columns.Contains("AllowProduceTime2") && !ApplicationPermission.App_PMCManager)
            {
                grdMain.Columns["AllowProduceTime2"].Visible = false;
            }
        }
    }
}
