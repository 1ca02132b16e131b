/*
 * Configures the header-entry form of a material stock check and the grid that shows its results.
 * When the field panel's editors are created, the field panel looks each editor up by field name,
 * presets the end date and (for the MeterialItem button type) a default warehouse, and wires
 * prompt and change handlers. Those handlers read the warehouse editor's selected text and, by
 * which of "型材", "玻璃" or "配件" it contains, filter the item and series prompts and set the
 * stock-check type. The result grid subclass forwards data binding to its base and holds a
 * cell-edit guard for the Visible column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.IM.Adapter
{
    public class IMMeterialStockCheckHeaderAdd_Field : ZalveZa.Adapter.AdapterFieldPanel
    {
        public IMMeterialStockCheckHeaderAdd_Field(System.Windows.Forms.Panel panel)
            : base(panel)
        {
        }

        /// <summary>
        /// Order matters here: the editors must be fetched before any handler is attached, and
        /// SetImType runs last so the series editor and check type match whatever warehouse is
        /// already selected, including one preset from the query below.
        /// </summary>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();

            this.warehouseEditor = (ITSEditor)base.GetEditor("WarehouseNCodeID");
            this.departmentEditor = (ITSEditor)base.GetEditor("DepartmentNCodeID");
            this.endDateEditor = (ITSEditor)base.GetEditor("EndDate");
            // The end date starts as today's date in short text form, and the instant-stock
            // handler later relies on this editor existing.
            this.endDateEditor.Text = System.DateTime.Now.Date.ToShortDateString();
            this.itemNCodeEditor = (ITSEditor)base.GetEditor("ItemNCode");
            this.itemNCodeToEditor = (ITSEditor)base.GetEditor("ItemNCodeTO");
            // The ITSEditor fields above use direct casts, which throw on an editor of another
            // type, while these use as, which leaves the field null instead.
            this.meterialSeriesEditor = base.GetEditor("MeterialSeriesNCodeID") as TSEditor;
            this.itemAttrib1Editor = base.GetEditor("ItemAttrib1") as TSEditor;
            this.itemAttrib1ToEditor = base.GetEditor("ItemAttrib1TO") as TSEditor;
            this.itemAttrib2Editor = base.GetEditor("ItemAttrib2") as TSEditor;
            this.itemAttrib2ToEditor = base.GetEditor("ItemAttrib2TO") as TSEditor;
            this.itemAttrib3Editor = base.GetEditor("ItemAttrib3") as TSEditor;
            this.itemAttrib3ToEditor = base.GetEditor("ItemAttrib3TO") as TSEditor;
            this.itemAttrib4Editor = base.GetEditor("ItemAttrib4") as TSEditor;
            this.itemAttrib6Editor = base.GetEditor("ItemAttrib6") as TSEditor;
            this.stockCheckTypeEditor = (ITSEditor)base.GetEditor("StockCheckType");
            this.instantStockEditor = (ITSEditor)base.GetEditor("IMInstantStock");

            if (this.warehouseEditor != null)
            {
                ((TSEditor)this.warehouseEditor).PopupManageButtonVisible = false;
                ((TSEditor)this.warehouseEditor).PromptBizObjCreated += new PromptBizObjCreatedEventHandler(this.IMMeterialStockCheckHeaderAddField_PromptBizObjCreated_2);
                this.warehouseEditor.ValueChangedByEdit += new EventHandler(this.IMMeterialStockCheckHeaderAddField_ValueChangedByEdit_1);
                // Only the MeterialItem button type runs view query 30400; when it returns rows,
                // the first row's NCodeItemID becomes the warehouse value.
                if (base.PageParms.ContainsKey("ButtonType"))
                {
                    DataView count = new DataView();
                    string str2 = base.PageParms["ButtonType"];
                    if (str2 == "MeterialItem")
                    {
                        count = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30400, "");
                    }
                    if (count.Count > 0)
                    {
                        this.warehouseEditor.Value4DB = count.Table.Rows[0]["NCodeItemID"];
                    }
                }
            }
            if (this.departmentEditor != null)
            {
                ((TSEditor)this.departmentEditor).PopupManageButtonVisible = false;
            }
            if (this.instantStockEditor != null)
            {
                // Toggling the instant-stock box is what locks or unlocks the end date.
                this.instantStockEditor.CheckedChanged += new EventHandler(this.IMMeterialStockCheckHeaderAddField_ValueChangedByEdit_2);
            }
            if (this.meterialSeriesEditor != null)
            {
                this.meterialSeriesEditor.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(this.IMMeterialStockCheckHeaderAddField_PromptBizObjCreated_1);
                this.meterialSeriesEditor.PromptParmsNeed += new PromptParmsNeedEventHandler(this.IMMeterialStockCheckHeaderAddField_PromptParmsNeed_1);
            }
            // Both ends of the item code range share one prompt filter, so the lower and upper
            // bounds are offered the same items.
            if (this.itemNCodeEditor != null)
            {
                ((TSEditor)this.itemNCodeEditor).PromptBizObjCreated += new PromptBizObjCreatedEventHandler(this.IMMeterialStockCheckHeaderAddField_PromptBizObjCreated_3);
            }
            if (this.itemNCodeToEditor != null)
            {
                ((TSEditor)this.itemNCodeToEditor).PromptBizObjCreated += new PromptBizObjCreatedEventHandler(this.IMMeterialStockCheckHeaderAddField_PromptBizObjCreated_3);
            }
            if (this.itemAttrib6Editor != null)
            {
                this.itemAttrib6Editor.PromptParmsNeed += new PromptParmsNeedEventHandler(this.IMMeterialStockCheckHeaderAddField_PromptParmsNeed_2);
            }
            // Called here for the initial state and again from ValueChangedByEdit_1 whenever the
            // user edits the warehouse.
            this.SetImType();
        }

        /// <summary>
        /// Filters the series prompt by NCodeClassID according to the warehouse text; if none of
        /// the three markers matches, no criteria is set and the prompt is unfiltered.
        /// </summary>
        private void IMMeterialStockCheckHeaderAddField_PromptBizObjCreated_1(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // SelectedText is read through the TSEditor cast because it is not reached through
                // ITSEditor here; the first matching marker wins, in the order tested.
                string text = ((TSEditor)this.warehouseEditor).SelectedText.ToString();
                if (text.Contains("型材"))
                {
                    e.CriteriaCustomer = "NCodeClassID = 2061";
                }
                else if (text.Contains("玻璃"))
                {
                    e.CriteriaCustomer = "NCodeClassID = 2068";
                }
                else if (text.Contains("配件"))
                {
                    e.CriteriaCustomer = "NCodeClassID = 2067";
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        /// <summary>
        /// Limits the warehouse prompt to rows with WarehouseItemType 0, whatever else is entered
        /// on the form.
        /// </summary>
        private void IMMeterialStockCheckHeaderAddField_PromptBizObjCreated_2(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                e.CriteriaCustomer = "WarehouseItemType = 0";
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        /// <summary>
        /// Supplies NCodeClassID to the series prompt's page; unlike PromptBizObjCreated_1, the
        /// value falls back to 2061 when no marker matches, so the key is always filled.
        /// </summary>
        private void IMMeterialStockCheckHeaderAddField_PromptParmsNeed_1(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                string str = "2061";
                string text = ((TSEditor)this.warehouseEditor).SelectedText.ToString();
                if (text.Contains("型材"))
                {
                    str = "2061";
                }
                else if (text.Contains("玻璃"))
                {
                    str = "2068";
                }
                else if (text.Contains("配件"))
                {
                    str = "2067";
                }
                // Overwriting an existing key instead of adding again avoids the duplicate-key
                // exception Dictionary-style Add would raise on a repeated prompt.
                if (!e.PageParms.ContainsKey("NCodeClassID"))
                {
                    e.PageParms.Add("NCodeClassID", str);
                }
                else
                {
                    e.PageParms["NCodeClassID"] = str;
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        /// <summary>
        /// The ItemAttrib6 prompt always gets NCodeClassID 2069, independent of the warehouse.
        /// </summary>
        private void IMMeterialStockCheckHeaderAddField_PromptParmsNeed_2(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                if (e.PageParms.ContainsKey("NCodeClassID"))
                {
                    e.PageParms["NCodeClassID"] = "2069";
                }
                else
                {
                    string str = "2069";
                    e.PageParms.Add("NCodeClassID", str);
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        private void IMMeterialStockCheckHeaderAddField_ValueChangedByEdit_1(object sender, EventArgs e)
        {
            try
            {
                this.SetImType();
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        /// <summary>
        /// Only a warehouse whose text contains "型材" narrows the item code prompts to ItemType=1;
        /// any other warehouse leaves them unfiltered.
        /// </summary>
        private void IMMeterialStockCheckHeaderAddField_PromptBizObjCreated_3(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                if (((TSEditor)this.warehouseEditor).SelectedText.ToString().Contains("型材"))
                {
                    e.CriteriaCustomer = "ItemType=1";
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        /// <summary>
        /// Checked fixes the end date to today and makes it read-only; unchecking only makes it
        /// editable again and keeps the date that was set.
        /// </summary>
        private void IMMeterialStockCheckHeaderAddField_ValueChangedByEdit_2(object sender, EventArgs e)
        {
            if (this.instantStockEditor.Checked)
            {
                this.endDateEditor.ReadOnly = true;
                this.endDateEditor.Value4DB = DateTime.Now.Date;
            }
            else
            {
                this.endDateEditor.ReadOnly = false;
            }
        }

        /// <summary>
        /// Maps the warehouse text to a stock-check type: "型材" gives 1, "玻璃" gives 2, "配件" gives 3,
        /// tested in that order. For example, text containing both "玻璃" and "配件" yields 2. If none
        /// matches, the series editor is still enabled and the type keeps its previous value.
        /// </summary>
        private void SetImType()
        {
            // A null SelectedText means no warehouse is chosen, so the series editor is disabled
            // until one is.
            if (((TSEditor)this.warehouseEditor).SelectedText != null)
            {
                this.meterialSeriesEditor.Enabled = true;
                string text = ((TSEditor)this.warehouseEditor).SelectedText.ToString();
                if (text.Contains("型材"))
                {
                    ((TSTextBox)this.meterialSeriesEditor).Caption = "";
                    this.stockCheckTypeEditor.Value4DB = 1;
                }
                else if (text.Contains("玻璃"))
                {
                    ((TSTextBox)this.meterialSeriesEditor).Caption = "";
                    this.stockCheckTypeEditor.Value4DB = 2;
                }
                else if (text.Contains("配件"))
                {
                    ((TSTextBox)this.meterialSeriesEditor).Caption = "";
                    this.stockCheckTypeEditor.Value4DB = 3;
                }
            }
            else
            {
                this.meterialSeriesEditor.Enabled = false;
            }
        }

        /// <summary>
        /// Set once in OnEditorCreated and shared by all the handlers below; any of them can be
        /// null when the panel lacks that field.
        /// </summary>
        private ITSEditor warehouseEditor;
        private ITSEditor departmentEditor;
        private ITSEditor instantStockEditor;
        private ITSEditor endDateEditor;
        private ITSEditor itemNCodeEditor;
        private ITSEditor itemNCodeToEditor;
        private ITSEditor stockCheckTypeEditor;
        private TSEditor meterialSeriesEditor;
        private TSEditor itemAttrib1Editor;
        private TSEditor itemAttrib1ToEditor;
        private TSEditor itemAttrib2Editor;
        private TSEditor itemAttrib2ToEditor;
        private TSEditor itemAttrib3Editor;
        private TSEditor itemAttrib3ToEditor;
        private TSEditor itemAttrib4Editor;
        private TSEditor itemAttrib6Editor;
    }

    /// <summary>
    /// Result grid for the stock-check header entry; it adds no binding behaviour of its own beyond
    /// the base grid.
    /// </summary>
    public class IMMeterialStockCheckHeaderAdd_Result : ZalveZa.Adapter.AdapterResultGrid
    {
        public IMMeterialStockCheckHeaderAdd_Result(ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }

        /// <summary>
        /// Delegates straight to the base, so paging and aggregate columns work exactly as in
        /// AdapterResultGrid.
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
        }

        /// <summary>
        /// Blocks editing of a Visible cell when the same row's NCodeName is empty; other columns
        /// and header cells pass through untouched.
        /// </summary>
        private void IMMeterialStockCheckHeaderAdd_Result_BoolCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                // Negative indexes come from header cells, which have no row or column value to
                // check.
                if (e.RowIndex < 0 || e.ColumnIndex < 0)
                {
                    return;
                }
                if (this.grdMain.Columns[e.ColumnIndex].DataPropertyName != "Visible")
                {
                    return;
                }
                object obj2 = this.grdMain["NCodeName", e.RowIndex].Value;
                string name;
                if (obj2 == DBNull.Value)
                {
                    name = "";
                }
                else
                {
                    // TrimEnd with an empty array strips trailing white space, so a name of only
                    // spaces counts as blank, the same as DBNull.
                    name = obj2.ToString().TrimEnd(new char[0]);
                }
                // For example, NCodeName "  " trims to "" and cancels the edit, while "A " trims
                // to "A" and allows it.
                if (name == "")
                {
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = false;
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }
    }
}
