using System;
using System.Data;
using ZalveZa.UIControl;
using ZalveZa.WP;
namespace ZalveZa.SM.Controls.CustomerListViewModel
{
	public class QueryFilterField4OutStockBillNew : ZalveZa.SM.Controls.CustomerListViewModel.QueryFilterField
	{
		// Fields 
		#region Fields
		private bool m_CheckBox1;
		private bool m_CheckBox2;
		private bool m_CheckBox3;
		private bool m_CheckBox4;
		private System.ComponentModel.IContainer components;
		private IExtenderControl iExtenderControl1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private ZalveZa.UIBase_Perm.Controls.ITSEditorNew iTSEditorNewCustomer;
		private ZalveZa.UIBase_Perm.Controls.ITSEditorNew iTSEditorNewRegionNCodeID;
		public ZalveZa.Controls.TSEditor txtBillDateFrom;
		public ZalveZa.Controls.TSEditor txtBillDateTo;
		public System.Windows.Forms.Button btnSelect;
		public System.Windows.Forms.Button btnShowAll;
		public ZalveZa.Controls.TSEditor txtInvoiceName;
		public ZalveZa.Controls.TSEditor txtDetailCoding;
		public ZalveZa.Controls.TSEditor txtOutStockHeaderName;
		public ZalveZa.UIControl.TSCheckBox cbBillStatus;
		#endregion
		// Methods 
		#region Methods
		private void btnSelect_SetPopupAddClicked(object sender, System.ComponentModel.HandledEventArgs e)
		{
			try
			{
				CustomerPopupHelper.DealPopupClick(sender, PopupClickType.AddClick);
				e.Handled = true;
			}
			catch (Exception ex)
			{
				ZalveZa.Helper.WinFunction.DealWithError(ex);
			}
		}
		private void btnSelect_SetPromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
		{
			string CustomerInfo = null;
			bool DoesIncludeNoAuth = false;
			bool bHasEmpRight = false;
			string CriteriaString = null;
			try
			{
				if (ZalveZa.AppShop.ApplicationPermission.App_CustomerDataPermission == true)
				{
					string EmpStr = "";
					CriteriaString = string.Empty;
					ZalveZa.UIBase_Perm.CustomerDataPermission.CDP4CustomerData_Get(ZalveZa.UIBase_Perm.DataPermissionType.CustomerData, out CustomerInfo, out DoesIncludeNoAuth);
					ZalveZa.UIBase_Perm.EmployeeDataPermission.CDP4EmployeeData_Get(out EmpStr, out bHasEmpRight);

					if (DoesIncludeNoAuth == false)
					{
						if (CustomerInfo != "")
						{
							CriteriaString = CriteriaString + "NCodeItemID in (" + CustomerInfo + ")";
						}
					}
					if (bHasEmpRight == false)
					{
						if (EmpStr != "")
						{
							if (CriteriaString != "")
							{
								CriteriaString = CriteriaString + " and ";
							}
							CriteriaString = CriteriaString + " CustomerEmpNCodeID in (" + EmpStr + ")";
						}
					}

					if (!string.IsNullOrWhiteSpace(CriteriaString))
					{
						e.CriteriaCustomer = CriteriaString;
					}
				}

			}
			catch (Exception ex)
			{
				ZalveZa.Helper.WinFunction.DealWithError(ex);
			}
		}
		private void btnSelect_SetPromptParmsNeed(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
		{
			try
			{
				if (!e.PageParms.ContainsKey("NCodeClassID"))
				{
					e.PageParms.Add("NCodeClassID", "6");
					if (!e.PageParms.ContainsKey("TreeType"))
					{
						e.PageParms.Add("TreeType", "0");
					}
					else
					{
						e.PageParms["TreeType"] = "0";
					}
				}
				else
				{
					e.PageParms["NCodeClassID"] = "6";
					if (!e.PageParms.ContainsKey("TreeType"))
					{
						e.PageParms.Add("TreeType", "0");
					}
					else
					{
						e.PageParms["TreeType"] = "0";
					}
				}
			}
			catch (Exception ex)
			{
				ZalveZa.Helper.WinFunction.DealWithError(ex);
			}
		}
		private void btnSelect_SetPromptBizObjCreated_0(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
		{
			try
			{
				e.CriteriaCustomer = "fTVNCodeIsLeaf=1";
			}
			catch (Exception ex)
			{
				ZalveZa.Helper.WinFunction.DealWithError(ex);
			}
		}
		private void cbBillStatus_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				bool bCanBeEmpty = !cbBillStatus.Checked;
				txtBillDateTo.CanBeEmpty = bCanBeEmpty;
				txtBillDateFrom.CanBeEmpty = bCanBeEmpty;
				if (cbBillStatus.Checked)
				{
					if (TSCheckBox2)
					{
						this.txtBillDateFrom.Caption = "发货单审核日期由";
						this.txtBillDateTo.Caption = "发货单审核日期至";
					}
					else
					{
						this.txtBillDateFrom.Caption = "发货单提交日期由";
						this.txtBillDateTo.Caption = "发货单提交日期至";
					}
					txtBillDateTo.Text = DateTime.Now.ToShortDateString();
					txtBillDateFrom.Text = DateTime.Now.AddDays(-10.0).ToShortDateString();
				}
				else
				{
					if (TSCheckBox2)
					{
						this.txtBillDateFrom.Caption = "发货单提交日期由";
						this.txtBillDateTo.Caption = "发货单提交日期至";
					}
					else
					{
						this.txtBillDateFrom.Caption = "发货单日期由";
						this.txtBillDateTo.Caption = "发货单日期至";
					}
					txtBillDateFrom.Text = "";
					txtBillDateTo.Text = "";
				}
			}
			catch (Exception ex)
			{
				ZalveZa.Helper.WinFunction.DealWithError(ex);
			}
		}
		public void PerformFilterClick()
		{
			this.PerformButtonClick(btnSelect);
		}
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
		}
		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged(e);
			int iWidth;
			int iHeight;
			iWidth = this.tableLayoutPanel.Width / this.tableLayoutPanel.ColumnCount;
			iHeight = this.tableLayoutPanel.Height / this.tableLayoutPanel.RowCount;
			for (int i = 0; i < this.tableLayoutPanel.ColumnCount; i++)
			{
				this.tableLayoutPanel.ColumnStyles[i].Width = iWidth;
			}
			for (int i = 0; i < this.tableLayoutPanel.RowCount; i++)
			{
				this.tableLayoutPanel.RowStyles[i].Height = iHeight;
			}
		}
		private static string EscapeSqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
		#endregion
		// Properties 
		#region Properties

		public override string CriterialFilterString
		{
			get
			{
				string tmpFilterString = null;
				string strInStockHeaderNO = null;
				DateTime Time1 = default(DateTime);
				int MaxTest = 1000000;
				System.Collections.IEnumerator enum1 = default(System.Collections.IEnumerator);

				tmpFilterString = "";
				if (this.iTSEditorNewCustomer.Value4DB != System.DBNull.Value && this.iTSEditorNewCustomer.Value4DB.ToString() != "")
				{
					if (tmpFilterString != "")
					{
						tmpFilterString = tmpFilterString + " and ";
					}
					tmpFilterString = tmpFilterString + "CustomerNCodeID=" + this.iTSEditorNewCustomer.Value4DB.ToString();
				}
				if (this.iTSEditorNewRegionNCodeID.Value4DB != System.DBNull.Value && this.iTSEditorNewRegionNCodeID.Value4DB.ToString() != "")
				{
					if (tmpFilterString != "")
					{
						tmpFilterString = tmpFilterString + " and ";
					}
					tmpFilterString = tmpFilterString + "RegionNCodeID=" + this.iTSEditorNewRegionNCodeID.Value4DB.ToString();
				}

				//-----发货单编号
				if (this.txtOutStockHeaderName.Value4DB != System.DBNull.Value && this.txtOutStockHeaderName.Value4DB.ToString() != "")
				{
					if (tmpFilterString != "")
					{
						tmpFilterString = tmpFilterString + " and ";
					}
					tmpFilterString = tmpFilterString + "OutStockHeaderName like '%" + EscapeSqlText(this.txtOutStockHeaderName.Value4DB.ToString()) + "%'";
				}

				if (txtDetailCoding.Value4DB != System.DBNull.Value && txtDetailCoding.Value4DB.ToString() != "")
				{
					strInStockHeaderNO = "";
					DataView dv1 = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(MaxTest, "InvoiceNo,CustomBrand", "CustomBrand like '%" + EscapeSqlText(txtDetailCoding.Value4DB.ToString()) + "%'");
					enum1 = dv1.GetEnumerator();

					try
					{
						while (enum1.MoveNext())
						{
							DataRowView drv1 = (DataRowView)(enum1.Current);

							if (strInStockHeaderNO != "")
							{
								strInStockHeaderNO = strInStockHeaderNO + ",";
							}
							strInStockHeaderNO = strInStockHeaderNO + "'" + EscapeSqlText(drv1["CustomBrand"].ToString()) + "'";
						}
					}
					finally
					{
						IDisposable disposable1 = enum1 as IDisposable;
						if (disposable1 != (IDisposable)null)
						{
							disposable1.Dispose();
						}
					}

					if (strInStockHeaderNO != "")
					{
						if (tmpFilterString != "")
						{
							tmpFilterString = tmpFilterString + " and ";
						}
						tmpFilterString = tmpFilterString + "CustomBrand in (" + strInStockHeaderNO + ")";
					}
					else
					{
						if (tmpFilterString != "")
						{
							tmpFilterString = tmpFilterString + " and ";
						}
						tmpFilterString = tmpFilterString + "0=1";
					}
				}

				if (txtInvoiceName.Value4DB != System.DBNull.Value && txtInvoiceName.Value4DB.ToString() != "")
				{
					if (tmpFilterString != "")
					{
						tmpFilterString = tmpFilterString + " and ";
					}
					tmpFilterString = tmpFilterString + "InvoiceName like '%" + EscapeSqlText(txtInvoiceName.Value4DB.ToString()) + "%'";
				}

				if (this.TSCheckBox1 == true)
				{
					if (this.cbBillStatus.Checked == true)
					{
						//已提交单据
						if (tmpFilterString != "")
						{
							tmpFilterString = tmpFilterString + " and ";
						}
						tmpFilterString = tmpFilterString + "( BillVersionDone = 1 and isnull(IsCanceled,0) = 0 and isnull(IsCompleted,0)=0)";
						if (txtBillDateFrom.Text != "")
						{
							if (tmpFilterString != "")
							{
								tmpFilterString = tmpFilterString + " and ";
							}
							tmpFilterString = tmpFilterString + "( VersionDoneTime >= '" + EscapeSqlText(txtBillDateFrom.Text) + "' )";
						}
						if (txtBillDateTo.Text != "")
						{
							Time1 = Convert.ToDateTime(txtBillDateTo.Text);
							if (tmpFilterString != "")
							{
								tmpFilterString = tmpFilterString + " and ";
							}
							tmpFilterString = tmpFilterString + "(VersionDoneTime < '" + Time1.AddDays(1).ToString("yyyy-MM-dd") + "' )";
						}
					}
					else
					{
						//草稿单据
						if (tmpFilterString != "")
						{
							tmpFilterString = tmpFilterString + " and ";
						}
						tmpFilterString = tmpFilterString + "( BillVersionDone = 0 and isnull(IsCanceled,0) = 0 and isnull(IsCompleted,0)=0)";
						if (txtBillDateFrom.Text != "")
						{
							if (tmpFilterString != "")
							{
								tmpFilterString = tmpFilterString + " and ";
							}
							tmpFilterString = tmpFilterString + "( BillDate >= '" + EscapeSqlText(txtBillDateFrom.Text) + "' )";
						}
						if (txtBillDateTo.Text != "")
						{
							Time1 = Convert.ToDateTime(txtBillDateTo.Text);
							if (tmpFilterString != "")
							{
								tmpFilterString = tmpFilterString + " and ";
							}
							tmpFilterString = tmpFilterString + "(BillDate < '" + Time1.AddDays(1).ToString("yyyy-MM-dd") + "' )";
						}
					}
				}
				else if (this.TSCheckBox2 == true)
				{
					if (this.cbBillStatus.Checked == true)
					{
						if (tmpFilterString != "")
						{
							tmpFilterString = tmpFilterString + " and ";
						}
						tmpFilterString = tmpFilterString + "( BillVersionDone = 1 and ApproveStatus = 2 ) and isnull(IsClosed,0)=0 and isnull(IsCompleted,0)=0";
						if (txtBillDateFrom.Text != "")
						{
							if (tmpFilterString != "")
							{
								tmpFilterString = tmpFilterString + " and ";
							}
							tmpFilterString = tmpFilterString + "( ApproveTime >= '" + EscapeSqlText(txtBillDateFrom.Text) + "' )";
						}
						if (txtBillDateTo.Text != "")
						{
							Time1 = Convert.ToDateTime(txtBillDateTo.Text);
							if (tmpFilterString != "")
							{
								tmpFilterString = tmpFilterString + " and ";
							}
							tmpFilterString = tmpFilterString + "(ApproveTime < '" + Time1.AddDays(1).ToString("yyyy-MM-dd") + "' )";
						}
					}
					else
					{
						if (tmpFilterString != "")
						{
							tmpFilterString = tmpFilterString + " and ";
						}
						tmpFilterString = tmpFilterString + QueryFilterString.Filter4ReturnBill;
						if (txtBillDateFrom.Text != "")
						{
							if (tmpFilterString != "")
							{
								tmpFilterString = tmpFilterString + " and ";
							}
							tmpFilterString = tmpFilterString + "( VersionDoneTime >= '" + EscapeSqlText(txtBillDateFrom.Text) + "' )";
						}
						if (txtBillDateTo.Text != "")
						{
							Time1 = Convert.ToDateTime(txtBillDateTo.Text);
							if (tmpFilterString != "")
							{
								tmpFilterString = tmpFilterString + " and ";
							}
							tmpFilterString = tmpFilterString + "(VersionDoneTime < '" + Time1.AddDays(1).ToString("yyyy-MM-dd") + "' )";
						}
					}
				}
				else if (this.TSCheckBox3 == true)
				{
					if (tmpFilterString != "")
					{
						tmpFilterString = tmpFilterString + " and ";
					}
					tmpFilterString = tmpFilterString + QueryFilterString.Filter4OutStockFactBill;
					if (txtBillDateFrom.Text != "")
					{
						if (tmpFilterString != "")
						{
							tmpFilterString = tmpFilterString + " and ";
						}
						tmpFilterString = tmpFilterString + "( AllowOutStockTime >= '" + EscapeSqlText(txtBillDateFrom.Text) + "' )";
					}
					if (txtBillDateTo.Text != "")
					{
						Time1 = Convert.ToDateTime(txtBillDateTo.Text);
						if (tmpFilterString != "")
						{
							tmpFilterString = tmpFilterString + " and ";
						}
						tmpFilterString = tmpFilterString + "(AllowOutStockTime < '" + Time1.AddDays(1).ToString("yyyy-MM-dd") + "' )";
					}
				}
				else if (this.TSCheckBox4 == true)
				{
					if (tmpFilterString != "")
					{
						tmpFilterString = tmpFilterString + " and ";
					}
					tmpFilterString = tmpFilterString + QueryFilterString.Filter4OutStockFinishBill;
					if (txtBillDateFrom.Text != "")
					{
						if (tmpFilterString != "")
						{
							tmpFilterString = tmpFilterString + " and ";
						}
						tmpFilterString = tmpFilterString + "( AllowOutStockTime >= '" + EscapeSqlText(txtBillDateFrom.Text) + "' )";
					}
					if (txtBillDateTo.Text != "")
					{
						Time1 = Convert.ToDateTime(txtBillDateTo.Text);
						if (tmpFilterString != "")
						{
							tmpFilterString = tmpFilterString + " and ";
						}
						tmpFilterString = tmpFilterString + "(AllowOutStockTime < '" + Time1.AddDays(1).ToString("yyyy-MM-dd") + "' )";
					}
				}

				if (ZalveZa.AppShop.ApplicationPermission.App_WebOrder)
				{
					if (tmpFilterString != "")
					{
						tmpFilterString = tmpFilterString + " and ";
					}
					tmpFilterString = tmpFilterString + "( isnull(WebOrderStatus,2) = 2) ";
				}

				if (tmpFilterString != "")
				{
					tmpFilterString = "(" + tmpFilterString + ")";
				}
				return tmpFilterString;
			}
		}

		public override bool TSCheckBox1
		{
			get
			{
				return m_CheckBox1;
			}
			set
			{
				m_CheckBox1 = value;
				if (value == true)
				{
					this.cbBillStatus.Caption = "只显示已提交单据";
					this.txtBillDateFrom.Caption = "发货单日期由";
					this.txtBillDateTo.Caption = "发货单日期至";
					m_CheckBox2 = false;
					m_CheckBox3 = false;
					m_CheckBox4 = false;
				}
			}
		}
		public override bool TSCheckBox2
		{
			get
			{
				return m_CheckBox2;
			}
			set
			{
				m_CheckBox2 = value;
				if (value == true)
				{
					this.cbBillStatus.Caption = "只显示已审核单据";
					this.txtBillDateFrom.Caption = "发货单提交日期由";
					this.txtBillDateTo.Caption = "发货单提交日期至";
					m_CheckBox1 = false;
					m_CheckBox3 = false;
					m_CheckBox4 = false;
				}
			}
		}
		public override bool TSCheckBox3
		{
			get
			{
				return m_CheckBox3;
			}
			set
			{
				m_CheckBox3 = value;
				if (value == true)
				{
					m_CheckBox1 = false;
					m_CheckBox2 = false;
					m_CheckBox4 = false;
				}
			}
		}
		public override bool TSCheckBox4
		{
			get
			{
				return m_CheckBox4;
			}
			set
			{
				m_CheckBox4 = value;
				if (value == true)
				{
					m_CheckBox1 = false;
					m_CheckBox2 = false;
					m_CheckBox3 = false;
				}
			}
		}
		public override bool TSCheckBoxAll
		{

			get
			{
				return this.cbBillStatus.Checked;
			}
			set
			{
				this.cbBillStatus.Checked = value;
			}
		}
		#endregion
		// Methods 
		#region Methods

		public override void ClearFieldValue()
		{
			base.ClearFieldValue();
			this.iTSEditorNewCustomer.Text = "";
			this.iTSEditorNewCustomer.Value4DB = System.DBNull.Value;
			this.iTSEditorNewRegionNCodeID.Text = "";
			this.iTSEditorNewRegionNCodeID.Value4DB = System.DBNull.Value;
			txtBillDateFrom.Value4DB = null;
			txtBillDateTo.Value4DB = null;
			txtInvoiceName.Text = "";
			txtInvoiceName.Value4DB = System.DBNull.Value;
			this.txtDetailCoding.Text = "";
			this.txtDetailCoding.Value4DB = System.DBNull.Value;
			this.txtOutStockHeaderName.Text = "";
			this.txtOutStockHeaderName.Value4DB = System.DBNull.Value;
		}
		public override void SetFieldValue(QuertFilerValueObject objQueryFilerValue)
		{
			base.SetFieldValue(objQueryFilerValue);
			if (objQueryFilerValue.CustomNCodeID != 0)
			{
				this.iTSEditorNewCustomer.Value4DB = objQueryFilerValue.CustomNCodeID;
				this.iTSEditorNewCustomer.Text = objQueryFilerValue.CustomNCodeName;
			}
			if (objQueryFilerValue.RegionNCodeID != 0)
			{
				this.iTSEditorNewRegionNCodeID.Value4DB = objQueryFilerValue.RegionNCodeID;
				this.iTSEditorNewRegionNCodeID.Text = objQueryFilerValue.RegionNCodeName;
			}
			this.txtInvoiceName.Text = objQueryFilerValue.InvoiceName;
			this.txtInvoiceName.Value4DB = objQueryFilerValue.InvoiceName;
			this.txtDetailCoding.Text = objQueryFilerValue.CustomBrand;
			this.txtDetailCoding.Value4DB = objQueryFilerValue.CustomBrand;
			//发货单编号
			this.txtOutStockHeaderName.Text = objQueryFilerValue.OtherFilter1Text;
			this.txtOutStockHeaderName.Value4DB = objQueryFilerValue.OtherFilter1Text;
			this.cbBillStatus.Checked = objQueryFilerValue.TSCheckBoxAll;
			txtBillDateFrom.Value4DB = objQueryFilerValue.BillDate1From;
			txtBillDateTo.Value4DB = objQueryFilerValue.BillDate1To;
		}
		public override QuertFilerValueObject GetFieldValue()
		{
			QuertFilerValueObject objQueryFilerValue = default(QuertFilerValueObject);
			objQueryFilerValue = base.GetFieldValue();
			if (objQueryFilerValue != null)
			{
				return objQueryFilerValue;
			}
			objQueryFilerValue = new QuertFilerValueObject();

			if (iTSEditorNewCustomer.Value4DB != System.DBNull.Value)
			{
				if (this.iTSEditorNewCustomer.Value4DB.ToString() != "0")
				{
					objQueryFilerValue.CustomNCodeID = System.Convert.ToInt64(this.iTSEditorNewCustomer.Value4DB);
					objQueryFilerValue.CustomNCodeName = this.iTSEditorNewCustomer.Text;
				}
			}
			if (this.iTSEditorNewRegionNCodeID.Value4DB != DBNull.Value)
			{
				if (this.iTSEditorNewRegionNCodeID.Value4DB.ToString() != "0")
				{
					objQueryFilerValue.RegionNCodeID = System.Convert.ToInt64(this.iTSEditorNewRegionNCodeID.Value4DB);
					objQueryFilerValue.RegionNCodeName = this.iTSEditorNewRegionNCodeID.Text;
				}
			}

			objQueryFilerValue.InvoiceName = txtInvoiceName.Text;
			objQueryFilerValue.CustomBrand = this.txtDetailCoding.Text;
			//-------------------+++发货单编号
			objQueryFilerValue.OtherFilter1Text = this.txtOutStockHeaderName.Text;
			objQueryFilerValue.TSCheckBoxAll = this.cbBillStatus.Checked;
			objQueryFilerValue.BillDate1From = this.txtBillDateFrom.Value4DB.ToString();
			objQueryFilerValue.BillDate1To = this.txtBillDateTo.Value4DB.ToString();
			return objQueryFilerValue;
		}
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.cbBillStatus = new ZalveZa.UIControl.TSCheckBox();
			this.txtDetailCoding = new ZalveZa.Controls.TSEditor();
			this.txtInvoiceName = new ZalveZa.Controls.TSEditor();
			this.txtOutStockHeaderName = new ZalveZa.Controls.TSEditor();
			this.iTSEditorNewCustomer = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
			this.iTSEditorNewRegionNCodeID = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
			this.btnSelect = new System.Windows.Forms.Button();
			this.btnShowAll = new System.Windows.Forms.Button();
			this.txtBillDateTo = new ZalveZa.Controls.TSEditor();
			this.txtBillDateFrom = new ZalveZa.Controls.TSEditor();
			this.iExtenderControl1 = new IExtenderControl(this.components);
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 2;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel.Controls.Add(this.cbBillStatus, 0, 7);
			this.tableLayoutPanel.Controls.Add(this.txtDetailCoding, 0, 3);
			this.tableLayoutPanel.Controls.Add(this.txtInvoiceName, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.txtOutStockHeaderName, 0, 4);
			this.tableLayoutPanel.Controls.Add(this.iTSEditorNewCustomer, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.iTSEditorNewRegionNCodeID, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.btnSelect, 0, 8);
			this.tableLayoutPanel.Controls.Add(this.btnShowAll, 1, 8);
			this.tableLayoutPanel.Controls.Add(this.txtBillDateTo, 0, 6);
			this.tableLayoutPanel.Controls.Add(this.txtBillDateFrom, 0, 5);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.iExtenderControl1.SetIEColumnIndex(this.tableLayoutPanel, 0);
			this.iExtenderControl1.SetIEColumnSpan(this.tableLayoutPanel, 1);
			this.iExtenderControl1.SetIERowIndex(this.tableLayoutPanel, 0);
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Name = "tableLayoutPanel1";
			this.tableLayoutPanel.RowCount = 9;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.05882F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.94118F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(263, 256);
			this.tableLayoutPanel.TabIndex = 0;
			// 
			// cbBillStatus
			// 
			this.cbBillStatus.Caption = "只显示已提交单据";
			this.cbBillStatus.CaptionForeColor = System.Drawing.SystemColors.ControlText;
			this.cbBillStatus.CaptionValidation = "";
			this.cbBillStatus.Checked = false;
			this.tableLayoutPanel.SetColumnSpan(this.cbBillStatus, 2);
			this.cbBillStatus.ForeColor = System.Drawing.SystemColors.ControlText;
			this.iExtenderControl1.SetIEColumnIndex(this.cbBillStatus, 0);
			this.iExtenderControl1.SetIEColumnSpan(this.cbBillStatus, 1);
			this.iExtenderControl1.SetIERowIndex(this.cbBillStatus, 0);
			this.cbBillStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cbBillStatus.Location = new System.Drawing.Point(3, 201);
			this.cbBillStatus.Name = "cbBillStatus";
			this.cbBillStatus.ReadOnly = false;
			this.cbBillStatus.Size = new System.Drawing.Size(257, 18);
			this.cbBillStatus.TabIndex = 31;
			this.cbBillStatus.Text = "只显示已计划发货单据";
			this.cbBillStatus.Value4DB = 0;
			// 
			// txtDetailCoding
			// 
			this.txtDetailCoding.AlwaysPromptItemModel = false;
			this.txtDetailCoding.CanBeEmpty = true;
			this.txtDetailCoding.Caption = "生产单号";
			this.txtDetailCoding.CaptionForeColor = System.Drawing.Color.DarkGreen;
			this.tableLayoutPanel.SetColumnSpan(this.txtDetailCoding, 2);
			this.txtDetailCoding.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.txtDetailCoding.ForeColor = System.Drawing.SystemColors.InfoText;
			this.txtDetailCoding.FormatString = "";
			this.iExtenderControl1.SetIEColumnIndex(this.txtDetailCoding, 0);
			this.iExtenderControl1.SetIEColumnSpan(this.txtDetailCoding, 1);
			this.iExtenderControl1.SetIERowIndex(this.txtDetailCoding, 0);
			this.txtDetailCoding.IncludeNCodeForbidden = false;
			this.txtDetailCoding.Location = new System.Drawing.Point(3, 90);
			this.txtDetailCoding.Name = "txtDetailCoding";
			this.txtDetailCoding.NCodeClassID = 0;
			this.txtDetailCoding.PromptBizObjID = 0;
			this.txtDetailCoding.ResetInputPromptDataNextTime = false;
			this.txtDetailCoding.SelectionStart = 0;
			this.txtDetailCoding.ShowImageBox = false;
			this.txtDetailCoding.Size = new System.Drawing.Size(257, 22);
			this.txtDetailCoding.TabIndex = 29;
			this.txtDetailCoding.Text = "";
			this.txtDetailCoding.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Caption;
			this.txtDetailCoding.WordWrap = true;
			// 
			// txtInvoiceName
			// 
			this.txtInvoiceName.AlwaysPromptItemModel = false;
			this.txtInvoiceName.CanBeEmpty = true;
			this.txtInvoiceName.Caption = "订单编号";
			this.txtInvoiceName.CaptionForeColor = System.Drawing.Color.DarkGreen;
			this.tableLayoutPanel.SetColumnSpan(this.txtInvoiceName, 2);
			this.txtInvoiceName.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.txtInvoiceName.ForeColor = System.Drawing.SystemColors.InfoText;
			this.txtInvoiceName.FormatString = "";
			this.iExtenderControl1.SetIEColumnIndex(this.txtInvoiceName, 0);
			this.iExtenderControl1.SetIEColumnSpan(this.txtInvoiceName, 1);
			this.iExtenderControl1.SetIERowIndex(this.txtInvoiceName, 0);
			this.txtInvoiceName.IncludeNCodeForbidden = false;
			this.txtInvoiceName.Location = new System.Drawing.Point(3, 62);
			this.txtInvoiceName.Name = "txtInvoiceName";
			this.txtInvoiceName.NCodeClassID = 0;
			this.txtInvoiceName.PromptBizObjID = 0;
			this.txtInvoiceName.ResetInputPromptDataNextTime = false;
			this.txtInvoiceName.SelectionStart = 0;
			this.txtInvoiceName.ShowImageBox = false;
			this.txtInvoiceName.Size = new System.Drawing.Size(257, 21);
			this.txtInvoiceName.TabIndex = 28;
			this.txtInvoiceName.Text = "";
			this.txtInvoiceName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Caption;
			this.txtInvoiceName.WordWrap = true;
			// 
			// txtOutStockHeaderName
			// 
			this.txtOutStockHeaderName.AlwaysPromptItemModel = false;
			this.txtOutStockHeaderName.CanBeEmpty = true;
			this.txtOutStockHeaderName.Caption = "发货单编号";
			this.txtOutStockHeaderName.CaptionForeColor = System.Drawing.Color.DarkGreen;
			this.tableLayoutPanel.SetColumnSpan(this.txtOutStockHeaderName, 2);
			this.txtOutStockHeaderName.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.txtOutStockHeaderName.ForeColor = System.Drawing.SystemColors.InfoText;
			this.txtOutStockHeaderName.FormatString = "";
			this.iExtenderControl1.SetIEColumnIndex(this.txtOutStockHeaderName, 0);
			this.iExtenderControl1.SetIEColumnSpan(this.txtOutStockHeaderName, 1);
			this.iExtenderControl1.SetIERowIndex(this.txtOutStockHeaderName, 0);
			this.txtOutStockHeaderName.IncludeNCodeForbidden = false;
			this.txtOutStockHeaderName.Location = new System.Drawing.Point(3, 118);
			this.txtOutStockHeaderName.Name = "txtOutStockHeaderName";
			this.txtOutStockHeaderName.NCodeClassID = 0;
			this.txtOutStockHeaderName.PromptBizObjID = 0;
			this.txtOutStockHeaderName.ResetInputPromptDataNextTime = false;
			this.txtOutStockHeaderName.SelectionStart = 0;
			this.txtOutStockHeaderName.ShowImageBox = false;
			this.txtOutStockHeaderName.Size = new System.Drawing.Size(257, 22);
			this.txtOutStockHeaderName.TabIndex = 29;
			this.txtOutStockHeaderName.Text = "";
			this.txtOutStockHeaderName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.Caption;
			this.txtOutStockHeaderName.WordWrap = true;
			// 
			// iTSEditorNewCustomer
			// 
			this.iTSEditorNewCustomer.AlwaysPromptItemModel = false;
			this.iTSEditorNewCustomer.CaculateCanEdit = false;
			this.iTSEditorNewCustomer.CanBeEmpty = true;
			this.iTSEditorNewCustomer.Caption = "客    户";
			this.iTSEditorNewCustomer.CaptionForeColor = System.Drawing.Color.Black;
			this.iTSEditorNewCustomer.CodeColumnName = "NCode";
			this.tableLayoutPanel.SetColumnSpan(this.iTSEditorNewCustomer, 2);
			this.iTSEditorNewCustomer.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.iTSEditorNewCustomer.fTVNCodeClassID = 6;
			this.iTSEditorNewCustomer.IDColumnName = "NCodeItemID";
			this.iExtenderControl1.SetIEColumnIndex(this.iTSEditorNewCustomer, 0);
			this.iExtenderControl1.SetIEColumnSpan(this.iTSEditorNewCustomer, 1);
			this.iExtenderControl1.SetIERowIndex(this.iTSEditorNewCustomer, 0);
			this.iTSEditorNewCustomer.IncludeNCodeForbidden = false;
			this.iTSEditorNewCustomer.Location = new System.Drawing.Point(3, 6);
			this.iTSEditorNewCustomer.Name = "txtCustomer";
			this.iTSEditorNewCustomer.NCodeClassID = 6;
			this.iTSEditorNewCustomer.PopupManageButtonVisible = true;
			this.iTSEditorNewCustomer.PromptBizObjID = 10003;
			this.iTSEditorNewCustomer.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.InputPromptTreeType;
			this.iTSEditorNewCustomer.ResetInputPromptDataNextTime = false;
			this.iTSEditorNewCustomer.SelectionStart = 0;
			this.iTSEditorNewCustomer.ShowImageBox = false;
			this.iTSEditorNewCustomer.Size = new System.Drawing.Size(257, 18);
			this.iTSEditorNewCustomer.TabIndex = 1;
			this.iTSEditorNewCustomer.Text = "";
			this.iTSEditorNewCustomer.TextColumnName = "NCodeName";
			this.iTSEditorNewCustomer.TSEditorStyle = default(ZalveZa.Enums.EditorStyle);
			this.iTSEditorNewCustomer.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.INT;
			this.iTSEditorNewCustomer.WordWrap = true;
			// 
			// iTSEditorNewRegionNCodeID
			// 
			this.iTSEditorNewRegionNCodeID.AlwaysPromptItemModel = false;
			this.iTSEditorNewRegionNCodeID.CaculateCanEdit = false;
			this.iTSEditorNewRegionNCodeID.CanBeEmpty = true;
			this.iTSEditorNewRegionNCodeID.Caption = "客户区域";
			this.iTSEditorNewRegionNCodeID.CaptionForeColor = System.Drawing.Color.Black;
			this.iTSEditorNewRegionNCodeID.CodeColumnName = "NCode";
			this.tableLayoutPanel.SetColumnSpan(this.iTSEditorNewRegionNCodeID, 2);
			this.iTSEditorNewRegionNCodeID.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.iTSEditorNewRegionNCodeID.fTVNCodeClassID = 1005;
			this.iTSEditorNewRegionNCodeID.IDColumnName = "fTVItemID";
			this.iExtenderControl1.SetIEColumnIndex(this.iTSEditorNewRegionNCodeID, 0);
			this.iExtenderControl1.SetIEColumnSpan(this.iTSEditorNewRegionNCodeID, 1);
			this.iExtenderControl1.SetIERowIndex(this.iTSEditorNewRegionNCodeID, 0);
			this.iTSEditorNewRegionNCodeID.IncludeNCodeForbidden = false;
			this.iTSEditorNewRegionNCodeID.Location = new System.Drawing.Point(3, 37);
			this.iTSEditorNewRegionNCodeID.Name = "txtRegion";
			this.iTSEditorNewRegionNCodeID.NCodeClassID = 0;
			this.iTSEditorNewRegionNCodeID.PopupManageButtonVisible = true;
			this.iTSEditorNewRegionNCodeID.PromptBizObjID = 10015;
			this.iTSEditorNewRegionNCodeID.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.InputPromptTreeType;
			this.iTSEditorNewRegionNCodeID.ResetInputPromptDataNextTime = false;
			this.iTSEditorNewRegionNCodeID.SelectionStart = 0;
			this.iTSEditorNewRegionNCodeID.ShowImageBox = false;
			this.iTSEditorNewRegionNCodeID.Size = new System.Drawing.Size(257, 18);
			this.iTSEditorNewRegionNCodeID.TabIndex = 5;
			this.iTSEditorNewRegionNCodeID.Text = "";
			this.iTSEditorNewRegionNCodeID.TextColumnName = "fTVItemName";
			this.iTSEditorNewRegionNCodeID.TSEditorStyle = default(ZalveZa.Enums.EditorStyle);
			this.iTSEditorNewRegionNCodeID.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.INT;
			this.iTSEditorNewRegionNCodeID.WordWrap = true;
			// 
			// btnSelect
			// 
			this.iExtenderControl1.SetIEColumnIndex(this.btnSelect, 0);
			this.iExtenderControl1.SetIEColumnSpan(this.btnSelect, 1);
			this.iExtenderControl1.SetIERowIndex(this.btnSelect, 0);
			this.btnSelect.Location = new System.Drawing.Point(10, 231);
			this.btnSelect.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(75, 22);
			this.btnSelect.TabIndex = 15;
			this.btnSelect.Text = "快速查询";
			this.btnSelect.UseVisualStyleBackColor = true;
			// 
			// btnShowAll
			// 
			this.iExtenderControl1.SetIEColumnIndex(this.btnShowAll, 0);
			this.iExtenderControl1.SetIEColumnSpan(this.btnShowAll, 1);
			this.iExtenderControl1.SetIERowIndex(this.btnShowAll, 0);
			this.btnShowAll.Location = new System.Drawing.Point(134, 231);
			this.btnShowAll.Name = "btnShowAll";
			this.btnShowAll.Size = new System.Drawing.Size(75, 22);
			this.btnShowAll.TabIndex = 16;
			this.btnShowAll.Text = "显示全部";
			this.btnShowAll.UseVisualStyleBackColor = true;
			// 
			// txtBillDateTo
			// 
			this.txtBillDateTo.AlwaysPromptItemModel = false;
			this.txtBillDateTo.CanBeEmpty = true;
			this.txtBillDateTo.Caption = "发货日期至";
			this.tableLayoutPanel.SetColumnSpan(this.txtBillDateTo, 2);
			this.txtBillDateTo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.txtBillDateTo.FormatString = "yyyy-MM-dd";
			this.iExtenderControl1.SetIEColumnIndex(this.txtBillDateTo, 0);
			this.iExtenderControl1.SetIEColumnSpan(this.txtBillDateTo, 1);
			this.iExtenderControl1.SetIERowIndex(this.txtBillDateTo, 0);
			this.txtBillDateTo.IncludeNCodeForbidden = false;
			this.txtBillDateTo.Location = new System.Drawing.Point(3, 174);
			this.txtBillDateTo.Name = "txtBillDateTo";
			this.txtBillDateTo.NCodeClassID = 0;
			this.txtBillDateTo.PromptBizObjID = 0;
			this.txtBillDateTo.ResetInputPromptDataNextTime = false;
			this.txtBillDateTo.SelectionStart = 0;
			this.txtBillDateTo.ShowImageBox = false;
			this.txtBillDateTo.Size = new System.Drawing.Size(257, 21);
			this.txtBillDateTo.TabIndex = 8;
			this.txtBillDateTo.Text = "";
			this.txtBillDateTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Date;
			this.txtBillDateTo.WordWrap = true;
			// 
			// txtBillDateFrom
			// 
			this.txtBillDateFrom.AlwaysPromptItemModel = false;
			this.txtBillDateFrom.CanBeEmpty = true;
			this.txtBillDateFrom.Caption = "发货日期由";
			this.tableLayoutPanel.SetColumnSpan(this.txtBillDateFrom, 2);
			this.txtBillDateFrom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.txtBillDateFrom.FormatString = "yyyy-MM-dd";
			this.iExtenderControl1.SetIEColumnIndex(this.txtBillDateFrom, 0);
			this.iExtenderControl1.SetIEColumnSpan(this.txtBillDateFrom, 1);
			this.iExtenderControl1.SetIERowIndex(this.txtBillDateFrom, 0);
			this.txtBillDateFrom.IncludeNCodeForbidden = false;
			this.txtBillDateFrom.Location = new System.Drawing.Point(3, 148);
			this.txtBillDateFrom.Name = "txtBillDateFrom";
			this.txtBillDateFrom.NCodeClassID = 0;
			this.txtBillDateFrom.PromptBizObjID = 0;
			this.txtBillDateFrom.ResetInputPromptDataNextTime = false;
			this.txtBillDateFrom.SelectionStart = 0;
			this.txtBillDateFrom.ShowImageBox = false;
			this.txtBillDateFrom.Size = new System.Drawing.Size(257, 20);
			this.txtBillDateFrom.TabIndex = 7;
			this.txtBillDateFrom.Text = "";
			this.txtBillDateFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Date;
			this.txtBillDateFrom.WordWrap = true;
			// 
			// QueryFilterField4OutStockBillNew
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel);
			this.iExtenderControl1.SetIEColumnIndex(this, 0);
			this.iExtenderControl1.SetIEColumnSpan(this, 1);
			this.iExtenderControl1.SetIERowIndex(this, 0);
			this.Name = "QueryFilterField4OutStockBillNew";
			this.Size = new System.Drawing.Size(263, 256);
			this.tableLayoutPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
