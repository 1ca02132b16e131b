/*
 * Collects an invoice name and/or custom brand as a filter through two prompt editors and hands
 * the result back through three read-only properties. The constructor seeds both editors and the
 * backing fields with the caller's values, sets each popup's list columns and wires the handlers.
 * The invoice popup's query is narrowed by the department list passed as the last argument. Submit
 * needs at least one non-empty value, copies both editor values into the fields, blanks the
 * customer id and closes. Cancel closes without touching the fields, so the properties still hold
 * the constructor values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.UIControl;
using ZalveZa.Controls;

 
namespace ZalveZa.AM
{
    /// <summary>
    /// 发票过程索引
    /// </summary>
    public partial class frmInvoiceWorkProcessFilter : UIPageBase
    {
        /// <summary>
        /// Holds the department filter: null, empty or "All" adds no filter, "Null" matches no
        /// department, and anything else is read as a comma-separated id list.
        /// </summary>
        private string m_isInventory;
        private string m_strInvoiceNo;
        private string m_strInvoiceDetailID;
        private string m_strCustomerNCodeID;

        /// <summary>
        /// 发票过程索引
        /// </summary>
        public frmInvoiceWorkProcessFilter(string strInvoiceName, string strCustomBrand, string strCustomerNCodeName, string strAllowDeptID)
        {
            this.InitPageResource();

            InitializeComponent();
            this.DialogSizeAuto = true;
            this.AutoSize = true;
            this.PageTitle = "";

            // The backing fields get the same values, so the properties are correct even if the
            // page closes through Cancel.
            this.txtInvoiceName.Value4DB = strInvoiceName;
            this.txtCustomBrand.Value4DB = strCustomBrand;
            this.m_strInvoiceNo = strInvoiceName;
            this.m_strInvoiceDetailID = strCustomBrand;
            this.m_strCustomerNCodeID = strCustomerNCodeName;

            this.txtInvoiceName.ListColumns.Clear();
            this.txtInvoiceName.ListColumns.Add("InvoiceName");
            this.txtInvoiceName.ListColumns.Add("CustomerNCodeName"); 
            this.txtInvoiceName.ListColumns.Add("BillDate");  
            this.txtCustomBrand.ListColumns.Clear();
            this.txtCustomBrand.ListColumns.Add("CustomBrand");
            this.txtCustomBrand.ListColumns.Add("CustomerNCodeName");
            this.txtCustomBrand.ListColumns.Add("BillDate"); 

            this.txtInvoiceName.PopupManageButtonVisible = false;
            this.txtCustomBrand.PopupManageButtonVisible = false;
            this.m_isInventory = strAllowDeptID;
            this.btnCancel.Click += new EventHandler(btnCancel_Click);
            this.btnSubmit.Click += new EventHandler(btnSubmit_Click);
 
            this.txtInvoiceName.PromptClick += new PromptClickEventHandler(ttbKPIQuery_PromptClick);
            this.txtInvoiceName.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(ttbWhereCondition_PromptBizObjCreated);
            this.txtCustomBrand.PromptReturn += new PromptReturnEventHandler(txtCustomBrand_PromptReturn);

        }


        /// <summary>
        /// Runs when a row is picked from the custom brand popup. btnSubmit_Click later replaces
        /// this field with the editor's Value4DB.
        /// </summary>
        private void txtCustomBrand_PromptReturn(object sender, PromptReturnArgs e)
        {
            try
            { 
                this.m_strInvoiceDetailID = ((DataRow)e.SelectedDataRow)["InvoiceDetailID"].ToString();
               
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
      

		#region 生产单下拉列表
		
		/// <summary>
		/// 生产单下拉列表
		/// </summary>
		private void ttbWhereCondition_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
		{
			try
			{
   
                // Filters only the invoice popup's query; it is the only editor wired to this
                // handler.
                if (!string.IsNullOrEmpty(this.m_isInventory) && m_isInventory != "All")
                {
                    // Joins with " and" only when earlier criteria exist, so an empty criteria
                    // string does not start with a dangling "and".
                    if (e.CriteriaCustomer != "")
                    {
                        e.CriteriaCustomer += " and";
                    }

                    if (m_isInventory == "Null")
                    {
                        e.CriteriaCustomer += " DepartmentNCodeID = -1";
                    }
                    else
                    {
                        // For example, "3, x,7" yields " DepartmentNCodeID in(3,7)".
                        e.CriteriaCustomer += " DepartmentNCodeID in(" + ToIdList(m_isInventory) + ")";
                    }
                }
				
            }
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}

        /// <summary>
        /// Each piece is trimmed and parsed as an int. Pieces that fail are dropped, and the rest
        /// are written back from the parsed number, so only integer text reaches the criteria
        /// string.
        /// </summary>
        private static string ToIdList(string strIds)
        {
            List<string> ids = new List<string>();
            foreach (string strId in strIds.Split(','))
            {
                int id;
                if (int.TryParse(strId.Trim(), out id))
                {
                    ids.Add(id.ToString());
                }
            }
            // If no piece parses, it returns "-1", which gives the same empty match as the "Null"
            // case instead of an empty "in()".
            return ids.Count > 0 ? string.Join(",", ids.ToArray()) : "-1";
        }
		#endregion
		
		private void ttbKPIQuery_PromptClick(object sender, PromptClickEventArgs e)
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

        #region 属性

        public string InvoiceNo
        {
            get
            {
                return this.m_strInvoiceNo;
            }
        }

        public string InvoiceDetailID
        {
            get
            {
                return this.m_strInvoiceDetailID;
            }
        }

        public string CustomerNCodeID
        {
            get
            {
                return this.m_strCustomerNCodeID;
            }
        }

        #endregion 

        /// <summary>
        /// The caller reads the result properties after the page closes.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
			{
                string strTmp = this.txtInvoiceName.Value4DB.ToString();
                string strDetailTmp = this.txtCustomBrand.Value4DB.ToString();
                // Submit is rejected only when both editors are empty; one filled value is enough.
                if (strTmp == "" && strDetailTmp == "")
                {
                    WinFunction.ShowNormalMessage("请输入订单编号或生产单号！");
                    return;
                }

                //发票过程不用客户id
                this.m_strCustomerNCodeID = "";
                this.m_strInvoiceNo = strTmp;
                this.m_strInvoiceDetailID = strDetailTmp;
                 
                this.Close();
            }
            catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
        }

        public override void PreShowPage()
        {
            base.PreShowPage();
            // Raises the ready event after the base preparation has run.
            this.OnPageReady(new UIReadyEventArgs());
        }
    
    }
}
