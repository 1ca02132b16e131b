/*
 * Edits one pricing record for an item. LoadData reads the row for editID into the checkboxes and
 * text boxes, and SaveData reads the same controls back into a one-row DataTable and sends it
 * through WSSynCaller. The constructor takes the record key from the page parameters and wires the
 * toolbar, the item picker and the edit-form events. OnLoad builds the query form bound to grdMain
 * before loading, so the grid is filtered by the same ProductionPriceID. The "_PageStatus"
 * parameter, "_Add" or anything else, decides at each step whether the page inserts or loads and
 * updates.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.CM.Presentation;
using ZalveZa.Helper;
using ZalveZa.AppShop;
using ZalveZa.UIBase_Perm.Controls;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;
using CMProgramSettingPriceQuery = ZalveZa.CM.Presentation.ProductionPriceBarcode_Query;
using CMProgramSettingPriceAdapter = k.ac;

namespace ZalveZa.CM
{
	public partial class CMProgramSetting_b : ZalveZa.UIBase.UIPageBase
	{
		/// <summary>
		/// Caller-supplied parameters; "_PageStatus" is indexed directly in OnLoad, CreateQuery and
		/// btnSave_Click, so every caller must supply that key.
		/// </summary>
		private ZalveZa.BaseType.StringDict uiPageParms = null;
		private CMProgramSetting_Edit editForm;
		private CMProgramSettingPriceQuery queryForm;
		private CMProgramSettingPriceAdapter resultAdapter;
		/// <summary>
		/// Stays 0 in add mode until SaveData reads the new key from the server result; it feeds
		/// the LoadData filter, queryForm.ProductionPriceID and resultAdapter.ProductionPriceID.
		/// </summary>
		private int editID = 0;

		private System.ComponentModel.IContainer components = null;
		private ZalveZa.Controls.ERPToolStrip tsButton;
		private ZalveZa.Controls.ERPToolButton btnClose;
		private ZalveZa.Controls.ERPToolButton btnSave;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Panel pnlItem;
		private System.Windows.Forms.Panel pnlAddPrice;
		private System.Windows.Forms.GroupBox gbAddPrice;
		private System.Windows.Forms.Panel pnlLeft;
		private ZalveZa.UIBase_Perm.Controls.ITSEditorNew txtItemNCodeName;
		private System.Windows.Forms.GroupBox gbConfirmFan;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox txtLowestTotalAddPriceToConfirm;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txtTotalAreaPriceToConfirm;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.CheckBox chkConfirmTotalAreaMultiConfirm;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox txtLowestSingleAddPriceToConfirm;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox txtAllPriceToConfirm;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.CheckBox chkSingleFanMultiSingleToConfirm;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox txtSingleAutoPriceToConfirm;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.CheckBox chkConfirmFanMultiSingle;
		private System.Windows.Forms.GroupBox gbAutoFan;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtLowestTotalAddPriceToAuto;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txtTotalAreaPriceToAuto;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.CheckBox chkAutoTotalAreaMultiAuto;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtLowestSingleAddPriceToAuto;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtSingleAreaPrice;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.CheckBox chkSingleFanMultiSingleToAuto;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtSingleAutoPriceToAuto;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox chkAutoFanMultiSingle;
		private System.Windows.Forms.GroupBox gbAreas;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtLowestPriceArea;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtAllPrice;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkTotalAreaMultiPrice;
		private ZalveZa.Controls.TSDataGridViewExt grdMain;

		/// <summary>
		/// Expects pageParms to carry "_PageStatus" and, when editing, "_PKeyValue" holding an
		/// integer key.
		/// </summary>
		public CMProgramSetting_b(ZalveZa.BaseType.StringDict pageParms)
		{
			InitializePage(this);
			// Controls must exist before the image, event and ListColumns assignments below touch
			// them, so this call comes first.
			InitializeComponent();
			uiPageParms = pageParms;
			DialogSizeAuto = true;
			if ((uiPageParms.ContainsKey("_PKeyValue")))
			{
				// An empty "_PKeyValue" gives 0, as in add mode; any other text goes through
				// int.Parse, so "15" gives 15 and non-numeric text throws a FormatException out of
				// the constructor.
				editID = (uiPageParms["_PKeyValue"] != "") ? (int.Parse(uiPageParms["_PKeyValue"])) : 0;
			}
			btnClose.Image = (System.Drawing.Image)ZalveZa.Styles.Sheet.GetButtonImage("btnClose");
			btnSave.Image = (System.Drawing.Image)ZalveZa.Styles.Sheet.GetButtonImage("btnSave");
			btnClose.Click += new System.EventHandler(btnClose_Click);
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			txtItemNCodeName.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(txtItemNCodeName_PromptBizObjCreated);
			txtItemNCodeName.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(txtItemNCodeName_PromptBizObjCreated);
			txtItemNCodeName.PromptReturn += new ZalveZa.UIControl.PromptReturnEventHandler(txtItemNCodeName_PromptReturn);
			txtItemNCodeName.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(txtItemNCodeName_PromptParmsNeed);
			// Leaves ItemNCodeName as the only list column shown by the item picker.
			txtItemNCodeName.ListColumns.Clear();
			txtItemNCodeName.ListColumns.Add("ItemNCodeName");
			if (uiPageParms != null)
			{
				// The edit form is built over this page's Controls, and its close, ready and title
				// events are relayed to the page by the handlers further down.
				editForm = new ZalveZa.CM.Presentation.CMProgramSetting_Edit(pageParms, this.Controls);
				this.editForm.UIClose += new System.EventHandler(editForm_UIClose);
				editForm.UIOpenButton += new ZalveZa.Presentation.UIOpenButtonEventHandler(editForm_UIOpenButton);
				editForm.UIOpenField += new ZalveZa.Presentation.UIOpenFieldEventHandler(editForm_UIOpenField);
				editForm.UIReady += new ZalveZa.BaseType.UIReadyEventHandler(editForm_UIReady);
				editForm.UISetPageTitle += new ZalveZa.Presentation.UISetPageTitleEventHandler(editForm_SetPageTitle);
			}
			if (ZalveZa.AppConfig.Settings.AllowDevConfig)
			{
				editForm.CreateDevConfigMenu(new System.Windows.Forms.Control[] { this });
			}
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			try
			{
				// Trims the status before comparing, so "_Add " still counts as an insert; every
				// other value takes the update path.
				SaveData(uiPageParms["_PageStatus"].ToString().Trim() == "_Add");
			}
			catch (Exception ex)
			{
				// The full exception text is searched for the server's message about the item
				// already being linked. When it matches, the user gets that message and the focus
				// returns to the item picker; all other failures, including number-format errors
				// from SaveData, go to DealWithError.
				if (ex.ToString().Contains("该物料已关联预设计价方案"))
				{
					WinFunction.ShowNormalMessage("该物料已关联预设计价方案");
					txtItemNCodeName.Focus();
					return;
				}
				WinFunction.DealWithError(ex);
			}
		}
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

		private void txtItemNCodeName_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
		{
			try
			{
				string criteria = "";
				// Without the App_CMDoor permission the picker list is limited to rows where
				// ItemType is not 0; with it the criteria stay empty and no filter is added.
				if (ApplicationPermission.App_CMDoor == false)
				{
					criteria = "ItemType != 0";
				}
				e.CriteriaCustomer = criteria;
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}
		private void txtItemNCodeName_PromptReturn(object sender, ZalveZa.UIControl.PromptReturnArgs e)
		{
			try
			{
				var selectedRow = e.SelectedDataRow;
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}
		private void txtItemNCodeName_PromptParmsNeed(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
		{
			try
			{
				// Each of the three parameters is overwritten if it is present and added if not,
				// so the picker gets the same fixed values whatever it passed in.
				if (e.PageParms.ContainsKey("NCodeClassID"))
				{
					e.PageParms["NCodeClassID"] = "3";
				}
				else
				{
					e.PageParms.Add("NCodeClassID", "3");
				}
				if (e.PageParms.ContainsKey("TreeType"))
				{
					e.PageParms["TreeType"] = "3";
				}
				else
				{
					e.PageParms.Add("TreeType", "3");
				}
				if (e.PageParms.ContainsKey("frmType"))
				{
					e.PageParms["frmType"] = "0";
				}
				else
				{
					e.PageParms.Add("frmType", "0");
				}
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}

		#region 加载页面
		/// <summary>
		/// The query form is created before LoadData. In add mode nothing is loaded, so the fields
		/// keep their designer defaults of empty text and unchecked boxes.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			CreateQuery();
			if (uiPageParms["_PageStatus"].ToString().Trim() != "_Add")
			{
				LoadData();
			}
		}
		#endregion

		public override void PreShowPage()
		{
			base.PreShowPage();
			// Signals that the page is ready as soon as it is about to show, alongside the ready
			// signal relayed from the edit form.
			OnPageReady(new ZalveZa.BaseType.UIReadyEventArgs());
		}

		private void CreateQuery()
		{
			// On a repeat call the existing query form is only re-run, so the object, its event
			// subscription and its ProductionPriceID are not created again.
			if (queryForm != null)
			{
				queryForm.PerformQuery();
				return;
			}
			ZalveZa.BaseType.StringDict queryParms = new ZalveZa.BaseType.StringDict();
			queryParms.Add("_BizObjID", "2552");
			queryForm = new CMProgramSettingPriceQuery(queryParms, this.Controls);
			// Subscribed before OpenByConfig so that the result adapter is in place when the query
			// form asks for it.
			queryForm.UIOpenResult += new ZalveZa.Presentation.UIOpenResultEventHandler(queryForm_UIOpenResult);
			if (uiPageParms["_PageStatus"].ToString().Trim() == "_Add")
			{
				// Add mode has no key yet, so the grid query runs with ID 0; SaveData later passes
				// the new key through the adapter instead.
				queryForm.ProductionPriceID = 0;
			}
			else
			{
				queryForm.ProductionPriceID = editID;
			}
			if (ZalveZa.AppConfig.Settings.AllowDevConfig)
			{
				queryForm.CreateDevConfigMenu(new System.Windows.Forms.Control[] { grdMain });
			}
			queryForm.OpenByConfig();
		}

		private void queryForm_UIOpenResult(object sender, ZalveZa.Presentation.UIOpenResultEventArgs e)
		{
			try
			{
				// The adapter is created once and reused for later results. ProductionPriceID is
				// refreshed on every call, so it follows editID after an insert.
				if (resultAdapter == null)
				{
					resultAdapter = new CMProgramSettingPriceAdapter(grdMain);
				}
				resultAdapter.ProductionPriceID = editID;
				e.ResultAdapter = resultAdapter;
			}
			catch (Exception ex)
			{
				WinFunction.DealWithError(ex);
			}
		}

		private void LoadData()
		{
			// The filter string is built from editID, for example "ProductionPriceID = 42".
			DataView view = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(126100, "ProductionPriceID = " + editID.ToString());
			// When no row matches, the method returns and leaves every control as it is.
			if (view.Table.Rows.Count <= 0)
			{
				return;
			}
			// Only the first row is read. Convert throws on DBNull, so each of these columns must
			// hold a value.
			DataRow row = view.Table.Rows[0];
			long itemNCodeID = Convert.ToInt64(row["ItemNCodeID"]);
			bool isUseTotalAreaMLYAreaPrice = Convert.ToBoolean(row["IsUseTotalAreaMLYAreaPrice"]);
			decimal totalAreaPrice = Convert.ToDecimal(row["TotalAreaPrice"]);
			decimal minTotalArea = Convert.ToDecimal(row["MinTotalArea"]);
			bool isUseActiveFanQtyMLYSingleFanPrice = Convert.ToBoolean(row["IsUseActiveFanQtyMLYSingleFanPrice"]);
			decimal singleFanPrice = Convert.ToDecimal(row["SingleFanPrice"]);
			bool isUseActiveFanAreaMLYAreaPrice = Convert.ToBoolean(row["IsUseActiveFanAreaMLYAreaPrice"]);
			decimal singleActiveFanAreaPrice = Convert.ToDecimal(row["SingleActiveFanAreaPrice"]);
			decimal minSingleActiveFanArea = Convert.ToDecimal(row["MinSingleActiveFanArea"]);
			bool isUseActiveAreaMLYAreaPrice = Convert.ToBoolean(row["IsUseActiveAreaMLYAreaPrice"]);
			decimal totalActiveFanAreaPrice = Convert.ToDecimal(row["TotalActiveFanAreaPrice"]);
			decimal minTotalActiveFanArea = Convert.ToDecimal(row["MinTotalActiveFanArea"]);
			bool isUseFixedFanMLYFanPrice = Convert.ToBoolean(row["IsUseFixedFanMLYFanPrice"]);
			decimal singleFixedFanPrice = Convert.ToDecimal(row["SingleFixedFanPrice"]);
			bool isUseFixedFanAreaMLYAreaPrice = Convert.ToBoolean(row["IsUseFixedFanAreaMLYAreaPrice"]);
			decimal singleFixedFanAreaPrice = Convert.ToDecimal(row["SingleFixedFanAreaPrice"]);
			decimal minSingleFixedFanArea = Convert.ToDecimal(row["MinSingleFixedFanArea"]);
			bool isUseFixedAreaMLYAreaPrice = Convert.ToBoolean(row["IsUseFixedAreaMLYAreaPrice"]);
			decimal totalFixedFanAreaPrice = Convert.ToDecimal(row["TotalFixedFanAreaPrice"]);
			decimal minTotalFixedFanArea = Convert.ToDecimal(row["MinTotalFixedFanArea"]);

			// Each column goes to the same control that SaveData reads it back from, for example
			// SingleFixedFanAreaPrice to txtAllPriceToConfirm; the pairs in the two methods must
			// be kept in step.
			txtItemNCodeName.Value4DB = itemNCodeID;
			chkTotalAreaMultiPrice.Checked = isUseTotalAreaMLYAreaPrice;
			// Decimals are shown with two places, so 12.5 appears as "12.50" and 3.456 as "3.46".
			txtAllPrice.Text = totalAreaPrice.ToString("0.00");
			txtLowestPriceArea.Text = minTotalArea.ToString("0.00");
			chkAutoFanMultiSingle.Checked = isUseActiveFanQtyMLYSingleFanPrice;
			txtSingleAutoPriceToAuto.Text = singleFanPrice.ToString("0.00");
			chkSingleFanMultiSingleToAuto.Checked = isUseActiveFanAreaMLYAreaPrice;
			txtSingleAreaPrice.Text = singleActiveFanAreaPrice.ToString("0.00");
			txtLowestSingleAddPriceToAuto.Text = minSingleActiveFanArea.ToString("0.00");
			chkAutoTotalAreaMultiAuto.Checked = isUseActiveAreaMLYAreaPrice;
			txtTotalAreaPriceToAuto.Text = totalActiveFanAreaPrice.ToString("0.00");
			txtLowestTotalAddPriceToAuto.Text = minTotalActiveFanArea.ToString("0.00");
			chkConfirmFanMultiSingle.Checked = isUseFixedFanMLYFanPrice;
			txtSingleAutoPriceToConfirm.Text = singleFixedFanPrice.ToString("0.00");
			chkSingleFanMultiSingleToConfirm.Checked = isUseFixedFanAreaMLYAreaPrice;
			txtAllPriceToConfirm.Text = singleFixedFanAreaPrice.ToString("0.00");
			txtLowestSingleAddPriceToConfirm.Text = minSingleFixedFanArea.ToString("0.00");
			chkConfirmTotalAreaMultiConfirm.Checked = isUseFixedAreaMLYAreaPrice;
			txtTotalAreaPriceToConfirm.Text = totalFixedFanAreaPrice.ToString("0.00");
			txtLowestTotalAddPriceToConfirm.Text = minTotalFixedFanArea.ToString("0.00");
		}

		/// <summary>
		/// Numbers are read before the item check, so bad text in any box throws a FormatException
		/// before a missing item is reported.
		/// </summary>
		private void SaveData(bool isAdd)
		{
			bool isUseTotalAreaMLYAreaPrice = chkTotalAreaMultiPrice.Checked;
			// Only an exactly empty box becomes 0. Text such as "12.50" parses with the current
			// culture, and a box holding only spaces is not empty and throws.
			decimal totalAreaPrice = txtAllPrice.Text != "" ? Convert.ToDecimal(txtAllPrice.Text) : decimal.Zero;
			decimal minTotalArea = txtLowestPriceArea.Text != "" ? Convert.ToDecimal(txtLowestPriceArea.Text) : decimal.Zero;
			bool isUseActiveFanQtyMLYSingleFanPrice = chkAutoFanMultiSingle.Checked;
			decimal singleFanPrice = txtSingleAutoPriceToAuto.Text != "" ? Convert.ToDecimal(txtSingleAutoPriceToAuto.Text) : decimal.Zero;
			bool isUseActiveFanAreaMLYAreaPrice = chkSingleFanMultiSingleToAuto.Checked;
			decimal singleActiveFanAreaPrice = txtSingleAreaPrice.Text != "" ? Convert.ToDecimal(txtSingleAreaPrice.Text) : decimal.Zero;
			decimal minSingleActiveFanArea = txtLowestSingleAddPriceToAuto.Text != "" ? Convert.ToDecimal(txtLowestSingleAddPriceToAuto.Text) : decimal.Zero;
			bool isUseActiveAreaMLYAreaPrice = chkAutoTotalAreaMultiAuto.Checked;
			decimal totalActiveFanAreaPrice = txtTotalAreaPriceToAuto.Text != "" ? Convert.ToDecimal(txtTotalAreaPriceToAuto.Text) : decimal.Zero;
			decimal minTotalActiveFanArea = txtLowestTotalAddPriceToAuto.Text != "" ? Convert.ToDecimal(txtLowestTotalAddPriceToAuto.Text) : decimal.Zero;
			bool isUseFixedFanMLYFanPrice = chkConfirmFanMultiSingle.Checked;
			decimal singleFixedFanPrice = txtSingleAutoPriceToConfirm.Text != "" ? Convert.ToDecimal(txtSingleAutoPriceToConfirm.Text) : decimal.Zero;
			bool isUseFixedFanAreaMLYAreaPrice = chkSingleFanMultiSingleToConfirm.Checked;
			decimal singleFixedFanAreaPrice = txtAllPriceToConfirm.Text != "" ? Convert.ToDecimal(txtAllPriceToConfirm.Text) : decimal.Zero;
			decimal minSingleFixedFanArea = txtLowestSingleAddPriceToConfirm.Text != "" ? Convert.ToDecimal(txtLowestSingleAddPriceToConfirm.Text) : decimal.Zero;
			bool isUseFixedAreaMLYAreaPrice = chkConfirmTotalAreaMultiConfirm.Checked;
			decimal totalFixedFanAreaPrice = txtTotalAreaPriceToConfirm.Text != "" ? Convert.ToDecimal(txtTotalAreaPriceToConfirm.Text) : decimal.Zero;
			decimal minTotalFixedFanArea = txtLowestTotalAddPriceToConfirm.Text != "" ? Convert.ToDecimal(txtLowestTotalAddPriceToConfirm.Text) : decimal.Zero;

			// An item picker with no selection reports DBNull, and the save stops here with a
			// message and the focus on the picker.
			if (txtItemNCodeName.Value4DB == (object)DBNull.Value)
			{
				WinFunction.ShowNormalMessage("产品名称不能为空！");
				txtItemNCodeName.Focus();
				return;
			}
			long itemNCodeID = Convert.ToInt64(txtItemNCodeName.Value4DB);

			// The column names match those LoadData reads, and the row is sent whole each time,
			// with every setting included on both insert and update.
			DataTable table = new DataTable("IN");
			table.Columns.Add("ProductionPriceID", typeof(long));
			table.Columns.Add("ItemNCodeID", typeof(long));
			table.Columns.Add("IsUseTotalAreaMLYAreaPrice", typeof(bool));
			table.Columns.Add("TotalAreaPrice", typeof(decimal));
			table.Columns.Add("MinTotalArea", typeof(decimal));
			table.Columns.Add("IsUseActiveFanQtyMLYSingleFanPrice", typeof(bool));
			table.Columns.Add("SingleFanPrice", typeof(decimal));
			table.Columns.Add("IsUseActiveFanAreaMLYAreaPrice", typeof(bool));
			table.Columns.Add("SingleActiveFanAreaPrice", typeof(decimal));
			table.Columns.Add("MinSingleActiveFanArea", typeof(decimal));
			table.Columns.Add("IsUseActiveAreaMLYAreaPrice", typeof(bool));
			table.Columns.Add("TotalActiveFanAreaPrice", typeof(decimal));
			table.Columns.Add("MinTotalActiveFanArea", typeof(decimal));
			table.Columns.Add("IsUseFixedFanMLYFanPrice", typeof(bool));
			table.Columns.Add("SingleFixedFanPrice", typeof(decimal));
			table.Columns.Add("IsUseFixedFanAreaMLYAreaPrice", typeof(bool));
			table.Columns.Add("SingleFixedFanAreaPrice", typeof(decimal));
			table.Columns.Add("MinSingleFixedFanArea", typeof(decimal));
			table.Columns.Add("IsUseFixedAreaMLYAreaPrice", typeof(bool));
			table.Columns.Add("TotalFixedFanAreaPrice", typeof(decimal));
			table.Columns.Add("MinTotalFixedFanArea", typeof(decimal));

			DataRow row = table.NewRow();
			// In add mode ProductionPriceID stays DBNull, so the server has to assign the key.
			if (!isAdd)
			{
				row["ProductionPriceID"] = editID;
			}
			row["ItemNCodeID"] = itemNCodeID;
			row["IsUseTotalAreaMLYAreaPrice"] = isUseTotalAreaMLYAreaPrice;
			row["TotalAreaPrice"] = totalAreaPrice;
			row["MinTotalArea"] = minTotalArea;
			row["IsUseActiveFanQtyMLYSingleFanPrice"] = isUseActiveFanQtyMLYSingleFanPrice;
			row["SingleFanPrice"] = singleFanPrice;
			row["IsUseActiveFanAreaMLYAreaPrice"] = isUseActiveFanAreaMLYAreaPrice;
			row["SingleActiveFanAreaPrice"] = singleActiveFanAreaPrice;
			row["MinSingleActiveFanArea"] = minSingleActiveFanArea;
			row["IsUseActiveAreaMLYAreaPrice"] = isUseActiveAreaMLYAreaPrice;
			row["TotalActiveFanAreaPrice"] = totalActiveFanAreaPrice;
			row["MinTotalActiveFanArea"] = minTotalActiveFanArea;
			row["IsUseFixedFanMLYFanPrice"] = isUseFixedFanMLYFanPrice;
			row["SingleFixedFanPrice"] = singleFixedFanPrice;
			row["IsUseFixedFanAreaMLYAreaPrice"] = isUseFixedFanAreaMLYAreaPrice;
			row["SingleFixedFanAreaPrice"] = singleFixedFanAreaPrice;
			row["MinSingleFixedFanArea"] = minSingleFixedFanArea;
			row["IsUseFixedAreaMLYAreaPrice"] = isUseFixedAreaMLYAreaPrice;
			row["TotalFixedFanAreaPrice"] = totalFixedFanAreaPrice;
			row["MinTotalFixedFanArea"] = minTotalFixedFanArea;
			table.Rows.Add(row);
			// The row is sent in the Unchanged state, not Added.
			table.AcceptChanges();

			int returnValue = 0;
			CYSAREX.Data.Contants.enDataProxyError proxyError = default(CYSAREX.Data.Contants.enDataProxyError);
			string errorMessage = "";
			int rowCount = 0;
			DataView resultView = null;
			DataSet resultSet = null;
			// Procedure 126100 inserts and 126101 updates; 126100 is also the view ID that
			// LoadData queries.
			int procedureID = isAdd ? 126100 : 126101;
			ZalveZa.Data.WSSynCaller.Execute(procedureID, table, "", ref resultView, ref resultSet, ref returnValue, ref proxyError, ref errorMessage, ref rowCount);
			// The server's return code and error text are handed to ParseDBReturn before
			// resultView is read.
			WinFunction.ParseDBReturn(returnValue, proxyError, errorMessage);
			if (isAdd)
			{
				// The new key comes from the "@ProductionPriceID" column of the first result row.
				// resultAdapter must already exist, which depends on queryForm_UIOpenResult having
				// run during CreateQuery.
				editID = Convert.ToInt32(resultView.Table.Rows[0]["@ProductionPriceID"]);
				resultAdapter.ProductionPriceID = editID;
			}
			// Runs after editID and the adapter are updated, so the grid rows are submitted under
			// the saved record's key.
			queryForm.PerformAction("MultiSubmit");
			WinFunction.ShowNormalMessage("保存成功。");
		}

		/// <summary>
		/// Closes the page when the edit form asks to close.
		/// </summary>
		private void editForm_UIClose(object sender, EventArgs e)
		{
			this.Close();
		}
		private void editForm_UIOpenButton(object sender, ZalveZa.Presentation.UIOpenButtonEventArgs e)
		{
		}
		private void editForm_UIOpenField(object sender, ZalveZa.Presentation.UIOpenFieldEventArgs e)
		{
		}
		/// <summary>
		/// Passes the edit form's ready signal on to the page.
		/// </summary>
		private void editForm_UIReady(object sender, ZalveZa.BaseType.UIReadyEventArgs e)
		{
			OnPageReady(e);
		}
		/// <summary>
		/// Uses the title chosen by the edit form as the page title.
		/// </summary>
		private void editForm_SetPageTitle(object sender, string title)
		{
			PageTitle = title;
		}

		/// <summary>
		/// Disposes the designer container when it was created, then lets the base page release its
		/// own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: the toolbar sits at the top, and the main panel holds the item picker
		/// in a top strip, three settings group boxes in a left panel 539 pixels wide, and the
		/// read-only grid filling the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.tsButton = new ZalveZa.Controls.ERPToolStrip();
			this.btnClose = new ZalveZa.Controls.ERPToolButton();
			this.btnSave = new ZalveZa.Controls.ERPToolButton();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.pnlAddPrice = new System.Windows.Forms.Panel();
			this.gbAddPrice = new System.Windows.Forms.GroupBox();
			this.grdMain = new ZalveZa.Controls.TSDataGridViewExt();
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.gbConfirmFan = new System.Windows.Forms.GroupBox();
			this.label15 = new System.Windows.Forms.Label();
			this.txtLowestTotalAddPriceToConfirm = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.txtTotalAreaPriceToConfirm = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.chkConfirmTotalAreaMultiConfirm = new System.Windows.Forms.CheckBox();
			this.label19 = new System.Windows.Forms.Label();
			this.txtLowestSingleAddPriceToConfirm = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.txtAllPriceToConfirm = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.chkSingleFanMultiSingleToConfirm = new System.Windows.Forms.CheckBox();
			this.label23 = new System.Windows.Forms.Label();
			this.txtSingleAutoPriceToConfirm = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.chkConfirmFanMultiSingle = new System.Windows.Forms.CheckBox();
			this.gbAutoFan = new System.Windows.Forms.GroupBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txtLowestTotalAddPriceToAuto = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.txtTotalAreaPriceToAuto = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.chkAutoTotalAreaMultiAuto = new System.Windows.Forms.CheckBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtLowestSingleAddPriceToAuto = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.txtSingleAreaPrice = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.chkSingleFanMultiSingleToAuto = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtSingleAutoPriceToAuto = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.chkAutoFanMultiSingle = new System.Windows.Forms.CheckBox();
			this.gbAreas = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtLowestPriceArea = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtAllPrice = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.chkTotalAreaMultiPrice = new System.Windows.Forms.CheckBox();
			this.pnlItem = new System.Windows.Forms.Panel();
			this.txtItemNCodeName = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
			this.tsButton.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.pnlAddPrice.SuspendLayout();
			this.gbAddPrice.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).BeginInit();
			this.pnlLeft.SuspendLayout();
			this.gbConfirmFan.SuspendLayout();
			this.gbAutoFan.SuspendLayout();
			this.gbAreas.SuspendLayout();
			this.pnlItem.SuspendLayout();
			this.SuspendLayout();
			// 
			// tsButton
			// 
			this.tsButton.AutoSize = false;
			this.tsButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSave});
			this.tsButton.Location = new System.Drawing.Point(0, 0);
			this.tsButton.Name = "tsButton";
			this.tsButton.Size = new System.Drawing.Size(1031, 38);
			this.tsButton.TabIndex = 25;
			this.tsButton.Text = "";
			// 
			// btnClose
			// 
			this.btnClose.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(33, 35);
			this.btnClose.Text = "";
			this.btnClose.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			// 
			// btnSave
			// 
			this.btnSave.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(33, 35);
			this.btnSave.Text = "";
			this.btnSave.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.pnlAddPrice);
			this.pnlMain.Controls.Add(this.pnlLeft);
			this.pnlMain.Controls.Add(this.pnlItem);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 38);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(1031, 474);
			this.pnlMain.TabIndex = 26;
			// 
			// pnlAddPrice
			// 
			this.pnlAddPrice.Controls.Add(this.gbAddPrice);
			this.pnlAddPrice.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlAddPrice.Location = new System.Drawing.Point(539, 30);
			this.pnlAddPrice.Name = "pnlAddPrice";
			this.pnlAddPrice.Size = new System.Drawing.Size(492, 444);
			this.pnlAddPrice.TabIndex = 2;
			// 
			// gbAddPrice
			// 
			this.gbAddPrice.Controls.Add(this.grdMain);
			this.gbAddPrice.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbAddPrice.Location = new System.Drawing.Point(0, 0);
			this.gbAddPrice.Name = "gbAddPrice";
			this.gbAddPrice.Size = new System.Drawing.Size(492, 444);
			this.gbAddPrice.TabIndex = 0;
			this.gbAddPrice.TabStop = false;
			this.gbAddPrice.Text = "";
			// 
			// grdMain
			// 
			this.grdMain.AllowUserToAddRows = true;
			this.grdMain.AllowUserToDeleteRows = false;
			this.grdMain.AllowUserToOrderColumns = true;
			this.grdMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdMain.IncludeNCodeForbidden = false;
			this.grdMain.Location = new System.Drawing.Point(3, 17);
			this.grdMain.Name = "grdMain";
			this.grdMain.ReadOnly = true;
			this.grdMain.RowTemplate.Height = 23;
			this.grdMain.Size = new System.Drawing.Size(486, 424);
			this.grdMain.TabIndex = 28;
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.Add(this.gbConfirmFan);
			this.pnlLeft.Controls.Add(this.gbAutoFan);
			this.pnlLeft.Controls.Add(this.gbAreas);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 30);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(539, 444);
			this.pnlLeft.TabIndex = 1;
			// 
			// gbConfirmFan
			// 
			this.gbConfirmFan.Controls.Add(this.label15);
			this.gbConfirmFan.Controls.Add(this.txtLowestTotalAddPriceToConfirm);
			this.gbConfirmFan.Controls.Add(this.label16);
			this.gbConfirmFan.Controls.Add(this.label17);
			this.gbConfirmFan.Controls.Add(this.txtTotalAreaPriceToConfirm);
			this.gbConfirmFan.Controls.Add(this.label18);
			this.gbConfirmFan.Controls.Add(this.chkConfirmTotalAreaMultiConfirm);
			this.gbConfirmFan.Controls.Add(this.label19);
			this.gbConfirmFan.Controls.Add(this.txtLowestSingleAddPriceToConfirm);
			this.gbConfirmFan.Controls.Add(this.label20);
			this.gbConfirmFan.Controls.Add(this.label21);
			this.gbConfirmFan.Controls.Add(this.txtAllPriceToConfirm);
			this.gbConfirmFan.Controls.Add(this.label22);
			this.gbConfirmFan.Controls.Add(this.chkSingleFanMultiSingleToConfirm);
			this.gbConfirmFan.Controls.Add(this.label23);
			this.gbConfirmFan.Controls.Add(this.txtSingleAutoPriceToConfirm);
			this.gbConfirmFan.Controls.Add(this.label24);
			this.gbConfirmFan.Controls.Add(this.chkConfirmFanMultiSingle);
			this.gbConfirmFan.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbConfirmFan.Location = new System.Drawing.Point(0, 253);
			this.gbConfirmFan.Name = "gbConfirmFan";
			this.gbConfirmFan.Size = new System.Drawing.Size(539, 191);
			this.gbConfirmFan.TabIndex = 8;
			this.gbConfirmFan.TabStop = false;
			this.gbConfirmFan.Text = "";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(500, 159);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(29, 12);
			this.label15.TabIndex = 35;
			this.label15.Text = "单位:";
			// 
			// txtLowestTotalAddPriceToConfirm
			// 
			this.txtLowestTotalAddPriceToConfirm.Location = new System.Drawing.Point(433, 156);
			this.txtLowestTotalAddPriceToConfirm.Name = "txtLowestTotalAddPriceToConfirm";
			this.txtLowestTotalAddPriceToConfirm.Size = new System.Drawing.Size(59, 21);
			this.txtLowestTotalAddPriceToConfirm.TabIndex = 34;
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(302, 159);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(125, 12);
			this.label16.TabIndex = 33;
			this.label16.Text = "单价（元/㎡）：";
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(210, 159);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(47, 12);
			this.label17.TabIndex = 32;
			this.label17.Text = "单价（元/㎡）：";
			// 
			// txtTotalAreaPriceToConfirm
			// 
			this.txtTotalAreaPriceToConfirm.Location = new System.Drawing.Point(135, 156);
			this.txtTotalAreaPriceToConfirm.Name = "txtTotalAreaPriceToConfirm";
			this.txtTotalAreaPriceToConfirm.Size = new System.Drawing.Size(68, 21);
			this.txtTotalAreaPriceToConfirm.TabIndex = 31;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(28, 159);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(101, 12);
			this.label18.TabIndex = 30;
			this.label18.Text = "单位:";
			// 
			// chkConfirmTotalAreaMultiConfirm
			// 
			this.chkConfirmTotalAreaMultiConfirm.AutoSize = true;
			this.chkConfirmTotalAreaMultiConfirm.Location = new System.Drawing.Point(10, 129);
			this.chkConfirmTotalAreaMultiConfirm.Name = "chkConfirmTotalAreaMultiConfirm";
			this.chkConfirmTotalAreaMultiConfirm.Size = new System.Drawing.Size(186, 16);
			this.chkConfirmTotalAreaMultiConfirm.TabIndex = 29;
			this.chkConfirmTotalAreaMultiConfirm.Text = "";
			this.chkConfirmTotalAreaMultiConfirm.UseVisualStyleBackColor = true;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(500, 105);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(29, 12);
			this.label19.TabIndex = 25;
			this.label19.Text = "单位:";
			// 
			// txtLowestSingleAddPriceToConfirm
			// 
			this.txtLowestSingleAddPriceToConfirm.Location = new System.Drawing.Point(433, 102);
			this.txtLowestSingleAddPriceToConfirm.Name = "txtLowestSingleAddPriceToConfirm";
			this.txtLowestSingleAddPriceToConfirm.Size = new System.Drawing.Size(59, 21);
			this.txtLowestSingleAddPriceToConfirm.TabIndex = 28;
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(302, 105);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(125, 12);
			this.label20.TabIndex = 27;
			this.label20.Text = "单价（元/㎡）：";
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(210, 105);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(47, 12);
			this.label21.TabIndex = 26;
			this.label21.Text = "单位:";
			// 
			// txtAllPriceToConfirm
			// 
			this.txtAllPriceToConfirm.Location = new System.Drawing.Point(135, 102);
			this.txtAllPriceToConfirm.Name = "txtAllPriceToConfirm";
			this.txtAllPriceToConfirm.Size = new System.Drawing.Size(68, 21);
			this.txtAllPriceToConfirm.TabIndex = 24;
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(28, 105);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(101, 12);
			this.label22.TabIndex = 23;
			this.label22.Text = "单价（元/㎡）：";
			// 
			// chkSingleFanMultiSingleToConfirm
			// 
			this.chkSingleFanMultiSingleToConfirm.AutoSize = true;
			this.chkSingleFanMultiSingleToConfirm.Location = new System.Drawing.Point(10, 73);
			this.chkSingleFanMultiSingleToConfirm.Name = "chkSingleFanMultiSingleToConfirm";
			this.chkSingleFanMultiSingleToConfirm.Size = new System.Drawing.Size(210, 16);
			this.chkSingleFanMultiSingleToConfirm.TabIndex = 22;
			this.chkSingleFanMultiSingleToConfirm.Text = "单窗扇按数量自动产生 - 窗扇价格";
			this.chkSingleFanMultiSingleToConfirm.UseVisualStyleBackColor = true;
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(210, 49);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(47, 12);
			this.label23.TabIndex = 21;
			this.label23.Text = "单位:";
			// 
			// txtSingleAutoPriceToConfirm
			// 
			this.txtSingleAutoPriceToConfirm.Location = new System.Drawing.Point(135, 46);
			this.txtSingleAutoPriceToConfirm.Name = "txtSingleAutoPriceToConfirm";
			this.txtSingleAutoPriceToConfirm.Size = new System.Drawing.Size(68, 21);
			this.txtSingleAutoPriceToConfirm.TabIndex = 20;
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(28, 49);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(101, 12);
			this.label24.TabIndex = 19;
			this.label24.Text = "";
			// 
			// chkConfirmFanMultiSingle
			// 
			this.chkConfirmFanMultiSingle.AutoSize = true;
			this.chkConfirmFanMultiSingle.Location = new System.Drawing.Point(10, 20);
			this.chkConfirmFanMultiSingle.Name = "chkConfirmFanMultiSingle";
			this.chkConfirmFanMultiSingle.Size = new System.Drawing.Size(210, 16);
			this.chkConfirmFanMultiSingle.TabIndex = 18;
			this.chkConfirmFanMultiSingle.Text = "";
			this.chkConfirmFanMultiSingle.UseVisualStyleBackColor = true;
			// 
			// gbAutoFan
			// 
			this.gbAutoFan.BackColor = System.Drawing.SystemColors.Control;
			this.gbAutoFan.Controls.Add(this.label14);
			this.gbAutoFan.Controls.Add(this.txtLowestTotalAddPriceToAuto);
			this.gbAutoFan.Controls.Add(this.label13);
			this.gbAutoFan.Controls.Add(this.label12);
			this.gbAutoFan.Controls.Add(this.txtTotalAreaPriceToAuto);
			this.gbAutoFan.Controls.Add(this.label11);
			this.gbAutoFan.Controls.Add(this.chkAutoTotalAreaMultiAuto);
			this.gbAutoFan.Controls.Add(this.label10);
			this.gbAutoFan.Controls.Add(this.txtLowestSingleAddPriceToAuto);
			this.gbAutoFan.Controls.Add(this.label9);
			this.gbAutoFan.Controls.Add(this.label7);
			this.gbAutoFan.Controls.Add(this.txtSingleAreaPrice);
			this.gbAutoFan.Controls.Add(this.label8);
			this.gbAutoFan.Controls.Add(this.chkSingleFanMultiSingleToAuto);
			this.gbAutoFan.Controls.Add(this.label6);
			this.gbAutoFan.Controls.Add(this.txtSingleAutoPriceToAuto);
			this.gbAutoFan.Controls.Add(this.label5);
			this.gbAutoFan.Controls.Add(this.chkAutoFanMultiSingle);
			this.gbAutoFan.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbAutoFan.Location = new System.Drawing.Point(0, 70);
			this.gbAutoFan.Name = "gbAutoFan";
			this.gbAutoFan.Size = new System.Drawing.Size(539, 183);
			this.gbAutoFan.TabIndex = 7;
			this.gbAutoFan.TabStop = false;
			this.gbAutoFan.Text = "";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(500, 159);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(29, 12);
			this.label14.TabIndex = 17;
			this.label14.Text = "单位:";
			// 
			// txtLowestTotalAddPriceToAuto
			// 
			this.txtLowestTotalAddPriceToAuto.Location = new System.Drawing.Point(433, 156);
			this.txtLowestTotalAddPriceToAuto.Name = "txtLowestTotalAddPriceToAuto";
			this.txtLowestTotalAddPriceToAuto.Size = new System.Drawing.Size(59, 21);
			this.txtLowestTotalAddPriceToAuto.TabIndex = 16;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(302, 159);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(125, 12);
			this.label13.TabIndex = 15;
			this.label13.Text = "";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(210, 159);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(47, 12);
			this.label12.TabIndex = 14;
			this.label12.Text = "单位:";
			// 
			// txtTotalAreaPriceToAuto
			// 
			this.txtTotalAreaPriceToAuto.Location = new System.Drawing.Point(135, 156);
			this.txtTotalAreaPriceToAuto.Name = "txtTotalAreaPriceToAuto";
			this.txtTotalAreaPriceToAuto.Size = new System.Drawing.Size(68, 21);
			this.txtTotalAreaPriceToAuto.TabIndex = 13;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(28, 159);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(101, 12);
			this.label11.TabIndex = 12;
			this.label11.Text = "单位:";
			// 
			// chkAutoTotalAreaMultiAuto
			// 
			this.chkAutoTotalAreaMultiAuto.AutoSize = true;
			this.chkAutoTotalAreaMultiAuto.Location = new System.Drawing.Point(10, 129);
			this.chkAutoTotalAreaMultiAuto.Name = "chkAutoTotalAreaMultiAuto";
			this.chkAutoTotalAreaMultiAuto.Size = new System.Drawing.Size(186, 16);
			this.chkAutoTotalAreaMultiAuto.TabIndex = 11;
			this.chkAutoTotalAreaMultiAuto.Text = "";
			this.chkAutoTotalAreaMultiAuto.UseVisualStyleBackColor = true;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(500, 105);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(29, 12);
			this.label10.TabIndex = 7;
			this.label10.Text = "单位:";
			// 
			// txtLowestSingleAddPriceToAuto
			// 
			this.txtLowestSingleAddPriceToAuto.Location = new System.Drawing.Point(433, 102);
			this.txtLowestSingleAddPriceToAuto.Name = "txtLowestSingleAddPriceToAuto";
			this.txtLowestSingleAddPriceToAuto.Size = new System.Drawing.Size(59, 21);
			this.txtLowestSingleAddPriceToAuto.TabIndex = 10;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(302, 105);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(125, 12);
			this.label9.TabIndex = 9;
			this.label9.Text = "价格（元/固定数量）：";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(210, 105);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(47, 12);
			this.label7.TabIndex = 8;
			this.label7.Text = "价格（元/固定数量）：";
			// 
			// txtSingleAreaPrice
			// 
			this.txtSingleAreaPrice.Location = new System.Drawing.Point(135, 102);
			this.txtSingleAreaPrice.Name = "txtSingleAreaPrice";
			this.txtSingleAreaPrice.Size = new System.Drawing.Size(68, 21);
			this.txtSingleAreaPrice.TabIndex = 7;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(28, 105);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(101, 12);
			this.label8.TabIndex = 6;
			this.label8.Text = "单位:";
			// 
			// chkSingleFanMultiSingleToAuto
			// 
			this.chkSingleFanMultiSingleToAuto.AutoSize = true;
			this.chkSingleFanMultiSingleToAuto.Location = new System.Drawing.Point(10, 73);
			this.chkSingleFanMultiSingleToAuto.Name = "chkSingleFanMultiSingleToAuto";
			this.chkSingleFanMultiSingleToAuto.Size = new System.Drawing.Size(258, 16);
			this.chkSingleFanMultiSingleToAuto.TabIndex = 5;
			this.chkSingleFanMultiSingleToAuto.Text = "单窗扇按数量单价自动产生 - 窗扇价格";
			this.chkSingleFanMultiSingleToAuto.UseVisualStyleBackColor = true;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(210, 49);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(47, 12);
			this.label6.TabIndex = 4;
			this.label6.Text = "单位:";
			// 
			// txtSingleAutoPriceToAuto
			// 
			this.txtSingleAutoPriceToAuto.Location = new System.Drawing.Point(135, 46);
			this.txtSingleAutoPriceToAuto.Name = "txtSingleAutoPriceToAuto";
			this.txtSingleAutoPriceToAuto.Size = new System.Drawing.Size(68, 21);
			this.txtSingleAutoPriceToAuto.TabIndex = 2;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(28, 46);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(89, 12);
			this.label5.TabIndex = 1;
			this.label5.Text = "价格（元/计价项）：";
			// 
			// chkAutoFanMultiSingle
			// 
			this.chkAutoFanMultiSingle.AutoSize = true;
			this.chkAutoFanMultiSingle.Location = new System.Drawing.Point(10, 20);
			this.chkAutoFanMultiSingle.Name = "chkAutoFanMultiSingle";
			this.chkAutoFanMultiSingle.Size = new System.Drawing.Size(210, 16);
			this.chkAutoFanMultiSingle.TabIndex = 0;
			this.chkAutoFanMultiSingle.Text = "";
			this.chkAutoFanMultiSingle.UseVisualStyleBackColor = true;
			// 
			// gbAreas
			// 
			this.gbAreas.Controls.Add(this.label4);
			this.gbAreas.Controls.Add(this.txtLowestPriceArea);
			this.gbAreas.Controls.Add(this.label3);
			this.gbAreas.Controls.Add(this.label2);
			this.gbAreas.Controls.Add(this.txtAllPrice);
			this.gbAreas.Controls.Add(this.label1);
			this.gbAreas.Controls.Add(this.chkTotalAreaMultiPrice);
			this.gbAreas.Dock = System.Windows.Forms.DockStyle.Top;
			this.gbAreas.Location = new System.Drawing.Point(0, 0);
			this.gbAreas.Name = "gbAreas";
			this.gbAreas.Size = new System.Drawing.Size(539, 70);
			this.gbAreas.TabIndex = 6;
			this.gbAreas.TabStop = false;
			this.gbAreas.Text = "";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(500, 41);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(29, 12);
			this.label4.TabIndex = 6;
			this.label4.Text = "";
			// 
			// txtLowestPriceArea
			// 
			this.txtLowestPriceArea.Location = new System.Drawing.Point(433, 38);
			this.txtLowestPriceArea.Name = "txtLowestPriceArea";
			this.txtLowestPriceArea.Size = new System.Drawing.Size(61, 21);
			this.txtLowestPriceArea.TabIndex = 5;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(350, 41);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(77, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "单位:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(210, 41);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(47, 12);
			this.label2.TabIndex = 3;
			this.label2.Text = "单价（元/㎡）：";
			// 
			// txtAllPrice
			// 
			this.txtAllPrice.Location = new System.Drawing.Point(135, 38);
			this.txtAllPrice.Name = "txtAllPrice";
			this.txtAllPrice.Size = new System.Drawing.Size(68, 21);
			this.txtAllPrice.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(28, 41);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(77, 12);
			this.label1.TabIndex = 1;
			this.label1.Text = "";
			// 
			// chkTotalAreaMultiPrice
			// 
			this.chkTotalAreaMultiPrice.AutoSize = true;
			this.chkTotalAreaMultiPrice.Location = new System.Drawing.Point(10, 20);
			this.chkTotalAreaMultiPrice.Name = "chkTotalAreaMultiPrice";
			this.chkTotalAreaMultiPrice.Size = new System.Drawing.Size(114, 16);
			this.chkTotalAreaMultiPrice.TabIndex = 0;
			this.chkTotalAreaMultiPrice.Text = "总面积按累计面积";
			this.chkTotalAreaMultiPrice.UseVisualStyleBackColor = true;
			// 
			// pnlItem
			// 
			this.pnlItem.Controls.Add(this.txtItemNCodeName);
			this.pnlItem.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlItem.Location = new System.Drawing.Point(0, 0);
			this.pnlItem.Name = "pnlItem";
			this.pnlItem.Size = new System.Drawing.Size(1031, 30);
			this.pnlItem.TabIndex = 0;
			// 
			// txtItemNCodeName
			// 
			this.txtItemNCodeName.AlwaysPromptItemModel = false;
			this.txtItemNCodeName.CaculateCanEdit = false;
			this.txtItemNCodeName.Caption = "";
			this.txtItemNCodeName.CaptionForeColor = System.Drawing.Color.Black;
			this.txtItemNCodeName.CodeColumnName = "ItemNCode";
			this.txtItemNCodeName.fTVNCodeClassID = 1009;
			this.txtItemNCodeName.IDColumnName = "ItemNCodeID";
			this.txtItemNCodeName.IncludeNCodeForbidden = false;
			this.txtItemNCodeName.Location = new System.Drawing.Point(10, 6);
			this.txtItemNCodeName.Name = "txtItemNCodeName";
			this.txtItemNCodeName.NCodeClassID = 3;
			this.txtItemNCodeName.PopupManageButtonVisible = true;
			this.txtItemNCodeName.PromptBizObjID = 10283;
			this.txtItemNCodeName.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Tree;
			this.txtItemNCodeName.PromptReturnField = "ItemNCode";
			this.txtItemNCodeName.ResetInputPromptDataNextTime = false;
			this.txtItemNCodeName.SelectionStart = 0;
			this.txtItemNCodeName.ShowImageBox = false;
			this.txtItemNCodeName.Size = new System.Drawing.Size(294, 18);
			this.txtItemNCodeName.TabIndex = 12;
			this.txtItemNCodeName.Text = "";
			this.txtItemNCodeName.TextColumnName = "ItemNCodeName";
			this.txtItemNCodeName.TSEditorStyle = ZalveZa.Enums.EditorStyle.ejFind;
			this.txtItemNCodeName.WordWrap = true;
			// 
			// CMProgramSetting_b
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.tsButton);
			this.Name = "CMProgramSetting_b";
			this.Size = new System.Drawing.Size(1031, 512);
			this.tsButton.ResumeLayout(false);
			this.tsButton.PerformLayout();
			this.pnlMain.ResumeLayout(false);
			this.pnlAddPrice.ResumeLayout(false);
			this.gbAddPrice.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grdMain)).EndInit();
			this.pnlLeft.ResumeLayout(false);
			this.gbConfirmFan.ResumeLayout(false);
			this.gbConfirmFan.PerformLayout();
			this.gbAutoFan.ResumeLayout(false);
			this.gbAutoFan.PerformLayout();
			this.gbAreas.ResumeLayout(false);
			this.gbAreas.PerformLayout();
			this.pnlItem.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
