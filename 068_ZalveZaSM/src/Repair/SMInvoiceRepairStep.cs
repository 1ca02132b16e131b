/*
 * A two-step wizard page that creates a repair record from an existing order. In step 1 the user
 * picks an order name in a prompt editor, and the selected row fills read-only customer boxes.
 * Next looks up the order number by name with a view query, stores it in _InvoiceNo and on _Query,
 * and runs the query; its result adapter, created in query_UIOpenResult, wraps grdDetail. In step
 * 2 the grid is shown, and Submit validates the checked rows with checkDetail, copies them into a
 * nested table and passes them with the old order number to a stored procedure before closing.
 * _SelectedPageData records whether the order changed since the last lookup, so Next reruns the
 * query only when needed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.AppConfig;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.Presentation;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Presentation;
using ZalveZa.Styles;
using ZalveZa.UIBase;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Repair
{
    /// <summary>
    /// Wizard page; Step switches between the two panels, and the button handlers move data from
    /// the order prompt to the grid and then to the stored procedure.
    /// </summary>
    public class SMInvoiceRepairStep : UIPageBase
    {
        #region memberVariables...
        /// <summary>
        /// The two wizard screens; Step maps each to panel visibility, page size and which buttons
        /// are enabled.
        /// </summary>
        private enum RepairStep
        {
            Step1 = 0,
            Step2 = 1
        }

        /// <summary>
        /// Built once in InitQuery over this page's controls; btnNext sets its InvoiceNo and calls
        /// PerformQuery.
        /// </summary>
        private SMInvoiceRepairStep_Query _Query;
        /// <summary>
        /// Replaced each time the query raises UIOpenResult, always wrapping grdDetail.
        /// </summary>
        private SMInvoiceRepairStep_Result _Result;
        private RepairStep _Operation;
        /// <summary>
        /// Set by btnNext from the looked-up row and read by btnSubmit as OldInvoiceNo, so Submit
        /// uses the order last queried, not the text currently in the editor.
        /// </summary>
        private long _InvoiceNo;
        /// <summary>
        /// Starts true so the first Next performs the lookup; every prompt return sets it true
        /// again, and a successful query clears it, so Previous then Next with the same order keeps
        /// the loaded grid rows.
        /// </summary>
        private bool _SelectedPageData = true;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructors...
        public SMInvoiceRepairStep()
        {
            InitializeComponent();

            /// 1.加样式表
            this.TSStyleChanged();

            _Operation = RepairStep.Step1;
            this.DialogSizeAuto = true;
            txtBillDate.Value4DB = DateTime.Now;

            // Columns shown in the prompt's drop-down list: the order name and the customer name.
            txtInvoiceName.ListColumns.Clear();
            txtInvoiceName.ListColumns.Add("InvoiceName");
            txtInvoiceName.ListColumns.Add("CustomerNCodeName");

            //绑定事件
            txtInvoiceName.PromptReturn += new PromptReturnEventHandler(txtInvoiceName_PromptReturn);

            txtInvoiceName.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(txtInvoiceName_PromptBizObjCreated);

            txtInvoiceName.PromptClick += new PromptClickEventHandler(txtInvoiceName_PromptClick);

            // InitQuery must run before the user can press Next, because btnNext_Click uses _Query
            // without a null check.
            this.InitQuery();

            this.Step(RepairStep.Step1);
        }
        #endregion

        #region Methods...
        #region UI事件...
        void txtInvoiceName_PromptClick(object sender, PromptClickEventArgs e)
        {
            try
            {
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void txtInvoiceName_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                // Each time the editor creates its prompt business object, the criteria string
                // IsAllowProduce=1 is supplied for its data.
                e.CriteriaCustomer = "IsAllowProduce=1";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void txtInvoiceName_PromptReturn(object sender, PromptReturnArgs e)
        {
            try
            {
                DataRow dataRow = (DataRow)e.SelectedDataRow;
                // A null row (nothing picked) blanks all five customer boxes instead of leaving
                // values from an earlier order.
                if (dataRow == null)
                {
                    txtCustomerNCodeName.Value4DB = "";
                    txtCustomerFaxNumber.Value4DB = "";
                    txtCustomerPhoneNumber.Value4DB = "";
                    txtDispatchAddress.Value4DB = "";
                    txtOrderCustomerAddress.Value4DB = "";
                }
                else
                {
                    txtCustomerNCodeName.Value4DB = dataRow["CustomerNCodeName"].ToString();
                    txtCustomerFaxNumber.Value4DB = dataRow["CustomerFaxNumber"].ToString();
                    txtCustomerPhoneNumber.Value4DB = dataRow["CustomerPhoneNumber"].ToString();
                    txtDispatchAddress.Value4DB = dataRow["DispatchAddress"].ToString();
                    txtOrderCustomerAddress.Value4DB = dataRow["OrderCustomerAddress"].ToString();
                }

                // Set in both branches, so any new prompt result forces the next Next click to
                // look the order up again.
                _SelectedPageData = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void query_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // A fresh adapter per opened result keeps _Result pointing at the adapter
                // currently bound to grdDetail.
                _Result = new SMInvoiceRepairStep_Result(grdDetail);
                e.ResultAdapter = _Result;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            DataView dv;
            long invoiceNo;

            try
            {
                string invoiceName = txtInvoiceName.Value4DB.ToString();
                // An empty name stops here with a message, before any query, and the wizard stays
                // on step 1.
                if (invoiceName == "")
                {
                    WinFunction.ShowNormalMessage("订单编号不能为空！");
                    return;
                }

                // When false, the lookup and query are skipped and the grid keeps the rows from
                // the previous query.
                if (_SelectedPageData)
                {
                    // Single quotes are doubled so the name stays one filter literal, e.g. O'Brien
                    // becomes InvoiceName='O''Brien'.
                    dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(80300, string.Concat("InvoiceName='", invoiceName.Replace("'", "''"), "'"));
                    // No matching row shows a message and returns, leaving the page on step 1 with
                    // the flag still true.
                    if (dv.Count <= 0)
                    {
                        WinFunction.ShowNormalMessage("订单编号不存在！");
                        return;
                    }

                    // Only the first row is used if several rows match the name.
                    invoiceNo = Convert.ToInt64(dv[0]["InvoiceNo"]);
                    this._InvoiceNo = invoiceNo;
                    _Query.InvoiceNo = invoiceNo;
                    _Query.PerformQuery();
                    // Cleared only after PerformQuery returns without throwing; if it throws, the
                    // catch leaves the flag true so the next click retries.
                    _SelectedPageData = false;
                }

                CommonHelper.SysLog("订单流程", "操作", "订单流程_订单接单_新增返修单_下一步", string.Format("", invoiceName));
                Step(RepairStep.Step2);

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnPrevious_Click(object sender, EventArgs e)
        {
            try
            {
                string basicMsg = txtInvoiceName.Value4DB.ToString();
                CommonHelper.SysLog("订单流程", "操作", "订单流程_订单接单_新增返修单_上一步", string.Format("", basicMsg));
                Step(RepairStep.Step1);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            DataTable dtTemp = null;
            DataTable dt = null;
            DataRow dr = null;
            DataView newDv = null;
            DataSet resultDS = null;
            try
            {
                // checkDetail throws on invalid rows; the catch below reports the error and the
                // page stays open with the grid unchanged.
                checkDetail();

                string basicMsg = txtInvoiceName.Value4DB.ToString();

                CommonHelper.SysLog("订单流程", "操作", "订单流程_订单接单_新增返修单_确定", string.Format("", basicMsg));

                #region 处理参数
                // The table is copied so that setting the row filter does not change the view
                // bound to the grid.
                dtTemp = ((DataView)grdDetail.DataSource).Table.Copy();
                // Keeps the same rows checkDetail accepted: checked and having an InvoiceDetailID.
                dtTemp.DefaultView.RowFilter = "Z_Select=1 and InvoiceDetailID is not null";
                dtTemp = dtTemp.DefaultView.ToTable();
                #endregion

                #region 表明,参数
                // One-row parameter table: OldInvoiceNo from the queried order, NewInvoiceNo left
                // unset, and DTRepaireDetail holding the filtered detail table as a nested value.
                dt = new DataTable();

                dt.Columns.Add("OldInvoiceNo", typeof(long));

                dt.Columns.Add("NewInvoiceNo", typeof(long));

                dt.Columns.Add("DTRepaireDetail", typeof(DataTable));

                dr = dt.NewRow();
                dr["OldInvoiceNo"] = this._InvoiceNo;
                dr["DTRepaireDetail"] = dtTemp;
                dt.Rows.Add(dr);
                dt.AcceptChanges();
                #endregion

                // 运行存储过程
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000017, dt, ref newDv, ref resultDS);

                // Reached only when ExecuteSP returns without throwing; any failure keeps the page
                // open through the catch.
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 业务方法...
        /// <summary>
        /// 检查订单明细内容是否合法
        /// </summary>
        private void checkDetail()
        {
            // Walks every grid row and skips rows without an InvoiceDetailID or whose Z_Select
            // value is not the string "1". A null quantity counts as 0, so an empty RepairQty
            // always passes. The first row whose repair quantity exceeds its order quantity gets
            // error text and stops the check with an exception; refer only counts the rows that
            // passed.
            List<long> refer;
            int i;
            int rowCount;

            decimal deRepairQty;
            decimal deInvoiceQty;

            refer = new List<long>();

            rowCount = grdDetail.Rows.Count;
            for (i = 0; i < rowCount; i++)
            {
                if (grdDetail["InvoiceDetailID", i].Value == DBNull.Value)
                    continue;

                if (grdDetail["Z_Select", i].Value.ToString() != "1")
                    continue;

                if (grdDetail["RepairPrice", i].Value != DBNull.Value)
                    Convert.ToDecimal(grdDetail["RepairPrice", i].Value);

                /// 返修数量 = 0 ?
                if (grdDetail["RepairQty", i].Value == DBNull.Value)
                    deRepairQty = 0;
                else
                    deRepairQty = Convert.ToDecimal(grdDetail["RepairQty", i].Value);

                if (grdDetail["RepairAmount", i].Value != DBNull.Value)
                    Convert.ToDecimal(grdDetail["RepairAmount", i].Value);

                if (grdDetail["InvoiceQty", i].Value == DBNull.Value)
                    deInvoiceQty = 0;
                else
                    deInvoiceQty = Convert.ToDecimal(grdDetail["InvoiceQty", i].Value);

                // Equal quantities pass; e.g. InvoiceQty 5 with RepairQty 5 is accepted, while
                // RepairQty 6 marks the row and throws.
                if (deInvoiceQty < deRepairQty)
                {
                    grdDetail.Rows[i].ErrorText = "返修数不能大于原订货数！";
                    throw new Exception("返修数不能大于原订货数！");
                }

                refer.Add(Convert.ToInt64(grdDetail["InvoiceDetailID", i].Value));
            }

            // If no row is both checked and has a detail ID, the check fails, so Submit never
            // calls the procedure with an empty detail table.
            if (refer.Count == 0)
            {
                throw new Exception("请在[选择]列勾选需要返修的明细行！");
            }
        }
        #endregion

        #region 工具方法...
        /// <summary>
        /// Opens the query in edit status with primary key 0 over this page's controls; the
        /// UIOpenResult handler is attached before OpenByConfig so a result opened from then on
        /// gets its adapter.
        /// </summary>
        private void InitQuery()
        {
            StringDict dict = new StringDict();
            dict.Add("_BizObjID", "10138");
            dict.Add("_PageStatus", "_Edit");
            dict.Add("_PKeyValue", "0");

            _Query = new SMInvoiceRepairStep_Query(dict, this.Controls);
            _Query.UIOpenResult += new UIOpenResultEventHandler(query_UIOpenResult);

            // The developer configuration menu for the grid is added only when the setting allows
            // it.
            if (Settings.AllowDevConfig)
                _Query.CreateDevConfigMenu(new Control[] { grdDetail });

            _Query.OpenByConfig();
        }

        /// <summary>
        /// Height is the header plus the active step panel plus the button bar plus 30; with the
        /// designer sizes, step 1 gives 40 + 189 + 43 + 30 = 302 at width 665, and step 2 gives 40
        /// + 217 + 43 + 30 = 330 at width 800.
        /// </summary>
        private void Step(RepairStep step)
        {
            switch (step)
            {
                case RepairStep.Step1:
                    this.label1.Text = "";
                    this.Height = this.pnlHeader.Height + this.pnlStep1.Height + this.pnlButton.Height + 30;
                    this.Width = 665;
                    this.pnlStep1.Visible = true;
                    this.pnlStep2.Visible = false;
                    // In step 1 only Next is enabled, so Submit cannot run before the grid is
                    // loaded.
                    this.btnPrevious.Enabled = false;
                    this.btnNext.Enabled = true;
                    this.btnSubmit.Enabled = false;
                    break;
                case RepairStep.Step2:
                    this.label1.Text = "";
                    this.Height = this.pnlHeader.Height + this.pnlStep2.Height + this.pnlButton.Height + 30;
                    this.Width = 800;
                    this.pnlStep1.Visible = false;
                    this.pnlStep2.Visible = true;
                    // Step 2 enables Previous and Submit and disables Next, so the lookup runs
                    // only from step 1.
                    this.btnPrevious.Enabled = true;
                    this.btnNext.Enabled = false;
                    this.btnSubmit.Enabled = true;
                    break;
            }
        }
        #endregion
        #endregion

        #region IPage接口method override...
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            // The base style is applied first, then the page background is set to the application
            // back colour.
            this.BackColor = CustomStyle.ColorAppBack;
        }

        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here; the base call handles the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            // After the base preparation, the page signals that it is ready with empty event
            // arguments.
            UIReadyEventArgs e = new UIReadyEventArgs();
            OnPageReady(e);
        }
        #endregion

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButton = new System.Windows.Forms.Panel();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlStep1 = new System.Windows.Forms.Panel();
            this.txtInvoiceName = new ZalveZa.Controls.TSEditor();
            this.txtCustomerNCodeName = new ZalveZa.Controls.TSEditor();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtBillDate = new ZalveZa.Controls.TSEditor();
            this.txtOrderCustomerAddress = new ZalveZa.Controls.TSEditor();
            this.txtCustomerFaxNumber = new ZalveZa.Controls.TSEditor();
            this.txtCustomerPhoneNumber = new ZalveZa.Controls.TSEditor();
            this.txtDispatchAddress = new ZalveZa.Controls.TSEditor();
            this.pnlStep2 = new System.Windows.Forms.Panel();
            this.gbStep2 = new System.Windows.Forms.GroupBox();
            this.grdDetail = new ZalveZa.Controls.TSDataGridViewExt();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.pnlButton.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.pnlStep1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlStep2.SuspendLayout();
            this.gbStep2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetail)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            this.pnlButton.Controls.Add(this.panel1);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButton.Location = new System.Drawing.Point(0, 452);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(664, 43);
            this.pnlButton.TabIndex = 0;
            // 
            // btnPrevious
            // 
            this.btnPrevious.Location = new System.Drawing.Point(3, 8);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(75, 23);
            this.btnPrevious.TabIndex = 0;
            this.btnPrevious.Text = "";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(84, 8);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(75, 23);
            this.btnNext.TabIndex = 1;
            this.btnNext.Text = "";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(255, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(664, 40);
            this.pnlHeader.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("SimSun", 14F);
            this.label1.Location = new System.Drawing.Point(3, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(275, 19);
            this.label1.TabIndex = 0;
            this.label1.Text = "";
            // 
            // pnlStep1
            // 
            this.pnlStep1.Controls.Add(this.groupBox1);
            this.pnlStep1.Controls.Add(this.txtInvoiceName);
            this.pnlStep1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlStep1.Location = new System.Drawing.Point(0, 40);
            this.pnlStep1.Name = "pnlStep1";
            this.pnlStep1.Size = new System.Drawing.Size(664, 189);
            this.pnlStep1.TabIndex = 2;
            // 
            // txtInvoiceName
            // 
            this.txtInvoiceName.Caption = "";
            this.txtInvoiceName.CodeColumnName = "InvoiceName";
            this.txtInvoiceName.IDColumnName = "InvoiceName";
            this.txtInvoiceName.IncludeNCodeForbidden = false;
            this.txtInvoiceName.Location = new System.Drawing.Point(7, 6);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.NCodeClassID = 0;
            this.txtInvoiceName.PopupManageButtonVisible = true;
            this.txtInvoiceName.PromptBizObjID = 803;
            this.txtInvoiceName.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Popup;
            this.txtInvoiceName.ResetInputPromptDataNextTime = false;
            this.txtInvoiceName.SelectionStart = 0;
            this.txtInvoiceName.Size = new System.Drawing.Size(321, 25);
            this.txtInvoiceName.TabIndex = 25;
            this.txtInvoiceName.Text = "";
            this.txtInvoiceName.TextColumnName = "InvoiceName";
            this.txtInvoiceName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            this.txtInvoiceName.CanBeEmpty = true;
            // 
            // txtCustomerNCodeName
            // 
            this.txtCustomerNCodeName.Caption = "";
            this.txtCustomerNCodeName.CaptionForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtCustomerNCodeName.IncludeNCodeForbidden = false;
            this.txtCustomerNCodeName.Location = new System.Drawing.Point(6, 20);
            this.txtCustomerNCodeName.Name = "txtCustomerNCodeName";
            this.txtCustomerNCodeName.NCodeClassID = 0;
            this.txtCustomerNCodeName.PromptBizObjID = 0;
            this.txtCustomerNCodeName.ReadOnly = true;
            this.txtCustomerNCodeName.ResetInputPromptDataNextTime = false;
            this.txtCustomerNCodeName.SelectionStart = 0;
            this.txtCustomerNCodeName.Size = new System.Drawing.Size(322, 25);
            this.txtCustomerNCodeName.TabIndex = 26;
            this.txtCustomerNCodeName.Text = "";
            this.txtCustomerNCodeName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtDispatchAddress);
            this.groupBox1.Controls.Add(this.txtCustomerPhoneNumber);
            this.groupBox1.Controls.Add(this.txtCustomerFaxNumber);
            this.groupBox1.Controls.Add(this.txtOrderCustomerAddress);
            this.groupBox1.Controls.Add(this.txtBillDate);
            this.groupBox1.Controls.Add(this.txtCustomerNCodeName);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 37);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(664, 152);
            this.groupBox1.TabIndex = 27;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // txtBillDate
            // 
            this.txtBillDate.CanBeEmpty = true;
            this.txtBillDate.Caption = "";
            this.txtBillDate.FormatString = "yyyy-MM-dd";
            this.txtBillDate.IncludeNCodeForbidden = false;
            this.txtBillDate.Location = new System.Drawing.Point(354, 20);
            this.txtBillDate.Name = "txtBillDate";
            this.txtBillDate.NCodeClassID = 0;
            this.txtBillDate.PromptBizObjID = 0;
            this.txtBillDate.ResetInputPromptDataNextTime = false;
            this.txtBillDate.SelectionStart = 0;
            this.txtBillDate.Size = new System.Drawing.Size(291, 25);
            this.txtBillDate.TabIndex = 27;
            this.txtBillDate.Text = "";
            this.txtBillDate.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Date;
            this.txtBillDate.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            // 
            // txtOrderCustomerAddress
            // 
            this.txtOrderCustomerAddress.CanBeEmpty = true;
            this.txtOrderCustomerAddress.Caption = "";
            this.txtOrderCustomerAddress.CaptionForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtOrderCustomerAddress.IncludeNCodeForbidden = false;
            this.txtOrderCustomerAddress.Location = new System.Drawing.Point(7, 82);
            this.txtOrderCustomerAddress.Name = "txtOrderCustomerAddress";
            this.txtOrderCustomerAddress.NCodeClassID = 0;
            this.txtOrderCustomerAddress.PromptBizObjID = 0;
            this.txtOrderCustomerAddress.ReadOnly = true;
            this.txtOrderCustomerAddress.ResetInputPromptDataNextTime = false;
            this.txtOrderCustomerAddress.SelectionStart = 0;
            this.txtOrderCustomerAddress.Size = new System.Drawing.Size(638, 25);
            this.txtOrderCustomerAddress.TabIndex = 28;
            this.txtOrderCustomerAddress.Text = "";
            this.txtOrderCustomerAddress.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            // 
            // txtCustomerFaxNumber
            // 
            this.txtCustomerFaxNumber.CanBeEmpty = true;
            this.txtCustomerFaxNumber.Caption = "";
            this.txtCustomerFaxNumber.CaptionForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtCustomerFaxNumber.IncludeNCodeForbidden = false;
            this.txtCustomerFaxNumber.Location = new System.Drawing.Point(6, 51);
            this.txtCustomerFaxNumber.Name = "txtCustomerFaxNumber";
            this.txtCustomerFaxNumber.NCodeClassID = 0;
            this.txtCustomerFaxNumber.PromptBizObjID = 0;
            this.txtCustomerFaxNumber.ReadOnly = true;
            this.txtCustomerFaxNumber.ResetInputPromptDataNextTime = false;
            this.txtCustomerFaxNumber.SelectionStart = 0;
            this.txtCustomerFaxNumber.Size = new System.Drawing.Size(322, 25);
            this.txtCustomerFaxNumber.TabIndex = 29;
            this.txtCustomerFaxNumber.Text = "";
            this.txtCustomerFaxNumber.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            // 
            // txtCustomerPhoneNumber
            // 
            this.txtCustomerPhoneNumber.CanBeEmpty = true;
            this.txtCustomerPhoneNumber.Caption = "";
            this.txtCustomerPhoneNumber.CaptionForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtCustomerPhoneNumber.IncludeNCodeForbidden = false;
            this.txtCustomerPhoneNumber.Location = new System.Drawing.Point(354, 51);
            this.txtCustomerPhoneNumber.Name = "txtCustomerPhoneNumber";
            this.txtCustomerPhoneNumber.NCodeClassID = 0;
            this.txtCustomerPhoneNumber.PromptBizObjID = 0;
            this.txtCustomerPhoneNumber.ReadOnly = true;
            this.txtCustomerPhoneNumber.ResetInputPromptDataNextTime = false;
            this.txtCustomerPhoneNumber.SelectionStart = 0;
            this.txtCustomerPhoneNumber.Size = new System.Drawing.Size(291, 25);
            this.txtCustomerPhoneNumber.TabIndex = 30;
            this.txtCustomerPhoneNumber.Text = "";
            this.txtCustomerPhoneNumber.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            // 
            // txtDispatchAddress
            // 
            this.txtDispatchAddress.CanBeEmpty = true;
            this.txtDispatchAddress.Caption = "";
            this.txtDispatchAddress.CaptionForeColor = System.Drawing.Color.FromArgb(90, 90, 90);
            this.txtDispatchAddress.IncludeNCodeForbidden = false;
            this.txtDispatchAddress.Location = new System.Drawing.Point(6, 113);
            this.txtDispatchAddress.Name = "txtDispatchAddress";
            this.txtDispatchAddress.NCodeClassID = 0;
            this.txtDispatchAddress.PromptBizObjID = 0;
            this.txtDispatchAddress.ReadOnly = true;
            this.txtDispatchAddress.ResetInputPromptDataNextTime = false;
            this.txtDispatchAddress.SelectionStart = 0;
            this.txtDispatchAddress.Size = new System.Drawing.Size(639, 25);
            this.txtDispatchAddress.TabIndex = 31;
            this.txtDispatchAddress.Text = "";
            this.txtDispatchAddress.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Text;
            // 
            // pnlStep2
            // 
            this.pnlStep2.Controls.Add(this.gbStep2);
            this.pnlStep2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlStep2.Location = new System.Drawing.Point(0, 229);
            this.pnlStep2.Name = "pnlStep2";
            this.pnlStep2.Size = new System.Drawing.Size(664, 217);
            this.pnlStep2.TabIndex = 3;
            // 
            // gbStep2
            // 
            this.gbStep2.Controls.Add(this.grdDetail);
            this.gbStep2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbStep2.Location = new System.Drawing.Point(0, 0);
            this.gbStep2.Name = "gbStep2";
            this.gbStep2.Size = new System.Drawing.Size(664, 217);
            this.gbStep2.TabIndex = 0;
            this.gbStep2.TabStop = false;
            this.gbStep2.Text = "";
            // 
            // grdDetail
            // 
            this.grdDetail.AllowUserToDeleteRows = false;
            this.grdDetail.AllowUserToOrderColumns = true;
            this.grdDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetail.IncludeNCodeForbidden = false;
            this.grdDetail.Location = new System.Drawing.Point(3, 17);
            this.grdDetail.Name = "grdDetail";
            this.grdDetail.ReadOnly = true;
            this.grdDetail.RowTemplate.Height = 23;
            this.grdDetail.Size = new System.Drawing.Size(658, 197);
            this.grdDetail.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSubmit);
            this.panel1.Controls.Add(this.btnPrevious);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnNext);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(318, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(346, 43);
            this.panel1.TabIndex = 3;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(174, 8);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 3;
            this.btnSubmit.Text = "";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // SMInvoiceRepairStep
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlStep2);
            this.Controls.Add(this.pnlStep1);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlButton);
            this.Name = "SMInvoiceRepairStep";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(664, 495);
            this.pnlButton.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlStep1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.pnlStep2.ResumeLayout(false);
            this.gbStep2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetail)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Fields...
        private System.Windows.Forms.Panel pnlStep1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Panel pnlStep2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panel1;

        private TSEditor txtCustomerFaxNumber;
        private TSEditor txtDispatchAddress;
        private TSEditor txtCustomerNCodeName;
        private TSEditor txtCustomerPhoneNumber;
        private TSEditor txtOrderCustomerAddress;
        private TSEditor txtInvoiceName;
        private TSEditor txtBillDate;

        private System.Windows.Forms.GroupBox gbStep2;

        private TSDataGridViewExt grdDetail;
        #endregion
    }
}
