/*
 * Edits a parameter's coded-value settings. LoadParmNCodeValue takes a parameter row, maps its
 * ControlType onto three radio buttons, locks or unlocks the editors, and loads the grid through a
 * query object that is created once and kept in queryParmRefNCodeValue. Picking a class in
 * txtNCodeClassName reloads that query and rebuilds the txtView editor for the new class; class 3
 * blocks grid editing. Saving maps the radio choice back to a ControlType and stamps grid rows
 * with the class ID, asking a dialog for a class ID when none is chosen but rows exist. It then
 * saves through the same query object and raises ParmConfigEvent, so the query must have been
 * loaded before the save button is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.CM.Presentation;
using ZalveZa.CM.Adapter;
using ZalveZa.UIControl;
using ZalveZa.Presentation;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.Controls;
using ZalveZa;
using ZalveZa.BaseType;
using ZalveZa.AppConfig;
using ZalveZa.PageCommon;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;
using TSParmRefNCodeValueList_Query = ZalveZa.SM.Presentation.TSParmRefNCodeValueList_Query;
using TSParmRefNCodeValueList_Result = ZalveZa.SM.Adapter.TSParmRefNCodeValueList_Result;


namespace ZalveZa.CM.Controls
{
    public partial class TSParmRefNCodeValueList : UserControl
    {
        // Fields this class creates here, declared in no piece (lost with the designer piece).
        private TSParmRefNCodeValueList_Query queryParmRefNCodeValue;
        /// <summary>
        /// Raised by btnSave_Click after each save attempt that passes validation, carrying the
        /// resolved class ID and control type.
        /// </summary>
        public event ParmConfigEventHandler ParmConfigEvent;

        /// <summary>
        /// Holds the name of the last loaded parameter. It is only overwritten when the row has a
        /// BOMDoorParmID, so otherwise the previous parameter's name stays and is also passed to
        /// the add-class dialog.
        /// </summary>
        string strBOMParmName = "";

        /// <summary>        
        /// 构造函数
        /// </summary>
        public TSParmRefNCodeValueList()
        {
            InitializeComponent();
            // Handlers are attached after InitializeComponent, so the designer's initial check of
            // rbDropDown does not run rbDropDown_CheckedChanged.
            this.rbDropDown.CheckedChanged += new EventHandler(rbDropDown_CheckedChanged);
            this.rbPopup.CheckedChanged += new EventHandler(rbPopup_CheckedChanged);
            this.rbDefault.CheckedChanged += new EventHandler(rbDefault_CheckedChanged);
            this.txtView.ListColumns.Clear();
            this.txtView.ListColumns.Add("NCodeName");
            this.txtNCodeClassName.PopupManageButtonVisible = false;
            this.txtNCodeClassName.ListColumns.Clear();
            this.txtNCodeClassName.ListColumns.Add("NCodeClassName");
            this.txtNCodeClassName.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(txtNCodeClassName_PromptBizObjCreated);
            this.txtNCodeClassName.PromptReturn += new ZalveZa.UIControl.PromptReturnEventHandler(txtNCodeClassName_PromptReturn);
            this.grdNCode.CellBeginEdit += new DataGridViewCellCancelEventHandler(grdNCode_CellBeginEdit);
        }

        /// <summary>
        /// Blocks editing of any grid cell while the selected class is 3; a null selection counts
        /// as class 0 and allows editing.
        /// </summary>
        void grdNCode_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                int iNCodeClassID = this.txtNCodeClassName.SelectedID == null ? 0 : Convert.ToInt32(this.txtNCodeClassName.SelectedID);
                if (iNCodeClassID == 3)
                {
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = false;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Builds the query on first use with the class ID in its parameters, hooks the result
        /// adapter and opens it from configuration. Later calls only swap NCodeClassID and re-run
        /// PerformQuery, so the grid binding made on first open is reused.
        /// </summary>
        private void LoadNCodeValueQuery(int iNCodeClassID)
        {
            if (this.queryParmRefNCodeValue == null)
            {
                StringDict parms = new StringDict();
                parms.Add("_BizObjID", "10114");
                parms.Add("_PageStatus", "_Edit");
                parms.Add("NCodeClassID", iNCodeClassID.ToString());
                this.queryParmRefNCodeValue = new TSParmRefNCodeValueList_Query(parms, this.Controls);
                this.queryParmRefNCodeValue.NCodeClassID = iNCodeClassID;
                // Must be hooked before OpenByConfig so the open can pick up the adapter that
                // binds results to grdNCode.
                this.queryParmRefNCodeValue.UIOpenResult += new UIOpenResultEventHandler(queryParmRefNCodeValue_UIOpenResult);
                if (Settings.AllowDevConfig)
                {
                    this.queryParmRefNCodeValue.CreateDevConfigMenu(new Control[] { this.grdNCode });
                }
                this.queryParmRefNCodeValue.OpenByConfig();
            }
            else
            {
                this.queryParmRefNCodeValue.NCodeClassID = iNCodeClassID;
                this.queryParmRefNCodeValue.PerformQuery();
            }
        }

        /// <summary>
        /// Supplies the adapter that ties query results to grdNCode; btnSave_Click's
        /// PerformAction("btnSave") works on the data bound here.
        /// </summary>
        void queryParmRefNCodeValue_UIOpenResult(object sender, UIOpenResultEventArgs e)
        {
            try
            {
                TSParmRefNCodeValueList_Result result = new TSParmRefNCodeValueList_Result(this.grdNCode);
                e.ResultAdapter = result;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// A radio button fires CheckedChanged both when it is unchecked and when it is checked, so
        /// each of these handlers acts only on the button that became checked.
        /// </summary>
        void rbDefault_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.rbDefault.Checked)
                {
                    this.txtView.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.None;
                    // Default mode drops any class reference and reloads the query for class 0
                    // before locking the class picker and grid, so the grid shows the class-0
                    // result and cannot be edited.
                    this.txtNCodeClassName.SelectedID = 0;
                    LoadNCodeValueQuery(0);
                    this.txtNCodeClassName.ReadOnly = true;
                    this.grdNCode.ReadOnly = true;
                    this.btnSave.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void rbPopup_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.rbPopup.Checked)
                {
                    this.txtView.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Popup;
                    this.txtNCodeClassName.ReadOnly = false;
                    this.grdNCode.ReadOnly = false;
                    this.btnSave.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void rbDropDown_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.rbDropDown.Checked)
                {
                    this.txtView.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Query;
                    this.txtNCodeClassName.ReadOnly = false;
                    this.grdNCode.ReadOnly = false;
                    this.btnSave.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// A null row (prompt cancelled) changes nothing. Otherwise the query is reloaded for the
        /// chosen class and txtView is rebuilt so its prompts use that class, with class 3 making
        /// the grid read-only.
        /// </summary>
        void txtNCodeClassName_PromptReturn(object sender, ZalveZa.UIControl.PromptReturnArgs e)
        {
            try
            {
                int iNCodeClassID = 0;
                if (e.SelectedDataRow != null)
                {
                    iNCodeClassID = e.SelectedDataRow["NCodeClassID"] == DBNull.Value ? 0 : Convert.ToInt32(e.SelectedDataRow["NCodeClassID"]);
                    LoadNCodeValueQuery(iNCodeClassID);
                    InitTxtView();
                    if (iNCodeClassID == 3)
                    {
                        this.grdNCode.ReadOnly = true;
                    }
                    else
                    {
                        this.grdNCode.ReadOnly = false;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Limits the class prompt to rows matching the base filter, minus every class ID the
        /// lookup query returns. Example: if the lookup yields IDs 5 and 7, the criteria becomes
        /// "(ShowType=90 or NCodeClassID = 3) and NCodeClassID not in (5,7)"; an empty lookup
        /// leaves the base filter alone.
        /// </summary>
        void txtNCodeClassName_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            try
            {
                string strCriteriaCustomer = "(ShowType=90 or NCodeClassID = 3)";

                DataView dvItems = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1025400, "");
                string strNCodeClassIDs = "";
                foreach (DataRowView drv in dvItems)
                {
                    if (strNCodeClassIDs != "")
                        strNCodeClassIDs = strNCodeClassIDs + ",";
                    strNCodeClassIDs = strNCodeClassIDs + drv["NCodeClassID"].ToString();
                }
                if (strNCodeClassIDs != "")
                {
                    strCriteriaCustomer = strCriteriaCustomer + " and NCodeClassID not in (" + strNCodeClassIDs + ")";
                }

                e.CriteriaCustomer = strCriteriaCustomer;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Wired only inside InitTxtView, so it runs for editors that method builds. It passes the
        /// sender's fTVNCodeClassID and a TreeType of 5 to the prompt page, overwriting keys that
        /// already exist and adding them otherwise.
        /// </summary>
        void txtView_PromptParmsNeed(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
        {
            try
            {
                ITSEditorNew curControl = (ITSEditorNew)sender;
                if (e.PageParms.ContainsKey("NCodeClassID"))
                {
                    e.PageParms["NCodeClassID"] = curControl.fTVNCodeClassID.ToString();
                }
                else
                {
                    e.PageParms.Add("NCodeClassID", curControl.fTVNCodeClassID.ToString());
                }

                if (e.PageParms.ContainsKey("TreeType"))
                {
                    e.PageParms["TreeType"] = "5";
                }
                else
                {
                    e.PageParms.Add("TreeType", "5");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Opens the management page for the selected class, with the ID in both fTVNCodeClassID
        /// and NCodeClassID. Example: class 12 produces
        /// "...&amp;fTVNCodeClassID=12&amp;NCodeClassID=12&amp;TreeType=5". A null or non-positive
        /// selection only shows a message.
        /// </summary>
        void btnNCodeMag_Click(object sender, EventArgs e)
        {
            try
            {
                int iNCodeClassID = 0;
                if (this.txtNCodeClassName.SelectedID == null)
                {

                }
                else
                {
                    iNCodeClassID = Convert.ToInt32(this.txtNCodeClassName.SelectedID);
                }

                if (iNCodeClassID > 0)
                {
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURL("31013?_BizObjID=11055&_PromptMode=1&_MultiPromptMode=0&fTVNCodeClassID=" + iNCodeClassID.ToString() + "&NCodeClassID=" + iNCodeClassID.ToString() + "&TreeType=5"));
                }
                else
                {
                    WinFunction.ShowNormalMessage("当前参数未关联编码项目！");
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Replaces txtView with a freshly configured editor bound to the currently selected class.
        /// The old instance is removed from pnlParmSet and disposed first, so any code holding the
        /// old reference must re-read the field.
        /// </summary>
        private void InitTxtView()
        {
            if (this.pnlParmSet.Controls.Contains(this.txtView))
            {
                this.pnlParmSet.Controls.Remove(this.txtView);
                this.txtView.Dispose();
            }
            this.txtView = new ITSEditorNew();

            int iNCodeClassID = 0;
            // Both null and an empty-string selection leave the class at 0.
            if (this.txtNCodeClassName.SelectedID != null && this.txtNCodeClassName.SelectedID.ToString() != "")
            {
                iNCodeClassID = Convert.ToInt32(this.txtNCodeClassName.SelectedID);
            }

            this.txtView.NCodeClassID = iNCodeClassID;
            this.txtView.CanBeEmpty = true;
            this.txtView.Caption = "";
            this.txtView.CodeColumnName = "NCode";
            this.txtView.IDColumnName = "NCodeItemID";
            this.txtView.IncludeNCodeForbidden = false;
            this.txtView.Location = new System.Drawing.Point(8, 58);
            this.txtView.Name = "txtView";
            this.txtView.PopupManageButtonVisible = true;
            this.txtView.fTVNCodeClassID = iNCodeClassID;
            this.txtView.PromptBizObjID = 11055;
            // Only popup mode gets Popup buttons; every other mode, default included, gets Query
            // here.
            if (this.rbPopup.Checked)
            {
                this.txtView.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Popup;
            }
            else
            {
                this.txtView.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Query;
            }
            this.txtView.ResetInputPromptDataNextTime = false;
            this.txtView.SelectionStart = 0;
            this.txtView.Size = new System.Drawing.Size(273, 25);
            this.txtView.TabIndex = 25;
            this.txtView.Text = "";
            this.txtView.TextColumnName = "NCodeName";
            this.txtView.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.EmptyUnllowed;
            this.txtView.ListColumns.Clear();
            this.txtView.ListColumns.Add("NCodeName");
            this.txtView.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(txtView_PromptParmsNeed);
            this.pnlParmSet.Controls.Add(this.txtView);
        }

        /// <summary>
        /// Applies a parameter row to the control. The radio choice is set first, and its
        /// CheckedChanged handler may reset the class and reload the query. The lock block and the
        /// class assignment that follow then overwrite those effects, so this order must be kept.
        /// </summary>
        public void LoadParmNCodeValue(DataRowView drvParm)
        {
            if (drvParm["BOMDoorParmID"] != DBNull.Value)
            {
                this.strBOMParmName = drvParm["BOMParmName"].ToString().TrimEnd();
            }

            int iControlType = drvParm["ControlType"] == DBNull.Value ? 0 : Convert.ToInt32(drvParm["ControlType"]);
            int iDoorParmUseType = drvParm["DoorParmUseType"] == DBNull.Value ? 0 : Convert.ToInt32(drvParm["DoorParmUseType"]);
            int iNCodeClassID = drvParm["NCodeClassID"] == DBNull.Value ? 0 : Convert.ToInt32(drvParm["NCodeClassID"]);

            // ControlType 2 selects drop-down, 4 selects popup and 0 or 1 selects default; any
            // other value, 3 included, leaves the current radio choice unchanged.
            if (iControlType == 2)
            {
                this.rbDropDown.Checked = true;
            }
            else if (iControlType == 4)
            {
                this.rbPopup.Checked = true;
            }
            else if (iControlType == 0 || iControlType == 1)
            {
                this.rbDefault.Checked = true;
            }

            // ControlType 3 or DoorParmUseType 2 locks every editor, the save button and all mode
            // choices. Types 0 and 1 keep the class picker and grid locked but let the mode
            // change; every other type unlocks everything.
            if (iControlType == 3 || iDoorParmUseType == 2)
            {
                this.txtView.ReadOnly = true;
                this.txtNCodeClassName.ReadOnly = true;
                this.grdNCode.ReadOnly = true;
                this.btnSave.Enabled = false;
                this.rbDefault.Enabled = false;
                this.rbDropDown.Enabled = false;
                this.rbPopup.Enabled = false;
            }
            else if (iControlType == 0 || iControlType == 1)
            {
                this.txtView.ReadOnly = false;
                this.txtNCodeClassName.ReadOnly = true;
                this.grdNCode.ReadOnly = true;
                this.btnSave.Enabled = false;
                this.rbDefault.Enabled = true;
                this.rbDropDown.Enabled = true;
                this.rbPopup.Enabled = true;
            }
            else
            {
                this.txtView.ReadOnly = false;
                this.txtNCodeClassName.ReadOnly = false;
                this.grdNCode.ReadOnly = false;
                this.btnSave.Enabled = true;
                this.rbDefault.Enabled = true;
                this.rbDropDown.Enabled = true;
                this.rbPopup.Enabled = true;
            }

            this.txtNCodeClassName.SelectedID = iNCodeClassID;
            if (iNCodeClassID > 0)
            {
                // InitTxtView builds a new editor, so the read-only state set above is lost and
                // has to be applied again to the new instance.
                InitTxtView();
                this.txtView.ReadOnly = (iControlType == 3 || iDoorParmUseType == 2);
            }
            // Runs even for class 0, so the query object always exists once a parameter has been
            // loaded.
            LoadNCodeValueQuery(iNCodeClassID);
            this.lblCurrentParmName.Text = "" + this.strBOMParmName;
        }

        /// <summary>
        /// Maps the radio choice back to ControlType 1, 2 or 4 and validates. It then either stamps
        /// rows with the selected class and saves, or asks a dialog for a class ID when no class is
        /// chosen, and finally raises ParmConfigEvent.
        /// </summary>
        void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                int iControlType = 0;
                if (this.rbDefault.Checked)
                {
                    iControlType = 1;
                }
                else if (this.rbDropDown.Checked)
                {
                    iControlType = 2;
                }
                else if (this.rbPopup.Checked)
                {
                    iControlType = 4;
                }

                // GetLastNotEmptyRowIndex returning -1 is taken to mean the grid holds no filled
                // rows.
                int iLastRowIndex = this.grdNCode.GetLastNotEmptyRowIndex();
                int iNCodeClassID = 0;
                iNCodeClassID = this.txtNCodeClassName.SelectedID != null ? Convert.ToInt32(this.txtNCodeClassName.SelectedID) : 0;

                // Example: drop-down mode with class 0 and an empty grid is rejected. Default mode
                // with class 0 and an empty grid passes and raises the event with class 0 and
                // ControlType 1.
                if (iControlType != 1 && iNCodeClassID == 0 && iLastRowIndex == -1)
                {
                    WinFunction.ShowNormalMessage("保存失败！当控件类型为[下拉]或者[快速筛选]时，必须选择[引用项目]或者输入可选内容！");
                    return;
                }

                if (iNCodeClassID > 0)
                {
                    foreach (DataGridViewRow row in this.grdNCode.Rows)
                    {
                        // Only rows with an empty NCodeClassID get the selected class; rows that
                        // already carry one keep it.
                        if (Convert.ToString(row.Cells["NCodeClassID"].Value) == "")
                        {
                            row.Cells["NCodeClassID"].Value = iNCodeClassID;
                        }
                    }

                    // Rows of class 3 are never written back through the query, although the event
                    // is still raised.
                    if (iNCodeClassID != 3)
                    {
                        this.queryParmRefNCodeValue.PerformAction("btnSave");
                    }

                    IParmConfigArgs args = new IParmConfigArgs();
                    args.NCodeClassID = iNCodeClassID;
                    args.ControlType = iControlType;
                    OnParmConfigEvent(args);
                }
                else
                {
                    // Reached with a class ID of 0 or below. The dialog is shown when the ID is
                    // non-zero or filled rows exist, and the ID it returns replaces iNCodeClassID
                    // even when it is 0 or less.
                    if (iNCodeClassID != 0 || iLastRowIndex >= 0)
                    {
                        TSAddNCodeClassName_d frmAdd = new TSAddNCodeClassName_d(this.strBOMParmName);
                        RequestPage.ShowDialogPage(frmAdd);
                        iNCodeClassID = frmAdd.NCodeClassID;
                        if (frmAdd.NCodeClassID > 0)
                        {
                            // The class source is reloaded before selecting the new ID, so the
                            // picker can display a class the dialog has just returned. Unlike the
                            // branch above, every row is stamped with the new ID here.
                            this.txtNCodeClassName.DataSource = GetNCodeClassView();
                            this.txtNCodeClassName.SelectedID = frmAdd.NCodeClassID;
                            foreach (DataGridViewRow row in this.grdNCode.Rows)
                            {
                                row.Cells["NCodeClassID"].Value = frmAdd.NCodeClassID;
                            }
                            this.queryParmRefNCodeValue.PerformAction("btnSave");
                        }
                    }

                    // Raised even when the dialog returned no positive class, in which case the
                    // event carries that non-positive ID.
                    IParmConfigArgs args = new IParmConfigArgs();
                    args.NCodeClassID = iNCodeClassID;
                    args.ControlType = iControlType;
                    OnParmConfigEvent(args);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Fetches the full class list used as txtNCodeClassName's data source after the add
        /// dialog.
        /// </summary>
        private DataView GetNCodeClassView()
        {
            return (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34800, "");
        }

        /// <summary>
        /// Only raises the event when a handler is attached; it is virtual so a subclass can act
        /// before or instead of raising.
        /// </summary>
        protected virtual void OnParmConfigEvent(IParmConfigArgs args)
        {
            if (ParmConfigEvent != null)
            {
                ParmConfigEvent(this, args);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 页面元素

        private IContainer components;
        private GroupBox gbNCodeValue;
        private Panel pnlParmSet;
        /// <summary>
        /// Replaced at run time by InitTxtView, so this field does not always hold the instance
        /// created in InitializeComponent.
        /// </summary>
        private ITSEditorNew txtView;
        private Label label1;
        private RadioButton rbPopup;
        private RadioButton rbDropDown;
        private Label lblCurrentParmName;
        private Panel panel2;
        private TSDataGridViewExt grdNCode;
        private Button btnSave;
        private TSEditor txtNCodeClassName;
        private RadioButton rbDefault;
        private Panel panel1;
        private Button btnNCodeMag;

        /// <summary>
        /// Lays out the group box to fill the control, with the settings panel docked at the top,
        /// the save panel at the bottom and grdNCode filling the rest. It starts the grid read-only
        /// with rbDropDown checked, and wires the two button clicks; the other handlers are
        /// attached in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbNCodeValue = new System.Windows.Forms.GroupBox();
            this.grdNCode = new ZalveZa.Controls.TSDataGridViewExt();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlParmSet = new System.Windows.Forms.Panel();
            this.btnNCodeMag = new System.Windows.Forms.Button();
            this.rbDefault = new System.Windows.Forms.RadioButton();
            this.txtNCodeClassName = new ZalveZa.Controls.TSEditor();
            this.txtView = new ZalveZa.UIBase_Perm.Controls.ITSEditorNew();
            this.label1 = new System.Windows.Forms.Label();
            this.rbPopup = new System.Windows.Forms.RadioButton();
            this.rbDropDown = new System.Windows.Forms.RadioButton();
            this.lblCurrentParmName = new System.Windows.Forms.Label();
            this.gbNCodeValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdNCode)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlParmSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbNCodeValue
            // 
            this.gbNCodeValue.Controls.Add(this.grdNCode);
            this.gbNCodeValue.Controls.Add(this.panel2);
            this.gbNCodeValue.Controls.Add(this.pnlParmSet);
            this.gbNCodeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbNCodeValue.Location = new System.Drawing.Point(0, 0);
            this.gbNCodeValue.Name = "gbNCodeValue";
            this.gbNCodeValue.Size = new System.Drawing.Size(297, 531);
            this.gbNCodeValue.TabIndex = 1;
            this.gbNCodeValue.TabStop = false;
            this.gbNCodeValue.Text = "";
            // 
            // grdNCode
            // 
            this.grdNCode.AllowUserToDeleteRows = false;
            this.grdNCode.AllowUserToOrderColumns = true;
            this.grdNCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdNCode.IncludeNCodeForbidden = false;
            this.grdNCode.Location = new System.Drawing.Point(3, 141);
            this.grdNCode.Name = "grdNCode";
            this.grdNCode.ReadOnly = true;
            this.grdNCode.RowTemplate.Height = 23;
            this.grdNCode.Size = new System.Drawing.Size(291, 354);
            this.grdNCode.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(3, 495);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(291, 33);
            this.panel2.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(174, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(117, 33);
            this.panel1.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(17, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlParmSet
            // 
            this.pnlParmSet.Controls.Add(this.btnNCodeMag);
            this.pnlParmSet.Controls.Add(this.rbDefault);
            this.pnlParmSet.Controls.Add(this.txtNCodeClassName);
            this.pnlParmSet.Controls.Add(this.txtView);
            this.pnlParmSet.Controls.Add(this.label1);
            this.pnlParmSet.Controls.Add(this.rbPopup);
            this.pnlParmSet.Controls.Add(this.rbDropDown);
            this.pnlParmSet.Controls.Add(this.lblCurrentParmName);
            this.pnlParmSet.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlParmSet.Location = new System.Drawing.Point(3, 17);
            this.pnlParmSet.Name = "pnlParmSet";
            this.pnlParmSet.Padding = new System.Windows.Forms.Padding(5);
            this.pnlParmSet.Size = new System.Drawing.Size(291, 124);
            this.pnlParmSet.TabIndex = 2;
            // 
            // btnNCodeMag
            // 
            this.btnNCodeMag.Location = new System.Drawing.Point(191, 89);
            this.btnNCodeMag.Name = "btnNCodeMag";
            this.btnNCodeMag.Size = new System.Drawing.Size(94, 23);
            this.btnNCodeMag.TabIndex = 28;
            this.btnNCodeMag.Text = "删除/同步";
            this.btnNCodeMag.UseVisualStyleBackColor = true;
            this.btnNCodeMag.Click += new System.EventHandler(this.btnNCodeMag_Click);
            // 
            // rbDefault
            // 
            this.rbDefault.AutoSize = true;
            this.rbDefault.Location = new System.Drawing.Point(82, 36);
            this.rbDefault.Name = "rbDefault";
            this.rbDefault.Size = new System.Drawing.Size(47, 16);
            this.rbDefault.TabIndex = 27;
            this.rbDefault.Text = "默认";
            this.rbDefault.UseVisualStyleBackColor = true;
            // 
            // txtNCodeClassName
            // 
            this.txtNCodeClassName.CanBeEmpty = true;
            this.txtNCodeClassName.Caption = "";
            this.txtNCodeClassName.CodeColumnName = "NCodeClassName";
            this.txtNCodeClassName.IDColumnName = "NCodeClassID";
            this.txtNCodeClassName.IncludeNCodeForbidden = false;
            this.txtNCodeClassName.Location = new System.Drawing.Point(8, 89);
            this.txtNCodeClassName.Name = "txtNCodeClassID";
            this.txtNCodeClassName.NCodeClassID = 0;
            this.txtNCodeClassName.PopupManageButtonVisible = true;
            this.txtNCodeClassName.PromptBizObjID = 348;
            this.txtNCodeClassName.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Query;
            this.txtNCodeClassName.ResetInputPromptDataNextTime = false;
            this.txtNCodeClassName.SelectionStart = 0;
            this.txtNCodeClassName.Size = new System.Drawing.Size(175, 25);
            this.txtNCodeClassName.TabIndex = 26;
            this.txtNCodeClassName.Text = "";
            this.txtNCodeClassName.TextColumnName = "NCodeClassName";
            this.txtNCodeClassName.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.EmptyUnllowed;
            // 
            // txtView
            // 
            this.txtView.CaculateCanEdit = false;
            this.txtView.CanBeEmpty = true;
            this.txtView.Caption = "";
            this.txtView.CaptionForeColor = System.Drawing.Color.Black;
            this.txtView.CodeColumnName = "NCode";
            this.txtView.fTVNCodeClassID = 0;
            this.txtView.IDColumnName = "NCodeItemID";
            this.txtView.IncludeNCodeForbidden = false;
            this.txtView.Location = new System.Drawing.Point(8, 58);
            this.txtView.Name = "txtView";
            this.txtView.NCodeClassID = 0;
            this.txtView.PopupManageButtonVisible = true;
            this.txtView.PromptBizObjID = 11055;
            this.txtView.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Query;
            this.txtView.ResetInputPromptDataNextTime = false;
            this.txtView.SelectionStart = 0;
            this.txtView.Size = new System.Drawing.Size(273, 25);
            this.txtView.TabIndex = 25;
            this.txtView.Text = "";
            this.txtView.TextColumnName = "NCodeName";
            this.txtView.TSEditorStyle = ZalveZa.Enums.EditorStyle.Normal;
            this.txtView.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.EmptyUnllowed;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(5, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 14);
            this.label1.TabIndex = 4;
            this.label1.Text = "当前参数：";
            // 
            // rbPopup
            // 
            this.rbPopup.AutoSize = true;
            this.rbPopup.Location = new System.Drawing.Point(210, 36);
            this.rbPopup.Name = "rbPopup";
            this.rbPopup.Size = new System.Drawing.Size(71, 16);
            this.rbPopup.TabIndex = 3;
            this.rbPopup.Text = "快速筛选";
            this.rbPopup.UseVisualStyleBackColor = true;
            // 
            // rbDropDown
            // 
            this.rbDropDown.AutoSize = true;
            this.rbDropDown.Checked = true;
            this.rbDropDown.Location = new System.Drawing.Point(146, 36);
            this.rbDropDown.Name = "rbDropDown";
            this.rbDropDown.Size = new System.Drawing.Size(47, 16);
            this.rbDropDown.TabIndex = 2;
            this.rbDropDown.TabStop = true;
            this.rbDropDown.Text = "下拉";
            this.rbDropDown.UseVisualStyleBackColor = true;
            // 
            // lblCurrentParmName
            // 
            this.lblCurrentParmName.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCurrentParmName.Font = new System.Drawing.Font("SimSun", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCurrentParmName.Location = new System.Drawing.Point(5, 5);
            this.lblCurrentParmName.Name = "lblCurrentParmName";
            this.lblCurrentParmName.Size = new System.Drawing.Size(281, 24);
            this.lblCurrentParmName.TabIndex = 1;
            this.lblCurrentParmName.Text = "lblCurrent";
            this.lblCurrentParmName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TSParmRefNCodeValueList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbNCodeValue);
            this.Name = "TSParmRefNCodeValueList";
            this.Size = new System.Drawing.Size(297, 531);
            this.gbNCodeValue.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdNCode)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlParmSet.ResumeLayout(false);
            this.pnlParmSet.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
