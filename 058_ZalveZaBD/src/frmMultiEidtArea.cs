/*
 * Lets the user pick a province, city and county in three linked combo boxes and apply that area
 * to every customer row passed to the constructor. The constructor loads all three area levels,
 * binds them, clears the selections and only then attaches the handlers. Choosing a province
 * narrows the city view by parentAreaID and clears city and county; choosing a city narrows the
 * county view the same way. The OK button builds a table of item IDs paired with the chosen area
 * IDs, writes an operation log of old and new IDs, passes the table to ExecuteSP, then closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;
namespace ZalveZa.BD
{
	/// <summary>
	/// 批量修改客户区域
	/// </summary>
	public class frmMultiEidtArea : UIPageBase
	{
		//省、市、县区数据
		private DataView provinceDV;
		/// <summary>
		/// The city and county boxes are bound to these views, so changing a view's RowFilter
		/// changes which rows the box lists.
		/// </summary>
		private DataView cityDV;
		private DataView countyDV;
		//选中的客户资料行
		private List<DataRow> lstSelect;
		//操作日志参数
		private string _opType = "";
		private string _opClient = "";
		private string _opObject = "";
		private string _opInfo = "";
		/// <summary>
		/// The strSelected fields collect each selected row's current values, each one followed by
		/// "、", and are reset on every OK click.
		/// </summary>
		private string strSelectedName = "";
		private string strSelectedProvinceID = "";
		private string strSelectedCityID = "";
		private string strSelectedCountyID = "";
		//地区选择的结果
		private string strProvinceName = "";
		/// <summary>
		/// Although named as names, strProvinceName and these two are built from SelectedValue, so
		/// they hold the new area IDs, one copy per selected row.
		/// </summary>
		private string strCityName = "";
		private string strCountyName = "";
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 打开批量修改客户区域的弹出框
		/// </summary>
		public frmMultiEidtArea(List<DataRow> lstSelect)
		{
			//此调用是 Windows 窗体设计器所必需的。
			InitializeComponent();
			// Each row is later read for the NCodeItemID, ProvinceID, CityID, DistrictID and
			// NCodeName columns.
			this.lstSelect = lstSelect;
			//获取地区信息
			BindDropDownList();
			// DBNull matches no AreaID, so each box starts with nothing selected instead of the
			// first bound row.
			cbProvince.SelectedValue = DBNull.Value;
			cbCity.SelectedValue = DBNull.Value;
			cbDistrict.SelectedValue = DBNull.Value;
			// The handlers are attached after binding and clearing, so those earlier selection
			// changes trigger no filtering.
			this.btnOK.Click += new EventHandler(btnOK_Click);
			this.btnClose.Click += new EventHandler(btnClose_Click);
			this.cbCity.Click += new EventHandler(cbCity_Click);
			this.cbDistrict.Click += new EventHandler(cbDistrict_Click);
			this.cbProvince.SelectedValueChanged += new EventHandler(cbProvince_SelectedValueChanged);
			this.cbCity.SelectedValueChanged += new EventHandler(cbCity_SelectedValueChanged);
		}
		/// <summary>
		/// 选择市之后，从DataView筛选所有的县区
		/// </summary>
		private void cbCity_SelectedValueChanged(object sender, EventArgs e)
		{
			try
			{
				// When nothing is selected the current filter is left unchanged.
				if (cbCity.SelectedValue != null)
				{
					// For example, a city AreaID of 320100 gives the filter "parentAreaID=320100".
					countyDV.RowFilter = "parentAreaID=" + cbCity.SelectedValue.ToString();
				}
				// Clears the county so that one chosen under a different city is not kept.
				cbDistrict.SelectedValue = DBNull.Value;
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}
		/// <summary>
		/// 选择省之后，从DataView筛选所有的市
		/// </summary>
		private void cbProvince_SelectedValueChanged(object sender, EventArgs e)
		{
			try
			{
				if (cbProvince.SelectedValue != null)
				{
					cityDV.RowFilter = "parentAreaID=" + cbProvince.SelectedValue.ToString();
				}
				// Clearing the city can itself raise cbCity_SelectedValueChanged; the county is
				// cleared here in either case.
				cbCity.SelectedValue = DBNull.Value;
				cbDistrict.SelectedValue = DBNull.Value;
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}

		#region 绑定下拉列表
		private void BindDropDownList()
		{
			// The three queries differ only by AreaType, giving the province (0), city (1) and
			// county (2) levels.
			this.provinceDV = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1105300, "AreaType=0");
			this.cityDV = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1105300, "AreaType=1");
			this.countyDV = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1105300, "AreaType=2");

			this.cbProvince.DataSource = provinceDV;
			this.cbProvince.DisplayMember = "AreaName";
			// AreaID becomes SelectedValue, which the handlers put into the parentAreaID filters
			// and btnOK_Click writes to the table.
			this.cbProvince.ValueMember = "AreaID";
			this.cbCity.DataSource = cityDV;
			this.cbCity.DisplayMember = "AreaName";
			this.cbCity.ValueMember = "AreaID";
			this.cbDistrict.DataSource = countyDV;
			this.cbDistrict.DisplayMember = "AreaName";
			this.cbDistrict.ValueMember = "AreaID";
		}
		#endregion

		/// <summary>
		/// 当没有选择省份时提示操作
		/// </summary>
		private void cbCity_Click(object sender, EventArgs e)
		{
			try
			{
				// Only shows a hint; the city list still opens.
				if (cbProvince.SelectedValue == null)
				{
					WinFunction.ShowNormalMessage("请先选择省份");
				}
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}
		/// <summary>
		/// 当没有选择市时提示操作
		/// </summary>
		private void cbDistrict_Click(object sender, EventArgs e)
		{
			try
			{
				if (cbCity.SelectedValue == null)
				{
					WinFunction.ShowNormalMessage("请先选择市");
				}
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}
		/// <summary>
		/// 关闭客户修改窗口
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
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

		/// <summary>
		/// 批量更改客户单位地区信息
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			// ExecuteSP fills these by ref; nothing reads them afterwards.
			DataView dvResult = null;
			DataSet dsResult = null;
			try
			{
				// Clears what an earlier click, for example one that failed, left behind.
				_opInfo = "";
				strSelectedName = "";
				strSelectedProvinceID = "";
				strSelectedCityID = "";
				strSelectedCountyID = "";
				strProvinceName = "";
				strCityName = "";
				strCountyName = "";
				// Holds one row per selected customer, all carrying the same chosen province, city
				// and district IDs.
				DataTable dtSource = new DataTable();
				dtSource.Columns.Add("NCodeItemID", typeof(Int64)); //ItemID
				dtSource.Columns.Add("ProvinceID", typeof(Int64));  //省ID
				dtSource.Columns.Add("CityID", typeof(Int64));      //市ID
				dtSource.Columns.Add("DistrictID", typeof(Int64));  //区ID

				foreach (DataRow dr in lstSelect)
				{
					// Rows whose NCodeItemID is null get no update row, but they still appear in
					// the log strings below.
					if (dr["NCodeItemID"] != DBNull.Value)
					{
						DataRow drNewRow = dtSource.NewRow();
						drNewRow["NCodeItemID"] = dr["NCodeItemID"];
						drNewRow["ProvinceID"] = cbProvince.SelectedValue;
						drNewRow["CityID"] = cbCity.SelectedValue;
						drNewRow["DistrictID"] = cbDistrict.SelectedValue;
						dtSource.Rows.Add(drNewRow);
					}

					// Two rows with ProvinceID 11 and 31 give "11、31、".
					strSelectedProvinceID = strSelectedProvinceID + dr["ProvinceID"].ToString().Trim() + "、";
					strSelectedCityID = strSelectedCityID + dr["CityID"].ToString().Trim() + "、";
					strSelectedCountyID = strSelectedCountyID + dr["DistrictID"].ToString().Trim() + "、";
					strSelectedName = strSelectedName + dr["NCodeName"].ToString().Trim() + "、";

					// The same new ID is repeated per row, so two rows and province 44 give
					// "44、44、".
					strProvinceName = strProvinceName + cbProvince.SelectedValue.ToString().Trim() + "、";
					strCityName = strCityName + cbCity.SelectedValue.ToString().Trim() + "、";
					strCountyName = strCountyName + cbDistrict.SelectedValue.ToString().Trim() + "、";
				}
				_opType = "客户资料";
				_opClient = "操作";
				_opObject = "系统管理_基础资料_客户资料_修改区域_批量修改客户区域";
				_opInfo = _opInfo + string.Format("对客户资料【名称】为{0}的原本【省ID】为{1},【市ID】为{2},【县区ID】为{3}；对应新【省ID】为{4},【市ID】为{5},【县区ID】为{6}的修改客户区域操作", 
					strSelectedName, strSelectedProvinceID, strSelectedCityID, strSelectedCountyID, strProvinceName, strCityName, strCountyName);
				// The log is written before ExecuteSP, so it is recorded even if that call then
				// throws.
				CommonHelper.SysLog(_opType, _opClient, _opObject, _opInfo);
				//保存客户单位地区
				PageCommonHelper.ClientExcuteSQL.ExecuteSP(1000313, dtSource, ref dvResult, ref dsResult);
				//关闭打开的地区修改弹出框
				this.Close();
			}
			catch (Exception ex)
			{
				// An exception here skips Close, so the dialog stays open with its selections.
				WinFunction.DealWithError(ex);
			}
		}

		/// <summary>
		/// 预加载页面
		/// </summary>
		public override void PreShowPage()
		{
			base.PreShowPage();
			UIReadyEventArgs arg = new UIReadyEventArgs();
			// Signals that the page is ready once the base preparation has run.
			OnPageReady(arg);
		}

		#region Component Designer generated code
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}	

		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		#region 定义控件
		private ComboBox cbProvince;
		private ComboBox cbCity;
		private ComboBox cbDistrict;
		private Label lblProvince;
		private Label lblCity;
		private Label lblDistict;
		private Button btnOK;
		private Button btnClose;
		#endregion	
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.cbProvince = new System.Windows.Forms.ComboBox();
			this.cbCity = new System.Windows.Forms.ComboBox();
			this.cbDistrict = new System.Windows.Forms.ComboBox();
			this.lblProvince = new System.Windows.Forms.Label();
			this.lblCity = new System.Windows.Forms.Label();
			this.lblDistict = new System.Windows.Forms.Label();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// lblProvince
			//
			this.lblProvince.AutoSize = true;
			this.lblProvince.Location = new System.Drawing.Point(23, 28);
			this.lblProvince.Name = "lblProvince";
			this.lblProvince.Size = new System.Drawing.Size(29, 12);
			this.lblProvince.TabIndex = 3;
			this.lblProvince.Text = "省份";
			//
			// lblCity
			//
			this.lblCity.AutoSize = true;
			this.lblCity.Location = new System.Drawing.Point(30, 53);
			this.lblCity.Name = "lblCity";
			this.lblCity.Size = new System.Drawing.Size(17, 12);
			this.lblCity.TabIndex = 4;
			this.lblCity.Text = "市";
			//
			// lblDistict
			//
			this.lblDistict.AutoSize = true;
			this.lblDistict.Location = new System.Drawing.Point(23, 80);
			this.lblDistict.Name = "lblDistict";
			this.lblDistict.Size = new System.Drawing.Size(29, 12);
			this.lblDistict.TabIndex = 5;
			this.lblDistict.Text = "区县";
			//
			// cbProvince
			//
			this.cbProvince.FormattingEnabled = true;
			this.cbProvince.Location = new System.Drawing.Point(64, 25);
			this.cbProvince.Name = "cbProvince";
			this.cbProvince.Size = new System.Drawing.Size(134, 20);
			this.cbProvince.TabIndex = 0;
			//
			// cbCity
			//
			this.cbCity.FormattingEnabled = true;
			this.cbCity.Location = new System.Drawing.Point(64, 51);
			this.cbCity.Name = "cbCity";
			this.cbCity.Size = new System.Drawing.Size(134, 20);
			this.cbCity.TabIndex = 1;
			//
			// cbDistrict
			//
			this.cbDistrict.FormattingEnabled = true;
			this.cbDistrict.Location = new System.Drawing.Point(64, 77);
			this.cbDistrict.Name = "cbDistrict";
			this.cbDistrict.Size = new System.Drawing.Size(134, 20);
			this.cbDistrict.TabIndex = 2;
			//
			// btnOK
			//
			this.btnOK.Location = new System.Drawing.Point(25, 109);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 6;
			this.btnOK.Text = "修改";
			this.btnOK.UseVisualStyleBackColor = true;
			//
			// btnClose
			//
			this.btnClose.TabIndex = 7;
			this.btnClose.Name = "btnClose";
			this.btnClose.Text = "关闭";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Location = new System.Drawing.Point(134, 109);
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			//
			// frmMultiEidtArea
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.lblDistict);
			this.Controls.Add(this.lblCity);
			this.Controls.Add(this.lblProvince);
			this.Controls.Add(this.cbDistrict);
			this.Controls.Add(this.cbCity);
			this.Controls.Add(this.cbProvince);
			this.DialogSizeAuto = true;
			this.Name = "frmMultiEidtArea";
			this.PageTitle = "";
			this.Size = new System.Drawing.Size(224, 150);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
