#region Using directives
using System.ComponentModel;
using System;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.Enums;
using ZalveZa.UIBase_Perm;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa;
using ZalveZa.Common;
using ZalveZa.Helper;
using ZalveZa.StyleResource;
using ZalveZa.AppShop;
using ZalveZa.PageCommon;
#endregion
namespace ZalveZa.SM.Controls.CustomerListViewModel
{
	public  class  QueryFilterField4ProcessBill : QueryFilterField
	{
		 private IExtenderControl iextenderControl1;
		 private TableLayoutPanel tableLayoutPanel1;
		 private ITSEditorNew txtCustomer;
		public TSEditor txtBillDateFrom;
		public TSEditor txtBillDateTo;
		public TSCheckBox cbApproved;
		public Button btnSelect;
		public Button btnShowAll;
		public TSEditor txtInvoiceName;
		public TSEditor txtDetailCoding;
		private IContainer components;
		private ITSEditorNew txtRegion;
		private void btnSelect_Click(object sender, HandledEventArgs e)
		{
			try
			{
				CustomerPopupHelper.DealPopupClick(sender,PopupClickType.AddClick);
				e.Handled = true;
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}
		/// <summary>
		/// 客户
		/// </summary>
		private void txtCustomer_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
		{
			string result = null;
			bool appResult = false;
			bool empAppResult = false;
			string whereFilter = string.Empty;
			try
			{
				if (ApplicationPermission.App_CustomerDataPermission)
				{
					string tempEmpCustomer = "";
					CustomerDataPermission.CDP4CustomerData_Get(DataPermissionType.AbilityControl, out result, out appResult);
					EmployeeDataPermission.CDP4EmployeeData_Get(out tempEmpCustomer, out empAppResult);
					if (!appResult && result != "")
					{
						whereFilter = whereFilter + "NCodeItemID in (" + result + ")";
					}
					if (!empAppResult && tempEmpCustomer != "")
					{
						if (whereFilter != "")
							whereFilter = whereFilter + " and ";
						whereFilter = whereFilter + " CustomerEmpNCodeID in (" + tempEmpCustomer + ")";
					}
					if (!string.IsNullOrWhiteSpace(whereFilter))
					{
						e.CriteriaCustomer = whereFilter;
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
				if(!e.PageParms.ContainsKey("NCodeClassID"))
				{
					e.PageParms.Add("NCodeClassID","6");
				}
				else
				{
					e.PageParms["NCodeClassID"]="6";

				}
				if(!e.PageParms.ContainsKey("TreeType"))
				{
					e.PageParms.Add("TreeType","0");
				}
				else
				{
					e.PageParms["TreeType"]="0";

				}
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

		private void cbApproved_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				txtBillDateFrom.CanBeEmpty = txtBillDateTo.CanBeEmpty = !this.cbApproved.Checked;

				if (this.cbApproved.Checked)
				{
					this.txtBillDateFrom.Caption = "完全入库日期由";
					this.txtBillDateTo.Caption = "完全入库日期至";
					txtBillDateTo.Text = DateTime.Now.ToShortDateString();
					txtBillDateFrom.Text = DateTime.Now.AddDays(-10).ToShortDateString();
				}
				else
				{
					this.txtBillDateFrom.Caption = "派单日期 由";
					this.txtBillDateTo.Caption = "派单日期 至";
					this.txtBillDateFrom.Text = "";
					this.txtBillDateTo.Text = "";
				}

			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}

		// The constructor was lost: as its siblings' (QueryFilterField4InStockBill), the layout, this file's handlers wired
		// to their controls, the search button and the panel's height.
		public QueryFilterField4ProcessBill()
		{
			InitializeComponent();
			this.txtCustomer.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(this.txtCustomer_PromptParmsNeed);
			this.txtCustomer.PopupAddClicked += new System.ComponentModel.HandledEventHandler(this.btnSelect_Click);
			this.txtCustomer.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(this.txtCustomer_PromptBizObjCreated);
			this.txtRegion.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(this.txtRegion_PromptBizObjCreated);
			this.cbApproved.CheckedChanged += new System.EventHandler(this.cbApproved_CheckedChanged);
			SetButton(btnSelect);
			this.Height = this.tableLayoutPanel1.Height;
		}

		public void PerformFilterClick()
		{
			base.PerformButtonClick(this.btnSelect);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			int intRowHeight = this.tableLayoutPanel1.Height / this.tableLayoutPanel1.RowCount;
			int intColWidth = this.tableLayoutPanel1.Width / this.tableLayoutPanel1.ColumnCount;

			for (int i = 0; i < this.tableLayoutPanel1.RowCount; i++)
			{
				this.tableLayoutPanel1.RowStyles[i].Height = intRowHeight;
			}
			for (int i = 0; i < this.tableLayoutPanel1.ColumnCount; i++)
			{
				this.tableLayoutPanel1.ColumnStyles[i].Width = intColWidth;
			}
		}

		/// <summary>
		/// 查询条件
		/// </summary>
		public override string CriterialFilterString
		{
			get
			{
				string strFilterString = "";

				if (this.txtCustomer.Value4DB != DBNull.Value)
				{
					if (this.txtCustomer.Value4DB.ToString() != "")
					{
						if (strFilterString != "")
							strFilterString = strFilterString + " and ";
						strFilterString = strFilterString + "CustomerNCodeID=" + this.txtCustomer.Value4DB.ToString();
					}
				}

				if (this.txtRegion.Value4DB != DBNull.Value)
				{
					if (this.txtRegion.Value4DB.ToString() != "")
					{
						if (strFilterString != "")
							strFilterString = strFilterString + " and ";
						strFilterString = strFilterString + "RegionNCodeID=" + this.txtRegion.Value4DB.ToString();
					}
				}

				if (this.txtDetailCoding.Value4DB != DBNull.Value)
				{
					if (this.txtDetailCoding.Value4DB.ToString() != "")
					{
						if (strFilterString != "")
							strFilterString = strFilterString + " and ";
						strFilterString = strFilterString + "CustomBrand like '%" + this.txtDetailCoding.Value4DB.ToString().Replace("'", "''") + "%'";
					}
				}

				if (this.txtInvoiceName.Value4DB != DBNull.Value)
				{
					if (this.txtInvoiceName.Value4DB.ToString() != "")
					{
						if (strFilterString != "")
							strFilterString = strFilterString + " and ";
						strFilterString = strFilterString + "InvoiceName like '%" + this.txtInvoiceName.Value4DB.ToString().Replace("'", "''") + "%'";
					}
				}

				if (this.cbApproved.Checked)
				{
					if (strFilterString != "")
						strFilterString = strFilterString + " and ";
					strFilterString = strFilterString + "( IsPlanned = 1 and InStockStatus = 2)  and isnull(IsClosed,0)=0";

					if (this.txtBillDateFrom.Text != "")
					{
						if (strFilterString != "")
							strFilterString = strFilterString + " and ";
						strFilterString = strFilterString + "( InStockTime >= '" + this.txtBillDateFrom.Text.Replace("'", "''") + "' )";

					}

					if (this.txtBillDateTo.Text != "")
					{
						// 日期要包含端点
						DateTime dt = Convert.ToDateTime(this.txtBillDateTo.Text).AddDays(1);

						if (strFilterString != "")
							strFilterString = strFilterString + " and ";
						strFilterString = strFilterString + "(InStockTime < '" + dt.ToString("yyyy-MM-dd") + "' )";

					}
				}
				else
				{
					if (strFilterString != "")
						strFilterString = strFilterString + " and ";
					strFilterString = strFilterString + QueryFilterString.Filter4ProcessBill;

					if (this.txtBillDateFrom.Text != "")
					{
						if(strFilterString !="")
							strFilterString = strFilterString + " and ";
						strFilterString = strFilterString +"( PlannedTime >= '"+ this.txtBillDateFrom.Text.Replace("'", "''") + "' )";

					}

					if (this.txtBillDateTo.Text != "")
					{
						// 日期要包含端点
						DateTime dt = Convert.ToDateTime(this.txtBillDateTo.Text).AddDays(1);

						if (strFilterString != "")
							strFilterString = strFilterString + " and ";
						strFilterString = strFilterString + "(PlannedTime < '" + dt.ToString("yyyy-MM-dd") + "' )";

					}
				}

				if (ApplicationPermission.App_WebOrder)
				{
					if (strFilterString != "")
						strFilterString = strFilterString + " and ";
					strFilterString = strFilterString + "( isnull(WebOrderStatus,2) = 2) ";

				}

				if (strFilterString != "")
					strFilterString = "(" + strFilterString + ")";

				return strFilterString;
			}
		}
		public override bool TSCheckBox1
		{
			get
			{
				return this.cbApproved.Checked;
			}
			set
			{
				this.cbApproved.Checked = value;
			}
		}
		/// <summary>
		/// 清除输入内容
		/// </summary>
		public override void ClearFieldValue()
		{
			base.ClearFieldValue();

			this.txtCustomer.Text = "";
			this.txtCustomer.Value4DB = System.DBNull.Value;
			this.txtRegion.Text = "";
			this.txtRegion.Value4DB = System.DBNull.Value;
			this.txtBillDateFrom.Value4DB = null;
			this.txtBillDateTo.Value4DB = null;
			this.txtInvoiceName.Text = "";
			this.txtInvoiceName.Value4DB = System.DBNull.Value;
			this.txtDetailCoding.Text = "";
			this.txtDetailCoding.Value4DB = System.DBNull.Value;
			this.cbApproved.Checked = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.txtCustomer = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
			this.txtRegion = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
			this.btnSelect = new System.Windows.Forms.Button();
			this.btnShowAll = new System.Windows.Forms.Button();
			this.cbApproved = new ZalveZa.UIControl.TSCheckBox();
			this.txtBillDateTo = new ZalveZa.Controls.TSEditor();
			this.txtBillDateFrom = new ZalveZa.Controls.TSEditor();
			this.txtInvoiceName = new ZalveZa.Controls.TSEditor();
			this.txtDetailCoding = new ZalveZa.Controls.TSEditor();
			this.iextenderControl1 = new IExtenderControl(this.components);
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
			this.tableLayoutPanel1.Controls.Add(this.cbApproved, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.txtBillDateTo, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.txtBillDateFrom, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.txtInvoiceName, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.txtDetailCoding, 0, 2);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.iextenderControl1.SetIEColumnIndex(this.tableLayoutPanel1, 0);
			this.iextenderControl1.SetIEColumnSpan(this.tableLayoutPanel1, 1);
			this.iextenderControl1.SetIERowIndex(this.tableLayoutPanel1, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 8;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(263, 217);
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
			this.iextenderControl1.SetIEColumnIndex(this.txtCustomer, 0);
			this.iextenderControl1.SetIEColumnSpan(this.txtCustomer, 1);
			this.iextenderControl1.SetIERowIndex(this.txtCustomer, 0);
			this.txtCustomer.IncludeNCodeForbidden = false;
			this.txtCustomer.Location = new System.Drawing.Point(3, 3);
			this.txtCustomer.Name = "txtCustomer";
			this.txtCustomer.NCodeClassID = 6;
			this.txtCustomer.PopupManageButtonVisible = true;
			this.txtCustomer.PromptBizObjID = 10003;
			this.txtCustomer.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.ManageNCodeTree;
			this.txtCustomer.ResetInputPromptDataNextTime = false;
			this.txtCustomer.SelectionStart = 0;
			this.txtCustomer.ShowImageBox = false;
			this.txtCustomer.Size = new System.Drawing.Size(257, 21);
			this.txtCustomer.TabIndex = 1;
			this.txtCustomer.Text = "";
			this.txtCustomer.TextColumnName = "NCodeName";
			this.txtCustomer.TSEditorStyle = ZalveZa.Enums.EditorStyle.draw;
			this.txtCustomer.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.OutPromptOnly;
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
			this.iextenderControl1.SetIEColumnIndex(this.txtRegion, 0);
			this.iextenderControl1.SetIEColumnSpan(this.txtRegion, 1);
			this.iextenderControl1.SetIERowIndex(this.txtRegion, 0);
			this.txtRegion.IncludeNCodeForbidden = false;
			this.txtRegion.Location = new System.Drawing.Point(3, 30);
			this.txtRegion.Name = "txtRegion";
			this.txtRegion.NCodeClassID = 0;
			this.txtRegion.PopupManageButtonVisible = true;
			this.txtRegion.PromptBizObjID = 10015;
			this.txtRegion.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.ManageNCodeTree;
			this.txtRegion.ResetInputPromptDataNextTime = false;
			this.txtRegion.SelectionStart = 0;
			this.txtRegion.ShowImageBox = false;
			this.txtRegion.Size = new System.Drawing.Size(257, 21);
			this.txtRegion.TabIndex = 5;
			this.txtRegion.Text = "";
			this.txtRegion.TextColumnName = "fTVItemName";
			this.txtRegion.TSEditorStyle = ZalveZa.Enums.EditorStyle.draw;
			this.txtRegion.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.OutPromptOnly;
			this.txtRegion.WordWrap = true;
			//
			// btnSelect
			//
			this.iextenderControl1.SetIEColumnIndex(this.btnSelect, 0);
			this.iextenderControl1.SetIEColumnSpan(this.btnSelect, 1);
			this.iextenderControl1.SetIERowIndex(this.btnSelect, 0);
			this.btnSelect.Location = new System.Drawing.Point(10, 190);
			this.btnSelect.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(75, 24);
			this.btnSelect.TabIndex = 15;
			this.btnSelect.Text = "快速查询";
			this.btnSelect.UseVisualStyleBackColor = true;
			//
			// btnShowAll
			//
			this.iextenderControl1.SetIEColumnIndex(this.btnShowAll, 0);
			this.iextenderControl1.SetIEColumnSpan(this.btnShowAll, 1);
			this.iextenderControl1.SetIERowIndex(this.btnShowAll, 0);
			this.btnShowAll.Location = new System.Drawing.Point(134, 190);
			this.btnShowAll.Name = "btnShowAll";
			this.btnShowAll.Size = new System.Drawing.Size(75, 24);
			this.btnShowAll.TabIndex = 16;
			this.btnShowAll.Text = "显示全部";
			this.btnShowAll.UseVisualStyleBackColor = true;
			//
			// cbApproved
			//
			this.cbApproved.Caption = "只显示已完全入库单据";
			this.cbApproved.CaptionForeColor = System.Drawing.SystemColors.ControlText;
			this.cbApproved.CaptionValidation = "";
			this.cbApproved.Checked = false;
			this.tableLayoutPanel1.SetColumnSpan(this.cbApproved, 2);
			this.iextenderControl1.SetIEColumnIndex(this.cbApproved, 0);
			this.iextenderControl1.SetIEColumnSpan(this.cbApproved, 1);
			this.iextenderControl1.SetIERowIndex(this.cbApproved, 0);
			this.cbApproved.ImeMode = ImeMode.NoControl;
			this.cbApproved.Location = new System.Drawing.Point(3, 166);
			this.cbApproved.Name = "cbApproved";
			this.cbApproved.ReadOnly = false;
			this.cbApproved.Size = new System.Drawing.Size(257, 18);
			this.cbApproved.TabIndex = 10;
			this.cbApproved.Text = "只显示已确认单据(灰字)";
			this.cbApproved.Value4DB = 0;
			//
			// txtBillDateTo
			//
			this.txtBillDateTo.CanBeEmpty = true;
			this.txtBillDateTo.Caption = "派单日期 至";
			this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateTo, 2);
			this.txtBillDateTo.FormatString = "yyyy-MM-dd";
			this.iextenderControl1.SetIEColumnIndex(this.txtBillDateTo, 0);
			this.iextenderControl1.SetIEColumnSpan(this.txtBillDateTo, 1);
			this.iextenderControl1.SetIERowIndex(this.txtBillDateTo, 0);
			this.txtBillDateTo.IncludeNCodeForbidden = false;
			this.txtBillDateTo.Location = new System.Drawing.Point(3, 137);
			this.txtBillDateTo.Name = "txtBillDateTo";
			this.txtBillDateTo.NCodeClassID = 0;
			this.txtBillDateTo.PromptBizObjID = 0;
			this.txtBillDateTo.ResetInputPromptDataNextTime = false;
			this.txtBillDateTo.SelectionStart = 0;
			this.txtBillDateTo.ShowImageBox = false;
			this.txtBillDateTo.Size = new System.Drawing.Size(257, 23);
			this.txtBillDateTo.TabIndex = 8;
			this.txtBillDateTo.Text = "";
			this.txtBillDateTo.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.ShortDate;
			this.txtBillDateTo.WordWrap = true;
			//
			// txtBillDateFrom
			//
			this.txtBillDateFrom.CanBeEmpty = true;
			this.txtBillDateFrom.Caption = "派单日期 由";
			this.tableLayoutPanel1.SetColumnSpan(this.txtBillDateFrom, 2);
			this.txtBillDateFrom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.txtBillDateFrom.FormatString = "yyyy-MM-dd";
			this.iextenderControl1.SetIEColumnIndex(this.txtBillDateFrom, 0);
			this.iextenderControl1.SetIEColumnSpan(this.txtBillDateFrom, 1);
			this.iextenderControl1.SetIERowIndex(this.txtBillDateFrom, 0);
			this.txtBillDateFrom.IncludeNCodeForbidden = false;
			this.txtBillDateFrom.Location = new System.Drawing.Point(3, 111);
			this.txtBillDateFrom.Name = "txtBillDateFrom";
			this.txtBillDateFrom.NCodeClassID = 0;
			this.txtBillDateFrom.PromptBizObjID = 0;
			this.txtBillDateFrom.ResetInputPromptDataNextTime = false;
			this.txtBillDateFrom.SelectionStart = 0;
			this.txtBillDateFrom.ShowImageBox = false;
			this.txtBillDateFrom.Size = new System.Drawing.Size(257, 20);
			this.txtBillDateFrom.TabIndex = 7;
			this.txtBillDateFrom.Text = "";
			this.txtBillDateFrom.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.ShortDate;
			this.txtBillDateFrom.WordWrap = true;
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
			this.iextenderControl1.SetIEColumnIndex(this.txtInvoiceName, 0);
			this.iextenderControl1.SetIEColumnSpan(this.txtInvoiceName, 1);
			this.iextenderControl1.SetIERowIndex(this.txtInvoiceName, 0);
			this.txtInvoiceName.IncludeNCodeForbidden = false;
			this.txtInvoiceName.Location = new System.Drawing.Point(3, 83);
			this.txtInvoiceName.Name = "txtInvoiceName";
			this.txtInvoiceName.NCodeClassID = 0;
			this.txtInvoiceName.PromptBizObjID = 0;
			this.txtInvoiceName.ResetInputPromptDataNextTime = false;
			this.txtInvoiceName.SelectionStart = 0;
			this.txtInvoiceName.ShowImageBox = false;
			this.txtInvoiceName.Size = new System.Drawing.Size(257, 21);
			this.txtInvoiceName.TabIndex = 25;
			this.txtInvoiceName.Text = "";
			this.txtInvoiceName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.NCodeCombination;
			this.txtInvoiceName.WordWrap = true;
			//
			// txtDetailCoding
			//
			this.txtDetailCoding.CanBeEmpty = true;
			this.txtDetailCoding.Caption = "明细编码";
			this.txtDetailCoding.CaptionForeColor = System.Drawing.Color.DarkGreen;
			this.tableLayoutPanel1.SetColumnSpan(this.txtDetailCoding, 2);
			this.txtDetailCoding.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.txtDetailCoding.ForeColor = System.Drawing.SystemColors.InfoText;
			this.txtDetailCoding.FormatString = "";
			this.iextenderControl1.SetIEColumnIndex(this.txtDetailCoding, 0);
			this.iextenderControl1.SetIEColumnSpan(this.txtDetailCoding, 1);
			this.iextenderControl1.SetIERowIndex(this.txtDetailCoding, 0);
			this.txtDetailCoding.IncludeNCodeForbidden = false;
			this.txtDetailCoding.Location = new System.Drawing.Point(3, 57);
			this.txtDetailCoding.Name = "txtDetailCoding";
			this.txtDetailCoding.NCodeClassID = 0;
			this.txtDetailCoding.PromptBizObjID = 0;
			this.txtDetailCoding.ResetInputPromptDataNextTime = false;
			this.txtDetailCoding.SelectionStart = 0;
			this.txtDetailCoding.ShowImageBox = false;
			this.txtDetailCoding.Size = new System.Drawing.Size(257, 20);
			this.txtDetailCoding.TabIndex = 26;
			this.txtDetailCoding.Text = "";
			this.txtDetailCoding.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.NCodeCombination;
			this.txtDetailCoding.WordWrap = true;
			//
			// QueryFilterField4ProcessBill
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.iextenderControl1.SetIEColumnIndex(this, 0);
			this.iextenderControl1.SetIEColumnSpan(this, 1);
			this.iextenderControl1.SetIERowIndex(this, 0);
			this.Name = "QueryFilterField4ProcessBill";
			this.Size = new System.Drawing.Size(263, 217);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
