/*
 * Implements a page that tracks invoice progress. The filter dialog collects an invoice number, a
 * detail ID and a customer code ID. RefreshPageData turns them into a filter and queries several
 * business objects through GetOnePage, then fills the header fields, the bill status panel and,
 * through the smPersenter query presenter, the detail grid. Selecting a grid row loads that row's
 * detail and produce status. The three filter strings are shared state: they seed the next dialog
 * and drive every refresh.
 */
namespace ZalveZa.AM
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using CYSAREX.Data.Contants;
    using ZalveZa.AM.Adapter;
    using ZalveZa.AM.FollowBill;
    using ZalveZa.AM.Presentation;
    using ZalveZa.BaseType;
    using ZalveZa.Controls;
    using ZalveZa.Data;
    using ZalveZa.Helper;
    using ZalveZa.Presentation;
    using ZalveZa.UIBase;

    public partial class AMInvoiceWorkProcess_b : UIPageBase
    {
        #region 控件声明

        /// <summary>
        /// Last values returned by the filter dialog. They are passed back into the dialog so it
        /// reopens with the previous criteria, and RefreshPageData reads them.
        /// </summary>
        private string strInvoiceNo;
        private string strInvoiceDetailID;
        private string strCustomerNCodeID;
        /// <summary>
        /// Designer component container, released in Dispose when it is not null.
        /// </summary>
        private IContainer components;
        private ToolStrip tsMenu;
        private ToolStripButton btnClose;
        private ToolStripButton btnFilter;
        private GroupBox groupBox3;
        private Panel pnlField;
        private Panel pnlTop;
        private BillStatusMain billStatusMain1;
        private GroupBox groupBox1;
        private Panel pnlGrdMain;
        private TSDataGridViewExt grdDetail;
        private Splitter splitter1;
        private ListView lvParmValue;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private DetailStatusMain detailStatusMain1;
        private GroupBox groupBox2;
        private ProduceStatusMain produceStatusMain1;
        private InvoiceHeaderField invoiceHeaderField1;
        
        #endregion 控件声明

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public AMInvoiceWorkProcess_b()
        {
            // The event wiring below runs after InitializeComponent because btnFilter, btnClose
            // and grdDetail only exist once it has created them.
            PrepareInstance(this);
            InitializeComponent();
            this.PageTitle = "";

            btnFilter.Click += btnFilter_Click;
            btnClose.Click += delegate
            {
                try
                {
                    this.Close();

                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }

            };

            grdDetail.SelectionChanged += (sender, e) =>
            {
                try
                {

                    // Only the first selected row is used. A row whose InvoiceDetailID is DBNull
                    // is skipped, so the two status panels keep showing the previous row.
                    if (grdDetail.SelectedRows.Count > 0)
                    {
                        DataGridViewRow row = grdDetail.SelectedRows[0];
                        if (row.Cells["InvoiceDetailID"].Value != DBNull.Value)
                        {
                            // The detail panel gets the whole bound DataRow, while the produce
                            // panel gets only the ID converted to long.
                            DataRowView drItem = row.DataBoundItem as DataRowView;
                            detailStatusMain1.BeginInitData(drItem.Row);
                            long lInvoiceDetailID = Convert.ToInt64(row.Cells["InvoiceDetailID"].Value);
                            produceStatusMain1.BeginInitData(lInvoiceDetailID);
                        }
                    }
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }

            };

            // Called last because the presenter's result adapter binds grdDetail and lvParmValue,
            // which must already exist.
            InitializerMember();
        }

        #endregion 构造函数

        #region 方法声明

        #region 页面初始化

        /// <summary>
        /// 页面初始化
        /// </summary>
        /// <param name="args">页面初始化组件消息</param>
        protected override void OnPageReady(UIReadyEventArgs args)
        {
            base.OnPageReady(args);
            // Opens the filter dialog as soon as the page is ready. Since PreShowPage calls this
            // method, the dialog opens again each time the page is shown.
            btnFilter_Click(null, null);
        }

        /// <summary>
        /// 页面显示初始化
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            OnPageReady(new UIReadyEventArgs());
        }

        #endregion 页面初始化

        #region 过滤

        /// <summary>
        /// 显示过滤窗口并刷新数据
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is seeded with the previous criteria. After it closes, its three
                // properties replace the stored filter values.
                frmInvoiceWorkProcessFilter frm = new frmInvoiceWorkProcessFilter(strInvoiceNo, strInvoiceDetailID, strCustomerNCodeID, "");
                RequestPage.ShowDialogPage(frm);
                strInvoiceNo = frm.InvoiceNo;
                strInvoiceDetailID = frm.InvoiceDetailID;
                strCustomerNCodeID = frm.CustomerNCodeID;
                // When all three values are empty, nothing is queried and the current display
                // stays as it is. RefreshPageData is therefore only reached with at least one
                // criterion.
                if (string.IsNullOrEmpty(strInvoiceNo) && string.IsNullOrEmpty(strInvoiceDetailID) && string.IsNullOrEmpty(strCustomerNCodeID))
                {
                    return;
                }
                // A non-integer value makes ToFilterNumber throw inside RefreshPageData. The catch
                // below passes that exception to DealWithError.
                RefreshPageData();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion 过滤

        #region 显示数据

        /// <summary>
        /// 查询并显示数据
        /// </summary>
        private void RefreshPageData()
        {
            DataView dvBillMain = null;
            string strSql = "";
            string strIDs = "";

            // Each value is normalized to plain integer text before being placed in the filter.
            // For example, " +007" becomes "7" and an empty value becomes "".
            string invoiceNo = ToFilterNumber(strInvoiceNo);
            string invoiceDetailID = ToFilterNumber(strInvoiceDetailID);
            string customerNCodeID = ToFilterNumber(strCustomerNCodeID);

            #region 订单信息表

            // The seven branches cover every combination with at least one non-empty value,
            // joining the present criteria with "and". For example, invoice 12 with customer 3
            // gives "InvoiceNo = 12 and CustomerNCodeID = 3".
            if (invoiceNo != "" && invoiceDetailID == "" && customerNCodeID == "")
            {
                strSql = "InvoiceNo = " + invoiceNo;
            }
            else if (invoiceNo != "" && invoiceDetailID != "" && customerNCodeID == "")
            {
                strSql = "InvoiceNo = " + invoiceNo + " and InvoiceDetailID = " + invoiceDetailID;
            }
            else if (invoiceNo != "" && invoiceDetailID == "" && customerNCodeID != "")
            {
                strSql = "InvoiceNo = " + invoiceNo + " and CustomerNCodeID = " + customerNCodeID;
            }
            else if (invoiceNo == "" && invoiceDetailID != "" && customerNCodeID == "")
            {
                strSql = "InvoiceDetailID = " + invoiceDetailID;
            }
            else if (invoiceNo == "" && invoiceDetailID == "" && customerNCodeID != "")
            {
                strSql = "CustomerNCodeID = " + customerNCodeID;
            }
            else if (invoiceNo == "" && invoiceDetailID != "" && customerNCodeID != "")
            {
                strSql = "InvoiceDetailID = " + invoiceDetailID + " and CustomerNCodeID = " + customerNCodeID;
            }
            else if (invoiceNo != "" && invoiceDetailID != "" && customerNCodeID != "")
            {
                strSql = "InvoiceNo = " + invoiceNo + " and InvoiceDetailID = " + invoiceDetailID + " and CustomerNCodeID = " + customerNCodeID;
            }

            dvBillMain = GetOnePage(80301, strSql);

            if (dvBillMain == null || dvBillMain.Count <= 0)
            {
                // With no matches, the bill status panel is cleared with nulls. The presenter is
                // given an empty ID list and re-queried, while the header fields keep their
                // previous contents.
                WinFunction.ShowNormalMessage("没有找到相关的数据！");

                // 订单状态跟踪信息
                billStatusMain1.BeginInitData(null, null);

                smPersenter.InvoiceDetailIDs = "";
                smPersenter.PerformQuery();
                return;
            }

            // Only the first matched row's InvoiceNo selects the header. If the filter matched
            // details of several invoices, the header shows the first one, while strIDs still
            // collects detail IDs from all matched rows.
            string strBillInvoiceNo = dvBillMain[0]["InvoiceNo"].ToString();
            DataRow drBillMain = null;
            DataView dvInvoice = GetOnePage(80300, "InvoiceNo = " + strBillInvoiceNo);

            // The header is filled only when exactly one row comes back. Otherwise drBillMain
            // stays null, and the bill status update further down is skipped as well.
            if (dvInvoice.Count == 1)
            {
                drBillMain = dvInvoice[0].Row;

                // Each field is placed by row, column and column span in a layout of rows 0 to 4
                // and columns 0 to 3. The address, description and engineering address fields span
                // two columns.
                List<FieldObject> fields = new List<FieldObject>();
                fields.Add(GetFieldObject(drBillMain, "客户名称", "CustomerNCodeName", 0, 0, 1));
                fields.Add(GetFieldObject(drBillMain, "单据日期", "BillDate", 0, 1, 1));
                fields.Add(GetFieldObject(drBillMain, "需求日期", "CustomerRequireDate", 0, 2, 1));
                fields.Add(GetFieldObject(drBillMain, "订单编码", "InvoiceName", 0, 3, 1));
                fields.Add(GetFieldObject(drBillMain, "订单类型", "PreferenceBill", 1, 0, 1));
                fields.Add(GetFieldObject(drBillMain, "销售类型", "SalesTypeNCodeName", 1, 1, 1));
                fields.Add(GetFieldObject(drBillMain, "部门", "DepartmentNCodeName", 1, 2, 1));
                fields.Add(GetFieldObject(drBillMain, "业务员", "MarkUserNCodeName", 1, 3, 1));
                fields.Add(GetFieldObject(drBillMain, "发货物流地址", "OrderCustomerAddress", 2, 0, 2));
                fields.Add(GetFieldObject(drBillMain, "收货地址", "DispatchAddress", 2, 2, 2));
                fields.Add(GetFieldObject(drBillMain, "客户区域", "RegionNCodeName", 3, 0, 1));
                fields.Add(GetFieldObject(drBillMain, "传真号码", "CustomerFaxNumber", 3, 1, 1));
                fields.Add(GetFieldObject(drBillMain, "客户电话", "CustomerPhoneNumber", 3, 2, 1));
                fields.Add(GetFieldObject(drBillMain, "接单文员", "MakeBillEmpNCodeName", 3, 3, 1));
                fields.Add(GetFieldObject(drBillMain, "备注", "Description", 4, 0, 2));
                fields.Add(GetFieldObject(drBillMain, "工程地址", "EngineeringAddress", 4, 2, 2));

                invoiceHeaderField1.InitDataHeader(fields);
            }

            #endregion

            #region 显示

            // Builds a comma-separated list of detail IDs. For example, rows with IDs 5 and 7 give
            // "5,7", and the filter below becomes "InvoiceDetailID in( 5,7)".
            foreach (DataRowView dataRow in dvBillMain)
            {
                if (strIDs != "")
                {
                    strIDs += ",";
                }
                strIDs += dataRow["InvoiceDetailID"].ToString();
            }

            DataView dvBillDetailByIDs = GetOnePage(80400, "InvoiceDetailID in( " + strIDs + ")");

            #endregion

            // 订单状态跟踪信息
            if (drBillMain != null && dvBillDetailByIDs.Count > 0)
            {
                // The bill status panel receives the header row and a table copy of the matched
                // detail rows.
                billStatusMain1.BeginInitData(drBillMain, dvBillDetailByIDs.ToTable());
            }

            // The presenter receives the same ID list, so its query matches the rows found above.
            smPersenter.InvoiceDetailIDs = strIDs;
            smPersenter.PerformQuery();
        }

        /// <summary>
        /// 将过滤值转换为整数文本
        /// </summary>
        /// <param name="value">过滤值</param>
        /// <returns>整数文本</returns>
        private static string ToFilterNumber(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }
            // NumberStyles.Integer allows surrounding white space and a leading sign. Text that is
            // not an integer throws FormatException, and a value outside the long range throws
            // OverflowException.
            return long.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        #endregion 显示数据

        #region 检查数据

        /// <summary>
        /// 获取数据字段对象
        /// </summary>
        /// <param name="drRow">数据行</param>
        /// <param name="strCaption">标题</param>
        /// <param name="strFieldName">字段名</param>
        /// <param name="iRowIndex">显示行</param>
        /// <param name="iColumnIndex">显示列</param>
        /// <param name="iSpanColumn">跨列</param>
        /// <returns>字段对象</returns>
        private FieldObject GetFieldObject(DataRow drRow, string strCaption, string strFieldName, int iRowIndex, int iColumnIndex, int iSpanColumn)
        {
            FieldObject fObj = new FieldObject();
            fObj.Caption = strCaption;
            if (strFieldName.Equals("PreferenceBill"))
            {
                // PreferenceBill is mapped to a label: DBNull and 0 give the first label, 1 gives
                // the second, and any other value gives the third.
                int iValue = drRow[strFieldName] != System.DBNull.Value ? Convert.ToInt16(drRow[strFieldName]) : 0;
                switch (iValue)
                {
                    case 0:
                        fObj.FieldValue = "常规订单";
                        break;
                    case 1:
                        fObj.FieldValue = "加急订单";
                        break;
                    default:
                        fObj.FieldValue = "返修订单";
                        break;
                }
            }
            else
            {
                // An empty char array passed to TrimEnd removes trailing white space.
                fObj.FieldValue = drRow[strFieldName].ToString().TrimEnd(new char[] { });
            }
            fObj.RowIndex = iRowIndex;
            fObj.ColumnIndex = iColumnIndex;
            fObj.SpanColumn = iSpanColumn;

            return fObj;
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="pBizObjID">业务对象编号</param>
        /// <param name="fixedFilter">过滤条件</param>
        /// <returns>数据</returns>
        private DataView GetOnePage(int pBizObjID, string fixedFilter)
        {
            // WSSynCaller.GetOnePage fills these three values through ref parameters. They are
            // then handed to ParseDBReturn before the view is returned.
            int RScount = 0;
            CYSAREX.Data.Contants.enDataProxyError proxyError = default(CYSAREX.Data.Contants.enDataProxyError);
            string message = "";

            DataView szBillMain = ZalveZa.Data.WSSynCaller.GetOnePage(false, pBizObjID, fixedFilter, ref RScount, ref proxyError, ref message);
            WinFunction.ParseDBReturn(RScount, proxyError, message);

            return szBillMain;
        }

        #endregion 检查数据

        /// <summary>
        /// 初始化页面成员
        /// </summary>
        private void InitializerMember()
        {
            StringDict dictParams = new StringDict();
            // Parameters that open the query presenter in edit status with a key value of 0.
            dictParams.Add("_BizObjID", "10001");
            dictParams.Add("_PageStatus", "_Edit");
            dictParams.Add("_PKeyValue", "0");
            // 数据查询
            smPersenter = new SMInvoiceDetail_Query(dictParams, this.Controls);
            // 初始化
            smPersenter.UIOpenResult += (sender, e) =>
            {
                try
                {
                    resultMessage = new SMInvoiceDetail_Result(grdDetail,lvParmValue);
                    e.ResultAdapter = resultMessage;
                }
                catch (Exception ex)
                {
                    WinFunction.DealWithError(ex);
                }

            };

            // The dev config menu for the grid is added only when the application setting allows
            // it.
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
            {
                smPersenter.CreateDevConfigMenu(new Control[] { this.grdDetail });
            }

            // Called after the UIOpenResult handler is attached, so that handler is already in
            // place when the presenter opens.
            smPersenter.OpenByConfig();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components only on an explicit dispose, then lets the base
            // class release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AMInvoiceWorkProcess_b));
            this.tsMenu = new System.Windows.Forms.ToolStrip();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.btnFilter = new System.Windows.Forms.ToolStripButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pnlField = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlGrdMain = new System.Windows.Forms.Panel();
            this.grdDetail = new ZalveZa.Controls.TSDataGridViewExt();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.lvParmValue = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.invoiceHeaderField1 = new ZalveZa.AM.FollowBill.InvoiceHeaderField();
            this.produceStatusMain1 = new ZalveZa.AM.FollowBill.ProduceStatusMain();
            this.detailStatusMain1 = new ZalveZa.AM.FollowBill.DetailStatusMain();
            this.billStatusMain1 = new ZalveZa.AM.FollowBill.BillStatusMain();
            this.tsMenu.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pnlField.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlGrdMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // tsMenu
            // 
            this.tsMenu.AutoSize = false;
            this.tsMenu.BackColor = System.Drawing.Color.Transparent;
            this.tsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnFilter});
            this.tsMenu.Location = new System.Drawing.Point(0, 0);
            this.tsMenu.Name = "tsButton";
            this.tsMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsMenu.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tsMenu.Size = new System.Drawing.Size(903, 38);
            this.tsMenu.TabIndex = 2;
            this.tsMenu.Text = "tsButton";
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
            this.groupBox3.Controls.Add(this.produceStatusMain1);
            this.groupBox3.Controls.Add(this.detailStatusMain1);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox3.Location = new System.Drawing.Point(0, 504);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(903, 184);
            this.groupBox3.TabIndex = 30;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "";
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
            // pnlField
            // 
            this.pnlField.Controls.Add(this.invoiceHeaderField1);
            this.pnlField.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlField.Location = new System.Drawing.Point(3, 17);
            this.pnlField.Margin = new System.Windows.Forms.Padding(0);
            this.pnlField.Name = "pnlField";
            this.pnlField.Size = new System.Drawing.Size(897, 113);
            this.pnlField.TabIndex = 31;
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
            this.pnlGrdMain.Location = new System.Drawing.Point(3, 130);
            this.pnlGrdMain.Name = "pnlGrdMain";
            this.pnlGrdMain.Size = new System.Drawing.Size(897, 201);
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
            this.grdDetail.Size = new System.Drawing.Size(740, 201);
            this.grdDetail.TabIndex = 4;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(740, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 201);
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
            this.lvParmValue.Size = new System.Drawing.Size(154, 201);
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
            // invoiceHeaderField1
            // 
            this.invoiceHeaderField1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.invoiceHeaderField1.Location = new System.Drawing.Point(0, 0);
            this.invoiceHeaderField1.Name = "invoiceHeaderField1";
            this.invoiceHeaderField1.Size = new System.Drawing.Size(897, 113);
            this.invoiceHeaderField1.TabIndex = 30;
            // 
            // produceStatusMain1
            // 
            this.produceStatusMain1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.produceStatusMain1.Dock = System.Windows.Forms.DockStyle.Top;
            this.produceStatusMain1.Location = new System.Drawing.Point(3, 112);
            this.produceStatusMain1.Name = "produceStatusMain1";
            this.produceStatusMain1.Size = new System.Drawing.Size(897, 70);
            this.produceStatusMain1.TabIndex = 1;
            // 
            // detailStatusMain1
            // 
            this.detailStatusMain1.Dock = System.Windows.Forms.DockStyle.Top;
            this.detailStatusMain1.Location = new System.Drawing.Point(3, 17);
            this.detailStatusMain1.Name = "detailStatusMain1";
            this.detailStatusMain1.Size = new System.Drawing.Size(897, 95);
            this.detailStatusMain1.TabIndex = 0;
            // 
            // billStatusMain1
            // 
            this.billStatusMain1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.billStatusMain1.Location = new System.Drawing.Point(3, 17);
            this.billStatusMain1.Name = "billStatusMain1";
            this.billStatusMain1.Size = new System.Drawing.Size(897, 112);
            this.billStatusMain1.TabIndex = 0;
            // 
            // AMInvoiceWorkProcess_b
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(243)))), ((int)(((byte)(249)))));
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.tsMenu);
            this.Name = "AMInvoiceWorkProcess_b";
            this.Size = new System.Drawing.Size(903, 688);
            this.tsMenu.ResumeLayout(false);
            this.tsMenu.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.pnlField.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.pnlGrdMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdDetail)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion 方法声明
    }
}
