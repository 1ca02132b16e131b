/*
 * Provides a filter panel whose editors are turned into an SQL-style WHERE fragment for bill
 * lists. The customer and region prompt editors get their lookup criteria and parameters from the
 * handlers here, and the customer lookup is narrowed by the user's data permissions when that
 * feature is on. The checkbox switches the panel between two modes: dispatch-date filtering on
 * PlannedTime, or allow-production-date filtering on AllowProduceTime plus a shared base filter.
 * CriterialFilterString reads all editors at query time and ANDs every non-empty condition
 * together.
 */
using System;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.Enums;
using ZalveZa.AppShop;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;
using System.ComponentModel;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using System.Drawing;

namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    public class QueryFilterField4ArrangeBill : QueryFilterField
    {
        private System.ComponentModel.IContainer components;
        private IExtenderControl iExtenderControl1;
        private TableLayoutPanel tableLayoutPanel1;
        private ITSEditorNew txtCustomer;
        private ITSEditorNew txtRegion;
        public ZalveZa.Controls.TSEditor txtBillDateFrom;
        public ZalveZa.Controls.TSEditor txtBillDateTo;
        /// <summary>
        /// Its checked state picks which date column and which base conditions
        /// CriterialFilterString uses, and whether the two date editors may be empty.
        /// </summary>
        public ZalveZa.UIControl.TSCheckBox cbApproved;
        public Button btnSelect;
        public Button btnShowAll;
        public ZalveZa.Controls.TSEditor txtInvoiceName;
        public ZalveZa.Controls.TSEditor txtDetailCoding;

        private void txtCustomer_PopupAddClicked(object sender, HandledEventArgs e)
        {
            try
            {
                CustomerPopupHelper.DealPopupClick(sender, PopupClickType.AddClick);
                // Handled is set only after the helper returns, so if it throws, the event stays
                // unhandled and the error is reported instead.
                e.Handled = true;
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }

        }

        private void txtCustomer_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            // The two include flags come back from the permission lookups; when a flag is true,
            // the matching IN restriction is skipped.
            string CDP_CustomerNCodeID = "";
            bool CDP_IncludeValue = false, CDP_IncludeNullZero = false;
            string whereitem = "";
            try
            {
                if (ApplicationPermission.App_CustomerDataPermission)
                {
                    string CDP_EmployeeNCodeID = "";
                    whereitem = "";

                    CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.CustomerArchive, out CDP_CustomerNCodeID, out CDP_IncludeValue);

                    // 业务员对应的客户档案
                    ZalveZa.UIBase_Perm.EmployeeDataPermission.CDP4EmployeeData_Get(out CDP_EmployeeNCodeID, out CDP_IncludeNullZero);

                    // An empty ID list also adds no restriction, so the user is only limited when
                    // the permission lookup returns concrete IDs.
                    if (!CDP_IncludeValue && CDP_CustomerNCodeID != "")
                        whereitem += "NCodeItemID in (" + CDP_CustomerNCodeID + ")";

                    if (!CDP_IncludeNullZero && CDP_EmployeeNCodeID != "")
                    {
                        // The separator is added only if the customer part exists. For example,
                        // customer IDs "1,2" and employee IDs "5" give "NCodeItemID in (1,2) and
                        // CustomerEmpNCodeID in (5)".
                        if (whereitem != "") whereitem += " and ";
                        whereitem += " CustomerEmpNCodeID in (" + CDP_EmployeeNCodeID + ")";
                    }

                    // CriteriaCustomer is left untouched when nothing was built, so the lookup
                    // keeps its default criteria.
                    if (!string.IsNullOrWhiteSpace(whereitem))
                        e.CriteriaCustomer = whereitem;
                }
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        private void txtCustomer_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // Each key is either added or overwritten, so repeated prompts never hit a
                // duplicate-key Add and always end with NCodeClassID "6" and TreeType "0".
                if (!e.PageParms.ContainsKey("NCodeClassID"))
                    e.PageParms.Add("NCodeClassID", "6");
                else
                    e.PageParms["NCodeClassID"] = "6";

                if (!e.PageParms.ContainsKey("TreeType"))
                    e.PageParms.Add("TreeType", "0");
                else
                    e.PageParms["TreeType"] = "0";
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        private void txtRegion_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                //具体到末级
                e.CriteriaCustomer = "fTVNCodeIsLeaf=1";
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        private void cbApproved_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Dates become mandatory only in dispatched mode, because that mode fills them
                // with a default range.
                txtBillDateFrom.CanBeEmpty = txtBillDateTo.CanBeEmpty = !cbApproved.Checked;

                if (cbApproved.Checked)
                {
                    txtBillDateFrom.Caption = "派单日期 由";
                    txtBillDateTo.Caption = "派单日期 至";
                    // The default range covers the last ten days, from today minus 10 through
                    // today, written as short date strings.
                    txtBillDateTo.Text = DateTime.Now.ToShortDateString();
                    txtBillDateFrom.Text = DateTime.Now.AddDays(-10).ToShortDateString();
                }
                else
                {
                    txtBillDateFrom.Caption = "允许生产日期由";
                    txtBillDateTo.Caption = "允许生产日期至";
                    // Clearing both dates here means the allow-production filter is unbounded
                    // until the user enters dates.
                    txtBillDateFrom.Text = "";
                    txtBillDateTo.Text = "";
                }
            }
            catch (Exception exp)
            {
                WinFunction.DealWithError(exp);
            }
        }

        public void PerformFilterClick()
        {
            base.PerformButtonClick(btnSelect);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Integer division splits the panel evenly. At the designed 263x253 size with 8 rows
            // and 2 columns, this gives rows of 31 and columns of 131. Only the first RowCount row
            // styles are updated.
            int rowHeight = tableLayoutPanel1.Height / tableLayoutPanel1.RowCount;
            int columnWidth = tableLayoutPanel1.Width / tableLayoutPanel1.ColumnCount;

            for (int i = 0; i < tableLayoutPanel1.RowCount; i++)
                tableLayoutPanel1.RowStyles[i].Height = rowHeight;

            for (int i = 0; i < tableLayoutPanel1.ColumnCount; i++)
                tableLayoutPanel1.ColumnStyles[i].Width = columnWidth;
        }

        public override string CriterialFilterString
        {
            get
            {
                string strFilter = "";

                // Each editor adds its condition only when its DB value is neither DBNull nor an
                // empty string, and " and " is inserted only between conditions.
                if (txtCustomer.Value4DB != DBNull.Value && txtCustomer.Value4DB.ToString() != "")
                {
                    if (strFilter != "") strFilter += " and ";
                    strFilter += "CustomerNCodeID=" + txtCustomer.Value4DB.ToString();
                }

                if (txtRegion.Value4DB != DBNull.Value && txtRegion.Value4DB.ToString() != "")
                {
                    if (strFilter != "") strFilter += " and ";
                    strFilter += "RegionNCodeID=" + txtRegion.Value4DB.ToString();
                }

                if (txtDetailCoding.Value4DB != DBNull.Value && txtDetailCoding.Value4DB.ToString() != "")
                {
                    if (strFilter != "") strFilter += " and ";
                    // Single quotes are doubled so the typed text stays inside the LIKE literal,
                    // which matches it anywhere in the column.
                    strFilter += "CustomBrand like '%" + txtDetailCoding.Value4DB.ToString().Replace("'", "''") + "%'";
                }

                if (txtInvoiceName.Value4DB != DBNull.Value && txtInvoiceName.Value4DB.ToString() != "")
                {
                    if (strFilter != "") strFilter += " and ";
                    strFilter += "InvoiceName like '%" + txtInvoiceName.Value4DB.ToString().Replace("'", "''") + "%'";
                }

                if (cbApproved.Checked)
                {
                    if (strFilter != "") strFilter += " and ";
                    // In dispatched mode, only planned bills that are not closed qualify; a NULL
                    // IsClosed counts as 0.
                    strFilter += "(  IsPlanned = 1) and isnull(IsClosed,0)=0";

                    if (txtBillDateFrom.Text != "")
                    {
                        if (strFilter != "") strFilter += " and ";
                        strFilter += "( PlannedTime >= '" + txtBillDateFrom.Text + "' )";
                    }

                    if (txtBillDateTo.Text != "")
                    {
                        // The upper bound is exclusive at the next day, so a To date of day D
                        // yields "< D+1" and includes all of day D. The text must parse as a date,
                        // or Convert throws out of the getter.
                        DateTime dt = Convert.ToDateTime(this.txtBillDateTo.Text);
                        dt = dt.AddDays(1);

                        if (strFilter != "") strFilter += " and ";
                        strFilter += "(PlannedTime < '" + dt.ToString("yyyy-MM-dd") + "' )";
                    }

                    if (strFilter != "") strFilter += " and ";
                    // Rows with ProduceMode 1 are excluded, and a NULL ProduceMode counts as 0, so
                    // those rows are kept.
                    strFilter += " isnull(ProduceMode,0)<>1";
                }
                else
                {
                    if (strFilter != "") strFilter += " and ";
                    // The non-dispatched mode always starts from this shared filter, so the result
                    // is empty only if that filter and every editor are empty.
                    strFilter += QueryFilterString.Filter4ArrangeBill;

                    if (txtBillDateFrom.Text != "")
                    {
                        if (strFilter != "") strFilter += " and ";
                        strFilter += "( AllowProduceTime >= '" + txtBillDateFrom.Text + "' )";
                    }

                    if (txtBillDateTo.Text != "")
                    {
                        DateTime dt = Convert.ToDateTime(this.txtBillDateTo.Text);
                        dt = dt.AddDays(1);

                        if (strFilter != "") strFilter += " and ";
                        strFilter += "(AllowProduceTime < '" + dt.ToString("yyyy-MM-dd") + "' )";
                    }
                }

                if (ZalveZa.AppShop.ApplicationPermission.App_WebOrder)
                {
                    if (strFilter != "") strFilter += " and ";
                    // A NULL WebOrderStatus is treated as 2, so rows without a status pass this
                    // condition.
                    strFilter += "( isnull(WebOrderStatus,2) = 2) ";
                }

                // Wrapping the whole fragment in parentheses keeps its ANDs grouped when a caller
                // combines it with other conditions.
                if (strFilter != "")
                    strFilter = "(" + strFilter + ")";

                return strFilter;
            }
        }
        /// <summary>
        /// Exposes the mode checkbox through the base class's property, so callers can read or set
        /// the mode without touching the control itself.
        /// </summary>
        public override bool TSCheckBox1
        {
            get
            {
                return cbApproved.Checked;
            }
            set
            {
                cbApproved.Checked = value;
            }
        }
        /// <summary>
        /// Prompt editors need both Text and Value4DB reset, because CriterialFilterString reads
        /// Value4DB. The date editors are reset through Value4DB, and the mode falls back to
        /// allow-production dates.
        /// </summary>
        public override void ClearFieldValue()
        {
            base.ClearFieldValue();
            txtCustomer.Text = "";
            txtCustomer.Value4DB = DBNull.Value;
            this.txtRegion.Text = "";
            this.txtRegion.Value4DB = DBNull.Value;
            txtDetailCoding.Text = "";
            txtInvoiceName.Text = "";
            txtBillDateFrom.Value4DB = null;
            txtBillDateTo.Value4DB = null;
            this.cbApproved.Checked = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// Lays out an 8-row, 2-column table: customer, region, order number, production number,
        /// the from and to dates, and the checkbox each span both columns. The query button sits in
        /// row 6, column 1, and the show-all button in row 7, column 1.
        /// </summary>
        private void InitializeComponent() {
            components = ( new System.ComponentModel.Container () );
            tableLayoutPanel1 = ( new TableLayoutPanel () );
            txtCustomer = ( new ITSEditorNew () );
            txtRegion = ( new ITSEditorNew () );
            btnShowAll = ( new System.Windows.Forms.Button () );
            txtInvoiceName = ( new ZalveZa.Controls.TSEditor () );
            cbApproved = ( new ZalveZa.UIControl.TSCheckBox () );
            txtBillDateTo = ( new ZalveZa.Controls.TSEditor () );
            txtBillDateFrom = ( new ZalveZa.Controls.TSEditor () );
            btnSelect = ( new System.Windows.Forms.Button () );
            txtDetailCoding = ( new ZalveZa.Controls.TSEditor () );
            iExtenderControl1 = ( new IExtenderControl (components) );
            tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add ( ( new System.Windows.Forms.ColumnStyle ( System.Windows.Forms.SizeType.Percent, 50F ) ) );
            tableLayoutPanel1.ColumnStyles.Add ( ( new System.Windows.Forms.ColumnStyle ( System.Windows.Forms.SizeType.Percent, 50F ) ) );
            tableLayoutPanel1.Controls.Add ( ( txtCustomer ), 0, 0 );
            tableLayoutPanel1.Controls.Add ( ( txtRegion ), 0, 1 );
            tableLayoutPanel1.Controls.Add ( ( btnShowAll ), 1, 7 );
            tableLayoutPanel1.Controls.Add ( ( txtInvoiceName ), 0, 2 );
            tableLayoutPanel1.Controls.Add ( ( cbApproved ), 0, 6 );
            tableLayoutPanel1.Controls.Add ( ( txtBillDateTo ), 0, 5 );
            tableLayoutPanel1.Controls.Add ( ( txtBillDateFrom ), 0, 4 );
            tableLayoutPanel1.Controls.Add ( ( btnSelect ), 1, 6 );
            tableLayoutPanel1.Controls.Add ( ( txtDetailCoding ), 0, 3 );
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            iExtenderControl1.SetIEColumnIndex ( tableLayoutPanel1, 0 );
            iExtenderControl1.SetIEColumnSpan ( tableLayoutPanel1, 1 );
            iExtenderControl1.SetIERowIndex ( tableLayoutPanel1, 0 );
            tableLayoutPanel1.Location = ( new System.Drawing.Point (0, 0) );
            tableLayoutPanel1.Name = ( "tableLayoutPanel1" );
            tableLayoutPanel1.RowCount = 8;
            tableLayoutPanel1.RowStyles.Add ( ( new System.Windows.Forms.RowStyle ( System.Windows.Forms.SizeType.Percent, 43.05556F ) ) );
            tableLayoutPanel1.RowStyles.Add ( ( new System.Windows.Forms.RowStyle ( System.Windows.Forms.SizeType.Percent, 56.94444F ) ) );
            tableLayoutPanel1.RowStyles.Add ( ( new System.Windows.Forms.RowStyle ( System.Windows.Forms.SizeType.Absolute, 27F ) ) );
            tableLayoutPanel1.RowStyles.Add ( ( new System.Windows.Forms.RowStyle ( System.Windows.Forms.SizeType.Absolute, 31F ) ) );
            tableLayoutPanel1.RowStyles.Add ( ( new System.Windows.Forms.RowStyle ( System.Windows.Forms.SizeType.Absolute, 28F ) ) );
            tableLayoutPanel1.RowStyles.Add ( ( new System.Windows.Forms.RowStyle ( System.Windows.Forms.SizeType.Absolute, 34F ) ) );
            tableLayoutPanel1.RowStyles.Add ( ( new System.Windows.Forms.RowStyle ( System.Windows.Forms.SizeType.Absolute, 29F ) ) );
            tableLayoutPanel1.RowStyles.Add ( ( new System.Windows.Forms.RowStyle ( System.Windows.Forms.SizeType.Absolute, 31F ) ) );
            tableLayoutPanel1.RowStyles.Add ( ( new System.Windows.Forms.RowStyle ( System.Windows.Forms.SizeType.Absolute, 20F ) ) );
            tableLayoutPanel1.RowStyles.Add ( ( new System.Windows.Forms.RowStyle ( System.Windows.Forms.SizeType.Absolute, 20F ) ) );
            tableLayoutPanel1.Size = ( new System.Drawing.Size (263, 253) );
            tableLayoutPanel1.TabIndex = ( 0 );
            // 
            // txtCustomer
            // 
            txtCustomer.CaculateCanEdit = ( false );
            txtCustomer.CanBeEmpty = ( true );
            txtCustomer.Caption = ( "客    户" );
            txtCustomer.CaptionForeColor = ( System.Drawing.Color.Black );
            txtCustomer.CodeColumnName = ( "NCode" );
            tableLayoutPanel1.SetColumnSpan ( txtCustomer, 2 );
            txtCustomer.Dock = System.Windows.Forms.DockStyle.Bottom;
            txtCustomer.fTVNCodeClassID = ( 6 );
            txtCustomer.IDColumnName = ( "NCodeItemID" );
            iExtenderControl1.SetIEColumnIndex ( txtCustomer, 0 );
            iExtenderControl1.SetIEColumnSpan ( txtCustomer, 1 );
            iExtenderControl1.SetIERowIndex ( txtCustomer, 0 );
            txtCustomer.IncludeNCodeForbidden = ( false );
            txtCustomer.Location = ( new System.Drawing.Point (3, 10) );
            txtCustomer.Name = ( "txtCustomer" );
            txtCustomer.NCodeClassID = ( 6 );
            txtCustomer.PopupManageButtonVisible = ( true );
            txtCustomer.PromptBizObjID = ( 10003 );
            txtCustomer.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.PromptSetting;
            txtCustomer.ResetInputPromptDataNextTime = ( false );
            txtCustomer.SelectionStart = ( 0 );
            txtCustomer.ShowImageBox = ( false );
            txtCustomer.Size = ( new System.Drawing.Size (257, 18) );
            txtCustomer.TabIndex = ( 1 );
            txtCustomer.Text = ( "" );
            txtCustomer.TextColumnName = ( "NCodeName" );
            txtCustomer.TSEditorStyle = ( ZalveZa.Enums.EditorStyle.Normal );
            txtCustomer.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.String;
            txtCustomer.WordWrap = ( true );
            // 
            // txtRegion
            // 
            txtRegion.CaculateCanEdit = ( false );
            txtRegion.CanBeEmpty = ( true );
            txtRegion.Caption = "客户区域";
            txtRegion.CaptionForeColor = ( System.Drawing.Color.Black );
            txtRegion.CodeColumnName = ( "NCode" );
            tableLayoutPanel1.SetColumnSpan ( txtRegion, 2 );
            txtRegion.Dock = System.Windows.Forms.DockStyle.Bottom;
            txtRegion.fTVNCodeClassID = ( 1005 );
            txtRegion.IDColumnName = ( "fTVItemID" );
            iExtenderControl1.SetIEColumnIndex ( txtRegion, 0 );
            iExtenderControl1.SetIEColumnSpan ( txtRegion, 1 );
            iExtenderControl1.SetIERowIndex ( txtRegion, 0 );
            txtRegion.IncludeNCodeForbidden = ( false );
            txtRegion.Location = ( new System.Drawing.Point (3, 51) );
            txtRegion.Name = ( "txtRegion" );
            txtRegion.NCodeClassID = ( 0 );
            txtRegion.PopupManageButtonVisible = ( true );
            txtRegion.PromptBizObjID = ( 10015 );
            txtRegion.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.PromptSetting;
            txtRegion.ResetInputPromptDataNextTime = ( false );
            txtRegion.SelectionStart = ( 0 );
            txtRegion.ShowImageBox = ( false );
            txtRegion.Size = ( new System.Drawing.Size (257, 18) );
            txtRegion.TabIndex = ( 5 );
            txtRegion.Text = ( "" );
            txtRegion.TextColumnName = ( "fTVItemName" );
            txtRegion.TSEditorStyle = ( ZalveZa.Enums.EditorStyle.Normal );
            txtRegion.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.String;
            txtRegion.WordWrap = ( true );
            // 
            // btnShowAll
            // 
            iExtenderControl1.SetIEColumnIndex ( btnShowAll, 0 );
            iExtenderControl1.SetIEColumnSpan ( btnShowAll, 1 );
            iExtenderControl1.SetIERowIndex ( btnShowAll, 0 );
            btnShowAll.Location = ( new System.Drawing.Point (134, 224) );
            btnShowAll.Name = ( "btnShowAll" );
            btnShowAll.Size = ( new System.Drawing.Size (75, 26) );
            btnShowAll.TabIndex = 14;
            btnShowAll.Text = "显示全部";
            btnShowAll.UseVisualStyleBackColor = ( true );
            // 
            // txtInvoiceName
            // 
            txtInvoiceName.CanBeEmpty = ( true );
            txtInvoiceName.Caption = ( "订单编号" );
            txtInvoiceName.CaptionForeColor = ( System.Drawing.Color.DarkGreen );
            tableLayoutPanel1.SetColumnSpan ( txtInvoiceName, 2 );
            txtInvoiceName.Dock = System.Windows.Forms.DockStyle.Bottom;
            txtInvoiceName.ForeColor = ( System.Drawing.SystemColors.InfoText );
            txtInvoiceName.FormatString = ( "" );
            iExtenderControl1.SetIEColumnIndex ( txtInvoiceName, 0 );
            iExtenderControl1.SetIEColumnSpan ( txtInvoiceName, 1 );
            iExtenderControl1.SetIERowIndex ( txtInvoiceName, 0 );
            txtInvoiceName.IncludeNCodeForbidden = ( false );
            txtInvoiceName.Location = ( new System.Drawing.Point (3, 75) );
            txtInvoiceName.Name = ( "txtInvoiceName" );
            txtInvoiceName.NCodeClassID = ( 0 );
            txtInvoiceName.PromptBizObjID = ( 0 );
            txtInvoiceName.ResetInputPromptDataNextTime = ( false );
            txtInvoiceName.SelectionStart = ( 0 );
            txtInvoiceName.ShowImageBox = ( false );
            txtInvoiceName.Size = ( new System.Drawing.Size (257, 21) );
            txtInvoiceName.TabIndex = ( 23 );
            txtInvoiceName.Text = ( "" );
            txtInvoiceName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Caption;
            txtInvoiceName.WordWrap = ( true );
            // 
            // cbApproved
            // 
            cbApproved.Caption = "只显示已派单单据";
            cbApproved.CaptionForeColor = ( System.Drawing.SystemColors.ControlText );
            cbApproved.CaptionValidation = "";
            cbApproved.Checked = ( false );
            tableLayoutPanel1.SetColumnSpan ( cbApproved, 2 );
            cbApproved.Dock = System.Windows.Forms.DockStyle.Bottom;
            iExtenderControl1.SetIEColumnIndex ( cbApproved, 0 );
            iExtenderControl1.SetIEColumnSpan ( cbApproved, 1 );
            iExtenderControl1.SetIERowIndex ( cbApproved, 0 );
            cbApproved.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            cbApproved.Location = ( new System.Drawing.Point (3, 204) );
            cbApproved.Name = "cbApproved";
            cbApproved.ReadOnly = ( false );
            cbApproved.Size = ( new System.Drawing.Size (257, 14) );
            cbApproved.TabIndex = ( 10 );
            cbApproved.Text = "只显示已确认单据(灰字)";
            cbApproved.Value4DB = ( 0 );
            // 
            // txtBillDateTo
            // 
            txtBillDateTo.CanBeEmpty = ( true );
            txtBillDateTo.Caption = ( "允许生产日期至" );
            tableLayoutPanel1.SetColumnSpan ( txtBillDateTo, 2 );
            txtBillDateTo.Dock = System.Windows.Forms.DockStyle.Bottom;
            txtBillDateTo.FormatString = ( "yyyy-MM-dd" );
            iExtenderControl1.SetIEColumnIndex ( txtBillDateTo, 0 );
            iExtenderControl1.SetIEColumnSpan ( txtBillDateTo, 1 );
            iExtenderControl1.SetIERowIndex ( txtBillDateTo, 0 );
            txtBillDateTo.IncludeNCodeForbidden = ( false );
            txtBillDateTo.Location = ( new System.Drawing.Point (3, 166) );
            txtBillDateTo.Name = ( "txtBillDateTo" );
            txtBillDateTo.NCodeClassID = ( 0 );
            txtBillDateTo.PromptBizObjID = ( 0 );
            txtBillDateTo.ResetInputPromptDataNextTime = ( false );
            txtBillDateTo.SelectionStart = ( 0 );
            txtBillDateTo.ShowImageBox = ( false );
            txtBillDateTo.Size = ( new System.Drawing.Size (257, 23) );
            txtBillDateTo.TabIndex = ( 8 );
            txtBillDateTo.Text = ( "" );
            txtBillDateTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTime;
            txtBillDateTo.WordWrap = ( true );
            // 
            // txtBillDateFrom
            // 
            txtBillDateFrom.CanBeEmpty = ( true );
            txtBillDateFrom.Caption = ( "允许生产日期由" );
            tableLayoutPanel1.SetColumnSpan ( txtBillDateFrom, 2 );
            txtBillDateFrom.Dock = System.Windows.Forms.DockStyle.Bottom;
            txtBillDateFrom.FormatString = ( "yyyy-MM-dd" );
            iExtenderControl1.SetIEColumnIndex ( txtBillDateFrom, 0 );
            iExtenderControl1.SetIEColumnSpan ( txtBillDateFrom, 1 );
            iExtenderControl1.SetIERowIndex ( txtBillDateFrom, 0 );
            txtBillDateFrom.IncludeNCodeForbidden = ( false );
            txtBillDateFrom.Location = ( new System.Drawing.Point (3, 135) );
            txtBillDateFrom.Name = ( "txtBillDateFrom" );
            txtBillDateFrom.NCodeClassID = ( 0 );
            txtBillDateFrom.PromptBizObjID = ( 0 );
            txtBillDateFrom.ResetInputPromptDataNextTime = ( false );
            txtBillDateFrom.SelectionStart = ( 0 );
            txtBillDateFrom.ShowImageBox = ( false );
            txtBillDateFrom.Size = ( new System.Drawing.Size (257, 20) );
            txtBillDateFrom.TabIndex = ( 7 );
            txtBillDateFrom.Text = ( "" );
            txtBillDateFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTime;
            txtBillDateFrom.WordWrap = ( true );
            // 
            // btnSelect
            // 
            iExtenderControl1.SetIEColumnIndex ( btnSelect, 0 );
            iExtenderControl1.SetIEColumnSpan ( btnSelect, 1 );
            iExtenderControl1.SetIERowIndex ( btnSelect, 0 );
            btnSelect.Location = ( new System.Drawing.Point (10, 224) );
            btnSelect.Margin = ( new System.Windows.Forms.Padding (10, 3, 3, 3) );
            btnSelect.Name = ( "btnSelect" );
            btnSelect.Size = ( new System.Drawing.Size (75, 26) );
            btnSelect.TabIndex = 13;
            btnSelect.Text = "快速查询";
            btnSelect.UseVisualStyleBackColor = ( true );
            // 
            // txtDetailCoding
            // 
            txtDetailCoding.CanBeEmpty = ( true );
            txtDetailCoding.Caption = ( "生产单号" );
            txtDetailCoding.CaptionForeColor = ( System.Drawing.Color.DarkGreen );
            tableLayoutPanel1.SetColumnSpan ( txtDetailCoding, 2 );
            txtDetailCoding.Dock = System.Windows.Forms.DockStyle.Bottom;
            txtDetailCoding.ForeColor = ( System.Drawing.SystemColors.InfoText );
            txtDetailCoding.FormatString = ( "" );
            iExtenderControl1.SetIEColumnIndex ( txtDetailCoding, 0 );
            iExtenderControl1.SetIEColumnSpan ( txtDetailCoding, 1 );
            iExtenderControl1.SetIERowIndex ( txtDetailCoding, 0 );
            txtDetailCoding.IncludeNCodeForbidden = ( false );
            txtDetailCoding.Location = ( new System.Drawing.Point (3, 105) );
            txtDetailCoding.Name = ( "txtDetailCoding" );
            txtDetailCoding.NCodeClassID = ( 0 );
            txtDetailCoding.PromptBizObjID = ( 0 );
            txtDetailCoding.ResetInputPromptDataNextTime = ( false );
            txtDetailCoding.SelectionStart = ( 0 );
            txtDetailCoding.ShowImageBox = ( false );
            txtDetailCoding.Size = ( new System.Drawing.Size (257, 22) );
            txtDetailCoding.TabIndex = ( 24 );
            txtDetailCoding.Text = ( "" );
            txtDetailCoding.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Caption;
            txtDetailCoding.WordWrap = ( true );
            // 
            // QueryFilterField4ArrangeBill
            // 
            this.AutoScaleDimensions = ( new System.Drawing.SizeF (6F, 12F) );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add ( ( tableLayoutPanel1 ) );
            iExtenderControl1.SetIEColumnIndex ( this, 0 );
            iExtenderControl1.SetIEColumnSpan ( this, 1 );
            iExtenderControl1.SetIERowIndex ( this, 0 );
            this.Name = ( "QueryFilterField4ArrangeBill" );
            this.Size = ( new System.Drawing.Size (263, 253) );
            tableLayoutPanel1.ResumeLayout ( false );
            this.ResumeLayout ( false );
        }

        #endregion
    }
}
