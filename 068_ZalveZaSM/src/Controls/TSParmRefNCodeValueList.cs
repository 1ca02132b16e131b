/*
 * A user control that sets, for one parameter row, which kind of input control it uses (default,
 * drop-down or quick-filter popup), which code class supplies its selectable values, and what
 * those values are. LoadParmNCodeValue is the entry point. It reads the row, checks a radio
 * button, whose handler adjusts read-only state, and then binds the class selector. After that it
 * rebuilds the preview editor through ResetParmView and fills grdNCode through PerformQuery, which
 * creates one query object and reuses it afterwards. Saving first stamps class IDs onto the grid
 * rows. It then runs the query object's save action, possibly after creating a new class through a
 * dialog, and raises ParmConfigEvent. Class ID 3 gets special handling throughout: grid edits are
 * cancelled and its values are not saved.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.PageCommon;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.Enums;
using ZalveZa.Presentation;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.SM.Adapter;
using ZalveZa.SM.Presentation;

namespace ZalveZa.SM.Controls
{
    public partial class TSParmRefNCodeValueList : UserControl
    {
        #region event
        /// <summary>
        /// Raised through OnParmConfigEvent by SaveParmValueList once validation passes, carrying
        /// the class ID and a control type code: 1 default, 2 drop-down, 4 popup, or 0 when no
        /// radio button is checked.
        /// </summary>
        public event ParmConfigEventHandler ParmConfigEvent;
        #endregion

        /// <summary>
        /// Set by LoadParmNCodeValue from BOMParmName with trailing spaces trimmed; shown in
        /// lblCurrentParmName and passed to the new-class dialog on save.
        /// </summary>
        private string currentParmName = "";

        /// <summary>
        /// Radio handlers are attached after InitializeComponent, so the designer's initial check
        /// of rbDropDown does not run rbDropDown_CheckedChanged.
        /// </summary>
        public TSParmRefNCodeValueList()
        {
            InitializeStyle();
            InitializeComponent();
            rbDropDown.CheckedChanged += new EventHandler(rbDropDown_CheckedChanged);
            rbPopup.CheckedChanged += new EventHandler(rbPopup_CheckedChanged);
            rbDefault.CheckedChanged += new EventHandler(rbDefault_CheckedChanged);

            ckParmView.ListColumns.Clear();
            ckParmView.ListColumns.Add("NCodeName");
            tsTextBoxNCodeClassID.PopupManageButtonVisible = false;
            tsTextBoxNCodeClassID.ListColumns.Clear();
            tsTextBoxNCodeClassID.ListColumns.Add("NCodeClassName");

            // PromptBizObjCreated narrows the classes the selector can offer; PromptReturn reloads
            // the grid and preview when the user picks one.
            tsTextBoxNCodeClassID.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(tsTextBoxNCodeClassID_PromptBizObjCreated);
            tsTextBoxNCodeClassID.PromptReturn += new PromptReturnEventHandler(tsTextBoxNCodeClassID_PromptReturn);

            grdNCode.CellBeginEdit += new DataGridViewCellCancelEventHandler(grdNCode_CellBeginEdit);
        }

        /// <summary>
        /// Cancels every cell edit while the selector holds class 3, independent of the grid's
        /// ReadOnly flag. If SelectedID is not numeric, Convert throws, the error is reported, and
        /// Cancel keeps its default of false.
        /// </summary>
        private void grdNCode_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            try
            {
                if (tsTextBoxNCodeClassID.SelectedID != null && Convert.ToInt32(tsTextBoxNCodeClassID.SelectedID) == 3)
                {
                    e.Cancel = true;
                    return;
                }
                e.Cancel = false;
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        #region method
        /// <summary>
        /// The first call builds the query object from a condition dictionary, hooks its result
        /// event and opens it by configuration; later calls only set NCodeClassID and rerun it.
        /// Example: loading class 5 creates the object with "5" in the dictionary; picking class 7
        /// later reruns it through the property with 7.
        /// </summary>
        private void PerformQuery(int nCodeClassID)
        {
            if (this.pqNCodeValueList != null)
            {
                this.pqNCodeValueList.NCodeClassID = nCodeClassID;
                this.pqNCodeValueList.PerformQuery();
                return;
            }

            StringDict condition;
            condition = new StringDict();
            condition.Add("_BizObjID", "10114");
            condition.Add("_PageStatus", "_Edit");
            condition.Add("NCodeClassID", nCodeClassID.ToString());
            this.pqNCodeValueList = new TSParmRefNCodeValueList_Query(condition, this.Controls);
            this.pqNCodeValueList.NCodeClassID = nCodeClassID;
            this.pqNCodeValueList.UIOpenResult += new UIOpenResultEventHandler(pqNCodeValueList_UIOpenResult);

            // The developer configuration menu is attached to the grid only when application
            // settings allow it.
            if (ZalveZa.AppConfig.Settings.AllowDevConfig)
                this.pqNCodeValueList.CreateDevConfigMenu(new Control[] { grdNCode });
            this.pqNCodeValueList.OpenByConfig();
        }

        /// <summary>
        /// Supplies a result adapter wrapping grdNCode, so the query's rows are shown in this grid.
        /// </summary>
        private void pqNCodeValueList_UIOpenResult(object sender, UIOpenResultEventArgs e)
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

        #endregion

        /// <summary>
        /// Default mode clears the class selector to 0, reloads the grid for class 0 and locks
        /// both.
        /// </summary>
        private void rbDefault_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.rbDefault.Checked)
                {
                    this.ckParmView.PromptButtonType = enPromptButtonType.search;
                    this.tsTextBoxNCodeClassID.SelectedID = 0;
                    PerformQuery(0);
                    this.tsTextBoxNCodeClassID.ReadOnly = true;
                    this.grdNCode.ReadOnly = true;
                    this.btnSave.Enabled = true;
                }
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// Popup mode switches the preview to a list prompt and unlocks the selector and grid.
        /// </summary>
        private void rbPopup_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.rbPopup.Checked)
                {
                    this.ckParmView.PromptButtonType = enPromptButtonType.text_list_search;
                    tsTextBoxNCodeClassID.ReadOnly = false;
                    grdNCode.ReadOnly = false;
                    this.btnSave.Enabled = true;
                }
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// Drop-down mode switches the preview to a combo prompt and unlocks the selector and grid.
        /// </summary>
        private void rbDropDown_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.rbDropDown.Checked)
                {
                    this.ckParmView.PromptButtonType = enPromptButtonType.text_combo_search;
                    this.tsTextBoxNCodeClassID.ReadOnly = false;
                    grdNCode.ReadOnly = false;
                    this.btnSave.Enabled = true;
                }
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// Runs only when a row came back; a DBNull ID becomes 0. ResetParmView reads the class
        /// from the selector's SelectedID, not from this row. The grid is then locked only for
        /// class 3.
        /// </summary>
        private void tsTextBoxNCodeClassID_PromptReturn(object sender, PromptReturnArgs e)
        {
            try
            {
                int nCodeClassID = 0;
                DataRow row = (DataRow)e.SelectedDataRow;
                if (row != null)
                {
                    nCodeClassID = row["NCodeClassID"] == System.DBNull.Value ? 0 : Convert.ToInt32(row["NCodeClassID"]);
                    PerformQuery(nCodeClassID);
                    ResetParmView();
                    if (nCodeClassID != 3)
                        grdNCode.ReadOnly = false;
                    else
                        grdNCode.ReadOnly = true;
                }
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// Builds the selector's filter. Example: if query 1025400 returns IDs 4 and 9, the
        /// criteria become "(ShowType=90 or NCodeClassID = 3) and NCodeClassID not in (4,9)". An
        /// empty result adds no exclusion clause.
        /// </summary>
        private void tsTextBoxNCodeClassID_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                string NCodeClasses = "(ShowType=90 or NCodeClassID = 3)";
                DataView dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1025400, "");

                string excludeIDs = "";
                foreach (DataRowView drv in dv)
                {
                    if (excludeIDs != "") excludeIDs += ",";
                    excludeIDs += drv["NCodeClassID"].ToString();
                }
                if (excludeIDs != "") NCodeClasses += " and NCodeClassID not in (" + excludeIDs + ")";
                e.CriteriaCustomer = NCodeClasses;
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// Attached to each preview editor built by ResetParmView, so sender is that editor. It
        /// overwrites or adds NCodeClassID from the editor's fTVNCodeClassID, and sets TreeType to
        /// "5".
        /// </summary>
        private void tsTextBoxNCodeClassID_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                ITSEditorNew ckParm = (ITSEditorNew)sender;
                if (e.PageParms.ContainsKey("NCodeClassID"))
                    e.PageParms["NCodeClassID"] = ckParm.fTVNCodeClassID.ToString();
                else
                    e.PageParms.Add("NCodeClassID", ckParm.fTVNCodeClassID.ToString());

                if (e.PageParms.ContainsKey("TreeType"))
                    e.PageParms["TreeType"] = "5";
                else
                    e.PageParms.Add("TreeType", "5");
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// Example: with class 12 selected, the dialog URL carries fTVNCodeClassID=12 and
        /// NCodeClassID=12. A null or non-positive ID shows a message instead.
        /// </summary>
        private void menuParmClassManage_Click(object sender, EventArgs e)
        {
            try
            {
                int NCodeClassID = 0;
                if (tsTextBoxNCodeClassID.SelectedID != null)
                    NCodeClassID = Convert.ToInt32(tsTextBoxNCodeClassID.SelectedID);
                if (NCodeClassID > 0)
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURL("31013?_BizObjID=303&_PromptMode=1&_MultiPromptMode=0&fTVNCodeClassID=" + NCodeClassID + "&NCodeClassID=" + NCodeClassID + "&TreeType=5"));
                else
                    WinFunction.ShowNormalMessage("当前参数未关联编码项目！");
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// Replaces the preview editor rather than updating it: an old one still in the panel is
        /// removed and disposed, and a fresh one is configured and added.
        /// </summary>
        private void ResetParmView()
        {
            if (pnlParmSet.Controls.Contains(ckParmView))
            {
                pnlParmSet.Controls.Remove(ckParmView);
                ckParmView.Dispose();
            }

            ckParmView = new ITSEditorNew();
            int nCodeClassID = 0;
            // A null or empty selection binds class 0.
            if (tsTextBoxNCodeClassID.SelectedID != null && tsTextBoxNCodeClassID.SelectedID.ToString() != "")
                nCodeClassID = Convert.ToInt32(tsTextBoxNCodeClassID.SelectedID);

            ckParmView.NCodeClassID = nCodeClassID;
            ckParmView.CanBeEmpty = true;
            ckParmView.Caption = "控件效果：";
            ckParmView.CodeColumnName = "NCode";
            ckParmView.IDColumnName = "NCodeItemID";
            ckParmView.IncludeNCodeForbidden = false;
            // Location, size, name and tab index match the designer's, so the layout does not
            // shift.
            ckParmView.Location = new Point(8, 58);
            ckParmView.Name = "txtView";
            ckParmView.PopupManageButtonVisible = true;
            ckParmView.fTVNCodeClassID = nCodeClassID;
            ckParmView.PromptBizObjID = 303;
            // Only popup mode gets a list prompt; both drop-down and default modes get a combo
            // prompt here.
            if (rbPopup.Checked)
                ckParmView.PromptButtonType = enPromptButtonType.text_list_search;
            else
                ckParmView.PromptButtonType = enPromptButtonType.text_combo_search;
            ckParmView.ResetInputPromptDataNextTime = false;
            ckParmView.SelectionStart = 0;
            ckParmView.Size = new Size(273, 25);
            ckParmView.TabIndex = 25;
            ckParmView.Text = "";
            ckParmView.TextColumnName = "NCodeName";
            ckParmView.TSValueType = enTSTextBoxValueType.Integer;
            ckParmView.ListColumns.Clear();
            ckParmView.ListColumns.Add("NCodeName");
            // Only editors created here get the PromptParmsNeed handler.
            ckParmView.PromptParmsNeed += new PromptParmsNeedEventHandler(tsTextBoxNCodeClassID_PromptParmsNeed);
            pnlParmSet.Controls.Add(ckParmView);
        }

        /// <summary>
        /// 载入某参数绑定数据
        /// </summary>
        public void LoadParmNCodeValue(DataRowView drvParm)
        {
            // A DBNull in ControlType, DoorParmUseType or NCodeClassID is read as 0.
            currentParmName = drvParm["BOMParmName"].ToString().TrimEnd();

            int controtyType = drvParm["ControlType"] == System.DBNull.Value ? 0 : Convert.ToInt32(drvParm["ControlType"]);
            int useType = drvParm["DoorParmUseType"] == System.DBNull.Value ? 0 : Convert.ToInt32(drvParm["DoorParmUseType"]);
            int NCodeClassID = drvParm["NCodeClassID"] == System.DBNull.Value ? 0 : Convert.ToInt32(drvParm["NCodeClassID"]);

            // Checking a radio button fires its handler, which sets read-only state and btnSave. A
            // button that is already checked fires nothing. Values other than 0, 1, 2 and 4, such
            // as 3, leave the radio buttons unchanged.
            switch (controtyType)
            {
                case 2:
                    this.rbDropDown.Checked = true;
                    break;
                case 4:
                    this.rbPopup.Checked = true;
                    break;
                case 0:
                case 1:
                    this.rbDefault.Checked = true;
                    break;
                default:
                    break;
            }

            // This block runs after the handlers, so its state wins. Control type 3 or use type 2
            // locks everything, including the radio buttons and save.
            if (controtyType == 3 || useType == 2)
            {
                this.ckParmView.ReadOnly = true;
                this.tsTextBoxNCodeClassID.ReadOnly = true;
                this.grdNCode.ReadOnly = true;
                this.btnSave.Enabled = false;
                this.rbDefault.Enabled = false;
                this.rbDropDown.Enabled = false;
                this.rbPopup.Enabled = false;
            }
            else if (controtyType == 0 || controtyType == 1)
            {
                this.ckParmView.ReadOnly = false;
                this.tsTextBoxNCodeClassID.ReadOnly = true;
                this.grdNCode.ReadOnly = true;
                this.btnSave.Enabled = false;
                this.rbDefault.Enabled = true;
                this.rbDropDown.Enabled = true;
                this.rbPopup.Enabled = true;
            }
            else
            {
                this.ckParmView.ReadOnly = false;
                this.tsTextBoxNCodeClassID.ReadOnly = false;
                this.grdNCode.ReadOnly = false;
                this.btnSave.Enabled = true;
                this.rbDefault.Enabled = true;
                this.rbDropDown.Enabled = true;
                this.rbPopup.Enabled = true;
            }

            // Set after the switch, so the rbDefault handler's reset to 0 is overwritten by the
            // row's class.
            this.tsTextBoxNCodeClassID.SelectedID = NCodeClassID;
            // The preview is rebuilt only for a positive class, and its read-only state is
            // reapplied because the new editor starts editable.
            if (NCodeClassID > 0)
            {
                ResetParmView();
                this.ckParmView.ReadOnly = (controtyType == 3 || useType == 2);
            }
            // The grid is always reloaded, for class 0 too.
            PerformQuery(NCodeClassID);
            this.lblCurrentParmName.Text = "当前参数：" + currentParmName;
        }


        /// <summary>
        /// Maps the checked radio button to a control type code, validates, saves the grid values,
        /// then raises ParmConfigEvent.
        /// </summary>
        private void SaveParmValueList(object sender, EventArgs e)
        {
            try
            {
                int ControlType = 0;

                if (this.rbDefault.Checked)
                    ControlType = 1;
                else if (this.rbDropDown.Checked)
                    ControlType = 2;
                else if (this.rbPopup.Checked)
                    ControlType = 4;

                // The code treats -1 as no filled rows.
                int lastRowIndex = grdNCode.GetLastNotEmptyRowIndex();
                int SelectedID = tsTextBoxNCodeClassID.SelectedID == null ? 0 : System.Convert.ToInt32(tsTextBoxNCodeClassID.SelectedID);
                // Example: drop-down mode, no class selected and an empty grid shows a message and
                // returns without raising the event.
                if (ControlType != 1 && SelectedID == 0 && lastRowIndex == -1)
                {
                    WinFunction.ShowNormalMessage("保存失败！当控件类型为[下拉]或者[快速筛选]时，必须选择[引用项目]或者输入可选内容！");
                    return;
                }

                // Rows that already carry a class ID keep it; only blank ones get the selected ID.
                // Class 3 skips the save action but still raises the event.
                if (SelectedID > 0)
                {
                    foreach (DataGridViewRow row in grdNCode.Rows)
                    {
                        if (Convert.ToString(row.Cells["NCodeClassID"].Value) != "")
                            continue;
                        row.Cells["NCodeClassID"].Value = SelectedID;
                    }
                    if (SelectedID != 3)
                        this.pqNCodeValueList.PerformAction("btnSave");
                    IParmConfigArgs eventArgs = new IParmConfigArgs();
                    eventArgs.NCodeClassID = SelectedID;
                    eventArgs.ControlType = ControlType;
                    this.OnParmConfigEvent(eventArgs);
                }
                else
                {
                    // Here SelectedID is at most 0, so the dialog opens when the grid has filled
                    // rows.
                    if (SelectedID != 0 || lastRowIndex >= 0)
                    {
                        TSAddNCodeClassName_d dlgAddNCodeClassName = new TSAddNCodeClassName_d(currentParmName);
                        RequestPage.ShowDialogPage(dlgAddNCodeClassName);
                        // The event later carries whatever ID the dialog returns, which can be 0.
                        SelectedID = dlgAddNCodeClassName.NCodeClassID;
                        if (dlgAddNCodeClassName.NCodeClassID > 0)
                        {
                            // The selector's list is reloaded first so the new class can be
                            // selected; all rows, not only blank ones, are then stamped with it.
                            tsTextBoxNCodeClassID.DataSource = GetNCodeClassList();
                            tsTextBoxNCodeClassID.SelectedID = dlgAddNCodeClassName.NCodeClassID;

                            foreach (DataGridViewRow row in grdNCode.Rows)
                                row.Cells["NCodeClassID"].Value = dlgAddNCodeClassName.NCodeClassID;
                            this.pqNCodeValueList.PerformAction("btnSave");
                        }
                    }
                    IParmConfigArgs eventArgs = new IParmConfigArgs();
                    eventArgs.NCodeClassID = SelectedID;
                    eventArgs.ControlType = ControlType;
                    this.OnParmConfigEvent(eventArgs);
                }
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        /// <summary>
        /// 更新编码分类后重新读取编码分类列表
        /// </summary>
        /// <returns></returns>
        private DataView GetNCodeClassList()
        {
            // Reruns query 34800 so a newly created class appears in the selector.
            return (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34800, "");
        }

        /// <summary>
        /// Raises the event only when it has subscribers; derived controls can override this to
        /// intercept it.
        /// </summary>
        protected virtual void OnParmConfigEvent(IParmConfigArgs args)
        {
            if (ParmConfigEvent != null)
                ParmConfigEvent(this, args);
        }

        /// <summary>
        /// Disposes the designer's component container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private GroupBox gbNCodeValue;
        private Panel pnlParmSet;
        private ITSEditorNew ckParmView;
        private Label label1;
        private RadioButton rbPopup;
        private RadioButton rbDropDown;
        private Label lblCurrentParmName;
        private Panel panel2;
        private TSDataGridViewExt grdNCode;
        private Button btnSave;
        private TSEditor tsTextBoxNCodeClassID;
        private RadioButton rbDefault;
        private Panel panel1;
        private Button btnNCodeMag;

        /// <summary>
        /// Lays out the group box with the settings panel at the top, the grid filling the middle
        /// and the save button at the bottom. The grid starts read-only, drop-down is checked, the
        /// save button is wired to SaveParmValueList, and the manage button is wired to
        /// menuParmClassManage_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbNCodeValue = new GroupBox();
            this.grdNCode = new TSDataGridViewExt();
            this.panel2 = new Panel();
            this.panel1 = new Panel();
            this.btnSave = new Button();
            this.pnlParmSet = new Panel();
            this.btnNCodeMag = new Button();
            this.rbDefault = new RadioButton();
            this.tsTextBoxNCodeClassID = new TSEditor();
            this.ckParmView = new ITSEditorNew();
            this.label1 = new Label();
            this.rbPopup = new RadioButton();
            this.rbDropDown = new RadioButton();
            this.lblCurrentParmName = new Label();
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
            this.gbNCodeValue.Dock = DockStyle.Fill;
            this.gbNCodeValue.Location = new Point(0, 0);
            this.gbNCodeValue.Name = "gbNCodeValue";
            this.gbNCodeValue.Size = new Size(297, 531);
            this.gbNCodeValue.TabIndex = 1;
            this.gbNCodeValue.TabStop = false;
            this.gbNCodeValue.Text = "设置可选内容";
            // 
            // grdNCode
            // 
            this.grdNCode.AllowUserToDeleteRows = false;
            this.grdNCode.AllowUserToOrderColumns = true;
            this.grdNCode.Dock = DockStyle.Fill;
            this.grdNCode.IncludeNCodeForbidden = false;
            this.grdNCode.Location = new Point(3, 141);
            this.grdNCode.Name = "grdNCode";
            this.grdNCode.ReadOnly = true;
            this.grdNCode.RowTemplate.Height = 23;
            this.grdNCode.Size = new Size(291, 354);
            this.grdNCode.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(3, 495);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(291, 33);
            this.panel2.TabIndex = 3;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Dock = DockStyle.Right;
            this.panel1.Location = new Point(174, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(117, 33);
            this.panel1.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(17, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "保存";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.SaveParmValueList);
            // 
            // pnlParmSet
            // 
            this.pnlParmSet.Controls.Add(this.btnNCodeMag);
            this.pnlParmSet.Controls.Add(this.rbDefault);
            this.pnlParmSet.Controls.Add(this.tsTextBoxNCodeClassID);
            this.pnlParmSet.Controls.Add(this.ckParmView);
            this.pnlParmSet.Controls.Add(this.label1);
            this.pnlParmSet.Controls.Add(this.rbPopup);
            this.pnlParmSet.Controls.Add(this.rbDropDown);
            this.pnlParmSet.Controls.Add(this.lblCurrentParmName);
            this.pnlParmSet.Dock = DockStyle.Top;
            this.pnlParmSet.Location = new Point(3, 17);
            this.pnlParmSet.Name = "pnlParmSet";
            this.pnlParmSet.Padding = new Padding(5);
            this.pnlParmSet.Size = new Size(291, 124);
            this.pnlParmSet.TabIndex = 2;
            // 
            // btnNCodeMag
            // 
            this.btnNCodeMag.Location = new Point(191, 89);
            this.btnNCodeMag.Name = "btnNCodeMag";
            this.btnNCodeMag.Size = new Size(94, 23);
            this.btnNCodeMag.TabIndex = 28;
            this.btnNCodeMag.Text = "管理当前项目";
            this.btnNCodeMag.UseVisualStyleBackColor = true;
            this.btnNCodeMag.Click += new EventHandler(this.menuParmClassManage_Click);
            // 
            // rbDefault
            // 
            this.rbDefault.AutoSize = true;
            this.rbDefault.Location = new Point(82, 36);
            this.rbDefault.Name = "rbDefault";
            this.rbDefault.Size = new Size(47, 16);
            this.rbDefault.TabIndex = 27;
            this.rbDefault.Text = "缺省";
            this.rbDefault.UseVisualStyleBackColor = true;
            // 
            // tsTextBoxNCodeClassID
            // 
            this.tsTextBoxNCodeClassID.CanBeEmpty = true;
            this.tsTextBoxNCodeClassID.Caption = "引用项目：";
            this.tsTextBoxNCodeClassID.CodeColumnName = "NCodeClassName";
            this.tsTextBoxNCodeClassID.IDColumnName = "NCodeClassID";
            this.tsTextBoxNCodeClassID.IncludeNCodeForbidden = false;
            this.tsTextBoxNCodeClassID.Location = new Point(8, 89);
            this.tsTextBoxNCodeClassID.Name = "txtNCodeClassID";
            this.tsTextBoxNCodeClassID.NCodeClassID = 0;
            this.tsTextBoxNCodeClassID.PopupManageButtonVisible = true;
            this.tsTextBoxNCodeClassID.PromptBizObjID = 348;
            this.tsTextBoxNCodeClassID.PromptButtonType = enPromptButtonType.text_combo_search;
            this.tsTextBoxNCodeClassID.ResetInputPromptDataNextTime = false;
            this.tsTextBoxNCodeClassID.SelectionStart = 0;
            this.tsTextBoxNCodeClassID.Size = new Size(175, 25);
            this.tsTextBoxNCodeClassID.TabIndex = 26;
            this.tsTextBoxNCodeClassID.Text = "";
            this.tsTextBoxNCodeClassID.TextColumnName = "NCodeClassName";
            this.tsTextBoxNCodeClassID.TSValueType = enTSTextBoxValueType.Integer;
            // 
            // ckParmView
            // 
            this.ckParmView.CaculateCanEdit = false;
            this.ckParmView.CanBeEmpty = true;
            this.ckParmView.Caption = "控件效果：";
            this.ckParmView.CaptionForeColor = Color.Black;
            this.ckParmView.CodeColumnName = "NCode";
            this.ckParmView.fTVNCodeClassID = 0;
            this.ckParmView.IDColumnName = "NCodeItemID";
            this.ckParmView.IncludeNCodeForbidden = false;
            this.ckParmView.Location = new Point(8, 58);
            this.ckParmView.Name = "txtView";
            this.ckParmView.NCodeClassID = 0;
            this.ckParmView.PopupManageButtonVisible = true;
            this.ckParmView.PromptBizObjID = 303;
            this.ckParmView.PromptButtonType = enPromptButtonType.text_combo_search;
            this.ckParmView.ResetInputPromptDataNextTime = false;
            this.ckParmView.SelectionStart = 0;
            this.ckParmView.Size = new Size(273, 25);
            this.ckParmView.TabIndex = 25;
            this.ckParmView.Text = "";
            this.ckParmView.TextColumnName = "NCodeName";
            this.ckParmView.TSEditorStyle = EditorStyle.Normal;
            this.ckParmView.TSValueType = enTSTextBoxValueType.Integer;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("SimSun", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new Point(5, 36);
            this.label1.Name = "label1";
            this.label1.Size = new Size(77, 14);
            this.label1.TabIndex = 4;
            this.label1.Text = "控件类型：";
            // 
            // rbPopup
            // 
            this.rbPopup.AutoSize = true;
            this.rbPopup.Location = new Point(210, 36);
            this.rbPopup.Name = "rbPopup";
            this.rbPopup.Size = new Size(71, 16);
            this.rbPopup.TabIndex = 3;
            this.rbPopup.Text = "快速筛选";
            this.rbPopup.UseVisualStyleBackColor = true;
            // 
            // rbDropDown
            // 
            this.rbDropDown.AutoSize = true;
            this.rbDropDown.Checked = true;
            this.rbDropDown.Location = new Point(146, 36);
            this.rbDropDown.Name = "rbDropDown";
            this.rbDropDown.Size = new Size(47, 16);
            this.rbDropDown.TabIndex = 2;
            this.rbDropDown.TabStop = true;
            this.rbDropDown.Text = "下拉";
            this.rbDropDown.UseVisualStyleBackColor = true;
            // 
            // lblCurrentParmName
            // 
            this.lblCurrentParmName.Dock = DockStyle.Top;
            this.lblCurrentParmName.Font = new Font("SimSun", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lblCurrentParmName.Location = new Point(5, 5);
            this.lblCurrentParmName.Name = "lblCurrentParmName";
            this.lblCurrentParmName.Size = new Size(281, 24);
            this.lblCurrentParmName.TabIndex = 1;
            this.lblCurrentParmName.Text = "当前参数：";
            this.lblCurrentParmName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // TSParmRefNCodeValueList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbNCodeValue);
            this.Name = "TSParmRefNCodeValueList";
            this.Size = new Size(297, 531);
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
