/*
 * Provides a WinForms query panel for bills that turns the user's entries into a SQL-style WHERE
 * fragment. The constructor builds the controls, attaches the prompt and checkbox handlers, and
 * sizes the panel. The customer and region prompts get their lookup criteria and parameters from
 * handlers here. The approved and canceled checkboxes work as a mutually exclusive status switch.
 * That switch also changes which date column the date range filters, the date captions, and
 * whether the dates may be empty. CriterialFilterString reads every control on each get, joins the
 * non-empty conditions with and, and then adds status and permission clauses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.Helper;
using CYSAREX.DBAccess;
using ZalveZa.PageCommon;
using ZalveZa.AppShop;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.Controls;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.Enums;
namespace ZalveZa.SM.Controls.CustomerListViewModel
{
    /// <summary>
    /// Filter panel for adding bills; it overrides the base class's filter string, validation,
    /// clearing and the two checkbox properties.
    /// </summary>
    public class QueryFilterField4AddBill : QueryFilterField
    {

        #region Controls
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Supplies the IE row and column properties that InitializeComponent sets on each control.
        /// </summary>
        private IExtenderControl iExtenderControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ITSEditorNew txtCustomer;
        private ITSEditorNew txtRegion;
        public TSEditor txtBillDateFrom;
        public TSEditor txtBillDateTo;
        public TSCheckBox cbCanceled;
        public TSCheckBox cbApproved;
        public Button btnSelect;
        public Button btnShowAll;
        public TSEditor txtDetailCoding;
        public TSEditor txtInvoiceName; 
        #endregion
        #region 事件成员
        /// <summary>
        /// Passes the customer popup's add button to CustomerPopupHelper and marks the event
        /// handled, so the editor does not run its own add action. Like the other handlers here, it
        /// sends errors to WinFunction.DealWithError instead of letting them escape the event.
        /// </summary>
        private void txtCustomer_PopupAddClicked(object sender, HandledEventArgs e)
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
        private void txtCustomer_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {

            try
            {

                // Runs only when customer data permission is on; otherwise CriteriaCustomer is
                // left untouched.
                if (ApplicationPermission.App_CustomerDataPermission)
                {
                    string sStrFilter = "";
                    string sStrCd = "";
                    bool fNull = false;


                    string sStrFilterSM = "";
                    bool fNullSM = false;

                    CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.ViewPermission, out sStrCd, out fNull);

                    EmployeeDataPermission.CDP4EmployeeData_Get(out sStrFilterSM, out fNullSM);

                    // Each id list is used only if its getter reported non-null and non-empty. For
                    // example, customer ids 3,7 with no employee list give NCodeItemID in (3,7);
                    // when both lists are present, the two conditions are joined by and.
                    if (!fNull && sStrCd != "")
                        sStrFilter = "NCodeItemID in (" + sStrCd + ")";
                    if (!fNullSM && sStrFilterSM != "")
                    {
                        if (sStrFilter != "")
                            sStrFilter = sStrFilter + " and ";
                        sStrFilter = sStrFilter + " CustomerEmpNCodeID in (" + sStrFilterSM + ")";

                    }
                    if (!string.IsNullOrWhiteSpace(sStrFilter))
                        e.CriteriaCustomer = sStrFilter;

                }
            }

            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        private void txtCustomer_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // Both keys are overwritten if already present, so the prompt always opens with
                // class 6 (matching txtCustomer.NCodeClassID) and tree type 0. A PageParms of
                // another type throws InvalidCastException, which the catch reports.
                Dictionary<string, string> pageParms = (Dictionary<string, string>)e.PageParms;
                if (!pageParms.ContainsKey("NCodeClassID"))
                    pageParms.Add("NCodeClassID", "6");
                else
                    pageParms["NCodeClassID"] = "6";
                if (pageParms.ContainsKey("TreeType"))
                    pageParms["TreeType"] = "0";
                else
                    pageParms.Add("TreeType", "0");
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
                // Limits the region prompt to leaf nodes of its tree.
                e.CriteriaCustomer = "fTVNCodeIsLeaf=1";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void cbCanceled_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TSEditor txtBillDateF = txtBillDateFrom;
                TSEditor txtBillDateT = txtBillDateTo;
                // Dates may be empty only while neither status box is checked, so choosing a
                // status filter makes the date range required.
                bool bFlag =false;
                if (!cbApproved.Checked && !cbCanceled.Checked)
                    bFlag =  true;
                txtBillDateT.CanBeEmpty = bFlag;
                txtBillDateF.CanBeEmpty = bFlag;

                // Checking this box clears the approved box to keep the two exclusive and fills a
                // default range from ten days ago to today. Unchecking it clears both dates.
                if (cbCanceled.Checked)
                {
                    cbApproved.Checked = false;
                    txtBillDateFrom.Caption = "作废日期 由";
                    txtBillDateTo.Caption = "作废日期 至";
                    txtBillDateT.Text = DateTime.Now.ToShortDateString();
                    txtBillDateF.Text = DateTime.Now.AddDays(-10).ToShortDateString();
                }
                else
                {
                    txtBillDateF.Text = "";
                    txtBillDateT.Text = "";
                }
                // With neither box checked, the captions return to bill-date wording, which
                // matches the BillDate column that CriterialFilterString uses in that case.
                if (!cbCanceled.Checked && !cbApproved.Checked)
                {
                    txtBillDateFrom.Caption = "单据日期 由";
                    txtBillDateTo.Caption = "单据日期 至";
                }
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
                TSEditor txtBillDateF = txtBillDateFrom;
                TSEditor txtBillDateT = txtBillDateTo;
                bool bFlag = false;
                if (!cbApproved.Checked && !cbCanceled.Checked)
                    bFlag = true;
                txtBillDateT.CanBeEmpty = bFlag;
                txtBillDateF.CanBeEmpty = bFlag;
                // Mirrors cbCanceled_CheckedChanged for the approved status; the captions must
                // stay in step with the date column chosen in CriterialFilterString.
                if (cbApproved.Checked)
                {
                    cbCanceled.Checked = false;
                    txtBillDateFrom.Caption = "审核日期 由";
                    txtBillDateTo.Caption = "审核日期 至";
                    txtBillDateT.Text = DateTime.Now.ToShortDateString();
                    txtBillDateF.Text = DateTime.Now.AddDays(-10).ToShortDateString(); 

                }
                else
                {
                    txtBillDateF.Text = "";
                    txtBillDateT.Text = "";
                }
                if (!cbCanceled.Checked && !cbApproved.Checked)
                {
                    txtBillDateFrom.Caption = "单据日期 由";
                    txtBillDateTo.Caption = "单据日期 至";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void cbCanceled_Click(object sender, EventArgs e)
        {
        }
        #endregion
        #region 内部方法
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            int iCurClientHeight, iOneRowHeight;
            int iCurClientWidth, iOneColWidth;
            int iRows, iIndex;
            int iCols, ijndex;
            // Splits the panel evenly. With the designer size 263x320 and 9 rows by 2 columns,
            // integer division gives rows of 35 and columns of 131. Only the first RowCount styles
            // are changed, although twelve are defined; for the Percent rows the value set becomes
            // their percentage.
            iCurClientHeight = tableLayoutPanel1.Height;
            iCurClientWidth = tableLayoutPanel1.Width;

            iOneRowHeight = iCurClientHeight /tableLayoutPanel1.RowCount;
            iOneColWidth = iCurClientWidth / tableLayoutPanel1.ColumnCount;
            iRows = tableLayoutPanel1.RowCount;
            // set QueryFilterField row style height
            for (iIndex = 0; iIndex < iRows; iIndex++)
            {
                tableLayoutPanel1.RowStyles[iIndex].Height = iOneRowHeight;
            }

            iCols = tableLayoutPanel1.ColumnCount;
            for (ijndex = 0; ijndex < iCols; ijndex++)
            {
                tableLayoutPanel1.ColumnStyles[ijndex].Width = iOneColWidth;
            }
        }
       
        #endregion
        #region 和SQL匹配时的条件
        /// <summary>
        /// Adds no checks beyond the base; the dates become required through the CanBeEmpty values
        /// set by the status handlers.
        /// </summary>
        public override void ValidateField(out bool bolValidated)
        {
            base.ValidateField(out bolValidated);


        }

        public override string CriterialFilterString
        {
            get
            {


                string sFilter = "";
                string sDateColumn;
                // The date range applies to the approval time, the cancel time or the bill date,
                // depending on which status box is checked; approved wins if both are checked.
                if (cbApproved.Checked)
                    sDateColumn = "VersionDoneTime";
                else if (cbCanceled.Checked)
                    sDateColumn = "CancelTime";
                else
                    sDateColumn = "BillDate";


                if (txtBillDateFrom.Text != "")
                {
                    // The From bound is inclusive and is compared as quoted text, with single
                    // quotes doubled.
                    sFilter = sFilter + "( " + sDateColumn + " >= '" + txtBillDateFrom.Text.Replace("'", "''") + "' )";
                }
                if (txtBillDateTo.Text != "")
                {
                    // The To bound is moved to the next day and made exclusive: a To date D yields
                    // column < D+1 in yyyy-MM-dd, so every time on D is included. Text that
                    // Convert.ToDateTime cannot parse throws out of this getter, which has no
                    // catch.
                    DateTime dToDate = Convert.ToDateTime(txtBillDateTo.Text).AddDays(1);
                    if (sFilter != "")
                    {
                        sFilter = sFilter + " and ";
                    }
                    sFilter = sFilter + "(" + sDateColumn + " < '" + dToDate.ToString("yyyy-MM-dd") + "' )";
                }

                if (txtCustomer.Value4DB != System.DBNull.Value && txtCustomer.Value4DB.ToString() != "")
                {
                    if (sFilter != "")
                    {
                        sFilter = sFilter + " and ";
                    }
                    sFilter = sFilter + "CustomerNCodeID=" + txtCustomer.Value4DB.ToString();
                }
                if (txtRegion.Value4DB != System.DBNull.Value && txtRegion.Value4DB.ToString() != "")
                {
                    if (sFilter != "")
                    {
                        sFilter = sFilter + " and ";
                    }
                    sFilter = sFilter + "RegionNCodeID=" + txtRegion.Value4DB.ToString();
                }

                if (txtDetailCoding.Value4DB != System.DBNull.Value && txtDetailCoding.Value4DB.ToString() != "")
                {
                    string strInvoiceNo = "";
                    // The detail-coding search first looks up matching InvoiceNo values with a
                    // substring match on CustomBrand, then joins them with commas; rows 12 and 15
                    // give InvoiceNo in (12,15).
                    DataView dvBOM = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1000000, "InvoiceNo", "CustomBrand like '%" + txtDetailCoding.Value4DB.ToString().Replace("'", "''") + "%'");
                    foreach (DataRowView dr in dvBOM)
                    {
                        if (strInvoiceNo != "")
                        {
                            strInvoiceNo = strInvoiceNo + ",";
                        }
                        strInvoiceNo = strInvoiceNo + dr["InvoiceNo"].ToString();
                    }
                    if (sFilter != "")
                    {
                        sFilter = sFilter + " and ";
                    }
                    if (strInvoiceNo != "")
                    {
                        sFilter = sFilter + "InvoiceNo in (" + strInvoiceNo + ")";
                    }
                    else
                    {
                        // No match yields 0=1, so the filter returns no rows instead of dropping
                        // this condition.
                        sFilter = sFilter + "0=1";
                    }
                }

                if (txtInvoiceName.Value4DB != System.DBNull.Value && txtInvoiceName.Value4DB.ToString() != "")
                {
                    if (sFilter != "")
                    {
                        sFilter = sFilter + " and ";
                    }
                    sFilter = sFilter + "InvoiceName like '%" + txtInvoiceName.Value4DB.ToString().Replace("'", "''") + "%'";
                }

                // One status clause is always added: approved, canceled (with NULL counted as not
                // canceled), or the shared Filter4AddBill condition when neither box is checked.
                if (cbApproved.Checked)
                {
                    if (sFilter != "")
                    {
                        sFilter = sFilter + " and ";
                    }
                    sFilter = sFilter + "( BillVersionDone = 1) ";
                }
                else if (cbCanceled.Checked)
                {
                    if (sFilter != "")
                    {
                        sFilter = sFilter + " and ";
                    }
                    sFilter = sFilter + "( isnull(IsCanceled,0) = 1) ";
                }
                else
                {
                    if (sFilter != "")
                    {
                        sFilter = sFilter + " and ";
                    }
                    sFilter = sFilter + QueryFilterString.Filter4AddBill;
                }

                // With web orders enabled, rows whose WebOrderStatus is NULL count as status 2 and
                // pass.
                if (ApplicationPermission.App_WebOrder)
                {
                    if (sFilter != "")
                    {
                        sFilter = sFilter + " and ";
                    }
                    sFilter = sFilter + "( isnull(WebOrderStatus,2) = 2) ";
                }
                // The whole result is wrapped in parentheses so it stays one unit when joined to
                // other conditions; an empty string is returned only if every part was empty.
                if (sFilter != "")
                {
                    sFilter = "(" + sFilter + ")";
                }

                return sFilter;
            }


        }
        #endregion
        #region 双复选框的内部方法
        /// <summary>
        /// Exposes the two status boxes to the base class: TSCheckBox1 is approved and TSCheckBox2
        /// is canceled. cbCanceled is hidden and disabled in the designer, so the canceled branches
        /// are reached by setting TSCheckBox2 or Checked in code rather than by the user.
        /// </summary>
        public override bool TSCheckBox1
        {
            get { return cbApproved.Checked; }
            set { cbApproved.Checked = value; }
        }
        public override bool TSCheckBox2
        {
            get { return cbCanceled.Checked; }
            set { cbCanceled.Checked = value; }
        }
        #endregion


        #region 重载清除字段值
        /// <summary>
        /// 清除所有编辑框的显示值
        /// </summary>
        public override void ClearFieldValue()
        {

            // Resets every field to empty. The status boxes are unchecked last, so if their
            // CheckedChanged handlers run, they restore the bill-date captions and allow empty
            // dates.
            base.ClearFieldValue();
            txtCustomer.Text = "";
            txtCustomer.Value4DB = System.DBNull.Value;
            txtRegion.Text = "";
            txtRegion.Value4DB = System.DBNull.Value;
            txtDetailCoding.Text = "";
            txtInvoiceName.Text = "";
            txtBillDateFrom.Value4DB = null;
            txtBillDateTo.Value4DB = null;
            cbCanceled.Checked = false;
            cbApproved.Checked = false;


        }
        #endregion
        #region QueryFilterField中的单选框添加快捷键
        public void PerformFilterClick()
        {
            // Runs the same action as clicking the quick-search button, which lets a shortcut key
            // trigger filtering.
            PerformButtonClick(btnSelect);
        }
        #endregion

        // The constructor (lost with its designer piece), as its sibling QueryFilterField4ApproveBill's: the layout, the
        // handlers of this file wired to their controls, the search button, and the panel's height.
        public QueryFilterField4AddBill()
        {
            // InitializeComponent must run before the handlers are attached, since they hook
            // controls it creates. The panel height is then taken from the table layout, which is
            // 320 in the designer.
            InitializeComponent();

            this.txtCustomer.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(this.txtCustomer_PromptParmsNeed);
            this.txtCustomer.PopupAddClicked += new System.ComponentModel.HandledEventHandler(this.txtCustomer_PopupAddClicked);
            this.txtCustomer.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(this.txtCustomer_PromptBizObjCreated);
            this.txtRegion.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(this.txtRegion_PromptBizObjCreated);
            this.cbApproved.CheckedChanged += new System.EventHandler(this.cbApproved_CheckedChanged);
            this.cbCanceled.CheckedChanged += new System.EventHandler(this.cbCanceled_CheckedChanged);

            SetButton(btnSelect);
            this.Height = this.tableLayoutPanel1.Height;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which owns iExtenderControl1.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a table of two columns and nine rows holding the customer and region prompts,
        /// invoice name, detail coding, the date range, the two status boxes, and the two buttons
        /// in row 8. Each editor and checkbox spans both columns.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.txtCustomer = new ITSEditorNew();
            this.txtRegion = new ITSEditorNew();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnShowAll = new System.Windows.Forms.Button();
            this.cbCanceled = new TSCheckBox();
            this.cbApproved = new TSCheckBox();
            this.txtBillDateTo = new TSEditor();
            this.txtBillDateFrom = new TSEditor();
            this.txtDetailCoding = new TSEditor();
            this.txtInvoiceName = new TSEditor();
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
            this.tableLayoutPanel1.Controls.Add(this.btnSelect, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.btnShowAll, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.cbCanceled, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.cbApproved, 0, 6);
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
            this.tableLayoutPanel1.RowCount = 9;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 62.31884F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 37.68116F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(263, 320);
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
            this.iExtenderControl1.SetIEColumnIndex(this.txtCustomer, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtCustomer, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtCustomer, 0);
            this.txtCustomer.IncludeNCodeForbidden = false;
            this.txtCustomer.Location = new System.Drawing.Point(3, 46);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.NCodeClassID = 6;
            this.txtCustomer.PopupManageButtonVisible = true;
            this.txtCustomer.PromptBizObjID = 10003;
            this.txtCustomer.PromptButtonType = enPromptButtonType.Popup;
            this.txtCustomer.ResetInputPromptDataNextTime = false;
            this.txtCustomer.SelectionStart = 0;
            this.txtCustomer.ShowImageBox = false;
            this.txtCustomer.Size = new System.Drawing.Size(257, 25);
            this.txtCustomer.TabIndex = 1;
            this.txtCustomer.Text = "";
            this.txtCustomer.TextColumnName = "NCodeName";
            this.txtCustomer.TSEditorStyle = EditorStyle.Default;
            this.txtCustomer.TSValueType = enTSTextBoxValueType.Prompt;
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
            this.iExtenderControl1.SetIEColumnIndex(this.txtRegion, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtRegion, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtRegion, 0);
            this.txtRegion.IncludeNCodeForbidden = false;
            this.txtRegion.Location = new System.Drawing.Point(3, 97);
            this.txtRegion.Name = "txtRegion";
            this.txtRegion.NCodeClassID = 0;
            this.txtRegion.PopupManageButtonVisible = true;
            this.txtRegion.PromptBizObjID = 10015;
            this.txtRegion.PromptButtonType = enPromptButtonType.Popup;
            this.txtRegion.ResetInputPromptDataNextTime = false;
            this.txtRegion.SelectionStart = 0;
            this.txtRegion.ShowImageBox = false;
            this.txtRegion.Size = new System.Drawing.Size(257, 18);
            this.txtRegion.TabIndex = 5;
            this.txtRegion.Text = "";
            this.txtRegion.TextColumnName = "fTVItemName";
            this.txtRegion.TSEditorStyle = EditorStyle.Default;
            this.txtRegion.TSValueType = enTSTextBoxValueType.Prompt;
            this.txtRegion.WordWrap = true;
            // 
            // btnSelect
            // 
            this.iExtenderControl1.SetIEColumnIndex(this.btnSelect, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.btnSelect, 1);
            this.iExtenderControl1.SetIERowIndex(this.btnSelect, 0);
            this.btnSelect.Location = new System.Drawing.Point(10, 295);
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
            this.btnShowAll.Location = new System.Drawing.Point(134, 295);
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.Size = new System.Drawing.Size(75, 22);
            this.btnShowAll.TabIndex = 12;
            this.btnShowAll.Text = "显示全部";
            this.btnShowAll.UseVisualStyleBackColor = true;
            // 
            // cbCanceled
            // 
            this.cbCanceled.Caption = "只显示已作废单据";
            this.cbCanceled.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.cbCanceled.CaptionValidation = "";
            this.cbCanceled.Checked = false;
            this.tableLayoutPanel1.SetColumnSpan(this.cbCanceled, 2);
            this.cbCanceled.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cbCanceled.Enabled = false;
            this.iExtenderControl1.SetIEColumnIndex(this.cbCanceled, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.cbCanceled, 1);
            this.iExtenderControl1.SetIERowIndex(this.cbCanceled, 0);
            this.cbCanceled.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbCanceled.Location = new System.Drawing.Point(3, 275);
            this.cbCanceled.Name = "cbCanceled";
            this.cbCanceled.ReadOnly = false;
            this.cbCanceled.Size = new System.Drawing.Size(257, 14);
            this.cbCanceled.TabIndex = 9;
            this.cbCanceled.Value4DB = 0;
            this.cbCanceled.Visible = false;
            this.cbCanceled.Click += new System.EventHandler(this.cbCanceled_Click);
            // 
            // cbApproved
            // 
            this.cbApproved.Caption = "只显示已审核单据";
            this.cbApproved.CaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.cbApproved.CaptionValidation = "";
            this.cbApproved.Checked = false;
            this.tableLayoutPanel1.SetColumnSpan(this.cbApproved, 2);
            this.cbApproved.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.iExtenderControl1.SetIEColumnIndex(this.cbApproved, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.cbApproved, 1);
            this.iExtenderControl1.SetIERowIndex(this.cbApproved, 0);
            this.cbApproved.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cbApproved.Location = new System.Drawing.Point(3, 245);
            this.cbApproved.Name = "cbApproved";
            this.cbApproved.ReadOnly = false;
            this.cbApproved.Size = new System.Drawing.Size(257, 22);
            this.cbApproved.TabIndex = 10;
            this.cbApproved.Text = "只显示已审核单据(灰字)";
            this.cbApproved.Value4DB = 0;
            // 
            // txtBillDateTo
            // 
            this.txtBillDateTo.CanBeEmpty = true;
            this.txtBillDateTo.Caption = "结束日期";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateTo, 2);
            this.txtBillDateTo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBillDateTo.FormatString = "yyyy-MM-dd";
            this.iExtenderControl1.SetIEColumnIndex(this.txtBillDateTo, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtBillDateTo, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtBillDateTo, 0);
            this.txtBillDateTo.IncludeNCodeForbidden = false;
            this.txtBillDateTo.Location = new System.Drawing.Point(3, 209);
            this.txtBillDateTo.Name = "txtBillDateTo";
            this.txtBillDateTo.NCodeClassID = 0;
            this.txtBillDateTo.PromptBizObjID = 0;
            this.txtBillDateTo.ResetInputPromptDataNextTime = false;
            this.txtBillDateTo.SelectionStart = 0;
            this.txtBillDateTo.ShowImageBox = false;
            this.txtBillDateTo.Size = new System.Drawing.Size(257, 22);
            this.txtBillDateTo.TabIndex = 8;
            this.txtBillDateTo.Text = "";
            this.txtBillDateTo.TSValueType = enTSTextBoxValueType.Date;
            this.txtBillDateTo.WordWrap = true;
            // 
            // txtBillDateFrom
            // 
            this.txtBillDateFrom.CanBeEmpty = true;
            this.txtBillDateFrom.Caption = "起始日期";
            this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateFrom, 2);
            this.txtBillDateFrom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtBillDateFrom.FormatString = "yyyy-MM-dd";
            this.iExtenderControl1.SetIEColumnIndex(this.txtBillDateFrom, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtBillDateFrom, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtBillDateFrom, 0);
            this.txtBillDateFrom.IncludeNCodeForbidden = false;
            this.txtBillDateFrom.Location = new System.Drawing.Point(3, 183);
            this.txtBillDateFrom.Name = "txtBillDateFrom";
            this.txtBillDateFrom.NCodeClassID = 0;
            this.txtBillDateFrom.PromptBizObjID = 0;
            this.txtBillDateFrom.ResetInputPromptDataNextTime = false;
            this.txtBillDateFrom.SelectionStart = 0;
            this.txtBillDateFrom.ShowImageBox = false;
            this.txtBillDateFrom.Size = new System.Drawing.Size(257, 20);
            this.txtBillDateFrom.TabIndex = 7;
            this.txtBillDateFrom.Text = "";
            this.txtBillDateFrom.TSValueType = enTSTextBoxValueType.Date;
            this.txtBillDateFrom.WordWrap = true;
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
            this.iExtenderControl1.SetIEColumnIndex(this.txtDetailCoding, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtDetailCoding, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtDetailCoding, 0);
            this.txtDetailCoding.IncludeNCodeForbidden = false;
            this.txtDetailCoding.Location = new System.Drawing.Point(3, 152);
            this.txtDetailCoding.Name = "txtDetailCoding";
            this.txtDetailCoding.NCodeClassID = 0;
            this.txtDetailCoding.PromptBizObjID = 0;
            this.txtDetailCoding.ResetInputPromptDataNextTime = false;
            this.txtDetailCoding.SelectionStart = 0;
            this.txtDetailCoding.ShowImageBox = false;
            this.txtDetailCoding.Size = new System.Drawing.Size(257, 22);
            this.txtDetailCoding.TabIndex = 21;
            this.txtDetailCoding.Text = "";
            this.txtDetailCoding.ValueMember = enTSTextBoxMemberType.Text;
            this.txtDetailCoding.WordWrap = true;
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
            this.iExtenderControl1.SetIEColumnIndex(this.txtInvoiceName, 0);
            this.iExtenderControl1.SetIEColumnSpan(this.txtInvoiceName, 1);
            this.iExtenderControl1.SetIERowIndex(this.txtInvoiceName, 0);
            this.txtInvoiceName.IncludeNCodeForbidden = false;
            this.txtInvoiceName.Location = new System.Drawing.Point(3, 128);
            this.txtInvoiceName.Name = "txtInvoiceName";
            this.txtInvoiceName.NCodeClassID = 0;
            this.txtInvoiceName.PromptBizObjID = 0;
            this.txtInvoiceName.ResetInputPromptDataNextTime = false;
            this.txtInvoiceName.SelectionStart = 0;
            this.txtInvoiceName.ShowImageBox = false;
            this.txtInvoiceName.Size = new System.Drawing.Size(257, 18);
            this.txtInvoiceName.TabIndex = 22;
            this.txtInvoiceName.Text = "";
            this.txtInvoiceName.ValueMember = enTSTextBoxMemberType.Text;
            this.txtInvoiceName.WordWrap = true;
            // 
            // QueryFilterField4AddBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.iExtenderControl1.SetIEColumnIndex(this, 0);
            this.iExtenderControl1.SetIEColumnSpan(this, 1);
            this.iExtenderControl1.SetIERowIndex(this, 0);
            this.Name = "QueryFilterField4AddBill";
            this.Size = new System.Drawing.Size(263, 320);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
