/*
 * Turns the entries of an order query panel into a filter expression on m_Presentation.Filter and
 * then hands it to CreateQuery with uiCommandManagerSearch, so the filter must be fully built
 * before that call. A clear button resets the panel through Clear, a helper fills the date-type
 * drop-down with field/label pairs, and a read-only property exposes the show-cancelled checkbox.
 * Init appends five toolbar buttons to ssMenu. Each button is sized to its caption and wired to a
 * handler that opens a web page through DWebOpenFactory. Every event handler passes exceptions to
 * HandleException instead of letting them escape.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using ZalveZa.Controls;
using ZalveZa.UIBase_Perm;
using ZalveZa.SM;


namespace ZalveZa.SM
{
    /// <summary>
    /// 简化订单
    /// </summary>
    public partial class SMInvoiceHeader4Simple_q : UIQueryPerm
    {

        #region 转换查询条件       


        /// <summary>
        /// 过滤条件
        /// </summary>
        private void CreateFilter(object sender, EventArgs e)
        {
            try
            {
                // Starting from an empty string on every run means conditions from a previous
                // search never carry over. Each later block adds " and " only when something is
                // already in the filter, so the first condition has no leading connector.
                m_Presentation.Filter = "";
                if (this.txtInvoiceName.Text.TrimEnd() != "")
                {
                    // Single quotes are doubled so the typed text stays inside the quoted literal.
                    // For example, "O'Neil" becomes InvoiceName like '%O''Neil%', which matches
                    // any name containing it.
                    m_Presentation.Filter += " InvoiceName like '%" + this.txtInvoiceName.Text.TrimEnd().Replace("'", "''") + "%'";
                }
                // The picker text is inserted as a quoted literal with no reformatting, so the
                // comparison depends on the text format the picker produces. An empty picker adds
                // no bound, and the start and end are independent, so setting only one gives an
                // open-ended range.
                if ( this.dtpSDate.Text != "")
                {
                    m_Presentation.Filter += (m_Presentation.Filter == "" ? "" : " and ") + "( BillDate >= '" + this.dtpSDate.Text + "')";
                }
                if (this.dtpEDate.Text != "")
                {
                    m_Presentation.Filter += (m_Presentation.Filter == "" ? "" : " and ") + "( BillDate <='" + this.dtpEDate.Text + "')";
                }
                // The PreferenceBill text box filters the ItemNCodeName column, not a column named
                // PreferenceBill. That column is filtered further down from tsBillType.
                if (this.PreferenceBill.Text.TrimEnd() != "")
                {
                    m_Presentation.Filter += (m_Presentation.Filter == "" ? "" : " and ") + " ItemNCodeName like '%" + this.PreferenceBill.Text.TrimEnd().Replace("'", "''") + "%'";
                }
                if (this.txtCreatedBy.Text.TrimEnd() != "")
                {
                    m_Presentation.Filter += (m_Presentation.Filter == "" ? "" : " and ") + " CreatedBy like '%" + this.txtCreatedBy.Text.TrimEnd().Replace("'", "''") + "%'";
                }
                // The status selectors map their three captions (not received, partly received,
                // fully received) to the stored values 0, 1 and 2. The connector is appended
                // before the caption is checked.
                if (this.tsGatheringStatus.Text.TrimEnd() != "")
                {
                    m_Presentation.Filter += (m_Presentation.Filter == "" ? "" : " and ");
                    if (this.tsGatheringStatus.Text.TrimEnd() == "未收款")
                    {
                        // isnull(...,0) makes rows with a NULL status count as 0, so records that
                        // were never given a status are shown as not received.
                        m_Presentation.Filter += "isnull(IsCalculateMeterial,0)=0";
                    }
                    else if (this.tsGatheringStatus.Text.TrimEnd() == "部分收款")
                    {
                        m_Presentation.Filter += "IsCalculateMeterial=1";
                    }
                    else if (this.tsGatheringStatus.Text.TrimEnd() == "全部收款")
                    {
                        m_Presentation.Filter += "IsCalculateMeterial=2";
                    }
                }
                // The same 0/1/2 mapping as above is applied to the stock-in status column, and
                // NULL is again treated as 0.
                if (this.tsInvoiceInStockStatus.Text.TrimEnd() != "")
                {
                    m_Presentation.Filter += (m_Presentation.Filter == "" ? "" : " and ");
                    if (this.tsInvoiceInStockStatus.Text.TrimEnd() == "未入库")
                    {
                        m_Presentation.Filter += "isnull(InvoiceInStockStatus,0)=0";
                    }
                    else if (this.tsInvoiceInStockStatus.Text.TrimEnd() == "部分入库")
                    {
                        m_Presentation.Filter += "InvoiceInStockStatus=1";
                    }
                    else if (this.tsInvoiceInStockStatus.Text.TrimEnd() == "全部入库")
                    {
                        m_Presentation.Filter += "InvoiceInStockStatus=2";
                    }
                }
                // The same mapping is used for the dispatch status column, with NULL counted as 0.
                if (this.tsInvoiceDispatchStatus.Text.TrimEnd() != "")
                {
                    m_Presentation.Filter += (m_Presentation.Filter == "" ? "" : " and ");
                    if (this.tsInvoiceDispatchStatus.Text.TrimEnd() == "未出库")
                    {
                        m_Presentation.Filter += "isnull(InvoiceDispatchStatus,0)=0";
                    }
                    else if (this.tsInvoiceDispatchStatus.Text.TrimEnd() == "部分出库")
                    {
                        m_Presentation.Filter += "InvoiceDispatchStatus=1";
                    }
                    else if (this.tsInvoiceDispatchStatus.Text.TrimEnd() == "全部出库")
                    {
                        m_Presentation.Filter += "InvoiceDispatchStatus=2";
                    }
                }
                if (this.tsBillType.Text.TrimEnd() != "")
                {
                    // Here the selected value is used rather than the caption, and it is written
                    // without quotes, so the column is compared as a number. For example, a
                    // selected value of 3 yields PreferenceBill = 3.
                    m_Presentation.Filter += ( m_Presentation.Filter == "" ? "" : " and " )+ "PreferenceBill = " + this.tsBillType.ComboxSelectedValue.ToString();
                }
                if (this.txtDescription.Text.TrimEnd() != "")
                {
                    // Unlike the other text fields, this one uses Trim, so leading spaces are
                    // dropped as well as trailing ones. The guard still uses TrimEnd, so text made
                    // only of spaces is skipped before it reaches this line.
                    m_Presentation.Filter += (m_Presentation.Filter == "" ? "" : " and ") + "Description like '%" + this.txtDescription.Text.Trim().Replace("'", "''") + "%' ";
                }
                // This runs only after every condition has been appended. A completely blank panel
                // reaches here with an empty filter.
                CreateQuery(this.uiCommandManagerSearch);
            }
            catch (Exception ex)
            {
                // Any exception raised while reading controls or building the query goes to the
                // shared handler rather than being thrown to the caller.
                HandleException(ex);
            }
        }
        #endregion

        #region 清除查询条件

        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Resetting the query controls is left to Clear, which receives the same
                // presentation object that CreateFilter writes its filter to.
                Clear(m_Presentation);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }
        #endregion

        #region 构造查询条件下拉列表

        /// <summary>
        /// 日期类型数据设置
        /// </summary>
        private void SetDateTypeSource()
        {
            // The table pairs a column name (DateTypeFieldName) with its display label (DateType).
            // The five rows cover bill, dispatch, completion, stock-in and stock-out dates, in
            // that drop-down order.
            DataTable dt = new DataTable("DateType");
            dt.Columns.Add("DateTypeFieldName", typeof(string));
            dt.Columns.Add("DateType", typeof(string));
            DataRow row;
            row = dt.NewRow();
            row["DateTypeFieldName"] = "BillDate";
            row["DateType"] = "单据日期";
            dt.Rows.Add(row);
            row = dt.NewRow();
            row["DateTypeFieldName"] = "PlannedTime";
            row["DateType"] = "派单日期";
            dt.Rows.Add(row);
            row = dt.NewRow();
            row["DateTypeFieldName"] = "ProduceCompleteTime";
            row["DateType"] = "完工日期";
            dt.Rows.Add(row);
            row = dt.NewRow();
            row["DateTypeFieldName"] = "InStockTime";
            row["DateType"] = "入库日期";
            dt.Rows.Add(row);
            row = dt.NewRow();
            row["DateTypeFieldName"] = "OutStockTime";
            row["DateType"] = "出库日期";
            dt.Rows.Add(row);
            // AcceptChanges marks the added rows as unchanged, so the table starts with no pending
            // row states.
            dt.AcceptChanges();
            DataView myDataView = new DataView(dt);
            // The drop-down reads the table through a DataView. CreateFilter as shown compares
            // BillDate directly and does not read the field chosen here.
            this.dtpDateFieldName.DropDownSource = myDataView;
        }

        #endregion

        #region Inti
        //是否显示作废单据
        public bool IsShowCancelBill
        {
            get
            {
                // The value is read straight from the checkbox on each call, so it always reflects
                // the current tick state and no copy is cached.
                return this.chkIsShowCancelBill.Checked;
            }
        }
 
        #endregion
        #region 初始化系统任务按钮



        /// <summary>
        /// Each button goes through the same steps: it is created with its caption, measured,
        /// aligned, tagged, docked, added to ssMenu and given its click handler. The buttons appear
        /// in ssMenu in the order they are added here. FindForm must return a form, so Init can run
        /// only after the control is placed on one.
        /// </summary>
        private void Init()
        {
            System.Windows.Forms.ToolStripButton btnSynchroCustomert;
            System.Windows.Forms.ToolStripButton btnSynchroEmployee;
            System.Windows.Forms.ToolStripButton btnAbutmentConfig;
            System.Windows.Forms.ToolStripButton btnUserConfig;
            System.Windows.Forms.ToolStripButton btnWebOrderUserManage;

            btnAbutmentConfig = new System.Windows.Forms.ToolStripButton("对接配置");
            System.Drawing.SizeF sizef;
            // The Graphics object exists only to measure the caption in the button's own font, and
            // the using block disposes it right after. The float width is truncated to int below,
            // so 52.8 becomes 52.
            using (System.Drawing.Graphics g = FindForm().CreateGraphics())
                sizef = g.MeasureString("对接配置", btnAbutmentConfig.Font);
            btnAbutmentConfig.Width = (int)sizef.Width;
            btnAbutmentConfig.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // The tag is the same string as the variable name, which gives each added button a
            // text identifier that code can use to find it.
            btnAbutmentConfig.Tag = "btnAbutmentConfig";
            btnAbutmentConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            ssMenu.Items.Add(btnAbutmentConfig);
            btnAbutmentConfig.Click += new System.EventHandler(this.btnAbutmentConfig_Click);

            btnSynchroCustomert = new System.Windows.Forms.ToolStripButton("客户资料同步");

            System.Drawing.SizeF sizef1;
            using (System.Drawing.Graphics g = FindForm().CreateGraphics())
                sizef1 = g.MeasureString("客户资料同步", btnSynchroCustomert.Font);
            btnSynchroCustomert.Width = (int)sizef1.Width;
            btnSynchroCustomert.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnSynchroCustomert.Tag = "btnSynchroCustomert";
            btnSynchroCustomert.Dock = System.Windows.Forms.DockStyle.Fill;
            ssMenu.Items.Add(btnSynchroCustomert);
            btnSynchroCustomert.Click += new System.EventHandler(this.btnSynchroCustomer_Click);

            btnSynchroEmployee = new System.Windows.Forms.ToolStripButton("职员用户资料同步");

            System.Drawing.SizeF sizef2;
            using (System.Drawing.Graphics g = FindForm().CreateGraphics())
                sizef2 = g.MeasureString("职员用户资料同步", btnSynchroEmployee.Font);
            btnSynchroEmployee.Width = (int)sizef2.Width;
            btnSynchroEmployee.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnSynchroEmployee.Tag = "btnSynchroEmployee";
            btnSynchroEmployee.Dock = System.Windows.Forms.DockStyle.Fill;
            ssMenu.Items.Add(btnSynchroEmployee);
            btnSynchroEmployee.Click += new System.EventHandler(this.btnSynchroEmployee_Click);

            btnUserConfig = new System.Windows.Forms.ToolStripButton("门窗大使用户权限设置");
            System.Drawing.SizeF sizef4;
            using (System.Drawing.Graphics g = this.FindForm().CreateGraphics())
                sizef4 = g.MeasureString("门窗大使用户权限设置", btnUserConfig.Font);
            btnUserConfig.Width = (int)sizef4.Width;
            btnUserConfig.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnUserConfig.Tag = "btnUserConfig";
            btnUserConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ssMenu.Items.Add(btnUserConfig);
            btnUserConfig.Click += new System.EventHandler(this.btnUserConfig_Click);

            btnWebOrderUserManage = new System.Windows.Forms.ToolStripButton("网上订单用户管理");
            System.Drawing.SizeF sizef5;
            using (System.Drawing.Graphics g = FindForm().CreateGraphics())
                sizef5 = g.MeasureString("网上订单用户管理", btnWebOrderUserManage.Font);
            btnWebOrderUserManage.Width = (int)sizef5.Width;
            btnWebOrderUserManage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnWebOrderUserManage.Tag = "btnWebOrderUserManage";
            btnWebOrderUserManage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ssMenu.Items.Add(btnWebOrderUserManage);
            btnWebOrderUserManage.Click += new System.EventHandler(this.btnWebOrderUserManage_Click);
        }

        private void btnWebOrderUserManage_Click(object sender, EventArgs e)
        {
            try
            {
                // The URL is the list base from Web_Url_GetList with a fixed path and _BizObjID
                // query appended. It is used as the string.Format format with no arguments. The
                // first argument to OpenWebBrowser is a fixed code that is passed through
                // unchanged.
                UIB.WorkFlow.Global.DWebOpenFactory.OpenWebBrowser("M168.M", string.Format(UIB.WorkFlow.Form.FrmFactory.Web_Url_GetList() + "242?_BizObjID=10291"));
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        private void btnUserConfig_Click(object sender, EventArgs e)
        {
            try
            {
                // This follows the same pattern as the web-order handler and differs only in the
                // fixed code, path and _BizObjID.
                UIB.WorkFlow.Global.DWebOpenFactory.OpenWebBrowser("M162.M", string.Format(UIB.WorkFlow.Form.FrmFactory.Web_Url_GetList() + "49009?_BizObjID=303013"));
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        private void btnSynchroEmployee_Click(object sender, EventArgs e)
        {
            try
            {
                // This uses the same open-page pattern with its own fixed code, path and
                // _BizObjID, and failures go to HandleException.
                UIB.WorkFlow.Global.DWebOpenFactory.OpenWebBrowser("M154.M", string.Format(UIB.WorkFlow.Form.FrmFactory.Web_Url_GetList() + "49001?_BizObjID=303002"));
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }


        private void btnSynchroCustomer_Click(object sender, EventArgs e)
        {
            try
            {
                UIB.WorkFlow.Global.DWebOpenFactory.OpenWebBrowser("M153.M", string.Format(UIB.WorkFlow.Form.FrmFactory.Web_Url_GetList() + "49002?_BizObjID=303001"));
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }


        private void btnAbutmentConfig_Click(object sender, EventArgs e)
        {
            try
            {
                UIB.WorkFlow.Global.DWebOpenFactory.OpenWebBrowser("M152.M", string.Format(UIB.WorkFlow.Form.FrmFactory.Web_Url_GetList() + "49000?_BizObjID=303000"));
            }
            catch (Exception ex)
            {
                this.HandleException(ex);
            }
        }

        /// <summary>
        /// Designer components are released only when disposing is true, that is, on an explicit
        /// Dispose rather than from a finalizer. The base class is disposed in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( disposing )
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
