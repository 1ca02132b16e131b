/*
 * Edits one permission group tied to a menu. The user picks a menu, and the page looks up its page
 * URL, display module and business object id. It then sends the group name, description and three
 * flags through ExecuteSP calls, and shows two lazily opened grids: operation rows and button
 * configuration rows. A non-empty pageParms puts the page in edit mode. menuID and bizObjID are
 * filled by edtMenuID_TextChanged and read by the save, delete, grid-set and button-query code.
 * btnGridSet needs lstAdapter, which the operation query's result event sets. btnSetCode also
 * needs EDTOperationSet, which only exists after the second tab has been shown.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ZalveZa.SBBase.Adapter;
using ZalveZa.SBBase.Presentation;
using ZalveZa.AppConfig;
using ZalveZa.Styles;
using ZalveZa.Adapter;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using CYSAREX.Data.Contants;
using ZalveZa.Helper;
using ZalveZa.UIBase;

namespace ZalveZa.SBBase
{
	/// <summary>
	/// 新增权限组
	/// </summary>
	public class frmAddOperation
		:ZalveZa.UIBase.UIPageBase
	{
		#region  组件生成代码		
		
		private ZalveZa.UIControl.TSAutoPanel frmAddOtPanel;
		/// <summary>
		/// Refreshed from edtMenuID.SelectedID on each text change and empty until a menu is
		/// picked. Save and delete store it into an int MenuID column, so it must hold digits.
		/// </summary>
		private string menuID = string.Empty;
		/// <summary>
		/// Taken from the page URL's BizObjID value or from btnGridSet. OpenButtonQuery passes it
		/// on, and only the value at that first open is used.
		/// </summary>
		private string bizObjID = string.Empty;
		/// <summary>
		/// Empty in add mode. In edit mode it filters on the menu's group code, e.g. MenuID "123"
		/// gives OperationGroupCode='B12300.A'.
		/// </summary>
		public string mstrCriteria = "";
		/// <summary>
		/// 0 while adding and 1 once an existing group is shown, either from pageParms or after a
		/// successful add. btnGridSet merges stored group rows only when it is 1.
		/// </summary>
		private int menuRedio;
		private bool isOperationQueryOpened;
		private bool isButtonQueryOpened;
		private SBOperationDetail_Query operationQuery;
		/// <summary>
		/// Assigned only by frmAddOperation_UIOpenResult. btnGridSet and btnSetCode read its data
		/// source.
		/// </summary>
		private SBOperationDetail_Result lstAdapter;
		private ERP_BizMTButton_Query buttonQuery;
		/// <summary>
		/// Null until the button tab is first shown. btnSetCode returns early while it is null.
		/// </summary>
		private ERP_BizMTButton_Result EDTOperationSet;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private ERPToolButton btnClose;
		private ERPToolButton btnAdd;
		private ERPToolButton btnEdit;
		private ERPToolButton btnGridSet;
		private ERPToolButton btnDelete;
		private ERPToolButton btnSetCode;
		private TSEditor edtOptDisplayModuleName;
		private TSEditor edtMenuID;
		private TSEditor edtPageURL;
		private TSEditor edtDescription;
		private TSEditor edtBizObjID;
		private TSEditor edtOperationGroup;
		private TSEditor edtOperationGroupType;
		private System.Windows.Forms.CheckBox cbForbidden2MT;
		private System.Windows.Forms.CheckBox cbForbidden2RENVATOR;
		private System.Windows.Forms.CheckBox cbForbidden2SOLRELIA;
		private System.Windows.Forms.Panel panel2;
		private TSDataGridViewExt grdList_A;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private TSDataGridViewExt grdList_B;
		
		/// <summary>
		/// 权限组新增界面构造函数
		/// </summary>
		/// <param name="pageParms">窗口传入参数</param>
		public frmAddOperation(StringDict pageParms) 
		{	
			// Controls must exist before InitAutoPanel moves the editors onto the layout panel.
			InitializeComponent();
			InitAutoPanel();
			this.DialogSizeAuto = true;
			this.PageTitle = "";
			btnClose.Image=Sheet.GetButtonImage("btnClose");
			btnAdd.Image=Sheet.GetButtonImage("btnSave");
			btnEdit.Image=Sheet.GetButtonImage("btnSave");
			btnGridSet.Image=Sheet.GetButtonImage("btnConfig");
			btnDelete.Image= Sheet.GetButtonImage("btnDelete");
			btnSetCode.Image=Sheet.GetButtonImage("btnEnterView");
			// The handler is attached before the edit-mode fields are filled, so any text change
			// they cause also runs the lookups. The group name is set after MenuID so the passed
			// value is the one kept.
			edtMenuID.TextChanged += new EventHandler(edtMenuID_TextChanged);
			// Edit mode. The flag values go through Convert.ToBoolean, so they must be strings
			// such as "True" or "False"; a value like "1" throws FormatException.
			if (pageParms != null  &&  pageParms.Count>0)
			{
				menuRedio = 1;
				this.PageTitle = "";
				btnDelete.Visible = true;
				btnGridSet.Visible = true;
				// Menu and business object identify the group, so they are locked while editing.
				edtMenuID.ReadOnly=true;
				edtBizObjID.ReadOnly=true;
				edtMenuID.SelectedID=pageParms["MenuID"];
				edtOperationGroup.Text=pageParms["OperationGroup"];
				edtDescription.Text=pageParms["Description"];
				this.btnAdd.Visible = false;
				btnEdit.Visible = true;
				this.cbForbidden2MT.Checked = Convert.ToBoolean(pageParms["Forbidden2MT"]);
				this.cbForbidden2RENVATOR.Checked = Convert.ToBoolean(pageParms["Forbidden2RENVATOR"]);
				this.cbForbidden2SOLRELIA.Checked=Convert.ToBoolean(pageParms["Forbidden2SOLRELIA"]);
				mstrCriteria = string.Format("OperationGroupCode='B{0}00.A'", pageParms["MenuID"]);
			}
			// Opened in both modes; in add mode the Criteria passed is empty.
			OpenOperationQuery();
		}

		/// <summary>
		/// 初始化自动布局面板
		/// </summary>
		private void InitAutoPanel()
		{
			// Lays the editors out as three columns by three rows: menu, name, description;
			// business object, module, URL; then the three check boxes.
			frmAddOtPanel = new ZalveZa.UIControl.TSAutoPanel();
			int rowIndex = 0;
			frmAddOtPanel.Controls.Add(edtMenuID);
			frmAddOtPanel.SetControlPosition(edtMenuID, 0, rowIndex, 1, 1);
			frmAddOtPanel.Controls.Add(edtOperationGroup);
			frmAddOtPanel.SetControlPosition(edtOperationGroup, 1, rowIndex, 1, 1);
			frmAddOtPanel.Controls.Add(edtDescription);
			frmAddOtPanel.SetControlPosition(edtDescription, 2, rowIndex, 1, 1);
			rowIndex++;
			frmAddOtPanel.Controls.Add(edtBizObjID);
			frmAddOtPanel.SetControlPosition(edtBizObjID, 0, rowIndex, 1, 1);
			frmAddOtPanel.Controls.Add(edtOptDisplayModuleName);
			frmAddOtPanel.SetControlPosition(edtOptDisplayModuleName, 1, rowIndex, 1, 1);
			frmAddOtPanel.Controls.Add(edtPageURL);
			frmAddOtPanel.SetControlPosition(edtPageURL, 2, rowIndex, 1, 1);
			rowIndex++;
			frmAddOtPanel.Controls.Add(cbForbidden2MT);
			frmAddOtPanel.SetControlPosition(cbForbidden2MT, 0, rowIndex, 1, 1);
			frmAddOtPanel.Controls.Add(cbForbidden2RENVATOR);
			frmAddOtPanel.SetControlPosition(cbForbidden2RENVATOR, 1, rowIndex, 1, 1);
			frmAddOtPanel.Controls.Add(cbForbidden2SOLRELIA);
			frmAddOtPanel.SetControlPosition(cbForbidden2SOLRELIA, 2, rowIndex, 1, 1);
			rowIndex++;
			frmAddOtPanel.Dock = DockStyle.None;
			// Placed at y 40, below the 25-pixel tool strip.
			frmAddOtPanel.Location = new Point(0, 40);
			int rowHeight = 25;
			// Height is rows times row height, 3 × 25 = 75. Width is the page width at this point,
			// which is 1000 after InitializeComponent.
			frmAddOtPanel.Size = new Size(this.Size.Width, rowIndex * rowHeight);
			this.Controls.Add(frmAddOtPanel);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Defaults match add mode: btnEdit, btnDelete and btnSetCode start hidden. The RENVATOR
		/// and SOLRELIA boxes start checked and MT unchecked. The editors are created here but
		/// positioned by InitAutoPanel.
		/// </summary>
		private void InitializeComponent()
		{
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnClose = new ERPToolButton();
			this.btnAdd = new ERPToolButton();
			this.btnEdit = new ERPToolButton();
			this.btnGridSet = new ERPToolButton();
			this.btnDelete = new ERPToolButton();
			this.btnSetCode = new ERPToolButton();
			this.edtMenuID = new TSEditor();
			this.edtOptDisplayModuleName = new TSEditor();
			this.edtPageURL = new TSEditor();
			this.edtDescription = new TSEditor();
			this.edtBizObjID = new TSEditor();
			this.edtOperationGroup = new TSEditor();
			this.edtOperationGroupType = new TSEditor();
			this.cbForbidden2MT = new System.Windows.Forms.CheckBox();
			this.cbForbidden2RENVATOR = new System.Windows.Forms.CheckBox();
			this.cbForbidden2SOLRELIA = new System.Windows.Forms.CheckBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabControl1.SuspendLayout();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage1.SuspendLayout();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage2.SuspendLayout();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.panel2 = new System.Windows.Forms.Panel();
			this.grdList_A = new TSDataGridViewExt();
			this.grdList_B = new TSDataGridViewExt();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdList_A)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grdList_B)).BeginInit();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.btnClose,
				this.btnAdd,
				this.btnEdit,
				this.btnDelete,
				this.btnGridSet,
				this.btnSetCode});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(880, 25);
			this.toolStrip1.TabIndex = 2;
			this.toolStrip1.Text = "";
			this.toolStrip1.BackColor = System.Drawing.Color.White;
			// 
			// btnClose
			// 
			this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(33, 22);
			this.btnClose.Text = "";
			this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnAdd.Name = "btnAddSubmit";
			this.btnAdd.Size = new System.Drawing.Size(33, 22);
			this.btnAdd.Text = "";
			this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnAdd.Visible = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnEdit
			// 
			this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnEdit.Name = "btnEditSubmit";
			this.btnEdit.Size = new System.Drawing.Size(33, 22);
			this.btnEdit.Text = "";
			this.btnEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnEdit.Visible = false;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// btnGridSet
			// 
			this.btnGridSet.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnGridSet.Name = "btnGridSet";
			this.btnGridSet.Size = new System.Drawing.Size(81, 22);
			this.btnGridSet.Text = "";
			this.btnGridSet.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnGridSet.Click += new System.EventHandler(this.btnGridSet_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(33, 22);
			this.btnDelete.Text = "";
			this.btnDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnDelete.Visible = false;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnSetCode
			// 
			this.btnSetCode.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnSetCode.Name = "btnSetCode";
			this.btnSetCode.Size = new System.Drawing.Size(33, 22);
			this.btnSetCode.Text = "";
			this.btnSetCode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnSetCode.Visible = false;
			this.btnSetCode.Click += new System.EventHandler(this.btnSetCode_Click);
			// 
			// edtMenuID
			// 
			this.edtMenuID.AlwaysPromptItemModel = false;
			this.edtMenuID.Caption = "";
			this.edtMenuID.CodeColumnName = "MenuName";
			this.edtMenuID.CodeColumnName = "MenuID";
			this.edtMenuID.GetFocusMember = enTSTextBoxMemberType.Text;
			this.edtMenuID.IDColumnName = "MenuID";
			this.edtMenuID.IncludeNCodeForbidden = false;
			this.edtMenuID.ListColumns.Add("MenuID");
			this.edtMenuID.ListColumns.Add("MenuName");
			this.edtMenuID.Name = "txtMenuName";
			this.edtMenuID.NCodeClassID = 0;
			this.edtMenuID.PopupManageButtonVisible = true;
			this.edtMenuID.PromptBizObjID = 25;
			this.edtMenuID.PromptButtonType = enPromptButtonType.Popup;
			this.edtMenuID.PromptStepAllowNotExists = true;
			this.edtMenuID.ResetInputPromptDataNextTime = false;
			this.edtMenuID.SelectionStart = 0;
			this.edtMenuID.ShowImageBox = false;
			this.edtMenuID.Height = 20;
			this.edtMenuID.TabIndex = 1;
			this.edtMenuID.Text = "";
			this.edtMenuID.TextColumnName = "MenuName";
			this.edtMenuID.ValueMember = enTSTextBoxMemberType.Text;
			this.edtMenuID.WordWrap = true;
			// 
			// edtOptDisplayModuleName
			// 
			this.edtOptDisplayModuleName.AlwaysPromptItemModel = false;
			this.edtOptDisplayModuleName.CanBeEmpty = true;
			this.edtOptDisplayModuleName.Caption = "";
			this.edtOptDisplayModuleName.IncludeNCodeForbidden = false;
			this.edtOptDisplayModuleName.Name = "txtOptDisplayModuleName";
			this.edtOptDisplayModuleName.NCodeClassID = 0;
			this.edtOptDisplayModuleName.PromptBizObjID = 0;
			this.edtOptDisplayModuleName.ResetInputPromptDataNextTime = false;
			this.edtOptDisplayModuleName.SelectionStart = 0;
			this.edtOptDisplayModuleName.ShowImageBox = false;
			this.edtOptDisplayModuleName.Height = 20;
			this.edtOptDisplayModuleName.TabIndex = 5;
			this.edtOptDisplayModuleName.Text = "";
			this.edtOptDisplayModuleName.ValueMember = enTSTextBoxMemberType.Text;
			this.edtOptDisplayModuleName.WordWrap = true;
			this.edtOptDisplayModuleName.ReadOnly = true;
			// 
			// edtPageURL
			// 
			this.edtPageURL.AlwaysPromptItemModel = false;
			this.edtPageURL.CanBeEmpty = true;
			this.edtPageURL.Caption = "";
			this.edtPageURL.IncludeNCodeForbidden = false;
			this.edtPageURL.Name = "txtPageURL";
			this.edtPageURL.NCodeClassID = 0;
			this.edtPageURL.PromptBizObjID = 0;
			this.edtPageURL.ResetInputPromptDataNextTime = false;
			this.edtPageURL.SelectionStart = 0;
			this.edtPageURL.ShowImageBox = false;
			this.edtPageURL.Height = 20;
			this.edtPageURL.TabIndex = 6;
			this.edtPageURL.Text = "";
			this.edtPageURL.ValueMember = enTSTextBoxMemberType.Text;
			this.edtPageURL.WordWrap = true;
			this.edtPageURL.ReadOnly = true;
			// 
			// edtDescription
			// 
			this.edtDescription.AlwaysPromptItemModel = false;
			this.edtDescription.CanBeEmpty = true;
			this.edtDescription.Caption = "";
			this.edtDescription.IncludeNCodeForbidden = false;
			this.edtDescription.Name = "txtDescription";
			this.edtDescription.NCodeClassID = 0;
			this.edtDescription.PromptBizObjID = 0;
			this.edtDescription.ResetInputPromptDataNextTime = false;
			this.edtDescription.SelectionStart = 0;
			this.edtDescription.ShowImageBox = false;
			this.edtDescription.Height = 20;
			this.edtDescription.TabIndex = 3;
			this.edtDescription.Text = "";
			this.edtDescription.ValueMember = enTSTextBoxMemberType.Text;
			this.edtDescription.WordWrap = true;
			// 
			// edtBizObjID
			// 
			this.edtBizObjID.AlwaysPromptItemModel = false;
			this.edtBizObjID.CanBeEmpty = true;
			this.edtBizObjID.Caption = "";
			this.edtBizObjID.IncludeNCodeForbidden = false;
			this.edtBizObjID.Name = "txtBizObjID";
			this.edtBizObjID.NCodeClassID = 0;
			this.edtBizObjID.PromptBizObjID = 0;
			this.edtBizObjID.ResetInputPromptDataNextTime = false;
			this.edtBizObjID.SelectionStart = 0;
			this.edtBizObjID.ShowImageBox = false;
			this.edtBizObjID.Height = 20;
			this.edtBizObjID.TabIndex = 4;
			this.edtBizObjID.Text = "";
			this.edtBizObjID.ValueMember = enTSTextBoxMemberType.Text;
			this.edtBizObjID.WordWrap = true;
			// 
			// edtOperationGroup
			// 
			this.edtOperationGroup.AlwaysPromptItemModel = false;
			this.edtOperationGroup.CanBeEmpty = false;
			this.edtOperationGroup.Caption = "";
			this.edtOperationGroup.IncludeNCodeForbidden = false;
			this.edtOperationGroup.Name = "txtOperationGroup";
			this.edtOperationGroup.NCodeClassID = 0;
			this.edtOperationGroup.PromptBizObjID = 0;
			this.edtOperationGroup.ResetInputPromptDataNextTime = false;
			this.edtOperationGroup.SelectionStart = 0;
			this.edtOperationGroup.ShowImageBox = false;
			this.edtOperationGroup.Height = 20;
			this.edtOperationGroup.TabIndex = 2;
			this.edtOperationGroup.Text = "";
			this.edtOperationGroup.ValueMember = enTSTextBoxMemberType.Text;
			this.edtOperationGroup.WordWrap = true;
			// 
			// edtOperationGroupType
			// 
			this.edtOperationGroupType.AlwaysPromptItemModel = false;
			this.edtOperationGroupType.CanBeEmpty = false;
			this.edtOperationGroupType.Caption = "";
			this.edtOperationGroupType.IncludeNCodeForbidden = false;
			this.edtOperationGroupType.Name = "txtOperationGroupType";
			this.edtOperationGroupType.NCodeClassID = 0;
			this.edtOperationGroupType.PromptBizObjID = 0;
			this.edtOperationGroupType.PromptButtonType = enPromptButtonType.Prompt;
			this.edtOperationGroupType.ResetInputPromptDataNextTime = false;
			this.edtOperationGroupType.SelectionStart = 0;
			this.edtOperationGroupType.ShowImageBox = false;
			this.edtOperationGroupType.Height = 20;
			this.edtOperationGroupType.TabIndex = 29;
			this.edtOperationGroupType.Text = "";
			this.edtOperationGroupType.ValueMember = enTSTextBoxMemberType.Text;
			this.edtOperationGroupType.WordWrap = true;
			// 
			// cbForbidden2MT
			// 
			this.cbForbidden2MT.AutoSize = true;
			this.cbForbidden2MT.Checked = false;
			this.cbForbidden2MT.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.cbForbidden2MT.Name = "cbForbidden2MT";
			this.cbForbidden2MT.Height = 20;
			this.cbForbidden2MT.TabIndex = 7;
			this.cbForbidden2MT.Text = "";
			this.cbForbidden2MT.UseVisualStyleBackColor = true;
			// 
			// cbForbidden2RENVATOR
			// 
			this.cbForbidden2RENVATOR.AutoSize = true;
			this.cbForbidden2RENVATOR.Checked = true;
			this.cbForbidden2RENVATOR.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbForbidden2RENVATOR.Name = "cbForbidden2RENVATOR";
			this.cbForbidden2RENVATOR.Height = 20;
			this.cbForbidden2RENVATOR.TabIndex = 8;
			this.cbForbidden2RENVATOR.Text = "";
			this.cbForbidden2RENVATOR.UseVisualStyleBackColor = true;
			// 
			// cbForbidden2SOLRELIA
			// 
			this.cbForbidden2SOLRELIA.AutoSize = true;
			this.cbForbidden2SOLRELIA.Checked = true;
			this.cbForbidden2SOLRELIA.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbForbidden2SOLRELIA.Name = "cbForbidden2SOLRELIA";
			this.cbForbidden2SOLRELIA.Height = 20;
			this.cbForbidden2SOLRELIA.TabIndex = 9;
			this.cbForbidden2SOLRELIA.Text = "";
			this.cbForbidden2SOLRELIA.UseVisualStyleBackColor = true;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 35);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(880, 362);
			this.tabControl1.TabIndex = 1;
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBox1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(853, 336);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBox2);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(853, 336);
			this.tabPage2.TabIndex = 0;
			this.tabPage2.Text = "";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.grdList_A);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.Location = new System.Drawing.Point(3, 59);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(847, 274);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.grdList_B);
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox2.Location = new System.Drawing.Point(3, 59);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(847, 274);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.tabControl1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 30);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(880, 430);
			this.panel2.TabIndex = 23;
			// 
			// grdList_A
			// 
			this.grdList_A.AllowUserToDeleteRows = false;
			this.grdList_A.AllowUserToOrderColumns = true;
			this.grdList_A.CanPaste = true;
			this.grdList_A.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdList_A.IncludeNCodeForbidden = false;
			this.grdList_A.Location = new System.Drawing.Point(3, 17);
			this.grdList_A.Name = "grdList_A";
			this.grdList_A.ReadOnly = true;
			this.grdList_A.RowTemplate.Height = 23;
			this.grdList_A.Size = new System.Drawing.Size(880, 430);
			this.grdList_A.TabIndex = 10;
			// 
			// grdList_B
			// 
			this.grdList_B.AllowUserToDeleteRows = false;
			this.grdList_B.AllowUserToOrderColumns = true;
			this.grdList_B.CanPaste = true;
			this.grdList_B.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grdList_B.IncludeNCodeForbidden = false;
			this.grdList_B.Location = new System.Drawing.Point(3, 17);
			this.grdList_B.Name = "grdList_B";
			this.grdList_B.ReadOnly = true;
			this.grdList_B.RowTemplate.Height = 23;
			this.grdList_B.Size = new System.Drawing.Size(880, 430);
			this.grdList_B.TabIndex = 10;
			// 
			// frmAddOperation
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.panel2);
			this.Name = "frmAddOperation";
			this.Size = new System.Drawing.Size(1000, 575);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdList_A)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grdList_B)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		#region 消息处理函数
		/// <summary>
		/// 根据所选菜单带出页面地址、显示模块和业务对象
		/// </summary>
		private void edtMenuID_TextChanged(object sender, EventArgs e) 
		{
			try 
			{
				// A null selection gives "" and an early return, leaving the other fields
				// untouched.
				menuID = (this.edtMenuID.SelectedID == null ? "" : this.edtMenuID.SelectedID.ToString());
				if (menuID == "")
				{
					return;
				}
				// Overwrites any typed group name with the menu's display text.
				this.edtOperationGroup.Text = this.edtMenuID.Text;

				int returnCode = 0;
				enDataProxyError enunError = default(enDataProxyError);
				string errorInfo = "";
				string criteria = "";
				// int.Parse throws on a non-numeric id; the catch below reports it.
				criteria = "MenuID = " + int.Parse(menuID);
				DataView dvPage = WSSynCaller.GetOnePage(false, 25000, "PageURL,DisplayModel", criteria, ref returnCode, ref enunError, ref errorInfo);
				WinFunction.ParseDBReturn(returnCode, enunError, errorInfo);

				string displayModel = string.Empty;
				// Only the first matching row is used. When nothing matches, URL and module are
				// both cleared.
				if (dvPage != null && dvPage.Count > 0)
				{
					this.edtPageURL.Text = dvPage[0].Row["PageURL"].ToString();
					displayModel = dvPage[0].Row["DisplayModel"].ToString();
					// The second lookup is keyed on the DisplayModel value, inserted unquoted into
					// the criteria.
					criteria = "OptDisplayModuleID = " + displayModel;
					DataView dvModule = WSSynCaller.GetOnePage(false, 17700, "OptDisplayModuleName", criteria, ref returnCode, ref enunError, ref errorInfo);
					WinFunction.ParseDBReturn(returnCode, enunError, errorInfo);
					if (dvModule != null && dvModule.Count > 0)
					{
						this.edtOptDisplayModuleName.Text = dvModule[0].Row["OptDisplayModuleName"].ToString();
					}
					else
					{
						this.edtOptDisplayModuleName.Text = "";
					}
				}
				else
				{
					this.edtPageURL.Text = "";
					this.edtOptDisplayModuleName.Text = "";
				}

				// The business object id is derived only from URLs containing "BizObjID=";
				// otherwise the editor is cleared.
				if (this.edtPageURL.Text == "" || !this.edtPageURL.Text.Contains("BizObjID="))
				{
					this.edtBizObjID.Text = "";
					return;
				}

				string pageURL = this.edtPageURL.Text;
				// The index comes from the first '=' of the whole URL, and cutting at '&' leaves
				// it valid while that '=' precedes any '&'. Example: "Page.aspx?BizObjID=42&x=1"
				// gives index 18, the cut keeps "Page.aspx?BizObjID=42", and Substring(19) is
				// "42".
				int index = pageURL.IndexOf('=');
				if (pageURL.Contains("&"))
				{
					pageURL = pageURL.Split(new char[] { '&' })[0].ToString();
				}
				this.edtBizObjID.Text = pageURL.Substring(index + 1);
				// A trimmed copy is kept for OpenButtonQuery and btnGridSet.
				bizObjID = this.edtBizObjID.Text.Trim();
			} 
			catch (Exception exc)
			{
				//处理错误
				WinFunction.DealWithError(exc);
			}
		}

		/// <summary>
		/// “关闭”按钮点击事件处理函数
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception exc)
			{
				//处理错误
				WinFunction.DealWithError(exc);
			}
		}

		/// <summary>
		/// “删除”按钮点击事件处理函数
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e) 
		{
			try 
			{
				if(WinFunction.ShowConfirmMessage("确认删除该权限组，是否继续？") == DialogResult.Yes)
				{
					// A one-row table holding only MenuID is passed to ExecuteSP. The page closes
					// after the call returns.
					DataTable data = new DataTable();
					data.Columns.Add("MenuID", typeof(int));  

					DataRow row1;
					row1 = data.NewRow();
					row1["MenuID"] = menuID;
					data.Rows.Add(row1);

					DataView dvOperationRights = null;
					DataSet dsOperationRights = null;

					data.AcceptChanges();
					ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(2009205, data, ref dvOperationRights, ref dsOperationRights);
					Close();
				}
				else
				{
					return;
				}
			} 
			catch (Exception exc)
			{
				//处理错误
				WinFunction.DealWithError(exc);
			}
		}

		/// <summary>
		/// “保存”按钮点击事件处理函数
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e) 
		{
			DataRow row;
			try 
			{
				// Both the stored id and the editor text must be non-empty, so a cleared editor is
				// rejected even if menuID still holds an old value.
				if (menuID == "" || this.edtMenuID.Text == "")
				{
					WinFunction.ShowErrorMessage("请选择有效的功能菜单！");
					return;
				}
				if (edtOperationGroup.Text == "")
				{
					WinFunction.ShowErrorMessage("权限名称不可为空！");
					return;
				}

				// Same column layout as btnEdit_Click; the two differ only in the number passed to
				// ExecuteSP.
				DataTable dt = new DataTable();
				dt.Columns.Add("MenuID", typeof(int));
				dt.Columns.Add("OperationGroup", typeof(string));
				dt.Columns.Add("Description", typeof(string));
				dt.Columns.Add("Forbidden2MT", typeof(int));
				dt.Columns.Add("Forbidden2RENVATOR", typeof(int));
				dt.Columns.Add("Forbidden2SOLRELIA", typeof(int));

				row = dt.NewRow();
				row["MenuID"] = menuID;
				row["OperationGroup"] = edtOperationGroup.Text.Trim();
				row["Description"] = edtDescription.Text.Trim();
				// Check boxes are stored as 1 or 0 in int columns.
				row["Forbidden2MT"] = (this.cbForbidden2MT.Checked ? 1 : 0);
				row["Forbidden2RENVATOR"] = (this.cbForbidden2RENVATOR.Checked ? 1 : 0);
				row["Forbidden2SOLRELIA"] = (this.cbForbidden2SOLRELIA.Checked ? 1 : 0);
				dt.Rows.Add(row);
				dt.AcceptChanges();

				DataView dvAdapteredTable = null;
				DataSet dsAdapteredTable = null;
				ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(2009203, dt, ref dvAdapteredTable, ref dsAdapteredTable);

				// Refreshes the grid on the visible tab. buttonQuery is set whenever the second
				// tab is selected, because selecting it calls OpenButtonQuery.
				if (this.tabControl1.SelectedTab != this.tabPage1){
					this.buttonQuery.PerformAction("btnEditSubmit");
				}else{
					this.operationQuery.PerformAction("btnAddSubmit");
				}

				// Switches the page into edit mode in place, matching the constructor's pageParms
				// branch, so btnGridSet can merge stored rows afterwards.
				menuRedio = 1;
				this.PageTitle = "";
				btnSetCode.Visible = false;
				btnDelete.Visible = true;
				btnGridSet.Visible = true;
				edtMenuID.ReadOnly = true;
				edtBizObjID.ReadOnly = true;
				btnAdd.Visible = false;
				btnEdit.Visible = true;
			} 
			catch (Exception exc)
			{
				//处理错误
				WinFunction.DealWithError(exc);
			}
		}

		/// <summary>
		/// “修改保存”按钮点击事件处理函数
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e) {
			DataRow row;
			try 
			{
				// Unlike btnAdd_Click, no menu or name check is made before sending.
				DataTable dt = new DataTable();
				dt.Columns.Add("MenuID", typeof(int));
				dt.Columns.Add("OperationGroup", typeof(string));
				dt.Columns.Add("Description", typeof(string));
				dt.Columns.Add("Forbidden2MT", typeof(int));
				dt.Columns.Add("Forbidden2RENVATOR", typeof(int));
				dt.Columns.Add("Forbidden2SOLRELIA", typeof(int));

				row = dt.NewRow();
				row["MenuID"] = menuID;
				row["OperationGroup"] = edtOperationGroup.Text.Trim();
				row["Description"] = edtDescription.Text.Trim();
				row["Forbidden2MT"] = (this.cbForbidden2MT.Checked ? 1 : 0);
				row["Forbidden2RENVATOR"] = (this.cbForbidden2RENVATOR.Checked ? 1 : 0);
				row["Forbidden2SOLRELIA"] = (this.cbForbidden2SOLRELIA.Checked ? 1 : 0);
				dt.Rows.Add(row);
				dt.AcceptChanges();

				DataView dvAdapteredTable = null;
				DataSet dsAdapteredTable = null;
				ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(2009204, dt, ref dvAdapteredTable, ref dsAdapteredTable);

				if (this.tabControl1.SelectedTab != this.tabPage1){
					this.buttonQuery.PerformAction("btnEditSubmit");
				}else{
					// The operation tab also calls PerformQuery4Refresh after the action.
					this.operationQuery.PerformAction("btnAddSubmit");
					this.operationQuery.PerformQuery4Refresh();
				}
			} 
			catch (Exception exc)
			{
				//处理错误
				WinFunction.DealWithError(exc);
			}
		}

		/// <summary>
		/// 根据页面按钮配置生成权限按钮
		/// </summary>
		private void btnGridSet_Click(object sender, System.EventArgs e) {
			try 
			{
				// Works on the result adapter's own table, so added rows show directly in
				// grdList_A.
				DataTable dt = this.lstAdapter.ReadDataSource().Table;
				string operationGroup = edtOperationGroup.Text.Trim();
				string bizObjCode = edtBizObjID.Text.Trim();
				// With no business object, the grid is reset to a single blank row.
				if (bizObjCode == "")
				{
					dt.Clear();
					dt.Rows.Add(dt.NewRow());
					return;
				}

				int returnCode = 0;
				enDataProxyError enunError = default(enDataProxyError);
				string errorInfo = "";
				string criteria = "";
				bizObjID = bizObjCode;
				// Lists the business object's buttons, excluding a fixed set of actions and
				// backslash captions. int.Parse throws on a non-numeric code.
				criteria = string.Format("\r\nBizObjID = {0}  and MTButtonText <> '\\' and MTButtonAction not in ('btnReflash','btnFilter',\r\n'PreviewReport','PageConfig','GenReportTemp','ReportTemplateConfig1','ReportTemplateConfig2','DirectPrint','btnMoreNew','NavigateFirst','NavigatePrevious',\r\n'NavigateNext','NavigateLast','Copy','Match','btnMore')", int.Parse(bizObjCode));
				DataView dv = WSSynCaller.GetOnePage(false ,19900, "MTButtonAction,MTButtonText", criteria, ref returnCode, ref enunError, ref errorInfo);
				WinFunction.ParseDBReturn(returnCode, enunError, errorInfo);

				if (dt.Rows.Count > 0 && dt.Rows[dt.Rows.Count-1]["OperationName"].ToString() == "")
				{
					dt.Rows.Remove(dt.Rows[dt.Rows.Count-1]);
				}

				// Quotes in the id are doubled before it goes into the literal. Example:
				// SelectedID 7 gives OperationGroupCode='B700.A'. Stored rows whose OperationID is
				// already present are skipped.
				if (menuRedio==1) {
					//权限按钮组最后追加“更多”按钮
					criteria = string.Format("OperationGroupCode='B{0}00.A'", Convert.ToString(edtMenuID.SelectedID).Replace("'", "''"));
					DataView dvButtonGroup = WSSynCaller.GetOnePage(false ,2009200, criteria, ref returnCode, ref enunError, ref errorInfo);
					WinFunction.ParseDBReturn(returnCode, enunError, errorInfo);
					foreach (DataRow dr in dvButtonGroup.Table.Rows) {
						if(dt.Select(string.Format("OperationID = {0}",dr["OperationID"].ToString())).Length != 0)
							continue;
						dt.ImportRow(dr);
					}
				}

				DataRow newRow;
				newRow=dt.NewRow();
				// Each button becomes an operation row. Example: group "Sales", button "Save" with
				// action "btnSave", and object "42" give name "Sales_Save" and code "42_btnSave".
				// The group code uses the menuID field.
				foreach (DataRow dr in dv.Table.Rows) {
					newRow = dt.NewRow();
					newRow["OperationGroupCode"] = "B" + menuID.ToString().Trim() + "00.A";
					newRow["OperationType"]=2;
					newRow["OperationName"] = operationGroup + "_" + dr["MTButtonText"].ToString();
					newRow["Description"] = operationGroup;
					newRow["DisplayModel"]=0;
					newRow["ButtonOperationCode"] = bizObjCode + "_" + dr["MTButtonAction"].ToString();
					newRow["Forbidden2RENVATOR"]=1;
					newRow["Forbidden2SOLRELIA"]=1;
					// A button is skipped when an existing OperationName matches the LIKE patterns
					// built from its text, so buttons already listed are not added again.
					if (dt.Select(string.Format("OperationName like '%_{0}' or OperationName like '{0}'", dr["MTButtonText"].ToString())).Length != 0)
						continue;
					dt.Rows.Add(newRow);
				}

				// The trailing blank row stays for manual entry and is removed on the next run.
				newRow=dt.NewRow();
				dt.Rows.Add(newRow);
			} 
			catch (Exception exc)
			{
				//处理错误
				WinFunction.DealWithError(exc);
			}
		}

		/// <summary>
		/// 为按钮配置填充权限按钮编码
		/// </summary>
		private void btnSetCode_Click(object sender, System.EventArgs e) {
			try 
			{
				// ToTable gives a separate copy of the operation rows; tal below is the button
				// grid's live table.
				DataTable newData = this.lstAdapter.ReadDataSource().ToTable();
				if (this.EDTOperationSet == null)
					return;

				DataTable tal = EDTOperationSet.ReadDataSource().Table;
				foreach (DataRow drwNew in newData.Rows)
				{
					// The code is split on '_' and part [1] is matched to MTButtonAction. Example:
					// "42_btnSave" matches "btnSave". Codes without '_' are skipped.
					string butAction = drwNew["ButtonOperationCode"].ToString();
					if (butAction.Split('_').Length < 2)
						continue;

					foreach (DataRow drw in tal.Rows)
					{
						// Only empty codes are filled. Once a row is filled it is skipped, so the
						// first operation row with a given action wins.
						if (drw["ButtonOperationCode"].ToString() != "")
							continue;
						if ((drw["MTButtonAction"].ToString()) == (butAction.Split('_')[1]))
						{
							drw["ButtonOperationCode"] = drwNew["ButtonOperationCode"];
						}
					}
				}
			} 
			catch (Exception exc)
			{
				//处理错误
				WinFunction.DealWithError(exc);
			}
		}
		
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {
			try 
			{
				// Any tab other than tabPage1 is the button tab. Each query opens once; later
				// switches only swap the toolbar buttons.
				if (tabControl1.SelectedTab != this.tabPage1) {
					OpenButtonQuery();
					btnGridSet.Visible = false;
					btnSetCode.Visible = true;
				}			
				else
				{
					OpenOperationQuery();
					btnSetCode.Visible = false;
					btnGridSet.Visible = true;
				}
			} 
			catch (Exception exc)
			{
				//处理错误
				WinFunction.DealWithError(exc);
			}
		}

		/// <summary>
		/// 界面加载完成后触发
		/// </summary>
		public override void PreShowPage() {
			// The base preparation runs before the page-ready event is raised.
			base.PreShowPage();
			UIReadyEventArgs myArg = new UIReadyEventArgs();
			this.OnPageReady(myArg);
		}

		/// <summary>
		/// 点击按钮时触发的消息处理函数
		/// </summary>
		private void frmAddOperation_PageButtonClicked(object sender, UIOpenButtonEventArgs e) 
		{
			if(sender is SBOperationDetail_Query )
			{
				object adapterButton = (sender as SBOperationDetail_Query).AdapterButton;
			}			
		}

		/// <summary>
		/// 打开查询
		/// </summary>
		private void frmAddOperation_UIOpenFilter(object sender, UIOpenFilterEventArgs e) 
		{
			//如果没有查询页面，则提供一个空的查询页面供查询使用
			if ((sender as SBOperationDetail_Query).AdapterCriteria == null)
			{
				// Used when the query has no criteria adapter of its own.
				e.CriteriaPage = new ZalveZa.UIBase.UICriteria();
				e.CriteriaAdapter = e.CriteriaPage.CreateAdapter(typeof(AdapterCriteriaGrid));
			}
		}
		#endregion

		/// <summary>
		/// 打开权限明细查询
		/// </summary>
		private void OpenOperationQuery() {
			// The flag makes repeated calls, from the constructor and from tab switches, open the
			// query only once.
			if (isOperationQueryOpened)
			{
				return;
			}
			//定义查询条件传入变量
			StringDict pageParms = new StringDict();
			pageParms.Add("_BizObjID", "20092");
			pageParms.Add("_PageStatus", "_Add");
			pageParms.Add("Criteria", mstrCriteria);

			// The handler is attached before OpenByConfig so it is in place for any result event
			// raised while opening.
			operationQuery = new SBOperationDetail_Query(pageParms, this.Controls);
			operationQuery.UIOpenResult += new UIOpenResultEventHandler(frmAddOperation_UIOpenResult);
			if (Settings.AllowDevConfig)
			{
				operationQuery.CreateDevConfigMenu(new Control[] { grdList_A });
			}
			operationQuery.OpenByConfig();
			// The flag is set only after OpenByConfig returns, so an exception lets a later call
			// try again.
			isOperationQueryOpened = true;
			btnSetCode.Visible = false;
			btnGridSet.Visible = true;
		}

		/// <summary>
		/// 打开权限明细查询结果
		/// </summary>
		private void frmAddOperation_UIOpenResult(object sender, UIOpenResultEventArgs e) 
		{
			// Binds the result to grdList_A and keeps the adapter for btnGridSet and btnSetCode.
			lstAdapter = new SBOperationDetail_Result(this.grdList_A);
			e.ResultAdapter = lstAdapter;
		}

		/// <summary>
		/// 打开按钮配置查询
		/// </summary>
		private void OpenButtonQuery() {
			if (isButtonQueryOpened)
			{
				return;
			}
			StringDict pageParms = new StringDict();
			pageParms.Add("_BizObjID", "20099");
			pageParms.Add("_PageStatus", "_Add");
			// bizObjID is read only here, so changing the menu after the first open does not
			// change this query.
			pageParms.Add("BizObjID", bizObjID);

			buttonQuery = new ERP_BizMTButton_Query(pageParms, this.Controls);
			buttonQuery.UIOpenResult += new UIOpenResultEventHandler(ButtonQuery_UIOpenResult);
			if (Settings.AllowDevConfig)
			{
				buttonQuery.CreateDevConfigMenu(new Control[] { grdList_B });
			}
			buttonQuery.OpenByConfig();
			isButtonQueryOpened = true;
		}

		/// <summary>
		/// 打开按钮配置查询结果
		/// </summary>
		private void ButtonQuery_UIOpenResult(object sender, UIOpenResultEventArgs e)
		{
			// Binds the result to grdList_B; btnSetCode fills codes into this adapter's table.
			EDTOperationSet = new ERP_BizMTButton_Result(this.grdList_B);
			e.ResultAdapter = EDTOperationSet;
		}
	}
}
