/*
 * Searches invoices by invoice number, detail line ID and customer code, and shows the matching
 * invoice's header, its detail lines, status panels and per-line stock-in and shipping records.
 * The filter button collects the three criteria and FormShow turns them into a condition, fetches
 * the matching rows and the invoice header and detail lines, fills the header and bill-status
 * panels, loads m_dvDetail and reruns iniWLTrack for the collected detail IDs. Selecting a grid
 * row then refreshes the detail and produce status panels and fills lvWLTrack from m_dvDetail. The
 * department permission string is cached in static fields, so all instances share it for the same
 * login user.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace ZalveZa.AM
{
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;
    using System.Data;
    using System.Collections.Generic;

    using CYSAREX.Data.Contants;
    using ZalveZa.AM.Adapter;
    using ZalveZa.AM.Presentation;
    using ZalveZa.Helper;
    using ZalveZa.Presentation;
    using ZalveZa.Data;
    using ZalveZa.BaseType;
    using ZalveZa.PageCommon;
    using ZalveZa.AM.FollowBill;
    using ZalveZa.AppShop;

    /// <summary>
	/// AMInvoiceWorkProcess4QuickQuery 的摘要说明。
	/// </summary>
	public partial class AMInvoiceWorkProcess4QuickQuery : System.Windows.Forms.UserControl
	{
        #region 私有变量

        /// <summary>
        /// 订单编号
        /// </summary>
        private string m_sInvoiceNo;

        /// <summary>
        /// 明细ID
        /// </summary>
        private string m_sInvoiceDetailID;

        /// <summary>
        /// 客户编码
        /// </summary>
        private string m_sCustomerNCodeID;
        
        /// <summary>
        /// 当前明细ID
        /// </summary>
        private long m_lInvoiceDetailID;

        /// <summary>
        /// Static, so shared across instances: the login user whose department permission is cached
        /// in m_sDepartmentID.
        /// </summary>
        private static string m_sUserID;

        /// <summary>
        /// Cached result of GetPermissionDepartment for m_sUserID; stays null while department
        /// permission is off, and btnFilter_Click then passes an empty default.
        /// </summary>
        private static string m_sDepartmentID;

        /// <summary>
        /// 订单明细行
        /// </summary>
        private DataView m_dvDetail;

        /// <summary>
        /// 关闭事件
        /// </summary>
        public event EventHandler FormClose;

        #endregion

        #region 自定义控件

        /// <summary>
        /// Designer component container; released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private ToolStrip tsButton;
        private ToolStripButton btnClose;
        private ToolStripButton btnFilter;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Panel pnlField;
        private System.Windows.Forms.Panel pnlTop;
        private ZalveZa.AM.FollowBill.BillStatusMain billStatusMain1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel pnlGrdMain;
        private ZalveZa.Controls.TSDataGridViewExt grdDetail;
        private System.Windows.Forms.Splitter splitter1;
        /// <summary>
        /// Bound together with grdDetail by the SMInvoiceDetail_Result adapter created in
        /// iniWLTrack_UIOpenResult.
        /// </summary>
        private ListView lvParmValue;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ZalveZa.AM.FollowBill.DetailStatusMain detailStatusMain1;
        private System.Windows.Forms.GroupBox groupBox2;
        private ZalveZa.AM.FollowBill.ProduceStatusMain produceStatusMain1;
        private ZalveZa.AM.FollowBill.InvoiceHeaderField invoiceHeaderField1;
        private System.Windows.Forms.GroupBox groupBox4;
        /// <summary>
        /// Filled by InitWLTrack with three columns per row: SNName, stock-in date and shipping
        /// date.
        /// </summary>
        private ListView lvWLTrack;
        private ColumnHeader columnHeader3;
        private System.Windows.Forms.Panel panel1;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;

        #endregion
        
        #region 构造函数

        /// <summary>
		/// 构造
		/// </summary>
		public AMInvoiceWorkProcess4QuickQuery()
		{
			// Must run first: the event wiring and InitQuery below use controls created here.
			InitializeComponent();

            btnClose.Click += new EventHandler(btnClose_Click);
            btnFilter.Click += new EventHandler(btnFilter_Click);
            grdDetail.SelectionChanged += new EventHandler(grdDetail_SelectionChanged);

            // Creates iniWLTrack, which needs grdDetail and this.Controls to exist already.
            InitQuery();

            if (ApplicationPermission.App_DepartmentDataPermission)
            {
                // The permission lookup runs only when the login user differs from the cached one,
                // so later instances for the same user skip the service calls.
                if (m_sUserID != AppConfig.Settings.LoginUserID.ToString())
                {
                    m_sDepartmentID = GetPermissionDepartment(AppConfig.Settings.LoginUserID.ToString());
                    m_sUserID = AppConfig.Settings.LoginUserID.ToString();
                }
            }
		}

        #endregion

        #region 清理资源

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class disposes the child controls.
            base.Dispose(disposing);
        }

        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// Builds the layout: toolbar on top, bill status under it, the header fields and the grid
        /// with lvParmValue on a splitter filling the middle, and the detail/produce status panels
        /// with lvWLTrack docked at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMInvoiceWorkProcess4QuickQuery));
            this.tsButton = new System.Windows.Forms.ToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnFilter = new System.Windows.Forms.ToolStripButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.produceStatusMain1 = new ZalveZa.AM.FollowBill.ProduceStatusMain();
            this.detailStatusMain1 = new ZalveZa.AM.FollowBill.DetailStatusMain();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.billStatusMain1 = new ZalveZa.AM.FollowBill.BillStatusMain();
            this.pnlField = new System.Windows.Forms.Panel();
            this.invoiceHeaderField1 = new ZalveZa.AM.FollowBill.InvoiceHeaderField();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlGrdMain = new System.Windows.Forms.Panel();
            this.grdDetail = new ZalveZa.Controls.TSDataGridViewExt();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.lvParmValue = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lvWLTrack = new System.Windows.Forms.ListView();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tsButton.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnlField.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlGrdMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetail)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButton
            // 
            this.tsButton.AutoSize = false;
            this.tsButton.BackColor = System.Drawing.Color.Transparent;
            this.tsButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnFilter});
            this.tsButton.Location = new System.Drawing.Point(0, 0);
            this.tsButton.Name = "tsButton";
            this.tsButton.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsButton.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tsButton.Size = new System.Drawing.Size(903, 38);
            this.tsButton.TabIndex = 2;
            this.tsButton.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 35);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnFilter
            // 
            this.btnFilter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnFilter.Image = ((System.Drawing.Image)(resources.GetObject("btnFilter.Image")));
            this.btnFilter.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(57, 35);
            this.btnFilter.Text = "";
            this.btnFilter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.panel1);
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox3.Location = new System.Drawing.Point(0, 504);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(903, 184);
            this.groupBox3.TabIndex = 30;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "";
            // 
            // produceStatusMain1
            // 
            this.produceStatusMain1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.produceStatusMain1.Dock = System.Windows.Forms.DockStyle.Top;
            this.produceStatusMain1.Location = new System.Drawing.Point(0, 95);
            this.produceStatusMain1.Name = "produceStatusMain1";
            this.produceStatusMain1.Size = new System.Drawing.Size(697, 70);
            this.produceStatusMain1.TabIndex = 1;
            // 
            // detailStatusMain1
            // 
            this.detailStatusMain1.Dock = System.Windows.Forms.DockStyle.Top;
            this.detailStatusMain1.Location = new System.Drawing.Point(0, 0);
            this.detailStatusMain1.Name = "detailStatusMain1";
            this.detailStatusMain1.Size = new System.Drawing.Size(697, 95);
            this.detailStatusMain1.TabIndex = 0;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.groupBox2);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 38);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(903, 132);
            this.pnlTop.TabIndex = 2;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.billStatusMain1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(903, 132);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "";
            // 
            // billStatusMain1
            // 
            this.billStatusMain1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.billStatusMain1.Location = new System.Drawing.Point(3, 17);
            this.billStatusMain1.Name = "billStatusMain1";
            this.billStatusMain1.Size = new System.Drawing.Size(897, 112);
            this.billStatusMain1.TabIndex = 0;
            // 
            // pnlField
            // 
            this.pnlField.Controls.Add(this.invoiceHeaderField1);
            this.pnlField.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlField.Location = new System.Drawing.Point(3, 17);
            this.pnlField.Margin = new System.Windows.Forms.Padding(0);
            this.pnlField.Name = "pnlField";
            this.pnlField.Size = new System.Drawing.Size(897, 61);
            this.pnlField.TabIndex = 31;
            // 
            // invoiceHeaderField1
            // 
            this.invoiceHeaderField1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.invoiceHeaderField1.Location = new System.Drawing.Point(0, 0);
            this.invoiceHeaderField1.Name = "invoiceHeaderField1";
            this.invoiceHeaderField1.Size = new System.Drawing.Size(897, 61);
            this.invoiceHeaderField1.TabIndex = 30;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pnlGrdMain);
            this.groupBox1.Controls.Add(this.pnlField);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 170);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(903, 334);
            this.groupBox1.TabIndex = 33;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // pnlGrdMain
            // 
            this.pnlGrdMain.Controls.Add(this.grdDetail);
            this.pnlGrdMain.Controls.Add(this.splitter1);
            this.pnlGrdMain.Controls.Add(this.lvParmValue);
            this.pnlGrdMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGrdMain.Location = new System.Drawing.Point(3, 78);
            this.pnlGrdMain.Name = "pnlGrdMain";
            this.pnlGrdMain.Size = new System.Drawing.Size(897, 253);
            this.pnlGrdMain.TabIndex = 33;
            // 
            // grdDetail
            // 
            this.grdDetail.AllowUserToDeleteRows = false;
            this.grdDetail.AllowUserToOrderColumns = true;
            this.grdDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDetail.IncludeNCodeForbidden = false;
            this.grdDetail.Location = new System.Drawing.Point(0, 0);
            this.grdDetail.Name = "grdDetail";
            this.grdDetail.ReadOnly = true;
            this.grdDetail.RowTemplate.Height = 23;
            this.grdDetail.Size = new System.Drawing.Size(740, 253);
            this.grdDetail.TabIndex = 4;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(740, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 253);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // lvParmValue
            // 
            this.lvParmValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvParmValue.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lvParmValue.Dock = System.Windows.Forms.DockStyle.Right;
            this.lvParmValue.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvParmValue.Location = new System.Drawing.Point(743, 0);
            this.lvParmValue.Name = "lvParmValue";
            this.lvParmValue.Size = new System.Drawing.Size(154, 253);
            this.lvParmValue.TabIndex = 0;
            this.lvParmValue.UseCompatibleStateImageBehavior = false;
            this.lvParmValue.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "";
            // 
            // lvWLTrack
            // 
            this.lvWLTrack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvWLTrack.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5});
            this.lvWLTrack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvWLTrack.Location = new System.Drawing.Point(3, 17);
            this.lvWLTrack.Name = "listView1";
            this.lvWLTrack.Size = new System.Drawing.Size(194, 144);
            this.lvWLTrack.TabIndex = 2;
            this.lvWLTrack.UseCompatibleStateImageBehavior = false;
            this.lvWLTrack.View = System.Windows.Forms.View.Details;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lvWLTrack);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox4.Location = new System.Drawing.Point(700, 17);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(200, 164);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "";
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "";
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.produceStatusMain1);
            this.panel1.Controls.Add(this.detailStatusMain1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(697, 164);
            this.panel1.TabIndex = 4;
            // 
            // AMInvoiceWorkProcess4QuickQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(238, 243, 249);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.tsButton);
            this.Name = "AMInvoiceWorkProcess4QuickQuery";
            this.Size = new System.Drawing.Size(903, 688);
            this.tsButton.ResumeLayout(false);
            this.tsButton.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.pnlField.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.pnlGrdMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetail)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
         
        #region 指挥条按钮处理

        /// <summary>
        /// 查询 事件处理
        /// </summary>
        /// <param name="sender">事件触发</param>
        /// <param name="e">事件列基</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                string sDefaultCustomerNCodeID = "";
                // The cached department permission becomes the filter dialog's default value;
                // empty when none was computed.
                if (!string.IsNullOrEmpty(m_sDepartmentID))
                {
                    sDefaultCustomerNCodeID = m_sDepartmentID;
                }

                // The current criteria are passed in, and the values returned after the dialog
                // closes overwrite them.
                frmInvoiceWorkProcessFilter frm =
                    new frmInvoiceWorkProcessFilter(m_sInvoiceNo, m_sInvoiceDetailID, m_sCustomerNCodeID, sDefaultCustomerNCodeID);
                RequestPage.ShowDialogPage(frm);

                m_sInvoiceNo = frm.InvoiceNo;

                m_sInvoiceDetailID = frm.InvoiceDetailID;
                        
                m_sCustomerNCodeID = frm.CustomerNCodeID;

                // FormShow runs only if at least one criterion is non-empty.
                if (!string.IsNullOrEmpty(m_sInvoiceNo) || !string.IsNullOrEmpty(m_sInvoiceDetailID) || !string.IsNullOrEmpty(m_sCustomerNCodeID))
                {
                    FormShow();
                }
            }
            catch (Exception ex)
            {
                // Also catches the FormatException that FormatIdValue throws for non-numeric
                // criteria inside FormShow.
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 关闭 事件处理
        /// </summary>
        /// <param name="sender">指挥条按钮</param>
        /// <param name="e">事件</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                // With no subscriber, pressing close does nothing; the sender passed on is the
                // toolbar button.
                if (FormClose != null)
                {
                    FormClose(sender, e);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion


        #region 自定义方法

        /// <summary>
        /// 窗口显示处理
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void FormShow()
        {
            DataView dvMain = null;

            string sParam = "";
            string sInvoiceDetailIDs = "";

            // 根据订单编码 查询显示指定订单的 主 明细信息
            if (m_sInvoiceNo != "" && (m_sInvoiceDetailID == null || m_sInvoiceDetailID == "") && m_sCustomerNCodeID == "")
            {
                // Each branch matches one combination of empty and non-empty criteria; for example
                // invoice "1001" with the other two empty gives "InvoiceNo = 1001". If no branch
                // matches, sParam stays empty.
                sParam = "InvoiceNo = " + FormatIdValue(m_sInvoiceNo);
            }
            // 根据订单编码 与 订单明细ID 查询显示指定订单的指定行的信息
            else if (m_sInvoiceNo != "" && m_sInvoiceDetailID != "" && m_sCustomerNCodeID == "")
            {
                sParam = "InvoiceNo = " + FormatIdValue(m_sInvoiceNo) + " and InvoiceDetailID = " + FormatIdValue(m_sInvoiceDetailID);
            }
            // 根据订单编码与客户代码 查询显示指定订单的 明细信息
            else if (m_sInvoiceNo != "" && m_sInvoiceDetailID == "" && m_sCustomerNCodeID != "")
            {
                sParam =
                    "InvoiceNo = " + FormatIdValue(m_sInvoiceNo) + " and CustomerNCodeID = " + FormatIdValue(m_sCustomerNCodeID);
            }
            else if (m_sInvoiceNo == "" && m_sInvoiceDetailID != "" && m_sCustomerNCodeID == "")
            {
                sParam = "InvoiceDetailID = " + FormatIdValue(m_sInvoiceDetailID);
            }
            // 根据客户代码 查询显示该客户的订单信息
            else if (string.IsNullOrEmpty(m_sInvoiceNo) && string.IsNullOrEmpty(m_sInvoiceDetailID) && m_sCustomerNCodeID != "")
            {
                sParam = "CustomerNCodeID = " + FormatIdValue(m_sCustomerNCodeID);
            }
            else if (m_sInvoiceNo == "" && m_sInvoiceDetailID != "" && m_sCustomerNCodeID != "")
            {
                sParam =
                    "InvoiceDetailID = " + FormatIdValue(m_sInvoiceDetailID) + " and CustomerNCodeID = " + FormatIdValue(m_sCustomerNCodeID);
            }
            // 根据订单编码 与 订单明细ID  与 客户代码 查询显示指定订单的指定行的信息
            else if (m_sInvoiceNo != "" && m_sInvoiceDetailID != "" && m_sCustomerNCodeID != "")
            {
                sParam = "InvoiceNo = " + FormatIdValue(m_sInvoiceNo) + " and InvoiceDetailID = " + FormatIdValue(m_sInvoiceDetailID) + " and CustomerNCodeID = " + FormatIdValue(m_sCustomerNCodeID);
            }

            // Each criterion in sParam went through FormatIdValue, so it contains only integer
            // text.
            dvMain = GetPageRes(80301, sParam);

            // No match: the bill status is cleared and the tracking query is rerun with an empty
            // ID list, while the header fields keep their earlier content.
            if (dvMain == null || dvMain.Count <= 0)
            {
                WinFunction.ShowNormalMessage("没有找到相关的数据！");
                billStatusMain1.BeginInitData(null, null);
                iniWLTrack.InvoiceDetailIDs = "";
                iniWLTrack.PerformQuery();
                return;
            }

            // When several rows match, for example every invoice of one customer, only the first
            // row's invoice is shown.
            string sInvoiceNo = dvMain[0]["InvoiceNo"].ToString();
            DataRow drMain = null;

            DataView dvInvoice = GetPageRes(80300, "InvoiceNo = " + sInvoiceNo);
            // The header is filled only when exactly one header row comes back; otherwise drMain
            // stays null and the bill status below is not refreshed.
            if (dvInvoice.Count == 1)
            {
                drMain = dvInvoice[0].Row;

                List<FieldObject> fieldObjects = new List<FieldObject>();
                // The last three arguments are row, column and column span; the two address fields
                // in row 2 each span two columns, starting at columns 0 and 2.
                fieldObjects.Add(FillItemData(drMain, "客户名称", "CustomerNCodeName", 0, 0, 1));
                fieldObjects.Add(FillItemData(drMain, "单据日期", "BillDate", 0, 1, 1));
                fieldObjects.Add(FillItemData(drMain, "需求日期", "CustomerRequireDate", 0, 2, 1));
                fieldObjects.Add(FillItemData(drMain, "订单编码", "InvoiceName", 0, 3, 1));
                fieldObjects.Add(FillItemData(drMain, "业务员", "MarkUserNCodeName", 1, 0, 1));
                fieldObjects.Add(FillItemData(drMain, "传真号码", "CustomerFaxNumber", 1, 1, 1));
                fieldObjects.Add(FillItemData(drMain, "客户电话", "CustomerPhoneNumber", 1, 2, 1));
                fieldObjects.Add(FillItemData(drMain, "接单文员", "MakeBillEmpNCodeName", 1, 3, 1));
                fieldObjects.Add(FillItemData(drMain, "发货物流地址", "OrderCustomerAddress", 2, 0, 2));
                fieldObjects.Add(FillItemData(drMain, "收货地址", "DispatchAddress", 2, 2, 2));

                invoiceHeaderField1.InitDataHeader(fieldObjects);
            }

            DataView dvDetail = GetPageRes(80400, "InvoiceNo in( " + sInvoiceNo + ")");

            // The bill status needs both the header row and at least one detail line.
            if (drMain != null && dvDetail.Count > 0)
            {
                billStatusMain1.BeginInitData(drMain, dvDetail.ToTable());
            }

            // Joins all detail IDs with commas, for example 12, 15 and 20 give "12,15,20", for the
            // IN lists used below.
            foreach (DataRowView drvDetail in dvDetail)
            {
                if (sInvoiceDetailIDs != "")
                {
                    sInvoiceDetailIDs = sInvoiceDetailIDs + ",";
                }
                sInvoiceDetailIDs = sInvoiceDetailIDs + drvDetail["InvoiceDetailID"].ToString();
            }

            // Stops before loading tracking data; the bill status may already have been refreshed
            // above.
            if (sInvoiceDetailIDs == "")
            {
                WinFunction.ShowNormalMessage("该订单没有明细行！");
                return;
            }

            // Runs before PerformQuery, so InitWLTrack, called on grid selection, reads this
            // invoice's lines rather than the previous search's.
            LoadDetailView(sInvoiceDetailIDs);

            iniWLTrack.InvoiceDetailIDs = sInvoiceDetailIDs;
            iniWLTrack.PerformQuery();
        }
  
        #region 明细行
        void grdDetail_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected cell's row counts, even when several rows are selected.
                if (grdDetail.SelectedCells.Count > 0)
                {
                    DataGridViewRow gridRow = grdDetail.Rows[grdDetail.SelectedCells[0].RowIndex];

                    // Rows whose InvoiceDetailID is DBNull are skipped entirely.
                    if (gridRow.Cells["InvoiceDetailID"].Value != DBNull.Value)
                    {
                        DataRowView dataRowView = gridRow.DataBoundItem as DataRowView;

                        // The detail status is refreshed on every selection change, even when the
                        // same line is selected again.
                        detailStatusMain1.BeginInitData(dataRowView.Row);

                        long lInvoiceDetailID = Convert.ToInt64(gridRow.Cells["InvoiceDetailID"].Value);

                        // The produce status and the tracking list reload only when the ID is
                        // non-zero and differs from the last one; selecting the same line again,
                        // even after a new search, keeps what they show.
                        if (lInvoiceDetailID != 0 && m_lInvoiceDetailID != lInvoiceDetailID)
                        {
                            m_lInvoiceDetailID = lInvoiceDetailID;
                            produceStatusMain1.BeginInitData(m_lInvoiceDetailID);

                            InitWLTrack(m_lInvoiceDetailID);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion


        /// <summary>
        /// 取得对应的权限的人员范围： 1. 是否有全部人员的权限； 2. 没全部权限的话，是得到它在哪些部门有权限
        /// </summary>
        /// <param name="sUserID"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetPermissionDepartment(string sUserID)
        {
            string sDefaultCustomerNCodeID = "";
            int iOutRecordCount = 0;
            enDataProxyError enError = default(enDataProxyError);
            string sWSReturnValue = "";
            DataView dvPermission = null;
            DataView dvUserRelatedDepartmentMain = null;

            //首先根据当前操作员，确定可查到权限范围

            dvPermission = WSSynCaller.GetOnePage(false, 1021700, "UserID = " + sUserID, ref iOutRecordCount, ref enError, ref sWSReturnValue);
            // The out values are passed to WinFunction.ParseDBReturn before the view is used.
            WinFunction.ParseDBReturn(iOutRecordCount, enError, sWSReturnValue);

            // Unless exactly one permission row exists, the empty string is returned, so the
            // filter dialog gets no default.
            if (dvPermission.Count != 1)
            {
                return sDefaultCustomerNCodeID;
            }

            int iHasAllDepartmentRight = System.Convert.ToInt32(dvPermission[0]["HasAllDepartmentRight"]);
            
            // 1. 如果不是有所以人员的权限 2. 又没权限的话显示空；
            if (iHasAllDepartmentRight != 1)
            {
                // Same call pattern as GetPageRes, with the PermissionDepartmentID of the single
                // permission row.
                dvUserRelatedDepartmentMain = WSSynCaller.GetOnePage(false, 1021800, "PermissionDepartmentID = " + dvPermission[0]["PermissionDepartmentID"], ref iOutRecordCount, ref enError, ref sWSReturnValue);
                WinFunction.ParseDBReturn(iOutRecordCount, enError, sWSReturnValue);

                if (dvUserRelatedDepartmentMain.Count <= 0)
                {
                    sDefaultCustomerNCodeID = "Null";
                }
                else
                {
                    foreach (DataRowView drv in dvUserRelatedDepartmentMain)
                    {
                        if (sDefaultCustomerNCodeID != "")
                        {
                            sDefaultCustomerNCodeID = sDefaultCustomerNCodeID + ",";
                        }
                        sDefaultCustomerNCodeID = sDefaultCustomerNCodeID + drv["DepartmentNCodeID"];
                    }
                }
            }
            else
            {
                sDefaultCustomerNCodeID = "All";
            }

            return sDefaultCustomerNCodeID;
        }
        #endregion

        #region 数据库连接
        /// <summary>
        /// 取得某页的数据
        /// </summary>
        /// <param name="iPageDefineID">页定义值</param>
        /// <param name="sParam">查询的条件</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataView GetPageRes(int iPageDefineID, string sParam)
        {
            int iOutRecordCount = 0;
            enDataProxyError enDataProxyError = default(enDataProxyError);
            string sWSReturnValue = "";

            // The caller's page ID picks the data set; FormShow uses separate IDs for the search,
            // the header and the detail lines.
            DataView xvMain = WSSynCaller.GetOnePage(false, iPageDefineID, sParam, ref iOutRecordCount, ref enDataProxyError, ref sWSReturnValue);

            WinFunction.ParseDBReturn(iOutRecordCount, enDataProxyError, sWSReturnValue);

            return xvMain;
        }
        #endregion

        #region private method

        /// <summary>
        /// 将数值型编码转换为查询条件中的整数文本
        /// </summary>
        /// <param name="sValue">编码</param>
        /// <returns></returns>
        private static string FormatIdValue(string sValue)
        {
            // Parsing to long and printing back in the invariant culture lets only integer text
            // into a condition: "0042" becomes "42" and " -7 " becomes "-7", while non-numeric
            // text throws FormatException.
            return long.Parse(sValue, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 初始化明细查询
        /// </summary>
        private void InitQuery()
        {
            StringDict dictParam = new StringDict();
            dictParam.Add("_BizObjID", "1551");
            dictParam.Add("_PageStatus", "_Edit");
            dictParam.Add("_PKeyValue", "0");

            // The parameters describe the query's business object and page state; the query is
            // given this control's Controls collection.
            iniWLTrack = new SMInvoiceDetail_Query(dictParam, this.Controls);
            // Subscribed before OpenByConfig, so the handler is attached if opening raises
            // UIOpenResult.
            iniWLTrack.UIOpenResult += new UIOpenResultEventHandler(iniWLTrack_UIOpenResult);

            if (AppConfig.Settings.AllowDevConfig)
            {
                // The developer configuration menu is attached to grdDetail only when
                // AllowDevConfig is on.
                iniWLTrack.CreateDevConfigMenu(new Control[] { grdDetail });
            }

            iniWLTrack.OpenByConfig();
        }

        /// <summary>
        /// 查询结果打开时设置结果适配器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void iniWLTrack_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                // The adapter is kept in rstWLTrack and handed back through e.ResultAdapter,
                // binding query results to grdDetail and lvParmValue.
                rstWLTrack = new SMInvoiceDetail_Result(grdDetail, lvParmValue);
                e.ResultAdapter = rstWLTrack;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 加载订单明细行
        /// </summary>
        /// <param name="sInvoiceDetailIDs">订单明细ID，用逗号分隔</param>
        private void LoadDetailView(string sInvoiceDetailIDs)
        {
            // Replaces m_dvDetail with one query over all the invoice's detail lines, for example
            // "InvoiceDetailID in (12,15)", so InitWLTrack only filters in memory later.
            m_dvDetail = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300, "InvoiceDetailID in (" + sInvoiceDetailIDs + ")");
        }

        /// <summary>
        /// 显示明细行的入库与发货情况
        /// </summary>
        /// <param name="lInvoiceDetailID">订单明细ID</param>
        private void InitWLTrack(long lInvoiceDetailID)
        {
            // Cleared first, so the list is empty when m_dvDetail has not been loaded yet.
            lvWLTrack.Items.Clear();

            if (null != m_dvDetail)
            {
                // The filter stays on the shared view until the next selection or until
                // LoadDetailView replaces it.
                m_dvDetail.RowFilter = "InvoiceDetailID=" + lInvoiceDetailID;

                DateTime tm;
                foreach (DataRowView drvTrack in m_dvDetail)
                {
                    // TrimEnd with an empty array removes trailing white space.
                    string sSNName = drvTrack["SNName"].ToString().TrimEnd(new char[] { });

                    string tmpInStockTime;
                    // DBNull converts to "", so a missing stock-in time shows the "not in stock"
                    // text instead of a date.
                    if (drvTrack["InStockTime"].ToString() == "")
                    {
                        tmpInStockTime = "未入库";
                    }
                    else
                    {
                        tm = Convert.ToDateTime(drvTrack["InStockTime"]);
                        // Dates are shown as two-digit year, month and day.
                        tmpInStockTime = tm.ToString("yy-MM-dd").TrimEnd(new char[] { });
                    }
                    string tmpOutStockTime;
                    // Same handling for the shipping time: empty shows the "not shipped" text.
                    if (drvTrack["OutStockTime"].ToString() == "")
                    {
                        tmpOutStockTime = "未发货";
                    }
                    else
                    {
                        tm = Convert.ToDateTime(drvTrack["OutStockTime"]);
                        tmpOutStockTime = tm.ToString("yy-MM-dd").TrimEnd(new char[] { });
                    }

                    // Columns: serial name, then stock-in, then shipping, matching the three
                    // column headers of lvWLTrack.
                    ListViewItem item = new ListViewItem(sSNName);

                    item.SubItems.Add(tmpInStockTime);
                    item.SubItems.Add(tmpOutStockTime);

                    lvWLTrack.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// 填充单项数据
        /// </summary>
        /// <param name="drMain">主表行</param>
        /// <param name="sCaption">中文标题</param>
        /// <param name="sFieldName">字段名称</param>
        /// <param name="iRowIndex">第几行</param>
        /// <param name="iColumnIndex">第几列</param>
        /// <param name="iSpanColumn">跨越到几列处</param>
        /// <returns></returns>
        private FieldObject FillItemData(DataRow drMain, string sCaption, string sFieldName, int iRowIndex, int iColumnIndex, int iSpanColumn)
        {
            FieldObject fieldObject = new FieldObject();

            fieldObject.Caption = sCaption;

            // Only PreferenceBill is mapped to text; none of the fields FormShow requests use this
            // branch.
            if (sFieldName.Equals("PreferenceBill"))
            {
                short iPreferenceBill = 0;
                // DBNull counts as 0 and so shows as a regular order.
                if (drMain[sFieldName] != DBNull.Value)
                {
                    iPreferenceBill = Convert.ToInt16(drMain[sFieldName]);
                }
                // 1 gives urgent, 0 regular, and any other value, for example 2 or -1, repair.
                switch (iPreferenceBill)
                {
                    case 1:
                        fieldObject.FieldValue = "加急订单";
                        break;
                    case 0:
                        fieldObject.FieldValue = "常规订单";
                        break;
                    default:
                        fieldObject.FieldValue = "返修订单";
                        break;
                }
            }
            else
            {
                // Other fields show their value's text with trailing white space removed; DBNull
                // shows as empty.
                fieldObject.FieldValue = drMain[sFieldName].ToString().TrimEnd(new char[] { });
            }

            // Row, column and span place the item in the header grid of InvoiceHeaderField.
            fieldObject.RowIndex = iRowIndex;
            fieldObject.ColumnIndex = iColumnIndex;
            fieldObject.SpanColumn = iSpanColumn;

            return fieldObject;
        }
        #endregion
	}
}
