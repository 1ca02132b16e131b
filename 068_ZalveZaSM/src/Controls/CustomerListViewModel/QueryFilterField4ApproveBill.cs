/*
 * Builds the filter text for a list of bills waiting for confirmation from the entries in a
 * WinForms filter panel. CriterialFilterString reads the customer, region, order-number and
 * production-number editors, the approved checkbox and the date range, and joins their conditions
 * with "and". When a production number is entered, it first runs a query to turn it into a list of
 * InvoiceNo values. The approved checkbox decides which status condition and which date column
 * (ApproveTime or VersionDoneTime) are used, and its change handler swaps the date captions and
 * default dates. Prompt handlers narrow the customer and region pickers, and ClearFieldValue
 * resets every input.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.AppShop;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    /// <summary>
    /// 待确认订单单据查询控件
    /// </summary>
    public class QueryFilterField4ApproveBill : QueryFilterField
    {
       
        /// <summary>
        /// Each block adds its condition only when its input has a value. The "query != ''" check
        /// puts " and " before every condition except the first, so the text never starts with a
        /// stray connector.
        /// </summary>
        public override string CriterialFilterString
        {
            get
            {
                string query = "";

                if (txtCustomer.Value4DB != DBNull.Value && txtCustomer.Value4DB.ToString() !="")
                {
                    query = query != "" ? query + " and " : query;
                    // The ID goes in as a bare number with no quotes, which fits txtCustomer's
                    // IntID value type.
                    query += "CustomerNCodeID=" + txtCustomer.Value4DB.ToString() + "";
                }

                if (txtRegion.Value4DB != DBNull.Value && txtRegion.Value4DB.ToString() != "")
                {
                    query = query != "" ? query + " and " : query;
                    query += "RegionNCodeID=" + txtRegion.Value4DB.ToString() + "";
                }

                //生产单号查询条件
                if (txtDetailCoding.Value4DB != DBNull.Value && txtDetailCoding.Value4DB.ToString() != "")
                {
                    string backValue = "";
                    // Finds the InvoiceNo of each row whose CustomBrand contains the typed text.
                    // Single quotes are doubled so the text stays inside the LIKE literal, for
                    // example O'K becomes O''K.
                    DataView dv = ClientExcuteSQL.ExecuteViewQuery(1000000, "InvoiceNo", "CustomBrand like '%" + txtDetailCoding.Value4DB.ToString().Replace("'", "''") + "%'");
                    foreach (DataRowView item in dv)
                    {
                        if (backValue != "")
                            backValue = backValue + ",";
                        // Builds a comma list. Rows with InvoiceNo 101 and 205 give "101,205",
                        // which becomes "InvoiceNo in (101,205)".
                        backValue = backValue + item["InvoiceNo"].ToString();
                    }
                    if (backValue != "")
                    {
                        query = query != "" ? query + " and " : query;
                        query += "InvoiceNo in (" + backValue + ")";
                    }
                    else
                    {
                        query = query != "" ? query + " and " : query;
                        // When no row matches, "0=1" makes the whole filter match nothing. Simply
                        // dropping the condition would instead widen the result to every bill.
                        query += "0=1";
                    }
                }

                if (txtInvoiceName.Value4DB != DBNull.Value && txtInvoiceName.Value4DB.ToString() != "")
                {
                    query = query != "" ? query + " and " : query;
                    query += "InvoiceName like '%" + txtInvoiceName.Value4DB.ToString().Replace("'", "''") + "%'";
                }

                if (cbApproved.Checked)
                {
                    query = query != "" ? query + " and " : query;
                    // In approved mode, only rows that are version-done, have ApproveStatus 2 and
                    // are not closed match. isnull treats a missing IsClosed as open.
                    query += "( BillVersionDone = 1 and ApproveStatus = 2  ) and isnull(IsClosed,0)=0";

                    if (txtBillDateFrom.Text != "")
                    {
                        query = query != "" ? query + " and " : query;
                        query += "( ApproveTime >= '" + txtBillDateFrom.Text.Replace("'", "''") + "' )";
                    }

                    if (txtBillDateTo.Text != "")
                    {
                        query = query != "" ? query + " and " : query;
                        // The upper bound is exclusive and set one day later, so every time on the
                        // chosen To day still matches. A To day D becomes "< D+1" in yyyy-MM-dd.
                        // Convert.ToDateTime throws if the text can't be parsed as a date.
                        query += "(ApproveTime < '" + Convert.ToDateTime(txtBillDateTo.Text).AddDays(1).ToString("yyyy-MM-dd") + "' )";
                    }
                }
                else
                {
                    query = query != "" ? query + " and " : query;
                    // When not in approved mode, the shared Filter4ReturnBill condition applies,
                    // and the date range filters on VersionDoneTime rather than ApproveTime.
                    query += QueryFilterString.Filter4ReturnBill;

                    if (txtBillDateFrom.Text != "")
                    {
                        query = query != "" ? query + " and " : query;
                        query += "( VersionDoneTime >= '" + txtBillDateFrom.Text.Replace("'", "''") + "' )";
                    }

                    if (txtBillDateTo.Text != "")
                    {
                        query = query != "" ? query + " and " : query;
                        // The same next-day exclusive bound as the approved branch, applied to
                        // VersionDoneTime.
                        query += "(VersionDoneTime < '" + Convert.ToDateTime(txtBillDateTo.Text).AddDays(1).ToString("yyyy-MM-dd") + "' )";
                    }
                }

                if (ApplicationPermission.App_WebOrder)
                {
                    query = query != "" ? query + " and " : query;
                    // When web orders are enabled, a row with a null WebOrderStatus is treated as
                    // status 2 and still passes.
                    query += "( isnull(WebOrderStatus,2) = 2) ";
                }

                if (query != "")
                {
                    // The parentheses keep the joined conditions together, so a caller that adds
                    // its own "and"/"or" clauses can't change how they group.
                    query = "(" + query + ")";
                }

                return query;
            }
        }

        /// <summary>
        /// Lets the base class read and set the approved checkbox without knowing the concrete
        /// control.
        /// </summary>
        public override bool TSCheckBox1
        {
            get { return cbApproved.Checked; }
            set {cbApproved.Checked =value;}
        }

        #region 控件对象
        /// <summary>
        /// Owns iEC, and Dispose releases it together with the container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private IExtenderControl iEC;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ITSEditorNew txtCustomer;
        private ITSEditorNew txtRegion;
        public ZalveZa.Controls.TSEditor txtBillDateFrom;
        public ZalveZa.Controls.TSEditor txtBillDateTo;
        public TSCheckBox cbApproved;
        public System.Windows.Forms.Button btnSelect;
        public System.Windows.Forms.Button btnShowAll;
        public TSEditor txtInvoiceName;
        public TSEditor txtDetailCoding;


        /// <summary>
        /// 释放窗口未见中使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的代码；使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtCustomer = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtRegion = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtInvoiceName = new ZalveZa.Controls.TSEditor();
            this.txtDetailCoding = new ZalveZa.Controls.TSEditor();
            this.txtBillDateTo = new ZalveZa.Controls.TSEditor();
            this.txtBillDateFrom = new ZalveZa.Controls.TSEditor();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnShowAll = new System.Windows.Forms.Button();
            this.cbApproved = new ZalveZa.UIControl.TSCheckBox();
            this.iEC = new IExtenderControl(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.txtCustomer, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtRegion, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtInvoiceName, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtDetailCoding, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtBillDateTo, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtBillDateFrom, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnSelect, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.btnShowAll, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.cbApproved, 0, 6);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iEC.SetIEColumnIndex(this.tableLayoutPanel1, 0);
            this.iEC.SetIEColumnSpan(this.tableLayoutPanel1, 1);
            this.iEC.SetIERowIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(263, 257);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // txtCustomer
            // 
            this.txtCustomer.CaculateCanEdit = false;
            this.txtCustomer.CanBeEmpty = true;
            this.txtCustomer.Caption = "客    户";
            this.txtCustomer.CaptionForeColor = System.Drawing.Color.Black;
            this.txtCustomer.CodeColumnName = "NCode";
            this.tableLayoutPanel1.SetColumnSpan(this.txtCustomer, 2);
            this.txtCustomer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtCustomer.fTVNCodeClassID = 6;
            this.txtCustomer.IDColumnName = "NCodeItemID";
            this.iEC.SetIEColumnIndex(this.txtCustomer, 0);
            this.iEC.SetIEColumnSpan(this.txtCustomer, 1);
            this.iEC.SetIERowIndex(this.txtCustomer, 0);
            this.txtCustomer.IncludeNCodeForbidden = false;
            this.txtCustomer.Location = new System.Drawing.Point(3, 8);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.NCodeClassID = 6;
            this.txtCustomer.PopupManageButtonVisible = true;
            this.txtCustomer.PromptBizObjID = 10003;
            this.txtCustomer.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.ByDialog;
            this.txtCustomer.ResetInputPromptDataNextTime = false;
            this.txtCustomer.SelectionStart = 0;
            this.txtCustomer.ShowImageBox = false;
            this.txtCustomer.Size = new System.Drawing.Size(257, 18);
            this.txtCustomer.TabIndex = 1;
            this.txtCustomer.Text = "";
            this.txtCustomer.TextColumnName = "NCodeName";
            this.txtCustomer.TSEditorStyle = ZalveZa.Enums.EditorStyle.Default;
            this.txtCustomer.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.IntID;
            this.txtCustomer.WordWrap = true;
            // 
            // txtRegion
            // 
            this.txtRegion.CaculateCanEdit = false;
            this.txtRegion.CanBeEmpty = true;
            this.txtRegion.Caption = "客户区域";
            this.txtRegion.CaptionForeColor = System.Drawing.Color.Black;
            this.txtRegion.CodeColumnName = "NCode";
            this.tableLayoutPanel1.SetColumnSpan(this.txtRegion, 2);
            this.txtRegion.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtRegion.fTVNCodeClassID = 1005;
            this.txtRegion.IDColumnName = "fTVItemID";
            this.iEC.SetIEColumnIndex(this.txtRegion, 0);
            this.iEC.SetIEColumnSpan(this.txtRegion, 1);
            this.iEC.SetIERowIndex(this.txtRegion, 0);
            this.txtRegion.IncludeNCodeForbidden = false;
            this.txtRegion.Location = new System.Drawing.Point(3, 37);
            this.txtRegion.Name = "txtRegion";
            this.txtRegion.NCodeClassID = 0;
            this.txtRegion.PopupManageButtonVisible = true;
            this.txtRegion.PromptBizObjID = 10015;
            this.txtRegion.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.ByDialog;
            this.txtRegion.ResetInputPromptDataNextTime = false;
            this.txtRegion.SelectionStart = 0;
            this.txtRegion.ShowImageBox = false;
            this.txtRegion.Size = new System.Drawing.Size(257, 18);
            this.txtRegion.TabIndex = 5;
            this.txtRegion.Text = "";
            this.txtRegion.TextColumnName = "fTVItemName";
            this.txtRegion.TSEditorStyle = ZalveZa.Enums.EditorStyle.Default;
            this.txtRegion.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.IntID;
            this.txtRegion.WordWrap = true;
            // 
            // txtInvoiceName
            // 
            this.txtInvoiceName.CanBeEmpty = true;
            this.txtInvoiceName.Caption = "订单编号";
            this.txtInvoiceName.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.tableLayoutPanel1.SetColumnSpan(this.txtInvoiceName, 2);
            this.txtInvoiceName.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtInvoiceName.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtInvoiceName.FormatString = "";
            this.iEC.SetIEColumnIndex(this.txtInvoiceName, 0);
            this.iEC.SetIEColumnSpan(this.txtInvoiceName, 1);
            this.iEC.SetIERowIndex(this.txtInvoiceName, 0);
            this.txtInvoiceName.IncludeNCodeForbidden = false;
            this.txtInvoiceName.Location = new System.Drawing.Point(3, 63);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.NCodeClassID = 0;
            this.txtInvoiceName.PromptBizObjID = 0;
            this.txtInvoiceName.ResetInputPromptDataNextTime = false;
            this.txtInvoiceName.SelectionStart = 0;
            this.txtInvoiceName.ShowImageBox = false;
            this.txtInvoiceName.Size = new System.Drawing.Size(257, 18);
            this.txtInvoiceName.TabIndex = 23;
            this.txtInvoiceName.Text = "";
            this.txtInvoiceName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.String;
            this.txtInvoiceName.WordWrap = true;
            // 
            // txtDetailCoding
            // 
            this.txtDetailCoding.CanBeEmpty = true;
            this.txtDetailCoding.Caption = "生产单号";
            this.txtDetailCoding.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.tableLayoutPanel1.SetColumnSpan(this.txtDetailCoding, 2);
            this.txtDetailCoding.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtDetailCoding.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtDetailCoding.FormatString = "";
            this.iEC.SetIEColumnIndex(this.txtDetailCoding, 0);
            this.iEC.SetIEColumnSpan(this.txtDetailCoding, 1);
            this.iEC.SetIERowIndex(this.txtDetailCoding, 0);
            this.txtDetailCoding.IncludeNCodeForbidden = false;
            this.txtDetailCoding.Location = new System.Drawing.Point(3, 89);
            this.txtDetailCoding.Name = "txtDetailCoding";
            this.txtDetailCoding.NCodeClassID = 0;
            this.txtDetailCoding.PromptBizObjID = 0;
            this.txtDetailCoding.ResetInputPromptDataNextTime = false;
            this.txtDetailCoding.SelectionStart = 0;
            this.txtDetailCoding.ShowImageBox = false;
            this.txtDetailCoding.Size = new System.Drawing.Size(257, 22);
            this.txtDetailCoding.TabIndex = 24;
            this.txtDetailCoding.Text = "";
            this.txtDetailCoding.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.String;
            this.txtDetailCoding.WordWrap = true;
            // 
            // txtBillDateTo
            // 
            this.txtBillDateTo.CanBeEmpty = true;
            this.txtBillDateTo.Caption = "审核日期 至";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateTo, 2);
            this.txtBillDateTo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBillDateTo.FormatString = "yyyy-MM-dd";
            this.iEC.SetIEColumnIndex(this.txtBillDateTo, 0);
            this.iEC.SetIEColumnSpan(this.txtBillDateTo, 1);
            this.iEC.SetIERowIndex(this.txtBillDateTo, 0);
            this.txtBillDateTo.IncludeNCodeForbidden = false;
            this.txtBillDateTo.Location = new System.Drawing.Point(3, 148);
            this.txtBillDateTo.Name = "txtBillDateTo";
            this.txtBillDateTo.NCodeClassID = 0;
            this.txtBillDateTo.PromptBizObjID = 0;
            this.txtBillDateTo.ResetInputPromptDataNextTime = false;
            this.txtBillDateTo.SelectionStart = 0;
            this.txtBillDateTo.ShowImageBox = false;
            this.txtBillDateTo.Size = new System.Drawing.Size(257, 23);
            this.txtBillDateTo.TabIndex = 8;
            this.txtBillDateTo.Text = "";
            this.txtBillDateTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.StringArray;
            this.txtBillDateTo.WordWrap = true;
            // 
            // txtBillDateFrom
            // 
            this.txtBillDateFrom.CanBeEmpty = true;
            this.txtBillDateFrom.Caption = "审核日期 由";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateFrom, 2);
            this.txtBillDateFrom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBillDateFrom.FormatString = "yyyy-MM-dd";
            this.iEC.SetIEColumnIndex(this.txtBillDateFrom, 0);
            this.iEC.SetIEColumnSpan(this.txtBillDateFrom, 1);
            this.iEC.SetIERowIndex(this.txtBillDateFrom, 0);
            this.txtBillDateFrom.IncludeNCodeForbidden = false;
            this.txtBillDateFrom.Location = new System.Drawing.Point(3, 120);
            this.txtBillDateFrom.Name = "txtBillDateFrom";
            this.txtBillDateFrom.NCodeClassID = 0;
            this.txtBillDateFrom.PromptBizObjID = 0;
            this.txtBillDateFrom.ResetInputPromptDataNextTime = false;
            this.txtBillDateFrom.SelectionStart = 0;
            this.txtBillDateFrom.ShowImageBox = false;
            this.txtBillDateFrom.Size = new System.Drawing.Size(257, 20);
            this.txtBillDateFrom.TabIndex = 7;
            this.txtBillDateFrom.Text = "";
            this.txtBillDateFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.StringArray;
            this.txtBillDateFrom.WordWrap = true;
            // 
            // btnSelect
            // 
            this.iEC.SetIEColumnIndex(this.btnSelect, 0);
            this.iEC.SetIEColumnSpan(this.btnSelect, 1);
            this.iEC.SetIERowIndex(this.btnSelect, 0);
            this.btnSelect.Location = new System.Drawing.Point(10, 200);
            this.btnSelect.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 14;
            this.btnSelect.Text = "快速查询";
            this.btnSelect.UseVisualStyleBackColor = true;
            // 
            // btnShowAll
            // 
            this.iEC.SetIEColumnIndex(this.btnShowAll, 0);
            this.iEC.SetIEColumnSpan(this.btnShowAll, 1);
            this.iEC.SetIERowIndex(this.btnShowAll, 0);
            this.btnShowAll.Location = new System.Drawing.Point(134, 200);
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.Size = new System.Drawing.Size(75, 23);
            this.btnShowAll.TabIndex = 17;
            this.btnShowAll.Text = "显示全部";
            this.btnShowAll.UseVisualStyleBackColor = true;
            // 
            // cbApproved
            // 
            this.cbApproved.Caption = "只显示已确认单据(灰字)";
            this.cbApproved.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.cbApproved.CaptionValidation = "";
            this.cbApproved.Checked = false;
            this.tableLayoutPanel1.SetColumnSpan(this.cbApproved, 2);
            this.cbApproved.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.iEC.SetIEColumnIndex(this.cbApproved, 0);
            this.iEC.SetIEColumnSpan(this.cbApproved, 1);
            this.iEC.SetIERowIndex(this.cbApproved, 0);
            this.cbApproved.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbApproved.Location = new System.Drawing.Point(3, 177);
            this.cbApproved.Name = "cbApproved";
            this.cbApproved.ReadOnly = false;
            this.cbApproved.Size = new System.Drawing.Size(257, 17);
            this.cbApproved.TabIndex = 10;
            this.cbApproved.Text = "只显示已确认单据(灰字)";
            this.cbApproved.Value4DB = ((object)(0));
            // 
            // QueryFilterField4ApproveBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.iEC.SetIEColumnIndex(this, 0);
            this.iEC.SetIEColumnSpan(this, 1);
            this.iEC.SetIERowIndex(this, 0);
            this.Name = "QueryFilterField4ApproveBill";
            this.Size = new System.Drawing.Size(263, 257);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
       
        #region 构造函数
        /// <summary>
        /// The handlers are attached after InitializeComponent because the editors don't exist
        /// before it runs. SetButton passes btnSelect to the base class, and the height is then
        /// matched to the layout table.
        /// </summary>
        public QueryFilterField4ApproveBill()
        {
            InitializeComponent();

            this.txtCustomer.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(this.txtPB_PromptParmsNeed);
            this.txtCustomer.PopupAddClicked += new System.ComponentModel.HandledEventHandler(this.txtPB_PopupAddClick);
            this.txtCustomer.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(this.txtPB_PromptBizObjCreated);
            this.txtRegion.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(this.txtRegion_PromptBizObjCreated);
            this.cbApproved.CheckedChanged += new System.EventHandler(this.cbApproved_CheckedChanged);

            SetButton(btnSelect);
            this.Height = this.tableLayoutPanel1.Height;
        }

        #endregion

        #region 方法

        /// <summary>
        /// 对查询条件进行响应，执行具体的查询按钮的查询动作
        /// </summary> 
        public void PerformFilterClick()
        {
            // Runs the same action as a user click on btnSelect, the button handed to the base
            // class in the constructor.
            PerformButtonClick(btnSelect);
        }

        #endregion

        #region 重载底层事件

        /// <summary>
        /// 本业务功能，需要重载的激发事件
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// On every resize, the designer's row and column sizes are replaced by an even split using
        /// integer division. At the designer size of 263×257 there are 8 rows of 32 and 2 columns
        /// of 131. Each style keeps its SizeType, so the two Percent rows read these values as
        /// weights rather than pixels.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            //单位行高
            int rowHeight = tableLayoutPanel1.Height / tableLayoutPanel1.RowCount;
            int columnWidth = tableLayoutPanel1.Width / tableLayoutPanel1.ColumnCount;

            for (int i = 0; i < tableLayoutPanel1.RowCount; i++)
            {
                tableLayoutPanel1.RowStyles[i].Height = rowHeight;
            }

            for (int i = 0; i < tableLayoutPanel1.ColumnCount; i++)
            {
                tableLayoutPanel1.ColumnStyles[i].Width = columnWidth;
            }
        }

        private void txtPB_PopupAddClick(object sender, HandledEventArgs e)
        {
            try
            {
                // Hands the add action to the shared customer popup helper. Handled is set to true
                // so the editor skips its default add behaviour.
                CustomerPopupHelper.DealPopupClick(sender, PopupClickType.AddClick);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// When customer data permission is on, limits the customer picker to the customers and
        /// employees the user may view. The criteria is assigned only if at least one limit
        /// applies.
        /// </summary>
        private void txtPB_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                if (ApplicationPermission.App_CustomerDataPermission)
                {
                    string employeeIDs = "";
                    string customerIDs = null;
                    bool customerAll = false;
                    bool employeeAll = false;
                    string criteria = string.Empty;

                    CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.View, out customerIDs, out customerAll);
                    EmployeeDataPermission.CDP4EmployeeData_Get(out employeeIDs, out employeeAll);

                    // A restriction is added only when the user lacks full access and the ID list
                    // is non-empty. An empty list adds no condition at all.
                    if (!customerAll && customerIDs != "")
                    {
                        if (criteria != "")
                            criteria = "(" + criteria + ") and ";
                        criteria = criteria + "NCodeItemID in (" + customerIDs + ")";
                    }

                    // The employee limit is added to the customer limit with "and", so both must
                    // hold.
                    if (!employeeAll && employeeIDs != "")
                    {
                        if (criteria != "")
                            criteria = criteria + " and ";
                        criteria = criteria + " CustomerEmpNCodeID in (" + employeeIDs + ")";
                    }

                    if (!string.IsNullOrWhiteSpace(criteria))
                    {
                        e.CriteriaCustomer = criteria;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Overwrites or adds NCodeClassID "6" and TreeType "0" on every prompt. Any value the
        /// caller already put in PageParms is replaced. The 6 matches the NCodeClassID set on
        /// txtCustomer in InitializeComponent.
        /// </summary>
        private void txtPB_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                if (e.PageParms.ContainsKey("NCodeClassID"))
                    e.PageParms["NCodeClassID"] = "6";
                else
                    e.PageParms.Add("NCodeClassID", "6");

                if (e.PageParms.ContainsKey("TreeType"))
                    e.PageParms["TreeType"] = "0";
                else
                    e.PageParms.Add("TreeType", "0");
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void txtRegion_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Lets the region picker offer only leaf items of the region tree.
                e.CriteriaCustomer = "fTVNCodeIsLeaf=1";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void cbApproved_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Approved mode makes both dates required, and the other mode lets them be empty.
                this.txtBillDateFrom.CanBeEmpty = !cbApproved.Checked;
                this.txtBillDateTo.CanBeEmpty = !cbApproved.Checked;

                if (cbApproved.Checked)
                {
                    txtBillDateFrom.Caption = "确认日期 由";
                    txtBillDateTo.Caption = "确认日期 至";
                    // Fills in a default ten-day window ending today. ToShortDateString follows
                    // the current culture, and CriterialFilterString later parses the To date with
                    // Convert.ToDateTime in that same culture.
                    txtBillDateTo.Text = DateTime.Now.ToShortDateString();
                    txtBillDateFrom.Text = DateTime.Now.AddDays(-10).ToShortDateString();
                }
                else
                {
                    txtBillDateFrom.Caption = "审核日期 由";
                    txtBillDateTo.Caption = "审核日期 至";
                    // Leaving approved mode clears the dates, so the VersionDoneTime filter
                    // doesn't inherit the approved-mode window.
                    txtBillDateFrom.Text = "";
                    txtBillDateTo.Text = "";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 控件重载

        /// <summary>
        /// Each editor's Text and Value4DB are both reset, because CriterialFilterString reads
        /// Value4DB while the user sees Text. The checkbox is unchecked last; if it was checked,
        /// cbApproved_CheckedChanged restores the review-date captions and clears the date text.
        /// </summary>
        public override void ClearFieldValue()
        {
            base.ClearFieldValue();

            txtCustomer.Text = "";
            txtCustomer.Value4DB = DBNull.Value;
            txtRegion.Text = "";
            txtRegion.Value4DB = DBNull.Value;
            txtInvoiceName.Text = "";
            txtInvoiceName.Value4DB = DBNull.Value;
            txtDetailCoding.Text = "";
            txtDetailCoding.Value4DB = DBNull.Value;

            txtBillDateFrom.Value4DB = null;

            txtBillDateTo.Value4DB = null;

            cbApproved.Checked = false;
        }

        #endregion
    }
}
