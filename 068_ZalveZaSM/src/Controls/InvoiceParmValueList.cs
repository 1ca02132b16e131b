/*
 * Shows, in an editable grid, the parameter value rows of one door parameter for Fitting, Material
 * or Glass items, and hands the chosen rows back to the host page through the ParmValueReturn
 * event. The constructor builds the grid columns for the material type and reads the configured
 * default structure. The host then sets the customer, bill date, optional DTSelect and mMovePanl,
 * and calls BinGrid, which binds either DTSelect or rows queried from the BOM tables. A quantity
 * edit asks the server for the customer's quote price and recomputes Amount, and a price edit
 * recomputes Amount too. Picking an item fills in the default structure when one is set, and the
 * return button copies each row that has a structure name into a new table, raises the event and
 * sends the move panel to the back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.Controls;

namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// 销售出库产品耗用值
    /// </summary>
    public class InvoiceParmValueList : UserControl
    {
        #region declare the event for the checkout page
        /// <summary>
        /// Signature of the handler the host supplies to override the item prompt filter; both
        /// prompt handlers raise it before they apply the filter.
        /// </summary>
        public delegate void ItemPromptCriteria(object sender, ItemPromptCriteriaArgs e);
        /// <summary>
        /// Raised through OnGetItemPromptCriteria with the door parameter ID. A non-empty
        /// ItemParmPromptCriteria set by the handler replaces the built item filter entirely
        /// instead of being appended to it.
        /// </summary>
        public event ItemPromptCriteria GetItemPromptCriteria;

        /// <summary>
        /// Signature of the handler that receives the rows picked in this control.
        /// </summary>
        public delegate void PopReturnParmValue(object sender, PopReturnParmValueArgs e);
        /// <summary>
        /// Raised once per click on the return button, with the structure name, the copied rows
        /// (possibly null), the default-structure flag and the door parameter ID.
        /// </summary>
        public event PopReturnParmValue ParmValueReturn;

        #endregion

        /// <summary>
        /// DataTable that need to bind to DataGridView
        /// </summary>
        public System.Data.DataTable DTSelect { get; set; }

        /// <summary>
        /// move panel
        /// </summary>
        public TSMovePanel mMovePanl;

        /// <summary>
        /// default structure of the material type
        /// </summary>
        private long lngDefaultStructID = 0;
        
        /// <summary>
        /// customer
        /// </summary>
        public string strCustomerNCodeID = "";
        /// <summary>
        /// Bill date passed to the price query; it is parsed with Convert.ToDateTime, so it must be
        /// empty or a parseable date, and an empty value leaves BillDate unset in the request.
        /// </summary>
        public string strBillDate = "";
        /// <summary>
        /// BOM header whose rows grvItemValues loads. The constructor turns an empty value into
        /// "0", and any value that will not parse as long is queried as 0.
        /// </summary>
        public string mstrBOMHeaderID = "";
        /// <summary>
        /// materia type
        /// </summary>
        private ItemMaterialType mInvoiceParmType;
        /// <summary>
        /// product perameter
        /// </summary>
        private int miDoorParmID;

        /// <summary>
        /// Designer container, released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlTop;
        private ZalveZa.Controls.ERPToolStrip tsButton;
        private System.Windows.Forms.ToolStripButton btnClose;
        private System.Windows.Forms.ToolStripButton btnReturn;
        /// <summary>
        /// Grid bound by BinGrid. Its design-time flags are overwritten by InitGridColumns, which
        /// makes it editable and allows adding and deleting rows.
        /// </summary>
        private ZalveZa.Controls.TSDataGridViewExt grdMain;
        public System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.ToolStripButton btnDefaultStruct;

        #region define the construction funtion of the view
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iBOMDoorParmID"></param>
        /// <param name="strBOMHeaderID">if not empty, price get from material base info</param>
        /// <param name="enMaterialType"></param>
        public InvoiceParmValueList(int iBOMDoorParmID, string strBOMHeaderID, ItemMaterialType enMaterialType)
        {
            // Must run first, because every later step uses the controls it creates.
            InitializeComponent();

            // The material type selects the visible columns, the prompt filters, the price header
            // and the default-structure config key, so it has to be set before InitGridColumns and
            // ReadDefaultStructConfig run.
            mInvoiceParmType = enMaterialType;

            miDoorParmID = iBOMDoorParmID;

            //BOMHeaderID empty - new order form
            mstrBOMHeaderID = strBOMHeaderID;
            // An empty header ID marks a new order; "0" makes the query find only rows saved under
            // header 0.
            if (mstrBOMHeaderID == "")
            {
                mstrBOMHeaderID = "0";
            }

            // Builds the columns and subscribes the prompt and begin-edit handlers. It must run
            // only once, or the handlers would be attached twice.
            InitGridColumns();

            // Loads lngDefaultStructID here so the first item picked can receive the default
            // structure. A non-numeric config value throws out of the constructor, because nothing
            // here catches it.
            ReadDefaultStructConfig();

            // These images replace the ones set by InitializeComponent, including the resource
            // image of btnDefaultStruct.
            this.btnClose.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnClose");
            this.btnReturn.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnMultiPrompt");
            this.btnDefaultStruct.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnConfig");

            // btnDefaultStruct is already wired inside InitializeComponent. Only close, return and
            // the value-change handler are attached here.
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // Drives the recomputation of Price and Amount and the default-structure fill after
            // each committed cell change.
            this.grdMain.CellValueChanged +=
                new System.Windows.Forms.DataGridViewCellEventHandler(this.grdMain_CellValueChanged);
        }
        #endregion

        #region  define the public things
        /// <summary>
        /// The host calls this after assigning mMovePanl so that the panel's own close button also
        /// hides it. Every call adds another subscription.
        /// </summary>
        public void mMovePanl_CloseButtonClick()
        {
            this.mMovePanl.CloseButtonClick += new System.EventHandler(mMovePanl_CloseButton_Click);
        }

        private void mMovePanl_CloseButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Hides the panel by moving it behind its siblings; the control and its data stay
                // alive, so reopening it keeps the grid contents.
                mMovePanl.SendToBack();
            }
            catch (Exception ex)
            {
                // Errors go to the shared handler so a failed close does not crash the page.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion
        #region  define the event function
        /// <summary>
        /// Swith the value in the current cell of grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grdMain_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            string strCell;
            System.Data.DataRowView drvCurrentRow;
            decimal decPurQty;
            decimal decPurPrice;
            long lngNCode;
            string strStructName;
            string strNCodeName;
            try
            {
                // Header cells and row headers report negative indexes and carry no data.
                if (e.ColumnIndex < 0)
                    return;
                if (e.RowIndex < 0)
                    return;

                // The branch is chosen by the bound field name rather than the column position,
                // because the number of attribute columns before PureQty changes with the
                // configuration.
                strCell = grdMain.Columns[e.ColumnIndex].DataPropertyName.Trim();

                //find the current row datarow
                drvCurrentRow = this.grdMain.Rows[e.RowIndex].DataBoundItem as DataRowView;

                // A quantity change needs a new price. For example, a quantity of 12.5 with a
                // quote of 3.20 gives Price 3.20 and Amount 40.00. With no customer set, or when
                // the lookup fails, the price is 0, so Amount becomes 0.
                if (strCell == "PureQty")
                {
                    //purchase quantity
                    if (drvCurrentRow["PureQty"] == System.DBNull.Value)
                    {
                        // An empty quantity counts as 0 for pricing and Amount.
                        decPurQty = 0;
                    }
                    else
                    {
                        decPurQty = Convert.ToDecimal(drvCurrentRow["PureQty"]);
                    }

                    //price according to the quantity
                    GetPriceByQty(drvCurrentRow.Row, out decPurPrice, decPurQty);
                    // This overwrites any price the user typed earlier with the server quote.
                    drvCurrentRow["Price"] = decPurPrice;
                    drvCurrentRow["Amount"] = decPurPrice * decPurQty;
                    // Commits the row so the new Price and Amount reach the bound table at once.
                    drvCurrentRow.Row.EndEdit();
                }
                else if (strCell == "Price")
                {
                    //purchase price
                    if (drvCurrentRow["PureQty"] == System.DBNull.Value)
                    {
                        // A price edit keeps the server quote out of it and only recomputes
                        // Amount, for example 4 × 2.50 = 10.00; empty cells count as 0.
                        decPurQty = 0;
                    }
                    else
                    {
                        decPurQty = Convert.ToDecimal(drvCurrentRow["PureQty"]);
                    }
                    if (drvCurrentRow["Price"] == System.DBNull.Value)
                    {
                        decPurPrice = 0;
                    }
                    else
                    {
                        decPurPrice = Convert.ToDecimal(drvCurrentRow["Price"]);
                    }
                    // Unlike the quantity branch, the row is left in edit mode here; the grid
                    // commits it when the row is left.
                    drvCurrentRow["Amount"] = decPurPrice * decPurQty;
                }
                else if (strCell == "NCodeItemID")
                {
                    // Changing the item can fill in the default structure, but only when all three
                    // checks below pass.
                    if (drvCurrentRow["NCodeItemID"] == System.DBNull.Value)
                    {
                        lngNCode = 0;
                    }
                    else
                    {
                        lngNCode = Convert.ToInt64(drvCurrentRow["NCodeItemID"]);
                    }
                    // A DBNull structure name turns into "", so a row without a structure passes
                    // the last check.
                    strStructName = drvCurrentRow["BOMDoorStructNCodeName"].ToString().TrimEnd();

                    //no default structure configured
                    if (lngDefaultStructID <= 0)
                        return;

                    // An empty or zero item ID means no item was chosen yet.
                    if (lngNCode <= 0)
                        return;

                    //the structure has already been chosen
                    if (strStructName != "")
                        return;

                    // Looks up the display name of the default structure each time, so a renamed
                    // structure shows its current name.
                    strNCodeName = GetNCodeName(lngDefaultStructID);
                    // Writes through the grid cells, which raises CellValueChanged again for these
                    // columns; those columns fall through every branch, so there is no recursion.
                    grdMain["BOMDoorStructID", e.RowIndex].Value = lngDefaultStructID;
                    grdMain["BOMDoorStructNCodeName", e.RowIndex].Value = strNCodeName;
                }
            }
            catch (System.Exception ex)
            {
                // Conversion failures, for example a non-numeric quantity, end up here and leave
                // the row partly updated.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }


        /// <summary>
        /// Fetch Price with quantity 
        /// </summary>
        /// <param name="drv">DataRow contains one line of information</param>
        /// <param name="decRealQuotePrice">Quotation</param>
        /// <param name="decDoorComputePriceQty">Product computing quantity</param>
        public void GetPriceByQty(System.Data.DataRow drv, out decimal decRealQuotePrice, decimal decDoorComputePriceQty)
        {
            // Calls the customer price procedure for one item and quantity and writes the returned
            // quote price to decRealQuotePrice, which stays 0 on every early exit.
            int intRows;
            int intSPIndex;
            System.Data.DataTable dtbParms;
            System.Data.DataView dvInfo;
            System.Data.DataSet dstInfo;
            int intDataProxyType;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = 0;
            string strAttribMessage;
            System.Data.DataRow drowMaterial;

            // The out value is set first so that each return path below hands back 0.
            decRealQuotePrice = decimal.Zero;

            //no customer, no price
            if (strCustomerNCodeID == "")
                return;
            // "0" is handled like an empty customer; either way no server call is made.
            if (strCustomerNCodeID == "0")
                return;

            intDataProxyType = 0;
            enDataProxyError = 0;
            strAttribMessage = "";
            intRows = 0;
            dtbParms = null;
            dvInfo = null;
            dstInfo = null;
            drowMaterial = null;

            //price enquiry of the customer
            intSPIndex = 52403;

            // The request is a one-row table named "IN". The columns declare the procedure's
            // parameter list, and most of them are left null here.
            dtbParms = new System.Data.DataTable("IN");
            dtbParms.Columns.Add("SessionID", System.Type.GetType("System.Int64"));
            dtbParms.Columns.Add("LoginName", System.Type.GetType("System.String"));
            dtbParms.Columns.Add("CustomerNCodeID", System.Type.GetType("System.Int64"));
            dtbParms.Columns.Add("MemberID", System.Type.GetType("System.Int32"));
            dtbParms.Columns.Add("ItemNCodeID", System.Type.GetType("System.Int64"));
            dtbParms.Columns.Add("ItemAttrib1", System.Type.GetType("System.Decimal"));
            dtbParms.Columns.Add("ItemAttrib2", System.Type.GetType("System.Decimal"));
            dtbParms.Columns.Add("ItemAttrib3", System.Type.GetType("System.Decimal"));
            dtbParms.Columns.Add("ItemAttrib4", System.Type.GetType("System.String"));
            dtbParms.Columns.Add("ItemAttrib5", System.Type.GetType("System.String"));
            dtbParms.Columns.Add("ItemAttrib6", System.Type.GetType("System.String"));
            dtbParms.Columns.Add("Quantity", System.Type.GetType("System.Decimal"));

            // Set to 1 below for every request made by this control.
            dtbParms.Columns.Add("Validate", System.Type.GetType("System.Int32"));

            // The price and source fields are output parameters; only RealQuotePrice is read back.
            dtbParms.Columns.Add("RealQuotePrice", System.Type.GetType("System.Decimal"));
            dtbParms.Columns.Add("RealLimitPrice", System.Type.GetType("System.Decimal"));
            dtbParms.Columns.Add("RealMinQty", System.Type.GetType("System.Decimal"));
            dtbParms.Columns.Add("RealMinAmount", System.Type.GetType("System.Decimal"));

            dtbParms.Columns.Add("PriceSourceType", System.Type.GetType("System.Int32"));
            dtbParms.Columns.Add("ItemNCode", System.Type.GetType("System.String"));
            dtbParms.Columns.Add("BillDate", System.Type.GetType("System.DateTime"));
            dtbParms.Columns.Add("SPSheetID4Base", System.Type.GetType("System.Int64"));
            dtbParms.Columns.Add("SPSheetID4Quote", System.Type.GetType("System.Int64"));
            dtbParms.Columns.Add("SPSheetID4Limit", System.Type.GetType("System.Int64"));
            dtbParms.Columns.Add("SPSheetID4MinQty", System.Type.GetType("System.Int64"));
            dtbParms.Columns.Add("SPSheetID4MinAmount", System.Type.GetType("System.Int64"));

            // Only the customer, bill date, member, item code, quantity and validate flag are
            // filled; the remaining parameters go as null.
            drowMaterial = dtbParms.NewRow();
            drowMaterial["LoginName"] = ZalveZa.AppConfig.Settings.LoginName;
            // Throws FormatException for a non-numeric customer ID, and the caller's catch reports
            // it.
            drowMaterial["CustomerNCodeID"] = Convert.ToInt64(strCustomerNCodeID);
            if (strBillDate != "")
            {
                drowMaterial["BillDate"] = Convert.ToDateTime(strBillDate);
            }
            // Member 0 asks for the customer-level price without a member.
            drowMaterial["MemberID"] = 0;

            // The item is identified by its code from the grid row, trimmed; a missing or blank
            // code leaves ItemNCode null.
            if (drv["NCode"] != System.DBNull.Value && Convert.ToString(drv["NCode"]).TrimEnd() != "")
            {
                drowMaterial["ItemNCode"] = Convert.ToString(drv["NCode"]).TrimEnd();
            }
            // The quantity is sent so the server can apply quantity-dependent pricing.
            drowMaterial["Quantity"] = decDoorComputePriceQty;
            drowMaterial["Validate"] = 1;

            dtbParms.Rows.Add(drowMaterial);
            // Accepting changes leaves the row in Unchanged state before the table is handed to
            // Execute.
            dtbParms.AcceptChanges();

            // intDataProxyType, enDataProxyError and strAttribMessage return the call status, and
            // dvInfo returns the output row.
            ZalveZa.Data.WSSynCaller.Execute(intSPIndex, dtbParms, "", ref dvInfo, ref dstInfo,
                ref intDataProxyType, ref enDataProxyError, ref strAttribMessage, ref intRows);
            // ParseDBReturn sees the raw status first; the check below then shows the message and
            // stops.
            ZalveZa.Helper.WinFunction.ParseDBReturn(intDataProxyType, enDataProxyError, strAttribMessage);

            // Any non-zero type, any error code or any message counts as a failure, and the price
            // stays 0.
            if (intDataProxyType != 0 || enDataProxyError != 0 || strAttribMessage != "")
            {
                ZalveZa.Helper.WinFunction.ShowErrorMessage(strAttribMessage);
                return;
            }

            if (dvInfo == null)
                return;

            // No result row means no price was found, so the price stays 0.
            if (dvInfo.Count <= 0)
                return;

            // Output parameters come back with an "@" prefix; a null quote becomes 0.
            decRealQuotePrice = dvInfo[0]["@RealQuotePrice"] != System.DBNull.Value ? Convert.ToDecimal(dvInfo[0]["@RealQuotePrice"]) : decimal.Zero;
        }
        #endregion
        #region define the private function
        /// <summary>
        /// Exceptions thrown by Load handlers are passed to the shared error handler instead of
        /// escaping the form.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Closing only hides the panel; no event is raised, so the host receives nothing.
                mMovePanl.SendToBack();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Collects the rows that have a structure name, raises ParmValueReturn and hides the
        /// panel.
        /// </summary>
        private void btnReturn_Click(object sender, System.EventArgs e)
        {
            System.Data.DataRowView drvCurrentRow;

            System.Data.DataRow dr;
            try
            {
                // Stays null until the first qualifying row, so a grid without structured rows
                // returns a null table.
                System.Data.DataTable dtb = null;
                // Takes the structure name of the first qualifying row only.
                string strStructName = "";
                bool blnNCodeDefaultStruct = false;

                //强制终止 单元格的编辑
                grdMain.EndEdit();

                // EndEdit just before this loop commits the cell being typed in, so its value is
                // read below. The new-row placeholder has no structure value and is skipped.
                foreach (System.Windows.Forms.DataGridViewRow drv in grdMain.Rows)
                {
                    //only the rows with a structure are returned
                    if (drv.Cells["BOMDoorStructNCodeName"].Value == null || drv.Cells["BOMDoorStructNCodeName"].Value == DBNull.Value)
                        continue;

                    // A blank or whitespace structure name also excludes the row.
                    if (drv.Cells["BOMDoorStructNCodeName"].Value.ToString().Trim() == "")
                        continue;

                    drvCurrentRow = drv.DataBoundItem as System.Data.DataRowView;

                    if (dtb == null)
                    {
                        // Clone copies the schema but not the rows, so the result holds only the
                        // rows picked here and does not depend on the grid.
                        dtb = drvCurrentRow.Row.Table.Clone();
                    }
                    dr = dtb.NewRow();
                    // ItemArray copies every column value by position; both rows share one schema,
                    // so the positions match.
                    dr.ItemArray = drvCurrentRow.Row.ItemArray;
                    dtb.Rows.Add(dr);

                    if (strStructName == "")
                    {
                        strStructName = dr["BOMDoorStructNCodeName"].ToString().TrimEnd();
                    }
                }

                // true tells the host that no row carried a structure; dtb can then be null.
                if (dtb == null || dtb.Rows.Count == 0)
                    blnNCodeDefaultStruct = true;

                PopReturnParmValueArgs vInvoice = new PopReturnParmValueArgs(strStructName, dtb, blnNCodeDefaultStruct, miDoorParmID);
                // Runs before the panel is hidden, so the handler still sees the grid in its
                // current state.
                OnParmValueReturn(vInvoice);

                mMovePanl.SendToBack();
            }
            catch (System.Exception err)
            {
                ZalveZa.Helper.WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// Build the columns of the grid
        /// </summary>
        private void InitGridColumns()
        {
            // Attribute configuration keyed "ItemAttrib1" to "ItemAttrib6"; missing keys are
            // skipped below.
            System.Collections.Generic.Dictionary<string, ItemAttribConfig> dic;

            TSDataGridViewTextBoxColumn dgtbcNCode;
            TSDataGridViewTextBoxColumn dgtbcAttrib;
            ZalveZa.Controls.TSDataGridViewColumnInfoExt extStruct;
            ZalveZa.Controls.TSDataGridViewColumnInfoExt extend;
            ZalveZa.Controls.TSDataGridViewColumnInfoExt extAttrib;

            string strHead;
            int iAttribNo;
            string strAttribKey;
            ItemAttribConfig isac;
            string strFormat;
            int iScale;

            //display the packaging attributes and structure
            dic = ZalveZa.PageCommon.CommonHelper.ReadItemAttribConfig();

            // These settings override the read-only, fixed-size design-time grid and make it
            // editable.
            grdMain.ReadOnly = false;
            grdMain.AllowUserToResizeRows = true;
            grdMain.AllowUserToAddRows = true;
            grdMain.AllowUserToCopyRows = false;
            grdMain.AllowUserToDeleteRows = true;
            grdMain.AllowUserToResizeColumns = true;
            // Clearing first makes the column order below the only one in the grid.
            grdMain.Columns.Clear();

            //structure
            extStruct = new ZalveZa.Controls.TSDataGridViewColumnInfoExt();
            // The structure prompt uses business object 303 and code class 1025;
            // CellPromptParmsNeed sends the same class 1025 again.
            extStruct.PromptBizObjID = 303;
            extStruct.NCodeClassID = 1025;

            // Visible structure column. A prompt selection fills BOMDoorStructID,
            // BOMDoorStructNCode and BOMDoorStructNCodeName from the selected NCodeItemID, NCode
            // and NCodeName.
            dgtbcNCode = new TSDataGridViewTextBoxColumn();
            dgtbcNCode.Visible = true;
            dgtbcNCode.CanBeEmpty = false;
            dgtbcNCode.ReadOnly = false;
            dgtbcNCode.TSValueType = enTSTextBoxValueType.InputString;
            dgtbcNCode.NeedSum = false;
            dgtbcNCode.HeaderText = "结构描述";
            dgtbcNCode.Width = 90;
            dgtbcNCode.DataPropertyName = "BOMDoorStructNCodeName";
            dgtbcNCode.Name = "BOMDoorStructNCodeName";
            dgtbcNCode.TextBoxReadOnly = false;
            dgtbcNCode.PromptButtonType = enPromptButtonType.Prompt;
            dgtbcNCode.PromptReturnField = "NCodeName";
            dgtbcNCode.IDColumnName = "NCodeItemID";
            dgtbcNCode.CodeColumnName = "NCode";
            dgtbcNCode.TextColumnName = "NCodeName";
            dgtbcNCode.TSInitIDColumn = "BOMDoorStructID";
            dgtbcNCode.TSInitCodeColumn = "BOMDoorStructNCode";
            dgtbcNCode.TSInitTextColumn = "BOMDoorStructNCodeName";
            dgtbcNCode.GetFocusMember = enTSTextBoxMemberType.Name;
            dgtbcNCode.LostFocusMember = enTSTextBoxMemberType.Name;
            dgtbcNCode.ValueMember = enTSTextBoxMemberType.Name;
            dgtbcNCode.ListColumns.Clear();
            dgtbcNCode.ListColumns.Add("NCodeName");
            grdMain.Columns.Add(dgtbcNCode);
            grdMain.ColumnInfoExt.Add(dgtbcNCode, extStruct);

            // Hidden structure code, filled by the prompt through TSInitCodeColumn.
            dgtbcNCode = new TSDataGridViewTextBoxColumn();
            dgtbcNCode.Visible = false;
            dgtbcNCode.CanBeEmpty = false;
            dgtbcNCode.ReadOnly = true;
            dgtbcNCode.TSValueType = enTSTextBoxValueType.InputString;
            dgtbcNCode.NeedSum = false;
            dgtbcNCode.HeaderText = "结构描述名称";
            dgtbcNCode.Width = 90;
            dgtbcNCode.DataPropertyName = "BOMDoorStructNCode";
            dgtbcNCode.Name = "BOMDoorStructNCode";
            grdMain.Columns.Add(dgtbcNCode);

            // Hidden structure ID, filled by the prompt or by the default-structure logic in
            // grdMain_CellValueChanged.
            dgtbcNCode = new TSDataGridViewTextBoxColumn();
            dgtbcNCode.Visible = false;
            dgtbcNCode.CanBeEmpty = false;
            dgtbcNCode.ReadOnly = true;
            dgtbcNCode.TSValueType = enTSTextBoxValueType.InputNumeric;
            dgtbcNCode.NeedSum = false;
            dgtbcNCode.HeaderText = "结构描述";
            dgtbcNCode.Width = 90;
            dgtbcNCode.DataPropertyName = "BOMDoorStructID";
            dgtbcNCode.Name = "BOMDoorStructID";
            grdMain.Columns.Add(dgtbcNCode);

            //material
            extend = new ZalveZa.Controls.TSDataGridViewColumnInfoExt();
            // For a material type other than these three, the header stays empty and no prompt
            // object is set.
            strHead = "";
            if (mInvoiceParmType == ItemMaterialType.Fitting)
            {
                strHead = "配件名称";
                extend.PromptBizObjID = 10132;
            }
            else if (mInvoiceParmType == ItemMaterialType.Material)
            {
                strHead = "型材名称";
                extend.PromptBizObjID = 10130;
            }
            else if (mInvoiceParmType == ItemMaterialType.Glass)
            {
                strHead = "玻璃名称";
                extend.PromptBizObjID = 10131;
            }

            // Hidden item ID. CellValueChanged and the prompt handlers key on this field name.
            dgtbcNCode = new TSDataGridViewTextBoxColumn();
            dgtbcNCode.Visible = false;
            dgtbcNCode.CanBeEmpty = true;
            dgtbcNCode.ReadOnly = true;
            dgtbcNCode.TSValueType = enTSTextBoxValueType.InputNumeric;
            dgtbcNCode.NeedSum = false;
            dgtbcNCode.HeaderText = "物料流水号";
            dgtbcNCode.Width = 90;
            dgtbcNCode.DataPropertyName = "NCodeItemID";
            dgtbcNCode.Name = "NCodeItemID";
            grdMain.Columns.Add(dgtbcNCode);

            // Visible item column. The prompt lists code and name and fills the hidden ID and code
            // columns.
            dgtbcNCode = new TSDataGridViewTextBoxColumn();
            dgtbcNCode.Visible = true;
            dgtbcNCode.CanBeEmpty = true;
            dgtbcNCode.ReadOnly = false;
            dgtbcNCode.TSValueType = enTSTextBoxValueType.InputString;
            dgtbcNCode.NeedSum = false;
            dgtbcNCode.HeaderText = strHead;
            dgtbcNCode.Width = 90;
            dgtbcNCode.DataPropertyName = "NCodeName";
            dgtbcNCode.Name = "NCodeName";
            dgtbcNCode.TextBoxReadOnly = false;
            dgtbcNCode.PromptButtonType = enPromptButtonType.Prompt;
            dgtbcNCode.PromptReturnField = "NCodeItemName";
            dgtbcNCode.IDColumnName = "NCodeItemID";
            dgtbcNCode.CodeColumnName = "NCode";
            dgtbcNCode.TextColumnName = "NCodeName";
            dgtbcNCode.TSInitIDColumn = "NCodeItemID";
            dgtbcNCode.TSInitCodeColumn = "NCode";
            dgtbcNCode.TSInitTextColumn = "NCodeName";
            dgtbcNCode.GetFocusMember = enTSTextBoxMemberType.Name;
            dgtbcNCode.LostFocusMember = enTSTextBoxMemberType.Name;
            dgtbcNCode.ValueMember = enTSTextBoxMemberType.Name;
            dgtbcNCode.ListColumns.Clear();
            dgtbcNCode.ListColumns.Add("NCode");
            dgtbcNCode.ListColumns.Add("NCodeName");
            grdMain.Columns.Add(dgtbcNCode);
            grdMain.ColumnInfoExt.Add(dgtbcNCode, extend);

            dgtbcNCode = new TSDataGridViewTextBoxColumn();
            dgtbcNCode.Visible = false;
            dgtbcNCode.CanBeEmpty = true;
            dgtbcNCode.ReadOnly = true;
            dgtbcNCode.TSValueType = enTSTextBoxValueType.InputString;
            dgtbcNCode.NeedSum = false;
            dgtbcNCode.HeaderText = "物料";
            dgtbcNCode.Width = 90;
            dgtbcNCode.DataPropertyName = "NCode";
            dgtbcNCode.Name = "NCode";
            grdMain.Columns.Add(dgtbcNCode);

            //item attributes
            for (iAttribNo = 1; iAttribNo <= 6; iAttribNo++)
            {
                // Builds "ItemAttrib1" to "ItemAttrib6", the keys of the configuration dictionary.
                strAttribKey = "ItemAttrib" + iAttribNo;
                if (!dic.ContainsKey(strAttribKey))
                    continue;

                isac = dic[strAttribKey];
                // Attributes switched off in the configuration get no column.
                if (!isac.ItemAttribInUse)
                    continue;

                // Material shows only attributes 1 and 4, Glass only 1, 2 and 6, and any other
                // non-Fitting type every attribute in use.
                if (mInvoiceParmType == ItemMaterialType.Material)
                {
                    if (iAttribNo != 1 && iAttribNo != 4)
                        continue;
                }
                else if (mInvoiceParmType == ItemMaterialType.Glass)
                {
                    if (iAttribNo != 1 && iAttribNo != 2 && iAttribNo != 6)
                        continue;
                }

                // For Fitting the loop stops at the first attribute that is in use, so Fitting
                // gets no attribute columns and no UseItemAttrib columns.
                if (mInvoiceParmType == ItemMaterialType.Fitting)
                    break;

                dgtbcAttrib = new TSDataGridViewTextBoxColumn();
                dgtbcAttrib.Visible = true;
                dgtbcAttrib.CanBeEmpty = true;
                dgtbcAttrib.ReadOnly = false;
                // DB type 0 means text input and every other type numeric input.
                dgtbcAttrib.TSValueType = isac.ItemAttribDBType == 0 ? enTSTextBoxValueType.InputString : enTSTextBoxValueType.InputNumeric;
                dgtbcAttrib.NeedSum = false;
                dgtbcAttrib.HeaderText = isac.ItemAttribCaption;
                // Attributes 1 to 3 get narrower columns (60) than 4 to 6 (90).
                dgtbcAttrib.Width = iAttribNo <= 3 ? 60 : 90;
                // The bound name comes from the configuration, so it must match the ItemAttribN
                // aliases returned by grvItemValues.
                dgtbcAttrib.DataPropertyName = isac.ItemAttribFieldName;
                dgtbcAttrib.Name = isac.ItemAttribFieldName;
                dgtbcAttrib.TextBoxReadOnly = false;

                // DB type 2 shows whole numbers, format "0".
                if (isac.ItemAttribDBType == 2)
                {
                    dgtbcAttrib.Format = "0";
                }
                else if (isac.ItemAttribDBType == 3)
                {
                    // DB type 3 adds as many decimals as the configured scale. For example, scale
                    // 3 gives "0.000", and scale 0 stays "0".
                    strFormat = "0";
                    if (isac.ItemAttribNumScale > 0)
                    {
                        strFormat += ".";
                        for (iScale = 0; iScale < isac.ItemAttribNumScale; iScale++)
                        {
                            strFormat += "0";
                        }
                    }
                    dgtbcAttrib.Format = strFormat;
                }
                // The column is added before its prompt settings are made; the settings apply to
                // the same object, so the order does not change the result.
                grdMain.Columns.Add(dgtbcAttrib);

                // Attributes backed by a code list get a prompt or dropdown and their own business
                // object and code class.
                if (isac.ItemAttribIsNCode)
                {
                    // Control type 1 gives a prompt dialog and 2 a dropdown; any other value
                    // leaves the default.
                    if (isac.ItemAttribControlType == 1)
                    {
                        dgtbcAttrib.PromptButtonType = enPromptButtonType.Prompt;
                    }
                    if (isac.ItemAttribControlType == 2)
                    {
                        dgtbcAttrib.PromptButtonType = enPromptButtonType.DropDown;
                    }
                    dgtbcAttrib.IDColumnName = "NCodeItemID";
                    dgtbcAttrib.CodeColumnName = "NCode";
                    dgtbcAttrib.TextColumnName = "NCodeName";

                    // Reference member 1 stores and shows the code, 2 the name; any other value
                    // leaves the defaults.
                    if (isac.NCodeRefMember == 1)
                    {
                        dgtbcAttrib.ValueMember = enTSTextBoxMemberType.Code;
                        dgtbcAttrib.GetFocusMember = enTSTextBoxMemberType.Code;
                        dgtbcAttrib.LostFocusMember = enTSTextBoxMemberType.Code;
                        dgtbcAttrib.PromptReturnField = "NCode";
                    }
                    else if (isac.NCodeRefMember == 2)
                    {
                        dgtbcAttrib.ValueMember = enTSTextBoxMemberType.Name;
                        dgtbcAttrib.GetFocusMember = enTSTextBoxMemberType.Name;
                        dgtbcAttrib.LostFocusMember = enTSTextBoxMemberType.Name;
                        dgtbcAttrib.PromptReturnField = "NCodeName";
                    }
                    dgtbcAttrib.ListColumns.Add("NCode");
                    dgtbcAttrib.ListColumns.Add("NCodeName");

                    extAttrib = new ZalveZa.Controls.TSDataGridViewColumnInfoExt();
                    extAttrib.PromptBizObjID = isac.BizObjID;
                    extAttrib.NCodeClassID = isac.NCodeClassID;
                    grdMain.ColumnInfoExt.Add(dgtbcAttrib, extAttrib);
                }

                //whether the item uses the attribute
                dgtbcNCode = new TSDataGridViewTextBoxColumn();
                // Hidden flag telling whether the chosen item uses this attribute;
                // grdMain_CellPromptReturn copies it from the picked item.
                dgtbcNCode.Visible = false;
                dgtbcNCode.CanBeEmpty = true;
                dgtbcNCode.ReadOnly = true;
                dgtbcNCode.TSValueType = enTSTextBoxValueType.InputNumeric;
                dgtbcNCode.NeedSum = false;
                dgtbcNCode.HeaderText = "使用辅助属性" + iAttribNo;
                dgtbcNCode.Width = 30;
                dgtbcNCode.DataPropertyName = "Use" + strAttribKey;
                dgtbcNCode.Name = "Use" + strAttribKey;
                grdMain.Columns.Add(dgtbcNCode);
            }

            // Secondary quantity, shown only for Material and Glass. Editing it is blocked in
            // grdMain_CellBeginEdit while SndUOM is empty.
            dgtbcNCode = new TSDataGridViewTextBoxColumn();
            dgtbcNCode.Visible = mInvoiceParmType == ItemMaterialType.Material || mInvoiceParmType == ItemMaterialType.Glass;
            dgtbcNCode.CanBeEmpty = true;
            dgtbcNCode.ReadOnly = false;
            dgtbcNCode.TSValueType = enTSTextBoxValueType.InputString;
            dgtbcNCode.NeedSum = true;
            // For any type other than Material, including Fitting, the Glass wording is used; the
            // column is hidden for Fitting anyway.
            dgtbcNCode.HeaderText = mInvoiceParmType == ItemMaterialType.Material ? "支数" : "块数";
            dgtbcNCode.Width = 40;
            dgtbcNCode.DataPropertyName = "SndPureQty";
            dgtbcNCode.Name = "SndPureQty";
            dgtbcNCode.Format = "0.########";
            grdMain.Columns.Add(dgtbcNCode);

            dgtbcNCode = new TSDataGridViewTextBoxColumn();
            dgtbcNCode.Visible = false;
            dgtbcNCode.CanBeEmpty = true;
            dgtbcNCode.ReadOnly = true;
            dgtbcNCode.TSValueType = enTSTextBoxValueType.InputString;
            dgtbcNCode.NeedSum = false;
            dgtbcNCode.HeaderText = mInvoiceParmType == ItemMaterialType.Material ? "支" : "块";
            dgtbcNCode.Width = 30;
            dgtbcNCode.DataPropertyName = "SndUOM";
            dgtbcNCode.Name = "SndUOM";
            grdMain.Columns.Add(dgtbcNCode);

            // Base quantity, shown only for types other than Material and Glass. Edits here
            // trigger the price lookup.
            dgtbcNCode = new TSDataGridViewTextBoxColumn();
            dgtbcNCode.Visible = mInvoiceParmType != ItemMaterialType.Material && mInvoiceParmType != ItemMaterialType.Glass;
            dgtbcNCode.CanBeEmpty = false;
            dgtbcNCode.ReadOnly = false;
            dgtbcNCode.TSValueType = enTSTextBoxValueType.InputString;
            dgtbcNCode.NeedSum = true;
            dgtbcNCode.HeaderText = "数量";
            dgtbcNCode.Width = 40;
            dgtbcNCode.DataPropertyName = "PureQty";
            dgtbcNCode.Name = "PureQty";
            dgtbcNCode.Format = "0.########";
            grdMain.Columns.Add(dgtbcNCode);

            dgtbcNCode = new TSDataGridViewTextBoxColumn();
            dgtbcNCode.Visible = mInvoiceParmType != ItemMaterialType.Material && mInvoiceParmType != ItemMaterialType.Glass;
            dgtbcNCode.CanBeEmpty = false;
            dgtbcNCode.ReadOnly = true;
            dgtbcNCode.TSValueType = enTSTextBoxValueType.InputString;
            dgtbcNCode.NeedSum = false;
            dgtbcNCode.HeaderText = "单位";
            dgtbcNCode.Width = 30;
            dgtbcNCode.DataPropertyName = "UOM";
            dgtbcNCode.Name = "UOM";
            grdMain.Columns.Add(dgtbcNCode);

            // Price is shown only for types other than Material and Glass, yet its header has
            // Material and Glass wording, which shows only if the column is made visible.
            dgtbcNCode = new TSDataGridViewTextBoxColumn();
            dgtbcNCode.Visible = mInvoiceParmType != ItemMaterialType.Material && mInvoiceParmType != ItemMaterialType.Glass;
            dgtbcNCode.CanBeEmpty = true;
            dgtbcNCode.ReadOnly = false;
            dgtbcNCode.TSValueType = enTSTextBoxValueType.InputString;
            dgtbcNCode.NeedSum = false;
            dgtbcNCode.HeaderText = mInvoiceParmType == ItemMaterialType.Material ? "单价/KG" : mInvoiceParmType == ItemMaterialType.Glass ? "单价/平方" : "单价";
            dgtbcNCode.Width = 40;
            dgtbcNCode.DataPropertyName = "Price";
            dgtbcNCode.Name = "Price";
            dgtbcNCode.Format = "0.00######";
            grdMain.Columns.Add(dgtbcNCode);

            // Read-only, because it is recomputed from quantity and price in
            // grdMain_CellValueChanged.
            dgtbcNCode = new TSDataGridViewTextBoxColumn();
            dgtbcNCode.Visible = mInvoiceParmType != ItemMaterialType.Material && mInvoiceParmType != ItemMaterialType.Glass;
            dgtbcNCode.CanBeEmpty = true;
            dgtbcNCode.ReadOnly = true;
            dgtbcNCode.TSValueType = enTSTextBoxValueType.InputString;
            dgtbcNCode.NeedSum = true;
            dgtbcNCode.HeaderText = "金额";
            dgtbcNCode.Width = 60;
            dgtbcNCode.DataPropertyName = "Amount";
            dgtbcNCode.Name = "Amount";
            dgtbcNCode.Format = "0.00######";
            grdMain.Columns.Add(dgtbcNCode);

            dgtbcNCode = new TSDataGridViewTextBoxColumn();
            dgtbcNCode.Visible = true;
            dgtbcNCode.CanBeEmpty = true;
            dgtbcNCode.ReadOnly = false;
            dgtbcNCode.TSValueType = enTSTextBoxValueType.InputString;
            dgtbcNCode.NeedSum = true;
            dgtbcNCode.HeaderText = "备注";
            dgtbcNCode.Width = 75;
            dgtbcNCode.DataPropertyName = "Description";
            dgtbcNCode.Name = "Description";
            grdMain.Columns.Add(dgtbcNCode);

            // Marks the structure name as the field the grid validates on input.
            grdMain.InputValidateField = "BOMDoorStructNCodeName";

            // These subscriptions belong here, next to the columns they serve, so InitGridColumns
            // must not be called twice.
            grdMain.CellPromptBizObjCreated += new ZalveZa.Controls.CellPromptBizObjCreatedEventHandler(grdMain_CellPromptBizObjCreated);
            grdMain.CellPromptParmsNeed += new ZalveZa.Controls.CellPromptParmsNeedEventHandler(grdMain_CellPromptParmsNeed);
            grdMain.CellPromptReturn += new ZalveZa.UIControl.CellPromptReturnEventHandler(grdMain_CellPromptReturn);
            grdMain.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(grdMain_CellBeginEdit);
        }



        /// <summary>
        /// Blocks editing of the secondary quantity until the row has a secondary unit, which the
        /// item prompt fills in.
        /// </summary>
        private void grdMain_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e)
        {
            System.Windows.Forms.DataGridViewRow dgvr;
            object oValue;
            string strColumn;

            if (e.ColumnIndex < 0) return;
            if (e.RowIndex < 0) return;

            strColumn = grdMain.Columns[e.ColumnIndex].DataPropertyName.Trim();

            // Reads the row's own SndUOM cell, so the check is per row.
            dgvr = grdMain.Rows[e.RowIndex];

            // 转换单位为空时不允许编辑
            if (strColumn == "SndPureQty")
            {
                oValue = dgvr.Cells["SndUOM"].Value;
                // Null, DBNull and whitespace all count as no unit.
                if (oValue == null || oValue == DBNull.Value || oValue.ToString().Trim() == String.Empty)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// After an item is picked, copies its base unit, secondary unit and attribute-use flags
        /// into the row.
        /// </summary>
        private void grdMain_CellPromptReturn(object sender, ZalveZa.UIControl.CellPromptReturnArgs e)
        {
            int iAttribNo;
            string strUseColumn;
            try
            {
                if (e.ColumnIndex < 0)
                    return;
                if (e.RowIndex < 0)
                    return;

                // Only item selections are handled; prompts on other columns return at once.
                if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Trim() != "NCodeItemID")
                    return;

                // A cancelled prompt has no selected row and changes nothing.
                if (e.SelectedDataRow == null)
                    return;

                grdMain.Rows[e.RowIndex].Cells["UOM"].Value = e.SelectedDataRow["UOM"];
                // Filling SndUOM is what unlocks the SndPureQty cell in grdMain_CellBeginEdit.
                grdMain.Rows[e.RowIndex].Cells["SndUOM"].Value = e.SelectedDataRow["SndUOM"];

                // A flag is copied only when both the grid and the selected row have the column,
                // because the grid holds UseItemAttrib columns only for attributes that were
                // shown.
                for (iAttribNo = 1; iAttribNo <= 6; iAttribNo++)
                {
                    strUseColumn = "UseItemAttrib" + iAttribNo;
                    if (!grdMain.Columns.Contains(strUseColumn))
                        continue;
                    if (!e.SelectedDataRow.Table.Columns.Contains(strUseColumn))
                        continue;

                    grdMain.Rows[e.RowIndex].Cells[strUseColumn].Value = e.SelectedDataRow[strUseColumn];
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Supplies the page parameters for each prompt column: the item filter for NCodeItemID and
        /// fixed code class and tree type values for the structure, remark and attribute 4 and 6
        /// columns.
        /// </summary>
        private void grdMain_CellPromptParmsNeed(object sender, ZalveZa.Controls.CellPromptParmsNeedArgs e)
        {
            try
            {
                if (e.ColumnIndex < 0)
                    return;
                if (e.RowIndex < 0)
                    return;

                string strColumn = grdMain.Columns[e.ColumnIndex].DataPropertyName.Trim();
                // The host is asked first, but its filter is applied only after the built one. For
                // example, Glass with no override sends " NCodeClassID=3 and NCodeIsLeaf=1 and
                // ItemType=2 ".
                if (strColumn == "NCodeItemID")
                {
                    //控制显示物料基档已启用的物料
                    ItemPromptCriteriaArgs e1 = new ItemPromptCriteriaArgs(miDoorParmID);
                    //调用使用者提供的事件处理器
                    OnGetItemPromptCriteria(e1);
                    //可以在使用者提供的事件处理器中决定提示信息的增加的条件
                    string strItemPromptCriteria = " NCodeClassID=3 and NCodeIsLeaf=1";
                    if (mInvoiceParmType == ItemMaterialType.Fitting)
                        strItemPromptCriteria += " and ItemType=3 ";
                    else if (mInvoiceParmType == ItemMaterialType.Material)
                        strItemPromptCriteria += " and ItemType=1 ";
                    else if (mInvoiceParmType == ItemMaterialType.Glass)
                        strItemPromptCriteria += " and ItemType=2 ";
                    // A non-empty host filter replaces the whole built filter, including the class
                    // and leaf conditions.
                    if (e1.ItemParmPromptCriteria != "")
                        strItemPromptCriteria = e1.ItemParmPromptCriteria;
                    // Added without a key check, unlike the parameters below.
                    e.PageParms.Add("CustomCriteria", strItemPromptCriteria);
                }

                //display the structure information
                if (strColumn.Equals("BOMDoorStructNCodeName"))
                {
                    // Each value is added or overwritten, so a value already in PageParms is
                    // replaced by 1025.
                    if (!e.PageParms.ContainsKey("NCodeClassID"))
                        e.PageParms.Add("NCodeClassID", "1025");
                    else
                        e.PageParms["NCodeClassID"] = "1025";
                    // TreeType 2 for the structure list; the remark and attribute columns below
                    // use 5.
                    if (!e.PageParms.ContainsKey("TreeType"))
                        e.PageParms.Add("TreeType", "2");
                    else
                        e.PageParms["TreeType"] = "2";
                }

                //configure the remarks pull-down
                if (strColumn.Equals("Description"))
                {
                    // Remarks prompt from code class 1019.
                    if (!e.PageParms.ContainsKey("NCodeClassID"))
                        e.PageParms.Add("NCodeClassID", "1019");
                    else
                        e.PageParms["NCodeClassID"] = "1019";
                    if (!e.PageParms.ContainsKey("TreeType"))
                        e.PageParms.Add("TreeType", "5");
                    else
                        e.PageParms["TreeType"] = "5";
                }

                // Attribute 4 prompts from code class 1008, whatever class the attribute
                // configuration set in ColumnInfoExt.
                if (strColumn.Equals("ItemAttrib4"))
                {
                    if (!e.PageParms.ContainsKey("NCodeClassID"))
                        e.PageParms.Add("NCodeClassID", "1008");
                    else
                        e.PageParms["NCodeClassID"] = "1008";
                    if (!e.PageParms.ContainsKey("TreeType"))
                        e.PageParms.Add("TreeType", "5");
                    else
                        e.PageParms["TreeType"] = "5";
                }

                // Attribute 6 prompts from code class 2069.
                if (strColumn.Equals("ItemAttrib6"))
                {
                    if (!e.PageParms.ContainsKey("NCodeClassID"))
                        e.PageParms.Add("NCodeClassID", "2069");
                    else
                        e.PageParms["NCodeClassID"] = "2069";
                    if (!e.PageParms.ContainsKey("TreeType"))
                        e.PageParms.Add("TreeType", "5");
                    else
                        e.PageParms["TreeType"] = "5";
                }
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Sets the item filter on the prompt object when it is created. It builds the same string
        /// as CellPromptParmsNeed and raises the host event as well, so a change to item filtering
        /// must be made in both places.
        /// </summary>
        private void grdMain_CellPromptBizObjCreated(object sender, ZalveZa.Controls.CellPromptBizObjCreatedArgs e)
        {
            string strWhere = null;
            ItemPromptCriteriaArgs e1;
            try
            {
                if (e.ColumnIndex < 0)
                    return;
                if (e.RowIndex < 0)
                    return;
                // Only the item ID column gets a filter here.
                if (grdMain.Columns[e.ColumnIndex].DataPropertyName.Trim() != "NCodeItemID")
                    return;

                // Only leaf code items of class 3 can be picked; the type condition below narrows
                // them to the current material type.
                strWhere = "  NCodeClassID=3 and NCodeIsLeaf=1 ";

                if (mInvoiceParmType == ItemMaterialType.Fitting)
                {
                    strWhere += " and ItemType=3 ";
                }
                else if (mInvoiceParmType == ItemMaterialType.Material)
                {
                    strWhere += " and ItemType=1 ";
                }
                else if (mInvoiceParmType == ItemMaterialType.Glass)
                {
                    strWhere += " and ItemType=2 ";
                }

                e1 = new ItemPromptCriteriaArgs(miDoorParmID);
                OnGetItemPromptCriteria(e1);
                // An empty override keeps the built filter.
                if (e1.ItemParmPromptCriteria != "")
                {
                    strWhere = e1.ItemParmPromptCriteria;
                }

                // The filter ends up in CriteriaCustomer on the prompt object.
                e.CriteriaCustomer = strWhere;

            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        private void btnDefaultStruct_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The dialog is modal, so the config is reloaded only after it closes.
                RequestPage.ShowDialogPage(new InvoiceParmDefaultStruct(mInvoiceParmType));
                // Reloading applies a new default to later item edits; rows already filled keep
                // their structure.
                ReadDefaultStructConfig();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Read the default structure configured for the material type
        /// </summary>
        private void ReadDefaultStructConfig()
        {
            // Loads the default structure ID for the current material type into
            // lngDefaultStructID.
            string strConfigKey;
            System.Data.DataTable dtbParms;
            System.Data.DataRow drowConfig;
            int intDataProxyType;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError;
            string strAttribMessage;
            int intRows;
            System.Data.DataView dvInfo = null;
            System.Data.DataSet dstInfo = null;

            // The Material key is the fallback for any type other than the three handled below.
            strConfigKey = "TSMultiSelectMaterial";
            if (mInvoiceParmType == ItemMaterialType.Material)
            {
                strConfigKey = "TSMultiSelectMaterial";
            }
            else if (mInvoiceParmType == ItemMaterialType.Glass)
            {
                strConfigKey = "TSMultiSelectGlass";
            }
            else if (mInvoiceParmType == ItemMaterialType.Fitting)
            {
                strConfigKey = "TSMultiSelectFitting";
            }

            // One-row "IN" table for the config read procedure; only ConfigKey is filled.
            dtbParms = new System.Data.DataTable("IN");
            dtbParms.Columns.Add("SessionID", System.Type.GetType("System.Int64"));
            dtbParms.Columns.Add("ConfigKey", System.Type.GetType("System.String"));
            dtbParms.Columns.Add("ConfigValue", System.Type.GetType("System.String"));
            dtbParms.Columns.Add("ConfigSort", System.Type.GetType("System.Int16"));

            drowConfig = dtbParms.NewRow();
            drowConfig["ConfigKey"] = strConfigKey;
            dtbParms.Rows.Add(drowConfig);
            // The row is accepted into Unchanged state before the call, as in GetPriceByQty.
            dtbParms.AcceptChanges();

            intDataProxyType = 0;
            enDataProxyError = 0;
            strAttribMessage = "";
            intRows = 0;
            // Reads the config entry for the key. The status arguments are passed on to
            // ParseDBReturn but not checked here.
            ZalveZa.Data.WSSynCaller.Execute(1009803, dtbParms, "", ref dvInfo, ref dstInfo,
                ref intDataProxyType, ref enDataProxyError, ref strAttribMessage, ref intRows);
            ZalveZa.Helper.WinFunction.ParseDBReturn(intDataProxyType, enDataProxyError, strAttribMessage);

            // A missing dataset, table or row leaves lngDefaultStructID as it was, which is 0 on
            // the first load.
            if (dstInfo == null)
                return;
            if (dstInfo.Tables.Count <= 0)
                return;
            if (dstInfo.Tables[0].Rows.Count <= 0)
                return;

            // An empty value sets 0, which turns off the default fill in grdMain_CellValueChanged.
            // A non-numeric value throws FormatException.
            lngDefaultStructID = dstInfo.Tables[0].Rows[0]["@ConfigValue"].ToString() == ""
                ? 0
                : Convert.ToInt64(dstInfo.Tables[0].Rows[0]["@ConfigValue"].ToString());
        }

        /// <summary>
        /// Get the name of a code item
        /// </summary>
        /// <param name="lngNCodeItemID"></param>
        /// <returns></returns>
        private string GetNCodeName(long lngNCodeItemID)
        {
            // Looks up a code item's display name through view query 30300.
            string strNCodeName;
            System.Data.DataView dv;

            strNCodeName = "";
            // The filter is built by string concatenation of a long, for example
            // "NCodeItemID=1234".
            dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30300, "NCodeItemID=" + lngNCodeItemID);
            // An unknown ID gives an empty name, and the structure cell is then set to "".
            if (dv.Count > 0)
            {
                strNCodeName = dv[0]["NCodeName"].ToString();
            }
            return strNCodeName;
        }
        #endregion

        #region define the general function
        /// <summary>
        /// bind form gird
        /// </summary>
        public void BinGrid()
        {
            // Binds either the host's own table or rows read from the database. Call it after the
            // host has set DTSelect or mstrBOMHeaderID.
            System.Data.DataView dv;
            // A null DTSelect means the rows are loaded from MMBOMHeaderParmValueList for this
            // door parameter and header.
            if (DTSelect == null)
                dv = grvItemValues();
            else
                dv = DTSelect.DefaultView;

            // Binding replaces any earlier source; unsaved edits made in an earlier queried view
            // go with it.
            grdMain.DataSource = dv;
        }
        #endregion

        #region define the promotion funtions
        /// <summary>
        /// Raises ParmValueReturn only when someone is subscribed; with no subscriber the picked
        /// rows are dropped.
        /// </summary>
        private void OnParmValueReturn(PopReturnParmValueArgs e)
        {
            if (ParmValueReturn != null)
                ParmValueReturn(this, e);
        }

        /// <summary>
        /// With no subscriber, ItemParmPromptCriteria keeps whatever value the constructor of
        /// ItemPromptCriteriaArgs gave it.
        /// </summary>
        private void OnGetItemPromptCriteria(ItemPromptCriteriaArgs e)
        {
            if (GetItemPromptCriteria != null)
                GetItemPromptCriteria(this, e);
        }

        /// <summary>
        /// Get DataView of the parameter values
        /// </summary>
        /// <returns></returns>
        private System.Data.DataView grvItemValues()
        {
            // Loads the saved parameter value rows for miDoorParmID and mstrBOMHeaderID, joined
            // with item, unit and structure data.
            int intDataProxyType;
            CYSAREX.Data.Contants.enDataProxyError enDataProxyError = 0;
            string strAttribMessage;
            int intRows;
            long lngBOMHeaderID;

            intDataProxyType = 0;
            enDataProxyError = 0;
            strAttribMessage = "";
            intRows = 0;

            string sql;

            // The column aliases match the grid's DataPropertyNames. Amount is computed in SQL and
            // is NULL when either PureQty or Price is NULL. The item join admits only enabled leaf
            // items of class 3, so rows whose item is forbidden keep their values but show no item
            // code or name.
            sql = @"

select  p.NCodeItemID, p.NCode, p.NCodeName, v.PureQty, v.Price, v.BOMDoorParmID, u.UOM, v.PureQty* v.Price as Amount,
        v.Description, 
        v.ItemAttrib1, v.ItemAttrib2, v.ItemAttrib3, v.ItemAttrib4, v.ItemAttrib5, v.ItemAttrib6,
        v.SndPureQty, u2.UOM as SndUOM, i.UseItemAttrib1, i.UseItemAttrib2, i.UseItemAttrib3,
        i.UseItemAttrib4, i.UseItemAttrib5, i.UseItemAttrib6,v.BOMDoorStructID,n.NCode as BOMDoorStructNCode,n.NCodeName as BOMDoorStructNCodeName
from MMBOMHeaderParmValueList v
    left outer join dbo.BDNCode p on
		p.NCodeItemID = v.NCodeItemID and
        p.NCodeClassID = 3 and 
        p.NCodeIsLeaf = 1 and 
        p.NCodeForbidden= 0
    left outer join dbo.MMItemBase i on
        v.NCodeItemID = i.NCodeItemID
	left outer join dbo.MMUOMGroup g on
		i.UOMGroupID = g.UOMGroupID
    left outer join dbo.MMUOM u on
        g.UOMGroupBaseUOMID = u.UOMID
    left outer join dbo.MMUOM u2 on
        i.SndUOMID = u2.UOMID
    left outer join dbo.BDNCode n on
        n.NCodeItemID = v.BOMDoorStructID
where   v.BOMDoorParmID = {0} and  v.BOMHeaderID= {1}
";

            // A header that fails to parse leaves 0, the same value used for new orders.
            long.TryParse(mstrBOMHeaderID, out lngBOMHeaderID);
            // Both values are numbers, so the SQL holds only digits. For example, door parameter 7
            // on a new order gives "v.BOMDoorParmID = 7 and v.BOMHeaderID= 0".
            string strSql = string.Format(sql, miDoorParmID, lngBOMHeaderID);

            System.Data.DataView dv = ZalveZa.Data.WSSynCaller.DirectQuery(strSql, "",
                ref intDataProxyType, ref enDataProxyError, ref strAttribMessage, ref intRows);
            // Status is passed on to ParseDBReturn, and the view is returned as is, even if it is
            // null.
            ZalveZa.Helper.WinFunction.ParseDBReturn(intDataProxyType, enDataProxyError, strAttribMessage);
            return dv;
        }
        #endregion

        /// <summary>
        /// Designer dispose pattern: the container's components are released only when disposing is
        /// true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar, grid and panels. Several grid flags set here are overwritten by
        /// InitGridColumns, which the constructor calls right after.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InvoiceParmValueList));
            this.pnlTop = new System.Windows.Forms.Panel();
            this.tsButton = new ZalveZa.Controls.ERPToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnReturn = new System.Windows.Forms.ToolStripButton();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.grdMain = new ZalveZa.Controls.TSDataGridViewExt();
            this.btnDefaultStruct = new System.Windows.Forms.ToolStripButton();
            this.pnlTop.SuspendLayout();
            this.tsButton.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.tsButton);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(349, 25);
            this.pnlTop.TabIndex = 0;
            // 
            // tsButton
            // 
            this.tsButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnReturn,
            this.btnDefaultStruct});
            this.tsButton.Location = new System.Drawing.Point(0, 0);
            this.tsButton.Name = "tsButton";
            this.tsButton.Size = new System.Drawing.Size(349, 25);
            this.tsButton.TabIndex = 0;
            this.tsButton.Text = "erpToolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 22);
            this.btnClose.Text = "关闭";
            // 
            // btnReturn
            // 
            this.btnReturn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(33, 22);
            this.btnReturn.Text = "取回";
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.grdMain);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 25);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(3);
            this.pnlMain.Size = new System.Drawing.Size(349, 219);
            this.pnlMain.TabIndex = 2;
            // 
            // grdMain
            // 
            this.grdMain.AllowUserToCopyRows = false;
            this.grdMain.AllowUserToDeleteRows = false;
            this.grdMain.AllowUserToOrderColumns = true;
            this.grdMain.AllowUserToResizeColumns = false;
            this.grdMain.AllowUserToResizeRows = false;
            this.grdMain.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdMain.DefaultCellStyle = dataGridViewCellStyle1;
            this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdMain.IncludeNCodeForbidden = false;
            this.grdMain.Location = new System.Drawing.Point(3, 3);
            this.grdMain.Name = "grdMain";
            this.grdMain.ReadOnly = true;
            this.grdMain.RowTemplate.Height = 23;
            this.grdMain.Size = new System.Drawing.Size(343, 213);
            this.grdMain.TabIndex = 0;
            // 
            // btnDefaultStruct
            // 
            this.btnDefaultStruct.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
            this.btnDefaultStruct.Image = ((System.Drawing.Image)(resources.GetObject("btnDefaultStruct.Image")));
            this.btnDefaultStruct.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDefaultStruct.Name = "btnDefaultStruct";
            this.btnDefaultStruct.Size = new System.Drawing.Size(105, 22);
            this.btnDefaultStruct.Text = "设置默认结构描述";
            this.btnDefaultStruct.Click += new System.EventHandler(this.btnDefaultStruct_Click);
            // 
            // InvoiceParmValueList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlTop);
            this.Name = "InvoiceParmValueList";
            this.Size = new System.Drawing.Size(349, 244);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.tsButton.ResumeLayout(false);
            this.tsButton.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
