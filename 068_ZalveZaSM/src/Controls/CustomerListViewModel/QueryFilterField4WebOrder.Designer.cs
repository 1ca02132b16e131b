using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.AppShop;
using ZalveZa.Helper;
using ZalveZa.UIBase_Perm;

namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    partial class QueryFilterField4WebOrder
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtCustomer;
        private IExtenderControl iExtenderControl1;
        private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtRegion;
        public System.Windows.Forms.Button btnSelect;
        public System.Windows.Forms.Button btnShowAll;
        public ZalveZa.UIControl.TSCheckBox cbFactoryConfirm;
        public ZalveZa.Controls.TSEditor txtBillDateTo;
        public ZalveZa.Controls.TSEditor txtBillDateFrom;
        public ZalveZa.Controls.TSEditor txtDetailCoding;
        public ZalveZa.Controls.TSEditor txtInvoiceName;

        private void btnSelect_Click(object sender, System.ComponentModel.HandledEventArgs e)
        {
            try
            {
                CustomerPopupHelper.DealPopupClick(sender, PopupClickType.AddClick);
                e.Handled = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void txtCustomer_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            try
            {
                if (ApplicationPermission.App_CustomerDataPermission)
                {
                    string strCustomerIDs = null;
                    bool bAllCustomer = false;
                    string strEmpIDs = "";
                    bool bAllEmployee = false;
                    string strCriteria = string.Empty;

                    CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.Maintain, out strCustomerIDs, out bAllCustomer);
                    EmployeeDataPermission.CDP4EmployeeData_Get(out strEmpIDs, out bAllEmployee);

                    if (!bAllCustomer && strCustomerIDs != "")
                    {
                        strCriteria += "NCodeItemID in (" + strCustomerIDs + ")";
                    }

                    if (!bAllEmployee && strEmpIDs != "")
                    {
                        if (strCriteria != "")
                        { strCriteria += " and "; }
                        strCriteria += " CustomerEmpNCodeID in (" + strEmpIDs + ")";
                    }

                    if (!string.IsNullOrWhiteSpace(strCriteria))
                    {
                        e.CriteriaCustomer = strCriteria;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void txtCustomer_PromptParmsNeed(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
        {
            try
            {
                if (!e.PageParms.ContainsKey("NCodeClassID"))
                { e.PageParms.Add("NCodeClassID", "6"); }
                else e.PageParms["NCodeClassID"] = "6";

                if (!e.PageParms.ContainsKey("TreeType"))
                { e.PageParms.Add("TreeType", "0"); }
                else e.PageParms["TreeType"] = "0";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        private void txtRegion_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            try
            {
                e.CriteriaCustomer = "fTVNCodeIsLeaf=1";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }

        }

        private void QueryFilterField_Load(object sender, EventArgs e)
        {
        }

        private void cbFactoryConfirm_CheckedChanged(object sender, EventArgs e)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            //动态改变当前查询界面控件
            int iHeight = this.tableLayoutPanel1.Height;
            int iWidth = this.tableLayoutPanel1.Width;
            int iRowSpan = iHeight / this.tableLayoutPanel1.RowCount;
            int perSize = iWidth / this.tableLayoutPanel1.ColumnCount;  //每列宽度

            foreach (RowStyle rowStyle in this.tableLayoutPanel1.RowStyles)
            {
                rowStyle.Height = (float)iRowSpan;

            }

            foreach (ColumnStyle columnStyle in tableLayoutPanel1.ColumnStyles)
            {
                columnStyle.Width = perSize;
            }

        }

        public override void ValidateField(out bool bolValidated)
        {
            base.ValidateField(out bolValidated);
        }

        public override string CriterialFilterString
        {
            get
            {
                string strCretirial = "";

                DateTime dateEndBillLoadTime;  // 单据导入结束时间

                if (cbFactoryConfirm.Checked)
                {
                    if (!string.IsNullOrEmpty(txtBillDateFrom.Text))
                    {
                        if (!string.IsNullOrEmpty(strCretirial))
                        {
                            strCretirial += " and ";
                        }
                        strCretirial += "( WebSubmitTime >= '" + System.Convert.ToDateTime(txtBillDateFrom.Text).ToString("yyyy-MM-dd") + "' )";
                    }

                    if (!string.IsNullOrEmpty(txtBillDateTo.Text))
                    {
                        dateEndBillLoadTime = System.Convert.ToDateTime(txtBillDateTo.Text).AddDays(1);
                        if (!string.IsNullOrEmpty(strCretirial))
                        {
                            strCretirial += " and ";
                        }
                        strCretirial += "( WebSubmitTime < '" + dateEndBillLoadTime.ToString("yyyy-MM-dd") + "' )";
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(txtBillDateFrom.Text))
                    {
                        if (!string.IsNullOrEmpty(strCretirial))
                        {
                            strCretirial += " and ";
                        }
                        strCretirial += "( BillDate >= '" + System.Convert.ToDateTime(txtBillDateFrom.Text).ToString("yyyy-MM-dd") + "' )";
                    }

                    if (!string.IsNullOrEmpty(txtBillDateTo.Text))
                    {
                        dateEndBillLoadTime = System.Convert.ToDateTime(txtBillDateTo.Text).AddDays(1);
                        if (!string.IsNullOrEmpty(strCretirial))
                        {
                            strCretirial += " and ";
                        }
                        strCretirial += "(BillDate < '" + dateEndBillLoadTime.ToString("yyyy-MM-dd") + "' )";
                    }
                }

                if (this.txtCustomer.Value4DB.ToString() != "")
                {
                    if (!string.IsNullOrEmpty(strCretirial))
                    {
                        strCretirial += " and ";
                    }
                    strCretirial += "CustomerNCodeID=" + this.txtCustomer.Value4DB.ToString();
                }

                if (this.txtRegion.Value4DB.ToString() != "")
                {
                    if (!string.IsNullOrEmpty(strCretirial))
                    {
                        strCretirial += " and ";
                    }
                    strCretirial += "RegionNCodeID=" + this.txtRegion.Value4DB.ToString();
                }

                if (this.txtDetailCoding.Value4DB.ToString() != "")
                {
                    DataView invoiceNoDataView = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000,
                       "InvoiceNo",
                       "CustomBrand like '%" + txtDetailCoding.Value4DB.ToString().Replace("'", "''") + "%'");

                    string invoiceNos = "";
                    foreach (DataRowView drView in invoiceNoDataView)
                    {
                        if (invoiceNos != "")
                        {
                            invoiceNos += ",";
                        }
                        invoiceNos += "'" + drView["InvoiceNo"].ToString().Replace("'", "''") + "'";
                    }

                    if (!string.IsNullOrEmpty(strCretirial))
                    {
                        strCretirial += " and ";
                    }
                    if (invoiceNos != "")
                    {
                        strCretirial += "InvoiceNo in (" + invoiceNos + ")";
                    }
                    else
                    {
                        strCretirial += "0=1";
                    }
                }

                if (this.txtInvoiceName.Value4DB.ToString() != "")
                {
                    if (!string.IsNullOrEmpty(strCretirial))
                    {
                        strCretirial += " and ";
                    }
                    strCretirial += ("InvoiceName like '%" + txtInvoiceName.Value4DB.ToString().Replace("'", "''") + "%'");
                }

                if (cbFactoryConfirm.Checked)
                {
                    if (!string.IsNullOrEmpty(strCretirial))
                    {
                        strCretirial += " and ";
                    }
                    strCretirial += " isnull( IsWebOrder,0)=1 and isnull(WebOrderStatus,2)=2";
                }
                else
                {
                    if (!string.IsNullOrEmpty(strCretirial))
                    {
                        strCretirial += " and ";
                    }
                    strCretirial += " isnull( IsWebOrder,0) = 1 and isnull(WebOrderStatus,2)=1 ";
                }

                if (!string.IsNullOrEmpty(strCretirial))
                {
                    strCretirial = "(" + strCretirial + ")";
                }

                return strCretirial;

            }
        }

        public override bool TSCheckBox1
        {
            get
            {
                return cbFactoryConfirm.Checked;
            }
            set
            {
                cbFactoryConfirm.Checked = value;
            }
        }

        public override bool TSCheckBox2
        {
            get
            {
                return false;
            }
            set
            {
                cbFactoryConfirm.Checked = value;
            }
        }

        public override void ClearFieldValue()
        {
            base.ClearFieldValue();

            //设置显示的默认值.
            this.txtCustomer.Text = "";
            this.txtCustomer.Value4DB = DBNull.Value;
            this.txtRegion.Text = "";
            this.txtRegion.Value4DB = DBNull.Value;

            this.txtBillDateFrom.Value4DB = null;
            this.txtBillDateTo.Value4DB = null;

            this.txtDetailCoding.Text = "";
            this.txtDetailCoding.Value4DB = DBNull.Value;
            this.txtInvoiceName.Text = "";
            this.txtInvoiceName.Value4DB = DBNull.Value;

            cbFactoryConfirm.Checked = false;
        }

        public void PerformFilterClick()
        {
            base.PerformButtonClick(this.btnSelect);
        }

        # region 组件设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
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
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtCustomer = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.txtRegion = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnShowAll = new System.Windows.Forms.Button();
            this.cbFactoryConfirm = new ZalveZa.UIControl.TSCheckBox();
            this.txtBillDateTo = new ZalveZa.Controls.TSEditor();
            this.txtBillDateFrom = new ZalveZa.Controls.TSEditor();
            this.txtDetailCoding = new ZalveZa.Controls.TSEditor();
            this.txtInvoiceName = new ZalveZa.Controls.TSEditor();
            this.iExtenderControl1 = new IExtenderControl(this.components);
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
            this.tableLayoutPanel1.Controls.Add(this.btnSelect, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.btnShowAll, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.cbFactoryConfirm, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtBillDateTo, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtBillDateFrom, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtDetailCoding, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtInvoiceName, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iExtenderControl1.SetIEColumnIndex(this.tableLayoutPanel1, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.tableLayoutPanel1, 1);
            this.iExtenderControl1.SetIERowIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(263, 222);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // txtCustomer
            // 
            this.txtCustomer.AlwaysPromptItemModel = false;
            this.txtCustomer.CaculateCanEdit = false;
            this.txtCustomer.CanBeEmpty = true;
            this.txtCustomer.Caption = "客    户";
            this.txtCustomer.CaptionForeColor = System.Drawing.Color.Black;
            this.txtCustomer.CodeColumnName = "NCode";
            this.tableLayoutPanel1.SetColumnSpan(this.txtCustomer, 2);
            this.txtCustomer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtCustomer.fTVNCodeClassID = 6;
            this.txtCustomer.IDColumnName = "NCodeItemID";
            this.iExtenderControl1.SetIEColumnIndex(this.txtCustomer, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtCustomer, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtCustomer, 0);
            this.txtCustomer.IncludeNCodeForbidden = false;
            this.txtCustomer.Location = new System.Drawing.Point(3, 3);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.NCodeClassID = 6;
            this.txtCustomer.PopupManageButtonVisible = true;
            this.txtCustomer.PromptBizObjID = 10003;
            this.txtCustomer.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Normal;
            this.txtCustomer.ResetInputPromptDataNextTime = false;
            this.txtCustomer.SelectionStart = 0;
            this.txtCustomer.ShowImageBox = false;
            this.txtCustomer.Size = new System.Drawing.Size(257, 25);
            this.txtCustomer.TabIndex = 1;
            this.txtCustomer.Text = "";
            this.txtCustomer.TextColumnName = "NCodeName";
            this.txtCustomer.TSEditorStyle = ZalveZa.Enums.EditorStyle.Default;
            this.txtCustomer.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.StringType;
            this.txtCustomer.WordWrap = true;
            // 
            // txtRegion
            // 
            this.txtRegion.AlwaysPromptItemModel = false;
            this.txtRegion.CaculateCanEdit = false;
            this.txtRegion.CanBeEmpty = true;
            this.txtRegion.Caption = "客户区域";
            this.txtRegion.CaptionForeColor = System.Drawing.Color.Black;
            this.txtRegion.CodeColumnName = "NCode";
            this.tableLayoutPanel1.SetColumnSpan(this.txtRegion, 2);
            this.txtRegion.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtRegion.fTVNCodeClassID = 1005;
            this.txtRegion.IDColumnName = "fTVItemID";
            this.iExtenderControl1.SetIEColumnIndex(this.txtRegion, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtRegion, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtRegion, 0);
            this.txtRegion.IncludeNCodeForbidden = false;
            this.txtRegion.Location = new System.Drawing.Point(3, 34);
            this.txtRegion.Name = "txtRegion";
            this.txtRegion.NCodeClassID = 0;
            this.txtRegion.PopupManageButtonVisible = true;
            this.txtRegion.PromptBizObjID = 10015;
            this.txtRegion.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Normal;
            this.txtRegion.ResetInputPromptDataNextTime = false;
            this.txtRegion.SelectionStart = 0;
            this.txtRegion.ShowImageBox = false;
            this.txtRegion.Size = new System.Drawing.Size(257, 18);
            this.txtRegion.TabIndex = 5;
            this.txtRegion.Text = "";
            this.txtRegion.TextColumnName = "fTVItemName";
            this.txtRegion.TSEditorStyle = ZalveZa.Enums.EditorStyle.Default;
            this.txtRegion.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.StringType;
            this.txtRegion.WordWrap = true;
            // 
            // btnSelect
            // 
            this.iExtenderControl1.SetIEColumnIndex(this.btnSelect, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.btnSelect, 1);
            this.iExtenderControl1.SetIERowIndex(this.btnSelect, 0);
            this.btnSelect.Location = new System.Drawing.Point(10, 192);
            this.btnSelect.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 22);
            this.btnSelect.TabIndex = 11;
            this.btnSelect.Text = "快速查询";
            this.btnSelect.UseVisualStyleBackColor = true;
            // 
            // btnShowAll
            // 
            this.iExtenderControl1.SetIEColumnIndex(this.btnShowAll, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.btnShowAll, 1);
            this.iExtenderControl1.SetIERowIndex(this.btnShowAll, 0);
            this.btnShowAll.Location = new System.Drawing.Point(134, 192);
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.Size = new System.Drawing.Size(75, 22);
            this.btnShowAll.TabIndex = 12;
            this.btnShowAll.Text = "显示全部";
            this.btnShowAll.UseVisualStyleBackColor = true;
            // 
            // cbFactoryConfirm
            // 
            this.cbFactoryConfirm.Caption = "只显示工厂已确认单据";
            this.cbFactoryConfirm.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.cbFactoryConfirm.CaptionValidation = "";
            this.cbFactoryConfirm.Checked = false;
            this.tableLayoutPanel1.SetColumnSpan(this.cbFactoryConfirm, 2);
            this.cbFactoryConfirm.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.iExtenderControl1.SetIEColumnIndex(this.cbFactoryConfirm, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.cbFactoryConfirm, 1);
            this.iExtenderControl1.SetIERowIndex(this.cbFactoryConfirm, 0);
            this.cbFactoryConfirm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbFactoryConfirm.Location = new System.Drawing.Point(3, 164);
            this.cbFactoryConfirm.Name = "cbFactoryConfirm";
            this.cbFactoryConfirm.ReadOnly = false;
            this.cbFactoryConfirm.Size = new System.Drawing.Size(257, 22);
            this.cbFactoryConfirm.TabIndex = 10;
            this.cbFactoryConfirm.Text = "只显示已审核单据(灰字)";
            this.cbFactoryConfirm.Value4DB = 0;
            // 
            // txtBillDateTo
            // 
            this.txtBillDateTo.AlwaysPromptItemModel = false;
            this.txtBillDateTo.CanBeEmpty = true;
            this.txtBillDateTo.Caption = "结束日期";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateTo, 2);
            this.txtBillDateTo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBillDateTo.FormatString = "yyyy-MM-dd";
            this.iExtenderControl1.SetIEColumnIndex(this.txtBillDateTo, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtBillDateTo, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtBillDateTo, 0);
            this.txtBillDateTo.IncludeNCodeForbidden = false;
            this.txtBillDateTo.Location = new System.Drawing.Point(3, 136);
            this.txtBillDateTo.Name = "txtBillDateTo";
            this.txtBillDateTo.NCodeClassID = 0;
            this.txtBillDateTo.PromptBizObjID = 0;
            this.txtBillDateTo.ResetInputPromptDataNextTime = false;
            this.txtBillDateTo.SelectionStart = 0;
            this.txtBillDateTo.ShowImageBox = false;
            this.txtBillDateTo.Size = new System.Drawing.Size(257, 22);
            this.txtBillDateTo.TabIndex = 8;
            this.txtBillDateTo.Text = "";
            this.txtBillDateTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTimeType;
            this.txtBillDateTo.WordWrap = true;
            // 
            // txtBillDateFrom
            // 
            this.txtBillDateFrom.AlwaysPromptItemModel = false;
            this.txtBillDateFrom.CanBeEmpty = true;
            this.txtBillDateFrom.Caption = "起始日期";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateFrom, 2);
            this.txtBillDateFrom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBillDateFrom.FormatString = "yyyy-MM-dd";
            this.iExtenderControl1.SetIEColumnIndex(this.txtBillDateFrom, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtBillDateFrom, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtBillDateFrom, 0);
            this.txtBillDateFrom.IncludeNCodeForbidden = false;
            this.txtBillDateFrom.Location = new System.Drawing.Point(3, 110);
            this.txtBillDateFrom.Name = "txtBillDateFrom";
            this.txtBillDateFrom.NCodeClassID = 0;
            this.txtBillDateFrom.PromptBizObjID = 0;
            this.txtBillDateFrom.ResetInputPromptDataNextTime = false;
            this.txtBillDateFrom.SelectionStart = 0;
            this.txtBillDateFrom.ShowImageBox = false;
            this.txtBillDateFrom.Size = new System.Drawing.Size(257, 20);
            this.txtBillDateFrom.TabIndex = 7;
            this.txtBillDateFrom.Text = "";
            this.txtBillDateFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.DateTimeType;
            this.txtBillDateFrom.WordWrap = true;
            // 
            // txtDetailCoding
            // 
            this.txtDetailCoding.AlwaysPromptItemModel = false;
            this.txtDetailCoding.CanBeEmpty = true;
            this.txtDetailCoding.Caption = "生产单号";
            this.txtDetailCoding.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.tableLayoutPanel1.SetColumnSpan(this.txtDetailCoding, 2);
            this.txtDetailCoding.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtDetailCoding.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtDetailCoding.FormatString = "";
            this.iExtenderControl1.SetIEColumnIndex(this.txtDetailCoding, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtDetailCoding, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtDetailCoding, 0);
            this.txtDetailCoding.IncludeNCodeForbidden = false;
            this.txtDetailCoding.Location = new System.Drawing.Point(3, 82);
            this.txtDetailCoding.Name = "txtDetailCoding";
            this.txtDetailCoding.NCodeClassID = 0;
            this.txtDetailCoding.PromptBizObjID = 0;
            this.txtDetailCoding.ResetInputPromptDataNextTime = false;
            this.txtDetailCoding.SelectionStart = 0;
            this.txtDetailCoding.ShowImageBox = false;
            this.txtDetailCoding.Size = new System.Drawing.Size(257, 22);
            this.txtDetailCoding.TabIndex = 21;
            this.txtDetailCoding.Text = "";
            this.txtDetailCoding.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.NCodeID;
            this.txtDetailCoding.WordWrap = true;
            // 
            // txtInvoiceName
            // 
            this.txtInvoiceName.AlwaysPromptItemModel = false;
            this.txtInvoiceName.CanBeEmpty = true;
            this.txtInvoiceName.Caption = "订单编号";
            this.txtInvoiceName.CaptionForeColor = System.Drawing.Color.DarkGreen;
            this.tableLayoutPanel1.SetColumnSpan(this.txtInvoiceName, 2);
            this.txtInvoiceName.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtInvoiceName.ForeColor = System.Drawing.SystemColors.InfoText;
            this.txtInvoiceName.FormatString = "";
            this.iExtenderControl1.SetIEColumnIndex(this.txtInvoiceName, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtInvoiceName, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtInvoiceName, 0);
            this.txtInvoiceName.IncludeNCodeForbidden = false;
            this.txtInvoiceName.Location = new System.Drawing.Point(3, 58);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.NCodeClassID = 0;
            this.txtInvoiceName.PromptBizObjID = 0;
            this.txtInvoiceName.ResetInputPromptDataNextTime = false;
            this.txtInvoiceName.SelectionStart = 0;
            this.txtInvoiceName.ShowImageBox = false;
            this.txtInvoiceName.Size = new System.Drawing.Size(257, 18);
            this.txtInvoiceName.TabIndex = 22;
            this.txtInvoiceName.Text = "";
            this.txtInvoiceName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.NCodeID;
            this.txtInvoiceName.WordWrap = true;
            // 
            // QueryFilterField4WebOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.iExtenderControl1.SetIEColumnIndex(this, 0);
            this.iExtenderControl1.SetIEColumnSpan(this, 1);
            this.iExtenderControl1.SetIERowIndex(this, 0);
            this.Name = "QueryFilterField4WebOrder";
            this.Size = new System.Drawing.Size(263, 222);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
