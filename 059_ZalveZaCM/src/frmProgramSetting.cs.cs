/*
 * Edits the pricing settings of one item: a set of on/off flags with prices and minimum areas, and
 * an editable grid of price-adjustment detail rows. The constructor sets up the grid columns and
 * fills the item picker, and SetFieldValue copies a settings row passed in through DTProgram into
 * the controls. Load then fetches the detail rows for the item in the picker through GetSingleData
 * and binds them to the grid. While the user edits, the grid handlers keep each amount equal to
 * quantity times price, append a blank row and delete rows. btnSave_Click checks the input, writes
 * the settings row by insert or update according to BIsEdit, works out the pricing id and then
 * writes every detail row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.Controls;
using CYSAREX.Data.Contants;

namespace ZalveZa.CM
{
    /// <summary>
    /// The state lives in the five fields below and in the controls. Every database call goes
    /// through PageCommonHelper.ClientExcuteSQL, and each ExecuteSP call takes its input as a
    /// DataTable named "IN".
    /// </summary>
    public class frmProgramSetting : UIPageBase
    {
        /// <summary>
        /// Pricing record id. It is used as ProductionPriceID in the edit call and on every detail
        /// row, and if it is still 0 at save time it is looked up by item after the settings row is
        /// written.
        /// </summary>
        long lnProductionPriceID = 0L;
        /// <summary>
        /// Item chosen by the caller. When it is nonzero, Load fills the picker from a view query
        /// and SetFieldValue leaves the picker alone; when it is 0, SetFieldValue takes the item
        /// from the passed row.
        /// </summary>
        long lnItemNCodeID = 0L;
        /// <summary>
        /// When true, btnSave_Click uses the update call, skips the duplicate-item check and keeps
        /// the form filled after saving; when false, it inserts and then clears every field.
        /// </summary>
        bool blIsEdit = false;
        /// <summary>
        /// Result of GetSingleData at load. When it has rows, its DefaultView is bound to the grid,
        /// so grid edits change this table.
        /// </summary>
        DataTable dtStyle = null;
        /// <summary>
        /// Settings source set through DTProgram; SetFieldValue reads only its first row.
        /// </summary>
        DataTable dtProgram = null;

        /// <summary>
        /// InitializeComponent must run first because dgvMain only exists afterwards. The
        /// designer's columns are then replaced, and SetControlPromptColumn runs its query here,
        /// before Load.
        /// </summary>
        public frmProgramSetting()
        {
            this.mbIsPageReady = true;
            this.DialogSizeAuto = true;
            InitializeComponent();
            this.PageTitle = "";

            #region 初始化加减价列表列结构
            // Each text column's Name and DataPropertyName match the column names used by Load,
            // the handlers and btnSave_Click, so renaming one breaks both the binding and the cell
            // lookups by name.
            dgvMain.Columns.Clear();
            TSDataGridViewTextBoxColumn tbcntmp = new TSDataGridViewTextBoxColumn();
            tbcntmp.Width = 100;
            tbcntmp.HeaderText = "";
            tbcntmp.Name = "ProductionAddPriceName";
            tbcntmp.DataPropertyName = "ProductionAddPriceName";
            tbcntmp.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            tbcntmp.ReadOnly = false;
            tbcntmp.TSValueType = enTSTextBoxValueType.String;
            dgvMain.Columns.Add(tbcntmp);
            tbcntmp = new TSDataGridViewTextBoxColumn();
            tbcntmp.Width = 100;
            tbcntmp.HeaderText = "";
            tbcntmp.Name = "ProductionAddPrice";
            tbcntmp.DataPropertyName = "ProductionAddPrice";
            tbcntmp.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            tbcntmp.ReadOnly = false;
            tbcntmp.TSValueType = enTSTextBoxValueType.String;
            dgvMain.Columns.Add(tbcntmp);
            tbcntmp = new TSDataGridViewTextBoxColumn();
            tbcntmp.Width = 100;
            tbcntmp.HeaderText = "";
            tbcntmp.Name = "ProductionAddPriceQty";
            tbcntmp.DataPropertyName = "ProductionAddPriceQty";
            tbcntmp.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            tbcntmp.ReadOnly = false;
            tbcntmp.TSValueType = enTSTextBoxValueType.String;
            dgvMain.Columns.Add(tbcntmp);
            tbcntmp = new TSDataGridViewTextBoxColumn();
            tbcntmp.Width = 100;
            tbcntmp.HeaderText = "";
            tbcntmp.Name = "ProductionAddAmount";
            tbcntmp.DataPropertyName = "ProductionAddAmount";
            tbcntmp.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            tbcntmp.ReadOnly = false;
            tbcntmp.TSValueType = enTSTextBoxValueType.String;
            dgvMain.Columns.Add(tbcntmp);
            // The Delete button column has no DataPropertyName, so it stays unbound and adds
            // nothing to the bound table.
            DataGridViewButtonColumn btncntmp = new DataGridViewButtonColumn();
            btncntmp.Width = 50;
            btncntmp.HeaderText = "";
            btncntmp.Name = "Delete";
            btncntmp.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            btncntmp.ReadOnly = false;
            dgvMain.Columns.Add(btncntmp);
            #endregion

            // The designer leaves the grid read-only; without this line no cell could be edited.
            dgvMain.ReadOnly = false;
            SetControlPromptColumn();
            this.Load += new EventHandler(frmProgramSetting_Load);
            dgvMain.CellContentClick += new DataGridViewCellEventHandler(dgvMain_CellContentClick);
            dgvMain.CellValueChanged += new DataGridViewCellEventHandler(dgvMain_CellValueChanged);
            dgvMain.KeyDown += new KeyEventHandler(dgvMain_KeyDown);
            dgvMain.CellFormatting += new DataGridViewCellFormattingEventHandler(dgvMain_CellFormatting);
        }

        /// <summary>
        /// Binds the detail rows for the picked item, or a single blank row when the item has none,
        /// and then shows the item name when an item id was given. Any exception is shown as a
        /// message and stack trace, and the form stays open with whatever was bound before the
        /// failure.
        /// </summary>
        void frmProgramSetting_Load(object sender, EventArgs e)
        {
            try
            {
                // GetSingleData reads the item from the picker as it stands at this point; the
                // picker update further down in this method happens after this query.
                dtStyle = GetSingleData();
                if (dtStyle != null)
                {
                    if (dtStyle.Rows.Count > 0)
                    {
                        this.dgvMain.DataSource = dtStyle.DefaultView;
                        int intRowCount = this.dgvMain.DataSource.Table.Rows.Count;

                        for (int intRowNum = 0; intRowNum < intRowCount; intRowNum++)
                        {
                            #region 加减价数值格式化
                            DataRow drRow = this.dgvMain.DataSource.Table.Rows[intRowNum];
                            // Each numeric value is rewritten as text with four decimals, and an
                            // empty value becomes "0.0000"; for example 3.5 becomes "3.5000".
                            // Convert.ToDecimal throws on text that is not a number, and that ends
                            // in the catch below.
                            drRow["ProductionAddPrice"] = (drRow["ProductionAddPrice"].ToString() != "") ? Convert.ToDecimal(drRow["ProductionAddPrice"]).ToString("0.0000") : "0.0000";
                            drRow["ProductionAddPriceQty"] = (drRow["ProductionAddPriceQty"].ToString() != "") ? Convert.ToDecimal(drRow["ProductionAddPriceQty"]).ToString("0.0000") : "0.0000";
                            drRow["ProductionAddAmount"] = (drRow["ProductionAddAmount"].ToString() != "") ? Convert.ToDecimal(drRow["ProductionAddAmount"]).ToString("0.0000") : "0.0000";
                            #endregion
                        }
                    }
                    else
                    {
                        #region 如果指标的加减价为空
                        // With no stored detail rows, a separate table with the same four columns
                        // and one blank row is bound so the grid opens with a row to type into.
                        // dtStyle itself keeps the empty result.
                        DataTable dttmp = new DataTable();
                        dttmp.Columns.Add("ProductionAddPriceName", typeof(string));
                        dttmp.Columns.Add("ProductionAddPrice", typeof(decimal));
                        dttmp.Columns.Add("ProductionAddPriceQty", typeof(decimal));
                        dttmp.Columns.Add("ProductionAddAmount", typeof(decimal));
                        DataRow drtmp = dttmp.NewRow();
                        drtmp["ProductionAddPriceName"] = "";
                        drtmp["ProductionAddPrice"] = ((decimal)0).ToString("0.0000");
                        drtmp["ProductionAddPriceQty"] = ((decimal)0).ToString("0.0000");
                        drtmp["ProductionAddAmount"] = ((decimal)0).ToString("0.0000");
                        dttmp.Rows.Add(drtmp);
                        this.dgvMain.DataSource = dttmp.DefaultView;
                        #endregion
                    }
                }

                if (this.lnItemNCodeID != 0)
                {
                    // Rows[0] throws when the query returns nothing for this id; the catch shows
                    // that as an error.
                    DataView dvtmp = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1001600, "ItemNCodeName,ItemNCodeID", string.Format("ItemNCodeID ={0}", this.lnItemNCodeID));
                    this.txtItemNCodeName.Text = dvtmp.Table.Rows[0]["ItemNCodeName"].ToString();
                    this.txtItemNCodeName.Value4DB = dvtmp.Table.Rows[0]["ItemNCodeID"].ToString();
                }
            }
            catch (Exception ex)
            {
                WinFunction.ShowErrorMessage(ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// For a cell whose column header is one of the three labels, the handler writes back the
        /// matching value from the table row at the same index, formatted with four decimals. It
        /// writes "0.0000" when the cell value is null or the table value is empty. It indexes the
        /// table by e.RowIndex, so it relies on grid rows and table rows lining up one to one.
        /// </summary>
        void dgvMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            object vlvalue = null;

            if (dgvMain.Columns[e.ColumnIndex].HeaderText == "单价")
            {
                if (dgvMain[e.ColumnIndex, e.RowIndex].Value != null
                    && dgvMain.DataSource.Table.Rows[e.RowIndex]["ProductionAddPrice"].ToString() != "")
                {
                    vlvalue = Convert.ToDecimal(dgvMain.DataSource.Table.Rows[e.RowIndex]["ProductionAddPrice"]).ToString("0.0000");
                }
                else
                {
                    vlvalue = ((decimal)0.0000).ToString("0.0000");
                }

                dgvMain[e.ColumnIndex, e.RowIndex].Value = vlvalue;
            }

            if (dgvMain.Columns[e.ColumnIndex].HeaderText == "数量")
            {
                if (dgvMain[e.ColumnIndex, e.RowIndex].Value != null
                   && dgvMain.DataSource.Table.Rows[e.RowIndex]["ProductionAddPriceQty"].ToString() != "")
                {
                    vlvalue = Convert.ToDecimal(dgvMain.DataSource.Table.Rows[e.RowIndex]["ProductionAddPriceQty"]).ToString("0.0000");
                }
                else
                {
                    vlvalue = ((decimal)0.0000).ToString("0.0000");
                }

                dgvMain[e.ColumnIndex, e.RowIndex].Value = vlvalue;
            }

            if (dgvMain.Columns[e.ColumnIndex].HeaderText == "金额")
            {
                if (dgvMain[e.ColumnIndex, e.RowIndex].Value != null
                    && dgvMain.DataSource.Table.Rows[e.RowIndex]["ProductionAddAmount"].ToString() != "")
                {
                    vlvalue = Convert.ToDecimal(dgvMain.DataSource.Table.Rows[e.RowIndex]["ProductionAddAmount"]).ToString("0.0000");
                }
                else
                {
                    vlvalue = ((decimal)0.0000).ToString("0.0000");
                }

                dgvMain[e.ColumnIndex, e.RowIndex].Value = vlvalue;
            }
        }

        /// <summary>
        /// Sets ItemNCode and ItemNCodeName as the picker's list columns and binds the result of a
        /// view query, called with an empty second argument, as the picker's data source. It runs
        /// once, from the constructor.
        /// </summary>
        private void SetControlPromptColumn()
        {
            DataView dvtmp = null;

            ((TSTextBox)txtItemNCodeName).ListColumns.Clear();
            ((TSTextBox)txtItemNCodeName).ListColumns.Add("ItemNCode");
            ((TSTextBox)txtItemNCodeName).ListColumns.Add("ItemNCodeName");
            dvtmp = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1001600, "");
            txtItemNCodeName.DataSource = dvtmp;
        }

        /// <summary>
        /// Sends a one-row "IN" table holding only ItemNCodeID and returns the table behind the
        /// returned view, or null when no view comes back. Load treats null as nothing to bind.
        /// </summary>
        private DataTable GetSingleData()
        {
            long lnItemID = 0L;
            DataRow drtmp = null;
            DataView dvResult = null;
            DataSet dsResult = null;

            // When the picker holds DBNull, the item id stays 0 and 0 is sent as the filter.
            if (this.txtItemNCodeName.Value4DB != (object)DBNull.Value)
            {
                lnItemID = Convert.ToInt64(this.txtItemNCodeName.Value4DB);
            }
            DataTable DTProgram = new DataTable("IN");
            DTProgram.Columns.Add("ItemNCodeID", typeof(Int64));
            drtmp = DTProgram.NewRow();
            drtmp["ItemNCodeID"] = lnItemID;
            DTProgram.Rows.Add(drtmp);
            int intRowNum = 0;
            CYSAREX.Data.Contants.enDataProxyError err = CYSAREX.Data.Contants.enDataProxyError.None;
            string errmsg = "";
            // The view and dataset come back through the ref arguments; only the view is used.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1026607, DTProgram, ref dvResult, ref dsResult);
            WinFunction.ParseDBReturn(intRowNum, err, errmsg);

            if (dvResult == null)
            {
                return null;
            }
            return (DataTable)dvResult.Table;
        }

        /// <summary>
        /// Plain read/write access to lnProductionPriceID. Set it before saving in edit mode,
        /// because the update call and the detail rows use it.
        /// </summary>
        public long GetProductionPriceID
        {
            set { this.lnProductionPriceID = value; }
            get { return this.lnProductionPriceID; }
        }

        /// <summary>
        /// Set this before Load so that Load can fill the picker; SetFieldValue also checks it to
        /// decide whether to take the item from the passed row.
        /// </summary>
        public long GetItemNCodeID
        {
            set { this.lnItemNCodeID = value; }
            get { return this.lnItemNCodeID; }
        }

        /// <summary>
        /// Selects between the insert path and the update path in btnSave_Click.
        /// </summary>
        public bool BIsEdit
        {
            set { this.blIsEdit = value; }
            get { return this.blIsEdit; }
        }

        /// <summary>
        /// Write-only. The table is only stored here and is read later by SetFieldValue.
        /// </summary>
        public DataTable DTProgram
        {
            set { this.dtProgram = value; }
        }

        /// <summary>
        /// Copies the first row of the DTProgram table into the checkboxes and text boxes, and
        /// returns without change when no table or no rows were given. Each Convert call throws on
        /// DBNull or on a missing column, and there is no catch here, so the caller gets the
        /// exception.
        /// </summary>
        public void SetFieldValue()
        {
            decimal dcTmp = 0M;
            DataRow drTmp = null;
            bool blTmp = false;

            if (dtProgram == null || dtProgram.Rows.Count <= 0)
            {
                return;
            }

            // drTmp.Table.Rows[0] below is drTmp itself, because drTmp is row 0 of its table.
            drTmp = (DataRow)dtProgram.Rows[0];
            if (this.lnItemNCodeID == 0)
            {
                this.txtItemNCodeName.Text = drTmp.Table.Rows[0]["ItemNCodeName"].ToString();
                this.txtItemNCodeName.Value4DB = drTmp.Table.Rows[0]["ItemNCodeID"].ToString();
            }

            blTmp = Convert.ToBoolean(drTmp["IsUseTotalAreaMLYAreaPrice"]);
            this.chkTotalAreaMultiPrice.Checked = blTmp;
            dcTmp = Convert.ToDecimal(drTmp["TotalAreaPrice"]);
            // Settings amounts are shown with two decimals, so 12.5 shows as "12.50", while grid
            // values use four.
            this.txtAllPrice.Text = dcTmp.ToString("0.00");
            dcTmp = Convert.ToDecimal(drTmp["MinTotalArea"]);
            this.txtLowestPriceArea.Text = dcTmp.ToString("0.00");
            blTmp = Convert.ToBoolean(drTmp["IsUseActiveFanQtyMLYSingleFanPrice"]);
            this.chkAutoFanMultiSingle.Checked = blTmp;
            dcTmp = Convert.ToDecimal(drTmp["SingleFanPrice"]);
            this.txtSingleAutoPriceToAuto.Text = dcTmp.ToString("0.00");
            blTmp = Convert.ToBoolean(drTmp["IsUseActiveFanAreaMLYAreaPrice"]);
            this.chkSingleFanMultiSingleToAuto.Checked = blTmp;
            dcTmp = Convert.ToDecimal(drTmp["SingleActiveFanAreaPrice"]);
            this.txtSingleAreaPrice.Text = dcTmp.ToString("0.00");
            dcTmp = Convert.ToDecimal(drTmp["MinSingleActiveFanArea"]);
            this.txtLowestSingleAddPriceToAuto.Text = dcTmp.ToString("0.00");
            blTmp = Convert.ToBoolean(drTmp["IsUseActiveAreaMLYAreaPrice"]);
            this.chkAutoTotalAreaMultiAuto.Checked = blTmp;
            dcTmp = Convert.ToDecimal(drTmp["TotalActiveFanAreaPrice"]);
            this.txtTotalAreaPriceToAuto.Text = dcTmp.ToString("0.00");
            dcTmp = Convert.ToDecimal(drTmp["MinTotalActiveFanArea"]);
            this.txtLowestTotalAddPriceToAuto.Text = dcTmp.ToString("0.00");
            blTmp = Convert.ToBoolean(drTmp["IsUseFixedFanMLYFanPrice"]);
            this.chkConfirmFanMultiSingle.Checked = blTmp;
            dcTmp = Convert.ToDecimal(drTmp["SingleFixedFanPrice"]);
            this.txtSingleAutoPriceToConfirm.Text = dcTmp.ToString("0.00");
            blTmp = Convert.ToBoolean(drTmp["IsUseFixedFanAreaMLYAreaPrice"]);
            this.chkSingleFanMultiSingleToConfirm.Checked = blTmp;
            dcTmp = Convert.ToDecimal(drTmp["SingleFixedFanAreaPrice"]);
            this.txtAllPriceToConfirm.Text = dcTmp.ToString("0.00");
            dcTmp = Convert.ToDecimal(drTmp["MinSingleFixedFanArea"]);
            this.txtLowestSingleAddPriceToConfirm.Text = dcTmp.ToString("0.00");
            blTmp = Convert.ToBoolean(drTmp["IsUseFixedAreaMLYAreaPrice"]);
            this.chkConfirmTotalAreaMultiConfirm.Checked = blTmp;
            dcTmp = Convert.ToDecimal(drTmp["TotalFixedFanAreaPrice"]);
            this.txtTotalAreaPriceToConfirm.Text = dcTmp.ToString("0.00");
            dcTmp = Convert.ToDecimal(drTmp["MinTotalFixedFanArea"]);
            this.txtLowestTotalAddPriceToConfirm.Text = dcTmp.ToString("0.00");
        }

        /// <summary>
        /// Appends a blank detail row only when the clicked row is the last grid row, its name is
        /// filled, and its price, quantity and amount are all nonzero. For example, name "A", price
        /// 2, quantity 3 and amount 6 adds a row, while amount 0 does not. The handler does not
        /// check which column was clicked, so clicks on the Delete button column also arrive here.
        /// </summary>
        private void dgvMain_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataRow drtmp = null;
            DataTable dttmp = null;

            if (e.RowIndex == this.dgvMain.Rows.Count - 1
                && this.dgvMain.Rows[e.RowIndex].Cells["ProductionAddPriceName"].Value.ToString() != "")
            {
                if (Convert.ToDecimal(this.dgvMain.Rows[e.RowIndex].Cells["ProductionAddPrice"].Value) != 0
                    && Convert.ToDecimal(this.dgvMain.Rows[e.RowIndex].Cells["ProductionAddPriceQty"].Value) != 0
                    && Convert.ToDecimal(this.dgvMain.Rows[e.RowIndex].Cells["ProductionAddAmount"].Value) != 0)
                {
                    dttmp = (DataTable)this.dgvMain.DataSource.Table;
                    drtmp = dttmp.NewRow();
                    drtmp["ProductionAddPriceName"] = "";
                    drtmp["ProductionAddPrice"] = ((decimal)0).ToString("0.0000");
                    drtmp["ProductionAddPriceQty"] = ((decimal)0).ToString("0.0000");
                    drtmp["ProductionAddAmount"] = ((decimal)0).ToString("0.0000");
                    dttmp.Rows.Add(drtmp);
                    // Rebinding to the same table's DefaultView makes the grid show the added row.
                    this.dgvMain.DataSource = dttmp.DefaultView;
                }
            }
        }

        /// <summary>
        /// Keeps amount equal to quantity times price on the changed row; quantity 2.5 and price 4
        /// give 10.0. It runs on a change to any column, including the name and the amount itself.
        /// Text that is not a number makes Convert.ToDecimal throw, and the exception goes to
        /// DealWithError with the amount left unchanged.
        /// </summary>
        private void dgvMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            decimal dcQty = 0M;
            decimal dcPrice = 0M;

            try
            {
                // Header cells report -1 as their row or column index, so they are skipped.
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    dcQty = Convert.ToDecimal(this.dgvMain.Rows[e.RowIndex].Cells["ProductionAddPriceQty"].Value);
                    dcPrice = Convert.ToDecimal(this.dgvMain.Rows[e.RowIndex].Cells["ProductionAddPrice"].Value);
                    this.dgvMain.Rows[e.RowIndex].Cells["ProductionAddAmount"].Value = dcQty * dcPrice;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The Delete key removes the row holding the current cell by passing its index to the
        /// grid's DeleteRow. The designer sets AllowUserToDeleteRows to false, so this handler is
        /// how rows leave the grid.
        /// </summary>
        void dgvMain_KeyDown(object sender, KeyEventArgs e)
        {
            int intRow = 0;

            intRow = dgvMain.CurrentCell.RowIndex;

            if (e.KeyCode == Keys.Delete)
            {
                dgvMain.DeleteRow(intRow);
            }
        }

        /// <summary>
        /// Wired to btnClose in InitializeComponent; closing discards unsaved edits.
        /// </summary>
        private void friCancle_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.ShowErrorMessage(ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// All parsing and checks happen before the first database call, so a bad number, a missing
        /// item or an incomplete detail row stops the save with nothing written. After that it
        /// writes the settings row, makes sure the pricing id is known, sends that id alone in one
        /// ExecuteSP call and writes all detail rows in another. Any exception in this chain is
        /// caught at the end and shown, and steps already completed stay in effect.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            bool blIsUseTotalAreaMLYAreaPrice = false;
            decimal dcTotalAreaPrice = 0M;
            decimal dcMinTotalArea = 0M;
            bool blIsUseActiveFanQtyMLYSingleFanPrice = false;
            decimal dcSingleFanPrice = 0M;
            bool blIsUseActiveFanAreaMLYAreaPrice = false;
            decimal dcSingleActiveFanAreaPrice = 0M;
            decimal dcMinSingleActiveFanArea = 0M;
            bool blIsUseActiveAreaMLYAreaPrice = false;
            decimal dcTotalActiveFanAreaPrice = 0M;
            decimal dcMinTotalActiveFanArea = 0M;
            bool blIsUseFixedFanMLYFanPrice = false;
            decimal dcSingleFixedFanPrice = 0M;
            bool blIsUseFixedFanAreaMLYAreaPrice = false;
            decimal dcSingleFixedFanAreaPrice = 0M;
            decimal dcMinSingleFixedFanArea = 0M;
            bool blIsUseFixedAreaMLYAreaPrice = false;
            decimal dcTotalFixedFanAreaPrice = 0M;
            decimal dcMinTotalFixedFanArea = 0M;
            long lnItemID = 0;
            DataTable vldt = null;
            DataRow drtmp = null;
            int intRowCount = 0;
            CYSAREX.Data.Contants.enDataProxyError enError = CYSAREX.Data.Contants.enDataProxyError.None;
            string strErrorMsg = "";
            DataView dvsresult = null;
            DataSet dssResult = null;

            try
            {
                // An empty text box leaves its value at 0, while text that is not a number makes
                // Convert.ToDecimal throw before anything is saved.
                blIsUseTotalAreaMLYAreaPrice = chkTotalAreaMultiPrice.Checked;
                if (this.txtAllPrice.Text != "")
                {
                    dcTotalAreaPrice = Convert.ToDecimal(this.txtAllPrice.Text);
                }
                if (this.txtLowestPriceArea.Text != "")
                {
                    dcMinTotalArea = Convert.ToDecimal(this.txtLowestPriceArea.Text);
                }
                blIsUseActiveFanQtyMLYSingleFanPrice = chkAutoFanMultiSingle.Checked;
                if (this.txtSingleAutoPriceToAuto.Text != "")
                {
                    dcSingleFanPrice = Convert.ToDecimal(this.txtSingleAutoPriceToAuto.Text);
                }
                blIsUseActiveFanAreaMLYAreaPrice = chkSingleFanMultiSingleToAuto.Checked;
                if (this.txtSingleAreaPrice.Text != "")
                {
                    dcSingleActiveFanAreaPrice = Convert.ToDecimal(this.txtSingleAreaPrice.Text);
                }
                if (this.txtLowestSingleAddPriceToAuto.Text != "")
                {
                    dcMinSingleActiveFanArea = Convert.ToDecimal(this.txtLowestSingleAddPriceToAuto.Text);
                }
                blIsUseActiveAreaMLYAreaPrice = chkAutoTotalAreaMultiAuto.Checked;
                if (this.txtTotalAreaPriceToAuto.Text != "")
                {
                    dcTotalActiveFanAreaPrice = Convert.ToDecimal(this.txtTotalAreaPriceToAuto.Text);
                }
                if (this.txtLowestTotalAddPriceToAuto.Text != "")
                {
                    dcMinTotalActiveFanArea = Convert.ToDecimal(this.txtLowestTotalAddPriceToAuto.Text);
                }
                blIsUseFixedFanMLYFanPrice = chkConfirmFanMultiSingle.Checked;
                if (this.txtSingleAutoPriceToConfirm.Text != "")
                {
                    dcSingleFixedFanPrice = Convert.ToDecimal(this.txtSingleAutoPriceToConfirm.Text);
                }
                blIsUseFixedFanAreaMLYAreaPrice = chkSingleFanMultiSingleToConfirm.Checked;
                if (this.txtAllPriceToConfirm.Text != "")
                {
                    dcSingleFixedFanAreaPrice = Convert.ToDecimal(this.txtAllPriceToConfirm.Text);
                }
                if (this.txtLowestSingleAddPriceToConfirm.Text != "")
                {
                    dcMinSingleFixedFanArea = Convert.ToDecimal(this.txtLowestSingleAddPriceToConfirm.Text);
                }
                blIsUseFixedAreaMLYAreaPrice = chkConfirmTotalAreaMultiConfirm.Checked;
                if (this.txtTotalAreaPriceToConfirm.Text != "")
                {
                    dcTotalFixedFanAreaPrice = Convert.ToDecimal(this.txtTotalAreaPriceToConfirm.Text);
                }
                if (this.txtLowestTotalAddPriceToConfirm.Text != "")
                {
                    dcMinTotalFixedFanArea = Convert.ToDecimal(this.txtLowestTotalAddPriceToConfirm.Text);
                }

                if (this.txtItemNCodeName.Value4DB == (object)DBNull.Value)
                {
                    throw new Exception("产品名称不能为空！");
                }

                // Every bound row must have all four values, including a blank row added by Load
                // or by a click. An untouched blank row has an empty name, so it blocks the save
                // until it is filled in or removed with the Delete key.
                intRowCount = this.dgvMain.DataSource.Table.Rows.Count;
                for (int intRowNum = 0; intRowNum < intRowCount; intRowNum++)
                {
                    DataRow drRow = this.dgvMain.DataSource.Table.Rows[intRowNum];
                    if (drRow["ProductionAddPriceName"].ToString() == ""
                        || drRow["ProductionAddPriceQty"].ToString() == ""
                        || drRow["ProductionAddPrice"].ToString() == ""
                        || drRow["ProductionAddAmount"].ToString() == "")
                    {
                        throw new Exception("加减价项目数据不能为空！");
                    }
                }

                // Reached only when Value4DB is not DBNull, so the conversion gets the picker's
                // stored id.
                lnItemID = Convert.ToInt64(this.txtItemNCodeName.Value4DB);
                // In insert mode only, an item that already has a non-empty ProductionPriceID in
                // this view is refused, so this path gives each item at most one pricing record.
                if (!this.blIsEdit)
                {
                    DataView dvExist = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(126100, "ProductionPriceID", string.Format("ItemNCodeID = {0}", lnItemID));
                    if (dvExist.Table.Rows.Count > 0
                        && dvExist.Table.Rows[0]["ProductionPriceID"].ToString().Trim() != "")
                    {
                        throw new Exception("当前产品已经设置计价！请选择其他产品进行设置。");
                    }
                }

                #region 计价主表
                // The settings row has 20 columns: ItemNCodeID followed by the 19 values read
                // above. They use the same names that SetFieldValue reads back.
                vldt = new DataTable("IN");
                vldt.Columns.Add("ItemNCodeID", typeof(Int64));
                vldt.Columns.Add("IsUseTotalAreaMLYAreaPrice", typeof(bool));
                vldt.Columns.Add("TotalAreaPrice", typeof(Decimal));
                vldt.Columns.Add("MinTotalArea", typeof(Decimal));
                vldt.Columns.Add("IsUseActiveFanQtyMLYSingleFanPrice", typeof(bool));
                vldt.Columns.Add("SingleFanPrice", typeof(Decimal));
                vldt.Columns.Add("IsUseActiveFanAreaMLYAreaPrice", typeof(bool));
                vldt.Columns.Add("SingleActiveFanAreaPrice", typeof(Decimal));
                vldt.Columns.Add("MinSingleActiveFanArea", typeof(Decimal));
                vldt.Columns.Add("IsUseActiveAreaMLYAreaPrice", typeof(bool));
                vldt.Columns.Add("TotalActiveFanAreaPrice", typeof(Decimal));
                vldt.Columns.Add("MinTotalActiveFanArea", typeof(Decimal));
                vldt.Columns.Add("IsUseFixedFanMLYFanPrice", typeof(bool));
                vldt.Columns.Add("SingleFixedFanPrice", typeof(Decimal));
                vldt.Columns.Add("IsUseFixedFanAreaMLYAreaPrice", typeof(bool));
                vldt.Columns.Add("SingleFixedFanAreaPrice", typeof(Decimal));
                vldt.Columns.Add("MinSingleFixedFanArea", typeof(Decimal));
                vldt.Columns.Add("IsUseFixedAreaMLYAreaPrice", typeof(bool));
                vldt.Columns.Add("TotalFixedFanAreaPrice", typeof(Decimal));
                vldt.Columns.Add("MinTotalFixedFanArea", typeof(Decimal));
                drtmp = vldt.NewRow();
                drtmp["ItemNCodeID"] = lnItemID;
                drtmp["IsUseTotalAreaMLYAreaPrice"] = blIsUseTotalAreaMLYAreaPrice;
                drtmp["TotalAreaPrice"] = dcTotalAreaPrice;
                drtmp["MinTotalArea"] = dcMinTotalArea;
                drtmp["IsUseActiveFanQtyMLYSingleFanPrice"] = blIsUseActiveFanQtyMLYSingleFanPrice;
                drtmp["SingleFanPrice"] = dcSingleFanPrice;
                drtmp["IsUseActiveFanAreaMLYAreaPrice"] = blIsUseActiveFanAreaMLYAreaPrice;
                drtmp["SingleActiveFanAreaPrice"] = dcSingleActiveFanAreaPrice;
                drtmp["MinSingleActiveFanArea"] = dcMinSingleActiveFanArea;
                drtmp["IsUseActiveAreaMLYAreaPrice"] = blIsUseActiveAreaMLYAreaPrice;
                drtmp["TotalActiveFanAreaPrice"] = dcTotalActiveFanAreaPrice;
                drtmp["MinTotalActiveFanArea"] = dcMinTotalActiveFanArea;
                drtmp["IsUseFixedFanMLYFanPrice"] = blIsUseFixedFanMLYFanPrice;
                drtmp["SingleFixedFanPrice"] = dcSingleFixedFanPrice;
                drtmp["IsUseFixedFanAreaMLYAreaPrice"] = blIsUseFixedFanAreaMLYAreaPrice;
                drtmp["SingleFixedFanAreaPrice"] = dcSingleFixedFanAreaPrice;
                drtmp["MinSingleFixedFanArea"] = dcMinSingleFixedFanArea;
                drtmp["IsUseFixedAreaMLYAreaPrice"] = blIsUseFixedAreaMLYAreaPrice;
                drtmp["TotalFixedFanAreaPrice"] = dcTotalFixedFanAreaPrice;
                drtmp["MinTotalFixedFanArea"] = dcMinTotalFixedFanArea;
                vldt.Rows.Add(drtmp);
                vldt.AcceptChanges();

                if (this.blIsEdit)
                {
                    // In edit mode ProductionPriceID is appended as the last column, so the update
                    // call gets the record id; the insert call gets the table without that column.
                    vldt.Columns.Add("ProductionPriceID", typeof(Int64));
                    vldt.Rows[0]["ProductionPriceID"] = this.lnProductionPriceID;
                    vldt.AcceptChanges();
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1026604, vldt, ref dvsresult, ref dssResult);
                }
                else
                {
                    // Insert call; blIsEdit alone decides which of the two calls runs.
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1026603, vldt, ref dvsresult, ref dssResult);
                }
                WinFunction.ParseDBReturn(0, enError, strErrorMsg);
                #endregion

                #region 加减价明细
                if (this.dgvMain.DataSource != null)
                {
                    // The code does not read the insert call's result, so the new id is looked up
                    // by item here. If the lookup returns no rows, the id stays 0 and the detail
                    // rows are sent with 0.
                    if (this.lnProductionPriceID == 0)
                    {
                        DataView dvPriceID = null;
                        DataTable dtItem = new DataTable("IN");
                        dtItem.Columns.Add("ItemNCodeID", typeof(Int64));
                        drtmp = dtItem.NewRow();
                        drtmp["ItemNCodeID"] = lnItemID;
                        dtItem.Rows.Add(drtmp);
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1026608, dtItem, ref dvPriceID, ref dssResult);
                        if (dvPriceID.Table.Rows.Count > 0)
                        {
                            this.lnProductionPriceID = Convert.ToInt64(dvPriceID.Table.Rows[0]["ProductionPriceID"]);
                        }
                    }

                    // The pricing id is sent alone in its own ExecuteSP call before any detail row
                    // is sent.
                    DataTable dtPriceID = new DataTable("IN");
                    dtPriceID.Columns.Add("ProductionPriceID", typeof(Int64));
                    drtmp = dtPriceID.NewRow();
                    drtmp["ProductionPriceID"] = this.lnProductionPriceID;
                    dtPriceID.Rows.Add(drtmp);
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1026609, dtPriceID, ref dvsresult, ref dssResult);

                    // All detail rows go out in a single call; when no rows are bound, both
                    // building the table and the call are skipped.
                    if (this.dgvMain.DataSource.Table.Rows.Count > 0)
                    {
                        DataTable vldttmp = new DataTable("IN");
                        vldttmp.Columns.Add("ProductionPriceID", typeof(Int64));
                        vldttmp.Columns.Add("ProductionAddPriceName", typeof(string));
                        vldttmp.Columns.Add("ProductionAddPriceQty", typeof(decimal));
                        vldttmp.Columns.Add("ProductionAddPrice", typeof(decimal));
                        vldttmp.Columns.Add("ProductionAddAmount", typeof(decimal));
                        intRowCount = this.dgvMain.DataSource.Table.Rows.Count;
                        // Each grid row is copied with the pricing id in front. The text values
                        // written by Load, such as "0.0000", go into this table's decimal columns.
                        for (int intRowNum = 0; intRowNum < intRowCount; intRowNum++)
                        {
                            DataRow drRow = this.dgvMain.DataSource.Table.Rows[intRowNum];
                            drtmp = vldttmp.NewRow();
                            drtmp["ProductionPriceID"] = this.lnProductionPriceID;
                            drtmp["ProductionAddPriceName"] = drRow["ProductionAddPriceName"];
                            drtmp["ProductionAddPriceQty"] = drRow["ProductionAddPriceQty"];
                            drtmp["ProductionAddPrice"] = drRow["ProductionAddPrice"];
                            drtmp["ProductionAddAmount"] = drRow["ProductionAddAmount"];
                            vldttmp.Rows.Add(drtmp);
                        }
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1026606, vldttmp, ref dvsresult, ref dssResult);
                        WinFunction.ParseDBReturn(0, enError, strErrorMsg);
                    }
                }
                #endregion

                WinFunction.ShowNormalMessage("保存成功。");

                // After an insert the form is cleared for the next item and the grid is unbound;
                // in edit mode the saved values stay on screen.
                if (!this.blIsEdit)
                {
                    this.txtItemNCodeName.Value4DB = null;
                    this.chkTotalAreaMultiPrice.Checked = false;
                    this.txtAllPrice.Text = "";
                    this.txtLowestPriceArea.Text = "";
                    this.chkAutoFanMultiSingle.Checked = false;
                    this.txtSingleAutoPriceToAuto.Text = "";
                    this.chkSingleFanMultiSingleToAuto.Checked = false;
                    this.txtSingleAreaPrice.Text = "";
                    this.txtLowestSingleAddPriceToAuto.Text = "";
                    this.chkAutoTotalAreaMultiAuto.Checked = false;
                    this.txtTotalAreaPriceToAuto.Text = "";
                    this.txtLowestTotalAddPriceToAuto.Text = "";
                    this.chkConfirmFanMultiSingle.Checked = false;
                    this.txtSingleAutoPriceToConfirm.Text = "";
                    this.chkSingleFanMultiSingleToConfirm.Checked = false;
                    this.txtAllPriceToConfirm.Text = "";
                    this.txtLowestSingleAddPriceToConfirm.Text = "";
                    this.chkConfirmTotalAreaMultiConfirm.Checked = false;
                    this.txtTotalAreaPriceToConfirm.Text = "";
                    this.txtLowestTotalAddPriceToConfirm.Text = "";
                    this.dgvMain.DataSource = null;
                }
            }
            catch (Exception ex)
            {
                WinFunction.ShowErrorMessage(ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Releases the designer container if it was created, then lets the base class dispose the
        /// controls.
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
        /// Lays out a top panel with the save and close buttons, a panel with the item picker, the
        /// detail grid docked right, and three group boxes stacked on the left, with the first two
        /// docked to the top and the last filling the rest. It wires both button clicks, while the
        /// grid events are wired in the constructor. All captions are left empty here. The grid
        /// starts read-only, with adding rows allowed and deleting rows turned off.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlChose = new System.Windows.Forms.Panel();
            this.txtItemNCodeName = new ZalveZa.Controls.TSEditor();
            this.gbPriceEdit = new System.Windows.Forms.GroupBox();
            this.dgvMain = new ZalveZa.Controls.TSDataGridViewExt();
            this.gbAreas = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtLowestPriceArea = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtAllPrice = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkTotalAreaMultiPrice = new System.Windows.Forms.CheckBox();
            this.gbAutoFan = new System.Windows.Forms.GroupBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtLowestTotalAddPriceToAuto = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.txtTotalAreaPriceToAuto = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.chkAutoTotalAreaMultiAuto = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txtLowestSingleAddPriceToAuto = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtSingleAreaPrice = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.chkSingleFanMultiSingleToAuto = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtSingleAutoPriceToAuto = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.chkAutoFanMultiSingle = new System.Windows.Forms.CheckBox();
            this.gbConfirmFan = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtLowestTotalAddPriceToConfirm = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.txtTotalAreaPriceToConfirm = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.chkConfirmTotalAreaMultiConfirm = new System.Windows.Forms.CheckBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtLowestSingleAddPriceToConfirm = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtAllPriceToConfirm = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.chkSingleFanMultiSingleToConfirm = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.txtSingleAutoPriceToConfirm = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.chkConfirmFanMultiSingle = new System.Windows.Forms.CheckBox();
            this.pnlTop.SuspendLayout();
            this.pnlChose.SuspendLayout();
            this.gbPriceEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).BeginInit();
            this.gbAreas.SuspendLayout();
            this.gbAutoFan.SuspendLayout();
            this.gbConfirmFan.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.btnSave);
            this.pnlTop.Controls.Add(this.btnClose);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(1080, 38);
            this.pnlTop.TabIndex = 0;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(102, 7);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(21, 7);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.friCancle_Click);
            // 
            // pnlChose
            // 
            this.pnlChose.Controls.Add(this.txtItemNCodeName);
            this.pnlChose.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlChose.Location = new System.Drawing.Point(0, 38);
            this.pnlChose.Name = "pnlChose";
            this.pnlChose.Size = new System.Drawing.Size(1080, 38);
            this.pnlChose.TabIndex = 1;
            // 
            // txtItemNCodeName
            // 
            this.txtItemNCodeName.AlwaysPromptItemModel = false;
            this.txtItemNCodeName.Caption = "";
            this.txtItemNCodeName.CodeColumnName = "ItemNCode";
            this.txtItemNCodeName.IDColumnName = "ItemNCodeID";
            this.txtItemNCodeName.IncludeNCodeForbidden = false;
            this.txtItemNCodeName.Location = new System.Drawing.Point(21, 6);
            this.txtItemNCodeName.Name = "txtItemNCodeName";
            this.txtItemNCodeName.NCodeClassID = 3;
            this.txtItemNCodeName.PopupManageButtonVisible = true;
            this.txtItemNCodeName.PromptBizObjID = 10016;
            this.txtItemNCodeName.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Default;
            this.txtItemNCodeName.PromptReturnField = "ItemNCodeID";
            this.txtItemNCodeName.ResetInputPromptDataNextTime = false;
            this.txtItemNCodeName.SelectionStart = 0;
            this.txtItemNCodeName.ShowImageBox = false;
            this.txtItemNCodeName.Size = new System.Drawing.Size(311, 25);
            this.txtItemNCodeName.TabIndex = 1;
            this.txtItemNCodeName.Text = "";
            this.txtItemNCodeName.TextColumnName = "ItemNCodeName";
            this.txtItemNCodeName.WordWrap = true;
            // 
            // gbPriceEdit
            // 
            this.gbPriceEdit.Controls.Add(this.dgvMain);
            this.gbPriceEdit.Dock = System.Windows.Forms.DockStyle.Right;
            this.gbPriceEdit.Location = new System.Drawing.Point(581, 76);
            this.gbPriceEdit.Name = "gbPriceEdit";
            this.gbPriceEdit.Size = new System.Drawing.Size(499, 464);
            this.gbPriceEdit.TabIndex = 2;
            this.gbPriceEdit.TabStop = false;
            this.gbPriceEdit.Text = "";
            // 
            // dgvMain
            // 
            this.dgvMain.AllowUserToAddRows = true;
            this.dgvMain.AllowUserToDeleteRows = false;
            this.dgvMain.AllowUserToOrderColumns = true;
            this.dgvMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvMain.IncludeNCodeForbidden = false;
            this.dgvMain.Location = new System.Drawing.Point(3, 17);
            this.dgvMain.Name = "grdMain";
            this.dgvMain.ReadOnly = true;
            this.dgvMain.RowTemplate.Height = 23;
            this.dgvMain.Size = new System.Drawing.Size(493, 444);
            this.dgvMain.TabIndex = 27;
            // 
            // gbAreas
            // 
            this.gbAreas.Controls.Add(this.label4);
            this.gbAreas.Controls.Add(this.txtLowestPriceArea);
            this.gbAreas.Controls.Add(this.label3);
            this.gbAreas.Controls.Add(this.label2);
            this.gbAreas.Controls.Add(this.txtAllPrice);
            this.gbAreas.Controls.Add(this.label1);
            this.gbAreas.Controls.Add(this.chkTotalAreaMultiPrice);
            this.gbAreas.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbAreas.Location = new System.Drawing.Point(0, 76);
            this.gbAreas.Name = "gbAreas";
            this.gbAreas.Size = new System.Drawing.Size(581, 85);
            this.gbAreas.TabIndex = 3;
            this.gbAreas.TabStop = false;
            this.gbAreas.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(523, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "";
            // 
            // txtLowestPriceArea
            // 
            this.txtLowestPriceArea.Location = new System.Drawing.Point(456, 46);
            this.txtLowestPriceArea.Name = "txtLowestPriceArea";
            this.txtLowestPriceArea.Size = new System.Drawing.Size(61, 21);
            this.txtLowestPriceArea.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(371, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(202, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "";
            // 
            // txtAllPrice
            // 
            this.txtAllPrice.Location = new System.Drawing.Point(128, 46);
            this.txtAllPrice.Name = "txtAllPrice";
            this.txtAllPrice.Size = new System.Drawing.Size(68, 21);
            this.txtAllPrice.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(45, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "";
            // 
            // chkTotalAreaMultiPrice
            // 
            this.chkTotalAreaMultiPrice.AutoSize = true;
            this.chkTotalAreaMultiPrice.Location = new System.Drawing.Point(18, 20);
            this.chkTotalAreaMultiPrice.Name = "chkTotalAreaMultiPrice";
            this.chkTotalAreaMultiPrice.Size = new System.Drawing.Size(114, 16);
            this.chkTotalAreaMultiPrice.TabIndex = 0;
            this.chkTotalAreaMultiPrice.Text = "";
            this.chkTotalAreaMultiPrice.UseVisualStyleBackColor = true;
            // 
            // gbAutoFan
            // 
            this.gbAutoFan.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.gbAutoFan.Controls.Add(this.label14);
            this.gbAutoFan.Controls.Add(this.txtLowestTotalAddPriceToAuto);
            this.gbAutoFan.Controls.Add(this.label13);
            this.gbAutoFan.Controls.Add(this.label12);
            this.gbAutoFan.Controls.Add(this.txtTotalAreaPriceToAuto);
            this.gbAutoFan.Controls.Add(this.label11);
            this.gbAutoFan.Controls.Add(this.chkAutoTotalAreaMultiAuto);
            this.gbAutoFan.Controls.Add(this.label10);
            this.gbAutoFan.Controls.Add(this.txtLowestSingleAddPriceToAuto);
            this.gbAutoFan.Controls.Add(this.label9);
            this.gbAutoFan.Controls.Add(this.label7);
            this.gbAutoFan.Controls.Add(this.txtSingleAreaPrice);
            this.gbAutoFan.Controls.Add(this.label8);
            this.gbAutoFan.Controls.Add(this.chkSingleFanMultiSingleToAuto);
            this.gbAutoFan.Controls.Add(this.label6);
            this.gbAutoFan.Controls.Add(this.txtSingleAutoPriceToAuto);
            this.gbAutoFan.Controls.Add(this.label5);
            this.gbAutoFan.Controls.Add(this.chkAutoFanMultiSingle);
            this.gbAutoFan.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbAutoFan.Location = new System.Drawing.Point(0, 161);
            this.gbAutoFan.Name = "gbAutoFan";
            this.gbAutoFan.Size = new System.Drawing.Size(581, 183);
            this.gbAutoFan.TabIndex = 4;
            this.gbAutoFan.TabStop = false;
            this.gbAutoFan.Text = "";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(523, 159);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(29, 12);
            this.label14.TabIndex = 17;
            this.label14.Text = "";
            // 
            // txtLowestTotalAddPriceToAuto
            // 
            this.txtLowestTotalAddPriceToAuto.Location = new System.Drawing.Point(458, 156);
            this.txtLowestTotalAddPriceToAuto.Name = "txtLowestTotalAddPriceToAuto";
            this.txtLowestTotalAddPriceToAuto.Size = new System.Drawing.Size(59, 21);
            this.txtLowestTotalAddPriceToAuto.TabIndex = 16;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(323, 159);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(125, 12);
            this.label13.TabIndex = 15;
            this.label13.Text = "";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(202, 159);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(47, 12);
            this.label12.TabIndex = 14;
            this.label12.Text = "";
            // 
            // txtTotalAreaPriceToAuto
            // 
            this.txtTotalAreaPriceToAuto.Location = new System.Drawing.Point(128, 156);
            this.txtTotalAreaPriceToAuto.Name = "txtTotalAreaPriceToAuto";
            this.txtTotalAreaPriceToAuto.Size = new System.Drawing.Size(68, 21);
            this.txtTotalAreaPriceToAuto.TabIndex = 13;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(21, 159);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(101, 12);
            this.label11.TabIndex = 12;
            this.label11.Text = "";
            // 
            // chkAutoTotalAreaMultiAuto
            // 
            this.chkAutoTotalAreaMultiAuto.AutoSize = true;
            this.chkAutoTotalAreaMultiAuto.Location = new System.Drawing.Point(18, 129);
            this.chkAutoTotalAreaMultiAuto.Name = "chkAutoTotalAreaMultiAuto";
            this.chkAutoTotalAreaMultiAuto.Size = new System.Drawing.Size(186, 16);
            this.chkAutoTotalAreaMultiAuto.TabIndex = 11;
            this.chkAutoTotalAreaMultiAuto.Text = "";
            this.chkAutoTotalAreaMultiAuto.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(523, 105);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 12);
            this.label10.TabIndex = 7;
            this.label10.Text = "";
            // 
            // txtLowestSingleAddPriceToAuto
            // 
            this.txtLowestSingleAddPriceToAuto.Location = new System.Drawing.Point(458, 102);
            this.txtLowestSingleAddPriceToAuto.Name = "txtLowestSingleAddPriceToAuto";
            this.txtLowestSingleAddPriceToAuto.Size = new System.Drawing.Size(59, 21);
            this.txtLowestSingleAddPriceToAuto.TabIndex = 10;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(323, 105);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(125, 12);
            this.label9.TabIndex = 9;
            this.label9.Text = "";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(202, 105);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 12);
            this.label7.TabIndex = 8;
            this.label7.Text = "";
            // 
            // txtSingleAreaPrice
            // 
            this.txtSingleAreaPrice.Location = new System.Drawing.Point(128, 102);
            this.txtSingleAreaPrice.Name = "txtSingleAreaPrice";
            this.txtSingleAreaPrice.Size = new System.Drawing.Size(68, 21);
            this.txtSingleAreaPrice.TabIndex = 7;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(21, 105);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(101, 12);
            this.label8.TabIndex = 6;
            this.label8.Text = "";
            // 
            // chkSingleFanMultiSingleToAuto
            // 
            this.chkSingleFanMultiSingleToAuto.AutoSize = true;
            this.chkSingleFanMultiSingleToAuto.Location = new System.Drawing.Point(18, 73);
            this.chkSingleFanMultiSingleToAuto.Name = "chkSingleFanMultiSingleToAuto";
            this.chkSingleFanMultiSingleToAuto.Size = new System.Drawing.Size(258, 16);
            this.chkSingleFanMultiSingleToAuto.TabIndex = 5;
            this.chkSingleFanMultiSingleToAuto.Text = "";
            this.chkSingleFanMultiSingleToAuto.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(202, 49);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 12);
            this.label6.TabIndex = 4;
            this.label6.Text = "";
            // 
            // txtSingleAutoPriceToAuto
            // 
            this.txtSingleAutoPriceToAuto.Location = new System.Drawing.Point(128, 46);
            this.txtSingleAutoPriceToAuto.Name = "txtSingleAutoPriceToAuto";
            this.txtSingleAutoPriceToAuto.Size = new System.Drawing.Size(68, 21);
            this.txtSingleAutoPriceToAuto.TabIndex = 2;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(33, 49);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(89, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "";
            // 
            // chkAutoFanMultiSingle
            // 
            this.chkAutoFanMultiSingle.AutoSize = true;
            this.chkAutoFanMultiSingle.Location = new System.Drawing.Point(18, 20);
            this.chkAutoFanMultiSingle.Name = "chkAutoFanMultiSingle";
            this.chkAutoFanMultiSingle.Size = new System.Drawing.Size(210, 16);
            this.chkAutoFanMultiSingle.TabIndex = 0;
            this.chkAutoFanMultiSingle.Text = "";
            this.chkAutoFanMultiSingle.UseVisualStyleBackColor = true;
            // 
            // gbConfirmFan
            // 
            this.gbConfirmFan.Controls.Add(this.label15);
            this.gbConfirmFan.Controls.Add(this.txtLowestTotalAddPriceToConfirm);
            this.gbConfirmFan.Controls.Add(this.label16);
            this.gbConfirmFan.Controls.Add(this.label17);
            this.gbConfirmFan.Controls.Add(this.txtTotalAreaPriceToConfirm);
            this.gbConfirmFan.Controls.Add(this.label18);
            this.gbConfirmFan.Controls.Add(this.chkConfirmTotalAreaMultiConfirm);
            this.gbConfirmFan.Controls.Add(this.label19);
            this.gbConfirmFan.Controls.Add(this.txtLowestSingleAddPriceToConfirm);
            this.gbConfirmFan.Controls.Add(this.label20);
            this.gbConfirmFan.Controls.Add(this.label21);
            this.gbConfirmFan.Controls.Add(this.txtAllPriceToConfirm);
            this.gbConfirmFan.Controls.Add(this.label22);
            this.gbConfirmFan.Controls.Add(this.chkSingleFanMultiSingleToConfirm);
            this.gbConfirmFan.Controls.Add(this.label23);
            this.gbConfirmFan.Controls.Add(this.txtSingleAutoPriceToConfirm);
            this.gbConfirmFan.Controls.Add(this.label24);
            this.gbConfirmFan.Controls.Add(this.chkConfirmFanMultiSingle);
            this.gbConfirmFan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbConfirmFan.Location = new System.Drawing.Point(0, 344);
            this.gbConfirmFan.Name = "gbConfirmFan";
            this.gbConfirmFan.Size = new System.Drawing.Size(581, 196);
            this.gbConfirmFan.TabIndex = 5;
            this.gbConfirmFan.TabStop = false;
            this.gbConfirmFan.Text = "";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(526, 159);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 12);
            this.label15.TabIndex = 35;
            this.label15.Text = "";
            // 
            // txtLowestTotalAddPriceToConfirm
            // 
            this.txtLowestTotalAddPriceToConfirm.Location = new System.Drawing.Point(461, 156);
            this.txtLowestTotalAddPriceToConfirm.Name = "txtLowestTotalAddPriceToConfirm";
            this.txtLowestTotalAddPriceToConfirm.Size = new System.Drawing.Size(59, 21);
            this.txtLowestTotalAddPriceToConfirm.TabIndex = 34;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(323, 159);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(125, 12);
            this.label16.TabIndex = 33;
            this.label16.Text = "";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(205, 159);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(47, 12);
            this.label17.TabIndex = 32;
            this.label17.Text = "";
            // 
            // txtTotalAreaPriceToConfirm
            // 
            this.txtTotalAreaPriceToConfirm.Location = new System.Drawing.Point(131, 156);
            this.txtTotalAreaPriceToConfirm.Name = "txtTotalAreaPriceToConfirm";
            this.txtTotalAreaPriceToConfirm.Size = new System.Drawing.Size(68, 21);
            this.txtTotalAreaPriceToConfirm.TabIndex = 31;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(21, 159);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(101, 12);
            this.label18.TabIndex = 30;
            this.label18.Text = "";
            // 
            // chkConfirmTotalAreaMultiConfirm
            // 
            this.chkConfirmTotalAreaMultiConfirm.AutoSize = true;
            this.chkConfirmTotalAreaMultiConfirm.Location = new System.Drawing.Point(21, 129);
            this.chkConfirmTotalAreaMultiConfirm.Name = "chkConfirmTotalAreaMultiConfirm";
            this.chkConfirmTotalAreaMultiConfirm.Size = new System.Drawing.Size(186, 16);
            this.chkConfirmTotalAreaMultiConfirm.TabIndex = 29;
            this.chkConfirmTotalAreaMultiConfirm.Text = "";
            this.chkConfirmTotalAreaMultiConfirm.UseVisualStyleBackColor = true;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(526, 105);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(29, 12);
            this.label19.TabIndex = 25;
            this.label19.Text = "";
            // 
            // txtLowestSingleAddPriceToConfirm
            // 
            this.txtLowestSingleAddPriceToConfirm.Location = new System.Drawing.Point(461, 102);
            this.txtLowestSingleAddPriceToConfirm.Name = "txtLowestSingleAddPriceToConfirm";
            this.txtLowestSingleAddPriceToConfirm.Size = new System.Drawing.Size(59, 21);
            this.txtLowestSingleAddPriceToConfirm.TabIndex = 28;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(323, 105);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(125, 12);
            this.label20.TabIndex = 27;
            this.label20.Text = "";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(205, 105);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(47, 12);
            this.label21.TabIndex = 26;
            this.label21.Text = "";
            // 
            // txtAllPriceToConfirm
            // 
            this.txtAllPriceToConfirm.Location = new System.Drawing.Point(131, 102);
            this.txtAllPriceToConfirm.Name = "txtAllPriceToConfirm";
            this.txtAllPriceToConfirm.Size = new System.Drawing.Size(68, 21);
            this.txtAllPriceToConfirm.TabIndex = 24;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(21, 105);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(101, 12);
            this.label22.TabIndex = 23;
            this.label22.Text = "";
            // 
            // chkSingleFanMultiSingleToConfirm
            // 
            this.chkSingleFanMultiSingleToConfirm.AutoSize = true;
            this.chkSingleFanMultiSingleToConfirm.Location = new System.Drawing.Point(21, 73);
            this.chkSingleFanMultiSingleToConfirm.Name = "chkSingleFanMultiSingleToConfirm";
            this.chkSingleFanMultiSingleToConfirm.Size = new System.Drawing.Size(210, 16);
            this.chkSingleFanMultiSingleToConfirm.TabIndex = 22;
            this.chkSingleFanMultiSingleToConfirm.Text = "";
            this.chkSingleFanMultiSingleToConfirm.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(205, 49);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(47, 12);
            this.label23.TabIndex = 21;
            this.label23.Text = "";
            // 
            // txtSingleAutoPriceToConfirm
            // 
            this.txtSingleAutoPriceToConfirm.Location = new System.Drawing.Point(131, 46);
            this.txtSingleAutoPriceToConfirm.Name = "txtSingleAutoPriceToConfirm";
            this.txtSingleAutoPriceToConfirm.Size = new System.Drawing.Size(68, 21);
            this.txtSingleAutoPriceToConfirm.TabIndex = 20;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(21, 49);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(101, 12);
            this.label24.TabIndex = 19;
            this.label24.Text = "";
            // 
            // chkConfirmFanMultiSingle
            // 
            this.chkConfirmFanMultiSingle.AutoSize = true;
            this.chkConfirmFanMultiSingle.Location = new System.Drawing.Point(21, 20);
            this.chkConfirmFanMultiSingle.Name = "chkConfirmFanMultiSingle";
            this.chkConfirmFanMultiSingle.Size = new System.Drawing.Size(210, 16);
            this.chkConfirmFanMultiSingle.TabIndex = 18;
            this.chkConfirmFanMultiSingle.Text = "";
            this.chkConfirmFanMultiSingle.UseVisualStyleBackColor = true;
            // 
            // frmProgramSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.Controls.Add(this.gbConfirmFan);
            this.Controls.Add(this.gbAutoFan);
            this.Controls.Add(this.gbAreas);
            this.Controls.Add(this.gbPriceEdit);
            this.Controls.Add(this.pnlChose);
            this.Controls.Add(this.pnlTop);
            this.Name = "frmProgramSetting";
            this.Size = new System.Drawing.Size(1080, 540);
            this.pnlTop.ResumeLayout(false);
            this.pnlChose.ResumeLayout(false);
            this.gbPriceEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMain)).EndInit();
            this.gbAreas.ResumeLayout(false);
            this.gbAreas.PerformLayout();
            this.gbAutoFan.ResumeLayout(false);
            this.gbAutoFan.PerformLayout();
            this.gbConfirmFan.ResumeLayout(false);
            this.gbConfirmFan.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer container disposed in Dispose; nothing in this class adds components to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Panel pnlChose;
        /// <summary>
        /// Item picker. Its Value4DB holds the chosen ItemNCodeID or DBNull, and both GetSingleData
        /// and btnSave_Click read it.
        /// </summary>
        private ZalveZa.Controls.TSEditor txtItemNCodeName;
        private System.Windows.Forms.GroupBox gbPriceEdit;
        /// <summary>
        /// chkTotalAreaMultiPrice, txtAllPrice and txtLowestPriceArea in this group map to
        /// IsUseTotalAreaMLYAreaPrice, TotalAreaPrice and MinTotalArea.
        /// </summary>
        private System.Windows.Forms.GroupBox gbAreas;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtLowestPriceArea;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtAllPrice;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkTotalAreaMultiPrice;
        /// <summary>
        /// This group holds the eight Active settings. chkAutoFanMultiSingle and
        /// txtSingleAutoPriceToAuto map to IsUseActiveFanQtyMLYSingleFanPrice and SingleFanPrice.
        /// chkSingleFanMultiSingleToAuto, txtSingleAreaPrice and txtLowestSingleAddPriceToAuto map
        /// to the SingleActiveFanArea trio. chkAutoTotalAreaMultiAuto and the two total ToAuto
        /// boxes map to the TotalActiveFanArea trio.
        /// </summary>
        private System.Windows.Forms.GroupBox gbAutoFan;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtLowestSingleAddPriceToAuto;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtSingleAreaPrice;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckBox chkSingleFanMultiSingleToAuto;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtSingleAutoPriceToAuto;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkAutoFanMultiSingle;
        /// <summary>
        /// This group holds the eight Fixed settings, and the control names do not follow the
        /// column names. For example, txtAllPriceToConfirm carries SingleFixedFanAreaPrice and
        /// txtSingleAutoPriceToConfirm carries SingleFixedFanPrice.
        /// </summary>
        private System.Windows.Forms.GroupBox gbConfirmFan;
        private System.Windows.Forms.CheckBox chkAutoTotalAreaMultiAuto;
        private System.Windows.Forms.TextBox txtTotalAreaPriceToAuto;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtLowestTotalAddPriceToAuto;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtLowestTotalAddPriceToConfirm;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtTotalAreaPriceToConfirm;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.CheckBox chkConfirmTotalAreaMultiConfirm;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtLowestSingleAddPriceToConfirm;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtAllPriceToConfirm;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.CheckBox chkSingleFanMultiSingleToConfirm;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtSingleAutoPriceToConfirm;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.CheckBox chkConfirmFanMultiSingle;
        /// <summary>
        /// Detail grid. The designer names it "grdMain" although the field is dgvMain, and the
        /// constructor replaces its columns.
        /// </summary>
        private ZalveZa.Controls.TSDataGridViewExt dgvMain;
    }
}
