/*
 * Shows a table of collected material lines in an editable grid where the user ticks rows, and
 * turns the ticked rows into a new page opened as a dialog. Clicking the generate button sums
 * SndPutMeterialQty per item, attribute-one and attribute-four combination across ticked rows
 * whose SndPurchaseQty is positive. It writes one activity log entry, then checks the database for
 * invoice details that already have a stock bill and asks for confirmation if any do. The invoice
 * detail IDs come from CurMeterialTable, the copy of the second table given to the constructor,
 * not from the grid's table.
 */
namespace ZalveZa.PT
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using ZalveZa.BaseType;
    using ZalveZa.Controls;
    using ZalveZa.Data;
    using ZalveZa.Helper;
    using ZalveZa.IUI;
    using ZalveZa.PageCommon;
    using ZalveZa.Styles;
    using ZalveZa.UIBase;
    using ZalveZa.UIControl;

    public partial class PTInvoiceMeterialCollect : UIPageBase
    {
        /// <summary>
        /// Holds its own copy of the constructor's second table, so later edits to the caller's
        /// table do not change which invoice detail IDs are picked up.
        /// </summary>
        internal DataTable CurMeterialTable;
        private IContainer components;
        private Panel panel1;
        private ToolStrip toolStrip1;
        private ERPToolButtonPerm tsbClose;
        private ERPToolButtonPerm tsbMeterialproduction;
        private TSDataGridViewExt TSDG;
        /// <summary>
        /// These four log fields are only filled just before the single SysLog call in the generate
        /// handler.
        /// </summary>
        private string userlog;
        private string userlogEventType;
        private string userlogPageName;
        private string userlogValue;

        /// <summary>
        /// InitGridColumns must run after InitializeComponent, because that is where the grid it
        /// binds to is created.
        /// </summary>
        public PTInvoiceMeterialCollect(DataTable dtMeterialCollect, DataTable dtmCurMeterial)
        {
            this.userlog = "";
            this.userlogEventType = "";
            this.userlogPageName = "";
            this.userlogValue = "";
            InitializePage(this);
            this.InitializeComponent();
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.BringToFront();
            this.InitGridColumns(dtMeterialCollect);
            // DataTable.Copy duplicates both the schema and the rows.
            this.CurMeterialTable = dtmCurMeterial.Copy();
            base.DialogSizeAuto = true;
            base.PageTitle = "";
            this.tsbMeterialproduction.Image = Sheet.GetButtonImage("btnGenTarget");
            this.tsbClose.Image = Sheet.GetButtonImage("btnClose");
        }

        /// <summary>
        /// Binds the grid to the table's default view and adds a column only for each expected
        /// field the table actually has, so a missing field simply leaves its column out.
        /// </summary>
        private void InitGridColumns(DataTable dtMeterialCollect)
        {
            this.TSDG.DataSource = dtMeterialCollect.DefaultView;
            this.TSDG.ReadOnly = false;
            if (dtMeterialCollect.Columns.Contains("Z_Select"))
            {
                TSDataGridViewTextBoxColumn column9 = new TSDataGridViewTextBoxColumn();
                column9.DataPropertyName = "Z_Select";
                column9.Name = "Z_Select";
                column9.UseCheckBox = true;
                column9.Width = 30;
                column9.HeaderText = "";
                column9.TSValueType = enTSTextBoxValueType.Boolean;
                this.TSDG.Columns.Add(column9);
            }
            if (dtMeterialCollect.Columns.Contains("ItemNCode"))
            {
                TSDataGridViewTextBoxColumn column = new TSDataGridViewTextBoxColumn();
                column.DataPropertyName = "ItemNCode";
                column.Name = "ItemNCode";
                column.Width = 100;
                column.ReadOnly = true;
                column.HeaderText = "";
                this.TSDG.Columns.Add(column);
            }
            if (dtMeterialCollect.Columns.Contains("ItemNCodeID"))
            {
                TSDataGridViewTextBoxColumn column3 = new TSDataGridViewTextBoxColumn();
                column3.DataPropertyName = "ItemNCodeID";
                column3.Name = "ItemNCodeID";
                column3.Width = 100;
                column3.ReadOnly = true;
                column3.HeaderText = "";
                this.TSDG.Columns.Add(column3);
                // The ID column stays bound while hidden, so its value is still in the rows that
                // the generate handler uses to build grouping keys.
                this.TSDG.Columns["ItemNCodeID"].Visible = false;
            }
            if (dtMeterialCollect.Columns.Contains("ItemNCodeName"))
            {
                TSDataGridViewTextBoxColumn column2 = new TSDataGridViewTextBoxColumn();
                column2.DataPropertyName = "ItemNCodeName";
                column2.Name = "ItemNCodeName";
                column2.Width = 100;
                column2.ReadOnly = true;
                column2.HeaderText = "";
                this.TSDG.Columns.Add(column2);
            }
            if (dtMeterialCollect.Columns.Contains("ItemAttrib1"))
            {
                TSDataGridViewTextBoxColumn column7 = new TSDataGridViewTextBoxColumn();
                column7.DataPropertyName = "ItemAttrib1";
                column7.Name = "ItemAttrib1";
                column7.Width = 60;
                column7.ReadOnly = true;
                column7.HeaderText = "";
                this.TSDG.Columns.Add(column7);
            }
            if (dtMeterialCollect.Columns.Contains("ItemAttrib4"))
            {
                TSDataGridViewTextBoxColumn column8 = new TSDataGridViewTextBoxColumn();
                column8.DataPropertyName = "ItemAttrib4";
                column8.Name = "ItemAttrib4";
                column8.Width = 100;
                column8.ReadOnly = true;
                column8.HeaderText = "";
                this.TSDG.Columns.Add(column8);
            }
            if (dtMeterialCollect.Columns.Contains("SndPutMeterialQty"))
            {
                TSDataGridViewTextBoxColumn column6 = new TSDataGridViewTextBoxColumn();
                column6.DataPropertyName = "SndPutMeterialQty";
                column6.Name = "SndPutMeterialQty";
                column6.Width = 50;
                column6.ReadOnly = true;
                column6.HeaderText = "";
                this.TSDG.Columns.Add(column6);
            }
            if (dtMeterialCollect.Columns.Contains("SndPureQtyBal"))
            {
                TSDataGridViewTextBoxColumn column4 = new TSDataGridViewTextBoxColumn();
                column4.DataPropertyName = "SndPureQtyBal";
                column4.Name = "SndPureQtyBal";
                column4.Width = 50;
                column4.ReadOnly = true;
                column4.HeaderText = "";
                this.TSDG.Columns.Add(column4);
            }
            if (dtMeterialCollect.Columns.Contains("SndPurchaseQty"))
            {
                TSDataGridViewTextBoxColumn column5 = new TSDataGridViewTextBoxColumn();
                column5.DataPropertyName = "SndPurchaseQty";
                column5.Name = "SndPurchaseQty";
                column5.Width = 50;
                column5.ReadOnly = true;
                column5.HeaderText = "";
                this.TSDG.Columns.Add(column5);
            }
            foreach (DataGridViewRow gridRow in this.TSDG.Rows)
            {
                // Every row starts unticked, whatever selection values the table arrived with.
                gridRow.Cells["Z_Select"].Value = 0;
            }
        }

        /// <summary>
        /// Errors raised while closing are passed to the shared error handler instead of escaping
        /// the click event.
        /// </summary>
        private void cmdClose_Click(object sender, EventArgs e)
        {
            try
            {
                base.Close();
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        /// <summary>
        /// Only ticked rows with a non-null ItemNCode and a SndPurchaseQty above zero take part;
        /// with none, a message is shown and no page opens.
        /// </summary>
        private void cmdCollectConf_Click(object sender, EventArgs e)
        {
            try
            {
                // DataView.ToTable takes the view's current sort and row filter, so rows hidden by
                // the view are not considered.
                DataTable table = ((DataView)this.TSDG.DataSource).ToTable();
                // The clone gets the same columns but no rows, plus a 1-based RowIndex; its row
                // count tells whether any row qualified.
                DataTable table2 = (DataTable)table.Clone();
                if (!table2.Columns.Contains("RowIndex"))
                {
                    table2.Columns.Add("RowIndex", typeof(int));
                }
                Dictionary<string, decimal> dictionary = new Dictionary<string, decimal>(0);
                string key = string.Empty;
                string str2 = "";
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    DataRow row = table.Rows[i];
                    if (((row["Z_Select"] != null) && (row["Z_Select"] != DBNull.Value)) && Convert.ToBoolean(row["Z_Select"]))
                    {
                        // Convert.ToInt32 rounds to the nearest integer, so a quantity of 0.4
                        // becomes 0 and the row is skipped, while 0.6 becomes 1 and the row is
                        // kept.
                        if ((row["ItemNCode"] != DBNull.Value) && (Convert.ToInt32(row["SndPurchaseQty"]) > 0))
                        {
                            // Rows with the same ID and attributes share a key; for example, two
                            // rows keyed "501,A,B" with quantities 3.5 and 2 total 5.5.
                            key = string.Format("{0},{1},{2}", row["ItemNCodeID"].ToString().TrimEnd(new char[0]), row["ItemAttrib1"].ToString().TrimEnd(new char[0]), row["ItemAttrib4"].ToString().TrimEnd(new char[0]));
                            decimal result = 0M;
                            // A value that does not parse leaves result at zero, so the key is
                            // still created but adds nothing to the total.
                            decimal.TryParse(row["SndPutMeterialQty"].ToString(), out result);
                            if (!dictionary.ContainsKey(key))
                            {
                                dictionary.Add(key, result);
                            }
                            else
                            {
                                dictionary[key] += result;
                            }
                            DataRow row2 = table2.NewRow();
                            row2.ItemArray = row.ItemArray;
                            row2["RowIndex"] = i + 1;
                            table2.Rows.Add(row2);
                            // Each qualifying row's code is appended with a trailing comma to form
                            // the logged value.
                            str2 = str2 + row["ItemNCode"].ToString() + ",";
                        }
                    }
                }
                if (table2.Rows.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请先选择有效的材料汇总结果行！");
                }
                else
                {
                    string[] strArray;
                    this.userlog = "算料派单";
                    this.userlogEventType = "操作";
                    this.userlogPageName = "订单流程_算料派单_型材优化_材料汇总分析_生成采购单";
                    this.userlogValue = str2;
                    CommonHelper.SysLog(this.userlog, this.userlogEventType, this.userlogPageName, this.userlogValue);
                    // An empty string here means nothing in CurMeterialTable is ticked, and then
                    // the existing-bill check is skipped.
                    string optimizedInvoiceDetailIDs = this.GetSelectedInvoiceDetailIds();
                    if (!string.IsNullOrEmpty(optimizedInvoiceDetailIDs))
                    {
                        DataView view = this.QueryInvoiceDetails(optimizedInvoiceDetailIDs);
                        if ((view != null) && (view.Count > 0))
                        {
                            // Distinct CustomBrand values from the returned rows are listed in the
                            // warning; answering anything but Yes leaves the handler without
                            // opening a page.
                            List<string> list = new List<string>(0);
                            foreach (DataRowView view2 in view)
                            {
                                string str4 = view2["CustomBrand"].ToString().TrimEnd(new char[0]);
                                if (list.Contains(str4))
                                {
                                    continue;
                                }
                                list.Add(str4);
                            }
                            string message = "所选的优化结果行中，包含已生成型材领料单的材料行。";
                            if (list.Count > 0)
                            {
                                message = message + string.Format("\n行号：{0}", string.Join(",", list.ToArray()));
                            }
                            message = message + "";
                            if (WinFunction.ShowConfirmMessage(message) != DialogResult.Yes)
                            {
                                return;
                            }
                        }
                    }
                    string bizObjID = "10168";
                    string str6 = 39003.ToString();
                    string str7 = "";
                    // Builds tab-separated lines joined by carriage returns: ID, attribute one,
                    // two blanks, attribute four, two blanks, total; the key "501,A,B" with 5.5
                    // gives "501\tA\t\t\tB\t\t\t5.5".
                    foreach (string str8 in dictionary.Keys)
                    {
                        if (str7 != "")
                        {
                            str7 = str7 + "\r";
                        }
                        strArray = str8.Split(new char[] { ',' });
                        str7 = str7 + strArray[0] + "\t";
                        str7 = str7 + strArray[1] + "\t";
                        str7 = str7 + string.Empty + "\t";
                        str7 = str7 + string.Empty + "\t";
                        str7 = str7 + strArray[2] + "\t";
                        str7 = str7 + string.Empty + "\t";
                        str7 = str7 + string.Empty + "\t";
                        str7 = str7 + dictionary[str8].ToString();
                    }
                    // After the numeric string from above, the arguments read as name/value pairs
                    // that pass the add status, the business object ID, the import text, the
                    // optimize flag, a description and the invoice detail IDs.
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { str6, "_PageStatus", "_Add", "_BizObjID", bizObjID, "ImportItemInfo", str7, "MeterialOptimize", "1", "Description", "由材料汇总生成。", "OptimizedInvoiceDetailIDs", optimizedInvoiceDetailIDs }));
                }
            }
            catch (Exception exception)
            {
                WinFunction.DealWithError(exception);
            }
        }

        /// <summary>
        /// Reads ticks from CurMeterialTable's default view and returns each distinct
        /// InvoiceDetailID once in first-seen order, comma-joined; for example ticked rows with 7,
        /// 9, 7 give "7,9".
        /// </summary>
        internal string GetSelectedInvoiceDetailIds()
        {
            object defaultView = this.CurMeterialTable.DefaultView;
            List<string> list = new List<string>();
            foreach (DataRowView view in (IEnumerable)defaultView)
            {
                if ((view["Z_Select"] != DBNull.Value) && Convert.ToBoolean(view["Z_Select"]))
                {
                    if (list.Contains(view["InvoiceDetailID"].ToString()))
                    {
                        continue;
                    }
                    list.Add(view["InvoiceDetailID"].ToString());
                }
            }
            return string.Join(",", list.ToArray());
        }

        /// <summary>
        /// Returns null when no usable ID is given, without querying.
        /// </summary>
        internal DataView QueryInvoiceDetails(string OptimizedInvoiceDetailIDs)
        {
            List<string> ids = new List<string>();
            // A null argument becomes an empty string, which splits into one empty piece that
            // fails to parse; only pieces that parse as long are kept, written back in their
            // parsed form.
            foreach (string id in (OptimizedInvoiceDetailIDs ?? string.Empty).Split(new char[] { ',' }))
            {
                long value;
                if (long.TryParse(id.Trim(), out value))
                {
                    ids.Add(value.ToString());
                }
            }
            if (ids.Count == 0)
            {
                return null;
            }
            // isnull maps a missing OptimizeToStockBillNo to 0, so only details with a non-zero
            // bill number come back.
            string strSQL = "\r\nselect  InvoiceDetailID,CustomBrand\r\nfrom    dbo.SMInvoiceDetail \r\nwhere   InvoiceDetailID in (" + string.Join(",", ids.ToArray()) + ") and isnull( OptimizeToStockBillNo, 0 ) <> 0";
            int Iret = 0;
            CYSAREX.Data.Contants.enDataProxyError ErrType = 0;
            string ErrMessage = "";
            int Dn = 0;
            DataView view = WSSynCaller.DirectQuery(strSQL, string.Empty, ref Iret, ref ErrType, ref ErrMessage, ref Dn);
            // The return code, error type and message set by the query are passed to ParseDBReturn
            // before the view is returned.
            WinFunction.ParseDBReturn(Iret, ErrType, ErrMessage);
            return view;
        }

        /// <summary>
        /// Disposes the designer's component container only on an explicit dispose, then lets the
        /// base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar and grid and wires the close and generate buttons to their click
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(PTInvoiceMeterialCollect));
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.TSDG = new TSDataGridViewExt();
            this.toolStrip1 = new ToolStrip();
            this.tsbClose = new ERPToolButtonPerm();
            this.tsbMeterialproduction = new ERPToolButtonPerm();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.TSDG).BeginInit();
            this.toolStrip1.SuspendLayout();
            base.SuspendLayout();
            this.panel1.Controls.Add(this.TSDG);
            this.panel1.Location = new System.Drawing.Point(0x65, 0x41);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(0x2b3, 0xdb);
            this.panel1.TabIndex = 1;
            this.TSDG.AllowUserToCopyRows = false;
            this.TSDG.AllowUserToDeleteRows = false;
            this.TSDG.AllowUserToOrderColumns = true;
            this.TSDG.AllowUserToResizeRows = false;
            this.TSDG.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.TSDG.CanPaste = true;
            this.TSDG.ColumnNotDisplayQuickFilter = (List<string>)manager.GetObject("grdMeterialCollect.ColumnNotDisplayQuickFilter");
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = SystemColors.Window;
            style.Font = new System.Drawing.Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style.ForeColor = SystemColors.ControlText;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = SystemColors.HighlightText;
            style.WrapMode = DataGridViewTriState.True;
            this.TSDG.DefaultCellStyle = style;
            this.TSDG.Dock = DockStyle.Fill;
            this.TSDG.IncludeNCodeForbidden = false;
            this.TSDG.Location = new System.Drawing.Point(0, 0);
            this.TSDG.Name = "grdMeterialCollect";
            this.TSDG.RowTemplate.Height = 0x17;
            this.TSDG.Size = new System.Drawing.Size(0x2b3, 0xdb);
            this.TSDG.TabIndex = 3;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.tsbClose, this.tsbMeterialproduction });
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(0x375, 0x19);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            this.tsbClose.ButtonOperationCode = null;
            this.tsbClose.ImageTransparentColor = Color.Magenta;
            this.tsbClose.Name = "btnClose";
            this.tsbClose.Size = new System.Drawing.Size(0x21, 0x16);
            this.tsbClose.Text = "";
            this.tsbClose.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbClose.Click += new EventHandler(this.cmdClose_Click);
            this.tsbMeterialproduction.ButtonOperationCode = null;
            this.tsbMeterialproduction.ImageTransparentColor = Color.Magenta;
            this.tsbMeterialproduction.Name = "btnMeterialproduction";
            this.tsbMeterialproduction.Size = new System.Drawing.Size(0x5d, 0x16);
            this.tsbMeterialproduction.Text = "";
            this.tsbMeterialproduction.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbMeterialproduction.ToolTipText = "";
            this.tsbMeterialproduction.Click += new EventHandler(this.cmdCollectConf_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.toolStrip1);
            base.Controls.Add(this.panel1);
            base.Name = "PTInvoiceMeterialCollect";
            base.Size = new System.Drawing.Size(0x375, 0x135);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)this.TSDG).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Runs the base preparation first, then raises the page-ready notification with fresh
        /// event arguments.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            this.OnPageReady(e);
        }
    }
}
