/*
 * Adapts a TSDataGridViewExt, handed to the AdapterResultGrid base, for a stock-in result grid. It
 * tints editable cells, reacts to cell prompt events and rebinds the InvoiceName column once the
 * grid columns exist. Each event handler wraps its body in a try block and passes any exception to
 * WinFunction.DealWithError, so a failure is reported rather than thrown out of the grid event.
 * The column rebinding depends on the base column build running first.
 */
namespace ZalveZa.SM.Adapter {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Windows.Forms;
    using ZalveZa.Adapter;
    using ZalveZa.BaseType;
    using ZalveZa.Controls;
    using ZalveZa.Helper;
    using ZalveZa.UIBase;
    using ZalveZa.UIBase_Perm;
    using ZalveZa.UIControl;
    
    
    public class InStockFromHeader_Result : AdapterResultGrid {
        public InStockFromHeader_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        
        /// <summary>
        /// Sets Handled only when the prompt button click is of the View type. Every other click
        /// type passes through with Handled unchanged.
        /// </summary>
        private void grdMain_CellPromptClick(object sender, ZalveZa.UIControl.CellPromptClickEventArgs e) {
            try {
                if ((e.PromptButtonClickType == ZalveZa.UIControl.enPromptButtonClickType.View)) {
                    e.Handled = true;
                }
            } catch (System.Exception error) {WinFunction.DealWithError(error);}
        }
        
        /// <summary>
        /// Gives code in the same assembly access to grdMain; OnGridColumnBuilt reaches the grid's
        /// columns through it.
        /// </summary>
        internal ZalveZa.Controls.TSDataGridViewExt __uiNamegrdMain {
            get {
                return grdMain;
            }
        }
        
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) {
            try {
                // A negative index means a header cell, so both indexes are checked before
                // grdMain[column, row] is read, because indexing with -1 would throw. Only data
                // cells that are not read-only get the light yellow background: an editable cell
                // (2, 5) is tinted, while (-1, 5) is skipped.
                if ((((e.ColumnIndex) 
                            >= 0) 
                            && (((e.RowIndex) 
                            >= 0) 
                            && (grdMain[e.ColumnIndex, e.RowIndex].ReadOnly == false)))) {
                    e.CellStyle.BackColor = System.Drawing.Color.LightYellow;
                }
            } catch (System.Exception error) {WinFunction.DealWithError(error);}
        }
        
        private void Grid_CellPromptReturn(object sender, ZalveZa.UIControl.CellPromptReturnArgs e) {
            try {
                System.Data.DataRow selectedRow = ((System.Data.DataRow)(e.SelectedDataRow));
                // With no selected row the handler stops before any column is read.
                if ((selectedRow == null)) {
                    return;
                }
                // Each sum column is read only when it is not DBNull. A non-null value that cannot
                // be converted to Int32 throws and goes to WinFunction.DealWithError, so the
                // remaining columns are skipped.
                if ((selectedRow["SumFactFramSNQty"] != System.DBNull.Value)) {
                    System.Convert.ToInt32(selectedRow["SumFactFramSNQty"]);
                }
                if ((selectedRow["SumFactFanSNQty"] != System.DBNull.Value)) {
                    System.Convert.ToInt32(selectedRow["SumFactFanSNQty"]);
                }
                if ((selectedRow["SumFactGlassSNQty"] != System.DBNull.Value)) {
                    System.Convert.ToInt32(selectedRow["SumFactGlassSNQty"]);
                }
                if ((selectedRow["SumFactBoardSNQty"] != System.DBNull.Value)) {
                    System.Convert.ToInt32(selectedRow["SumFactBoardSNQty"]);
                }
                if ((selectedRow["SumFactWaistSNQty"] != System.DBNull.Value)) {
                    System.Convert.ToInt32(selectedRow["SumFactWaistSNQty"]);
                }
                if ((selectedRow["SumFactFittingSNQty"] != System.DBNull.Value)) {
                    System.Convert.ToInt32(selectedRow["SumFactFittingSNQty"]);
                }
                if ((selectedRow["SumFactOtherSNQty"] != System.DBNull.Value)) {
                    System.Convert.ToInt32(selectedRow["SumFactOtherSNQty"]);
                }
                if ((selectedRow["SumUnInStockedFramSNQty"] != System.DBNull.Value)) {
                    System.Convert.ToInt32(selectedRow["SumUnInStockedFramSNQty"]);
                }
                if ((selectedRow["SumUnInStockedFanSNQty"] != System.DBNull.Value)) {
                    System.Convert.ToInt32(selectedRow["SumUnInStockedFanSNQty"]);
                }
                if ((selectedRow["SumUnInStockedGlassSNQty"] != System.DBNull.Value)) {
                    System.Convert.ToInt32(selectedRow["SumUnInStockedGlassSNQty"]);
                }
                if ((selectedRow["SumUnInStockedWaistSNQty"] != System.DBNull.Value)) {
                    System.Convert.ToInt32(selectedRow["SumUnInStockedWaistSNQty"]);
                }
                if ((selectedRow["SumUnInStockedBoardSNQty"] != System.DBNull.Value)) {
                    System.Convert.ToInt32(selectedRow["SumUnInStockedBoardSNQty"]);
                }
                if ((selectedRow["SumUnInStockedFittingSNQty"] != System.DBNull.Value)) {
                    System.Convert.ToInt32(selectedRow["SumUnInStockedFittingSNQty"]);
                }
                if ((selectedRow["SumUnInStockedOhterSNQty"] != System.DBNull.Value)) {
                    System.Convert.ToInt32(selectedRow["SumUnInStockedOhterSNQty"]);
                }
            } catch (System.Exception error) {WinFunction.DealWithError(error);}
        }
        
        private void Grid_CellPromptBizObjCreated(object sender, ZalveZa.Controls.CellPromptBizObjCreatedArgs e) {
            try {
                // Gives the prompt's business object a customer criteria expression that requires
                // IsAllowProduce=1.
                e.CriteriaCustomer = "IsAllowProduce=1";
            } catch (System.Exception error) {WinFunction.DealWithError(error);}
        }
        
        protected override void OnGridColumnBuilt() {
			// The base build runs first so that the Columns collection is filled before it is
			// searched.
			base.OnGridColumnBuilt();
			// A grid with no InvoiceName column is left as built. Otherwise that column's ID, code
			// and text column names all point to InvoiceName, and its list shows only InvoiceName,
			// so the stored value, the code and the shown text are the same field.
			if ((this.__uiNamegrdMain.Columns.Contains("InvoiceName") == false)) {
				return;
			}
			((ZalveZa.UIControl.TSDataGridViewTextBoxColumn)(this.__uiNamegrdMain.Columns["InvoiceName"])).IDColumnName = "InvoiceName";
			((ZalveZa.UIControl.TSDataGridViewTextBoxColumn)(this.__uiNamegrdMain.Columns["InvoiceName"])).CodeColumnName = "InvoiceName";
			((ZalveZa.UIControl.TSDataGridViewTextBoxColumn)(this.__uiNamegrdMain.Columns["InvoiceName"])).TextColumnName = "InvoiceName";
			((ZalveZa.UIControl.TSDataGridViewTextBoxColumn)(this.__uiNamegrdMain.Columns["InvoiceName"])).ListColumns.Clear();
			((ZalveZa.UIControl.TSDataGridViewTextBoxColumn)(this.__uiNamegrdMain.Columns["InvoiceName"])).ListColumns.Add("InvoiceName");
		}
    }
}
