/*
 * A WinForms user control that lists the stored values of one door parameter in a read-only grid
 * and reports the user's choice through the ParmValueReturn event. On load it puts the move panel
 * in the top strip and sizes the columns. BinGrid then fetches the value list from a business
 * object, creating the list and fetching again when the first fetch returns no rows, and binds a
 * value-set combo column. Double-clicking a row raises the event with that row's data. The clear
 * button, the close button and the move panel's close button all raise it with empty args.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ZalveZa;
using ZalveZa.UIControl;
using ZalveZa.Interface;
using ZalveZa.UIImplement;
using ZalveZa.Controls;
using ZalveZa.PageCommon;
using ZalveZa.BaseType;
using CYSAREX.DWPUB.Contants;
using ZENROVIO.Base.VersionController;
using CYSAREX.DoorDesign;


namespace ZalveZa.WP
{
    /// <summary>
    /// 參數值列表
    /// </summary>
    public class InvoiceParmValueList : UserControl
    {
        public delegate void PopReturnParmValue(PopReturnParmValueArgs e);

        /// <summary>
        /// Raised by every path that ends the popup. A handler tells a selection from a clear or
        /// close only by whether the args were filled in.
        /// </summary>
        public event PopReturnParmValue ParmValueReturn = null;
        public ZalveZa.UIControl.TSMovePanel mMovePanl;
        /// <summary>
        /// Table returned by GetParmValueList; the grid binds to a DataView over it, so rows shown
        /// are rows of this table.
        /// </summary>
        private DataTable dtValue;

        /// <summary>
        /// The constructor does not set strCustomerNCodeID or strBillDate, so the caller must
        /// assign them before the control loads. BinGrid passes them to every query.
        /// </summary>
        public string strCustomerNCodeID;
        public string strBillDate;
        public string mstrBOMHeaderID;
        public string mstrItemClassNCode;
        /// <summary>
        /// Key used both for the value-list queries and for the value-set lookup in BinGrid.
        /// </summary>
        private int miBOMDoorParmID;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlTop;
        private ZalveZa.Controls.ERPToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton btnNone;
        private System.Windows.Forms.ToolStripButton btnClose;
        public System.Windows.Forms.Panel pnlMain;
        private ZalveZa.Controls.TSDataGridViewExt gridInput;

        public System.Data.DataTable DTSelect { get; set; }

        /// <summary>
        /// The constructor only stores the query keys and creates the move panel. The panel is
        /// added to pnlTop later, in OnLoad.
        /// </summary>
        public InvoiceParmValueList(int iBOMDoorParmID, string strItemClassNCode, string strBOMHeaderID)
        {
            this.InitializeComponent();
            this.miBOMDoorParmID = iBOMDoorParmID;
            this.mstrItemClassNCode = strItemClassNCode;
            this.mstrBOMHeaderID = strBOMHeaderID;

            mMovePanl = new TSMovePanel();
            
            mMovePanl.CloseButtonClick += new TSMovePanel.TSMovePanelEvent(mMovePanl_CloseButtonClick);
        }

        /// <summary>
        /// Ends the popup with no selection, exactly like the clear and close buttons.
        /// </summary>
        public void mMovePanl_CloseButtonClick()
        {
            PopReturnParmValueArgs _Args = null;
            _Args = new PopReturnParmValueArgs();
            this.OnParmValueReturn(_Args);
        }

        private void buttonNone_Click(object sender, System.EventArgs e)
        {
            PopReturnParmValueArgs _Args = null;
            _Args = new PopReturnParmValueArgs();
            this.OnParmValueReturn(_Args);
        }

        private void gridInput_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            PopReturnParmValueArgs _Args = null;
            DataGridView grid = sender as DataGridView;
            // A negative row index means the header row was double-clicked. The row data itself is
            // read from CurrentRow, not from e.RowIndex.
            if (e.RowIndex < 0 || grid.CurrentRow == null)
                return;
            _Args = new PopReturnParmValueArgs();
            // ValueSetID and ParmValue come from the cells' Tag properties, while ParmName is the
            // displayed cell value. Convert.ToInt32 turns a null Tag into 0.
            _Args.ValueSetID = Convert.ToInt32(grid.CurrentRow.Cells["ValueSetID"].Tag);
            _Args.ParmValue = grid.CurrentRow.Cells["SelectValue"].Tag;
            _Args.ParmName = grid.CurrentRow.Cells["SelectValue"].Value;
            _Args.Tag = grid.CurrentRow.Tag;
            // Passes the control itself so the handler can reach its panels and methods.
            _Args.PopValueList = this;
            this.OnParmValueReturn(_Args);
            
        }

        /// <summary>
        /// 根據傳遞進來的數量，找到對應的單價
        /// </summary>
        /// <param name="drv"></param>
        /// <param name="decRealQuotePrice"></param>
        /// <param name="decDoorComputePriceQty"></param>
        public void GetPriceByQty(DataRow drv, out decimal decRealQuotePrice, decimal decDoorComputePriceQty)
        {
            // The output stays 0 whenever no quantity rule matches, so 0 means "no price from this
            // row".
            decRealQuotePrice = 0;
            #region 沒有設置，不進行檢查
            // All three limit texts blank means the row defines no quantity rule, so no price is
            // picked.
            if (Convert.ToString(drv["LimitQuantityFrom"]).Trim() == string.Empty
                && Convert.ToString(drv["LimitQuantityTo"]).Trim() == string.Empty
                && Convert.ToString(drv["LimitQuantityEqual"]).Trim() == string.Empty)
                return;
            #endregion

            #region 循環檢查與特門數量的關係
            // An inverted or empty range with no "equal" value matches outside the gap. With From
            // 10 and To 5, quantity 3 or 12 matches but 7 does not. With From = To = 0, every
            // quantity matches.
            if (Convert.ToDecimal(drv["QuantityFromNumeric"]) >= Convert.ToDecimal(drv["QuantityToNumeric"])
                && Convert.ToDecimal(drv["QuantityEqualNumeric"]) == 0)
            {
                if (decDoorComputePriceQty >= Convert.ToDecimal(drv["QuantityFromNumeric"])
                    || decDoorComputePriceQty <= Convert.ToDecimal(drv["QuantityToNumeric"]))
                {
                    // This is an unboxing cast, so DefineQuotePrice must hold a boxed decimal; any
                    // other type or DBNull throws.
                    decRealQuotePrice = (decimal)drv["DefineQuotePrice"];
                    return;
                }
            }
            else if ((Convert.ToDecimal(drv["QuantityFromNumeric"]) < Convert.ToDecimal(drv["QuantityToNumeric"])
                    || Convert.ToDecimal(drv["QuantityEqualNumeric"]) > 0)
                    && decDoorComputePriceQty >= Convert.ToDecimal(drv["QuantityFromNumeric"]))
            {
                // This branch is reached for a normal range or a positive "equal" value, once the
                // quantity is at least From. With From 5 and To 10, quantity 7 matches here, while
                // 12 falls through to the equality test.
                if (decDoorComputePriceQty <= Convert.ToDecimal(drv["QuantityToNumeric"])
                  )
                {
                    decRealQuotePrice = (decimal)drv["DefineQuotePrice"];
                    return;
                }
                else
                {
                    #region 等於
                    // Equality is tested only when the quantity exceeds To and has already passed
                    // the From check. With From 0, To 0 and Equal 8, quantity 8 matches. With From
                    // 10 and Equal 8, quantity 8 never gets here.
                    if (Convert.ToDecimal(drv["QuantityEqualNumeric"]) > 0)
                    {
                        if (decDoorComputePriceQty == Convert.ToDecimal(drv["QuantityEqualNumeric"]))
                        {
                            decRealQuotePrice = (decimal)drv["DefineQuotePrice"];
                            return;
                        }
                    }
                    #endregion
                }
            }
            #endregion
        }

        /// <summary>
        /// The order is: move panel added, columns sized, Load event raised, then data queried and
        /// bound. BinGrid sizes the columns again before binding.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            this.pnlTop.Controls.Add(this.mMovePanl);
            this.LoadGint();
            base.OnLoad(e);
           
            this.BinGrid();
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            PopReturnParmValueArgs _Args = null;
            _Args = new PopReturnParmValueArgs();
            this.OnParmValueReturn(_Args);
        }

        private void buttonSelectAll_Click(object sender, System.EventArgs e)
        {
            this.gridInput.SelectAll();
        }

        /// <summary>
        /// Widths are fractions of the grid's right panel. For a width of 300, SelectValue gets
        /// 150, TemplateValue 90, PriceValue 60, and each canlampcolor column 100. Every column
        /// named here must already exist in the grid.
        /// </summary>
        private void LoadGint()
        {
     
            Int32 dataWith;
            Int32 gridWith;
            dataWith = this.gridInput.SRightPanel.Size.Width;
            gridWith = (Int32)(this.gridInput.SRightPanel.Size.Width / 3);

            this.gridInput.RemoveFreezeColumnMenu(0);
            this.gridInput.Columns["DataRowState_Value"].Visible = false;
            this.gridInput.Columns["ID_Value"].Visible = false;
            this.gridInput.Columns["ValueSetID_Value"].Visible = false;
            // The three visible value columns share one header back color.
            this.gridInput.Columns["SelectValue"].HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(210)))), ((int)(((byte)(254)))));
            this.gridInput.Columns["TemplateValue"].HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(210)))), ((int)(((byte)(254)))));
            this.gridInput.Columns["PriceValue"].HeaderStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(210)))), ((int)(((byte)(254)))));
            this.gridInput.ForeColor = System.Drawing.SystemColors.WindowText;
            this.gridInput.Columns["canlampcolor"].Width = gridWith;
            this.gridInput.Columns["canlampcolor3"].Width = gridWith;
            this.gridInput.Columns["canlampcolor4"].Width = gridWith;
            this.gridInput.Columns["SelectValue"].Width = (int)(dataWith * 0.5);
            this.gridInput.Columns["TemplateValue"].Width = (int)(dataWith * 0.3);
            this.gridInput.Columns["PriceValue"].Width = (int)(dataWith * 0.2);
        }

        private void gridEXProject_UpdatingCell(object sender, DataGridViewCellCancelEventArgs e)
        {

        }
        #region PopPrompt
        void PopPrompt_PromptReturn(object sender, CellPromptReturnArgs e)
        {
        }

        void PopPrompt_PromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
          
        }

        void PopPrompt_PromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
          
            // Prompts of the setup-project type are switched to open modeless.
            if (e.PromptButtonType == enPromptButtonType.SetupProject)
            {
                ((PopupSetupProject)e.PopupBizObj).OpenPageType = enOpenPageType.ModeLess;
            }
        }
        #endregion

        public void BinGrid()
        {
            // The business object is fetched from the router again before each later use instead
            // of being reused.
            IBDoorParmValueList mOPDoorParmValueList = StyleBizsRouter.GetBizObj(BizObject.OPDoorParmValueList) as IBDoorParmValueList;

            this.dtValue = mOPDoorParmValueList.GetParmValueList(this.miBOMDoorParmID, this.strCustomerNCodeID, this.strBillDate, this.mstrBOMHeaderID, this.mstrItemClassNCode);
            // An empty result triggers creation of the parameter value list followed by a second
            // fetch. If that fetch is still empty, the grid simply shows no rows.
            if (this.dtValue.Rows.Count <= 0)
            {
                mOPDoorParmValueList = StyleBizsRouter.GetBizObj(BizObject.OPDoorParmValueList) as IBDoorParmValueList;
                mOPDoorParmValueList.AddNewParmValueList(this.miBOMDoorParmID, this.strCustomerNCodeID, this.strBillDate, this.mstrBOMHeaderID, this.mstrItemClassNCode);
                this.dtValue = mOPDoorParmValueList.GetParmValueList(this.miBOMDoorParmID, this.strCustomerNCodeID, this.strBillDate, this.mstrBOMHeaderID, this.mstrItemClassNCode);
            }

            LoadGint();

            // DataMember is set before the DataSource, which is a fresh view over dtValue.
            this.gridInput.DataMember = "salespart_boarddoorparmvaluelist";
            this.gridInput.DataSource = GetParmValueView();
            // TemplateValue stays hidden even though LoadGint sizes it.
            this.gridInput.Columns["TemplateValue"].Visible = false;
            #region ValueSetID
            mOPDoorParmValueList = StyleBizsRouter.GetBizObj(BizObject.OPDoorParmValueList) as IBDoorParmValueList;
            DataTable dtValueSet = mOPDoorParmValueList.GetParmValueSet(this.miBOMDoorParmID.ToString());
            // The combo column is rebound only when value-set rows exist. Otherwise it keeps
            // whatever source it already had.
            if (dtValueSet != null && dtValueSet.Rows.Count > 0)
            {
                TSComboBoxColumn tempColumn = (TSComboBoxColumn)this.gridInput.Columns["ValueSetID_Value"];
                tempColumn.DataSource = dtValueSet;
                tempColumn.DisplayMember = "ValueSetName";
                tempColumn.ValueMember = "ValueSetNCodeID";
            }
            #endregion
            // These columns are hidden again after binding, matching what LoadGint already did.
            this.gridInput.Columns["ID_Value"].Visible = false;
            this.gridInput.Columns["ValueSetID_Value"].Visible = false;
        }

        private void OnParmValueReturn(PopReturnParmValueArgs e)
        {
            // With no subscribers, raising the event does nothing.
            if (this.ParmValueReturn != null)
            {
                this.ParmValueReturn(e);
            }
        }

        private System.Data.DataView GetParmValueView()
        {
            
            // The view has no filter or sort, so it exposes every row of dtValue in table order.
            System.Data.DataView tempDataView = new DataView();
            tempDataView.Table = this.dtValue;
            return tempDataView;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a top panel that hosts the move panel, a tool strip holding the clear and close
        /// buttons, and a single-select, read-only grid that fills the remaining area.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.components = new System.ComponentModel.Container();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.toolStrip = new ZalveZa.Controls.ERPToolStrip();
            this.btnNone = new System.Windows.Forms.ToolStripButton();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.gridInput = new ZalveZa.Controls.TSDataGridViewExt();
            this.toolStrip.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridInput)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(400, 25);
            this.pnlTop.TabIndex = 0;
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNone,
            this.btnClose});
            this.toolStrip.Location = new System.Drawing.Point(0, 25);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(400, 25);
            this.toolStrip.TabIndex = 1;
            // 
            // btnNone
            // 
            this.btnNone.Name = "btnNone";
            this.btnNone.Size = new System.Drawing.Size(36, 22);
            this.btnNone.Text = "清除";
            this.btnNone.Click += new System.EventHandler(this.buttonNone_Click);
            // 
            // btnClose
            // 
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(36, 22);
            this.btnClose.Text = "關閉";
            this.btnClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.gridInput);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 50);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(2);
            this.pnlMain.Size = new System.Drawing.Size(400, 250);
            this.pnlMain.TabIndex = 2;
            // 
            // gridInput
            // 
            this.gridInput.AllowUserToAddRows = false;
            this.gridInput.AllowUserToDeleteRows = false;
            this.gridInput.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.None;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridInput.ColumnHeadersDefaultCellStyle = headerStyle;
            this.gridInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridInput.Location = new System.Drawing.Point(2, 2);
            this.gridInput.MultiSelect = false;
            this.gridInput.Name = "gridInput";
            this.gridInput.ReadOnly = true;
            this.gridInput.RowTemplate.Height = 23;
            this.gridInput.Size = new System.Drawing.Size(396, 246);
            this.gridInput.TabIndex = 0;
            this.gridInput.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridInput_CellDoubleClick);
            this.gridInput.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.gridEXProject_UpdatingCell);
            // 
            // InvoiceParmValueList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.pnlTop);
            this.Name = "InvoiceParmValueList";
            this.Size = new System.Drawing.Size(400, 300);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridInput)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
