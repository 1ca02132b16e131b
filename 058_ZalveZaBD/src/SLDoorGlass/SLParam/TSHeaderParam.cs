/*
 * Shows the parameters of one door header as editors on a grid-layout TSAutoPanel in design mode,
 * and writes layouts or parameter sets back through ExecuteSP. Setting BOMDoorHeaderID drives
 * loading: DisplayAllParm fetches rows with GetBomDoorParmByBOMDoorHeaderID, and
 * DisplayParmControl builds each editor with CreateNewEditor and places it with SetParmControl.
 * The save and batch handlers read each panel child's position with GetControlPosition and the
 * DataRow kept in its editor's Tag, then pack the rows into a DataTable nested in a header table.
 * Each batch handler ends by assigning BOMDoorHeaderID1 back to the property, which rebuilds the
 * panel from the database.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.SLDBAction.DBAction;
using ZalveZa.SLDBAction.IDBAction;
using ZalveZa.Helper;
using System.Data;
using ZalveZa.Constants;
using ZalveZa.Controls;

namespace ZalveZa.BD.SLDoorGlass.SLParam
{
    /// <summary> 
    /// 参数头界面  
    /// </summary>
    public partial class TSHeaderParam : UserControl
    {
        #region 变量区
        /// <summary>
        /// Backing store for the write-only BOMDoorHeaderID property; the save and batch handlers
        /// read it, and reassign it to the property to force a reload.
        /// </summary>
        private long BOMDoorHeaderID1;
        /// <summary>
        /// Built in the constructor rather than the designer; every parameter editor lives in its
        /// Controls collection, and grid positions are read back from it.
        /// </summary>
        private TSAutoPanel autoPanel1;
        private IDBBOMDoorStruct dbBOMDoorStruct;
        /// <summary>
        /// Set to true when a design control is removed and reset to false by the cancel link.
        /// </summary>
        private bool bModify;
        /// <summary>
        /// Filled with an empty copy of the loaded table's schema each time parameters are
        /// displayed.
        /// </summary>
        private DataTable dtBOMDoorParmPreLoad;
        /// <summary>
        /// Maps a control to a concatenated position string; IsLayoutChanged skips any panel
        /// control that has no entry here.
        /// </summary>
        Dictionary<Control, string> dtControlLst = new Dictionary<Control, string>();
        #endregion

        #region 构造
        public TSHeaderParam()
        {
            // Must run first so groupBox1 and the link labels exist before the panel is added and
            // the Click handlers are attached.
            this.InitializeComponent();

            dbBOMDoorStruct = new DBBOMDoorStruct();
            autoPanel1 = new TSAutoPanel();
            // Added to groupBox1 and docked to fill it; groupBox1 in turn fills the area below the
            // 14-pixel strip that holds the batch links.
            groupBox1.Controls.Add(autoPanel1);
            autoPanel1.Dock = DockStyle.Fill;
            // The three batch links get Click handlers here, while the designer wires only the
            // LinkClicked handlers of the other three links.
            btnBatchAddParam.Click += new EventHandler(btnBatchAddParam_Click);
            btnBatchDelParam.Click += new EventHandler(btnBatchDelParam_Click);
            btnBatchSortParm.Click += new EventHandler(btnBatchSortParm_Click);
        }
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The panel's design events are hooked on load, after the constructor has created the
            // panel.
            autoPanel1.DesignControlRemoved += new TSDesignControlEventHandler(TSAutoPanel1_DesignControlRemoved);
            autoPanel1.DesignControlConfig += new TSDesignControlEventHandler(TSAutoPanel1_DesignControlConfig);
        }

        /// <summary>
        /// Write-only; assigning it is how the control loads or reloads, so handlers reassign the
        /// current ID to refresh what is shown.
        /// </summary>
        public long BOMDoorHeaderID
        {
            set
            {
                BOMDoorHeaderID1 = value;
                // A non-zero ID enables the control and loads it. For zero, the panel is reloaded
                // with ID 0 only if the control was still enabled, then the control is disabled; a
                // second zero finds it disabled and loads nothing.
                if (value != 0)
                {
                    this.Enabled = true;
                    this.DisplayAllParm(value, false);
                    return;
                }
                if (this.Enabled)
                    this.DisplayAllParm(value, false);
                this.Enabled = false;
            }
        }

        #region 公共部分
        /// <summary>
        /// 显示所有门参数
        /// </summary>
        /// <param name="BOMHeaderID"></param>
        /// <param name="showErrMsg"></param>
        private void DisplayAllParm(long BOMHeaderID, bool showErrMsg)
        {
            // Control.Invoke runs the body synchronously on the thread that owns the panel's
            // handle, so the property can be set from another thread.
            autoPanel1.Invoke(new MethodInvoker(delegate
            {
                DataView dvBOMDoorparm = GetBomDoorParmByBOMDoorHeaderID(BOMHeaderID);
                DisplayParmControl(dvBOMDoorparm);
                // DataTable.Clone copies only the columns, so this keeps the schema of the loaded
                // rows without their data.
                dtBOMDoorParmPreLoad = dvBOMDoorparm.Table.Clone();
                // Showing configuration in design mode is also the condition
                // GetDesignBOMDoorParmIDs checks before it collects any IDs.
                autoPanel1.IsShowConfigInDesgionMode = true;
                autoPanel1.EnterDesignMode();
                // The cancel and add links are made visible again after every load.
                this.btnCancelEdit.Visible = true;
                this.lklAddExistsParam.Visible = true;
                this.lklAddNewParam.Visible = true;
            }));
        }

        /// <summary>
        /// 按门头ID获取门参数
        /// </summary>
        /// <param name="bomDoorHeaderID"></param>
        /// <returns></returns>
        private DataView GetBomDoorParmByBOMDoorHeaderID(long bomDoorHeaderID)
        {
            DataSet ds = null;
            DataView dv = null;
            // Builds a one-row parameter table: BOMHeaderID stays DBNull and only BOMDoorHeaderID
            // is set.
            DataTable dt = new DataTable();
            dt.Columns.Add("BOMHeaderID", typeof(long));
            dt.Columns.Add("BOMDoorHeaderID", typeof(long));
            DataRow dr = dt.NewRow();
            dr["BOMDoorHeaderID"] = bomDoorHeaderID;
            dt.Rows.Add(dr);
            // AcceptChanges marks the row as Unchanged before it is passed on.
            dt.AcceptChanges();
            // The result comes back only through the ref view, which is returned as filled by
            // ExecuteSP with identifier 34904.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(34904, dt, ref dv, ref ds);
            return dv;
        }

        /// <summary>
        /// 按照布局显示
        /// </summary>
        /// <param name="dvBOMDoorparm"></param>
        private void DisplayParmControl(DataView dvBOMDoorparm)
        {
            try
            {
                // Layout is suspended while the panel is emptied and refilled; the finally block
                // resumes it even when building an editor throws.
                autoPanel1.SuspendLayout();
                // Removes the editors of the previously shown header before the new ones are
                // built.
                autoPanel1.Controls.Clear();
                DataRow dr = null;
                int rowCount = dvBOMDoorparm.Table.Rows.Count;
                // Tracks the largest EditorRow so the control's height can fit every grid row.
                int MaxrowIndex = 0;
                Dictionary<Control, DataRow> dicItem = new Dictionary<Control, DataRow>();
                for (int i = 0; i < rowCount; i++)
                {
                    dr = dvBOMDoorparm[i].Row as DataRow;
                    // A DBNull EditorRow counts as row 0.
                    int row = (dr["EditorRow"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EditorRow"]));
                    if (row > MaxrowIndex)
                        MaxrowIndex = row;
                    var item = CreateNewEditor(dr);
                    // Two passes: all editors are created first so the height is known, then each
                    // is placed using its source row kept in this map.
                    dicItem.Add(item as Control, dr);
                }
                // Each grid row takes 25 pixels plus a fixed 30; for a largest row index of 3 the
                // height is (3 + 1) * 25 + 30 = 130.
                this.Height = (MaxrowIndex+ 1) * 25 + 30;
                foreach (var item in dicItem)
                {
                    dr = item.Value;
                    int col = dr["EditorColumn"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EditorColumn"]);
                    Control uc = item.Key;
                    // DBNull defaults: width 1 and column 0; height is fixed at 1, so
                    // SetParmControl gives every editor 20 pixels.
                    int width = dr["EditorWidth"] == DBNull.Value ? 1 : Convert.ToInt32(dr["EditorWidth"]);
                    int height = 1;
                    int row = dr["EditorRow"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EditorRow"]);
                    SetParmControl(uc, uc.Name, false, 0, col, row, width, height);
                }
            }
            catch (Exception ex)
            {
                // Any failure is passed to WinFunction.DealWithError and the partly filled panel
                // stays as it is.
                WinFunction.DealWithError(ex);
            }
            finally
            {
                // ResumeLayout(true) lays out the new editors immediately.
                autoPanel1.ResumeLayout(true);
            }
        }

        /// <summary>
        /// 创建带位置的文本框
        /// </summary>
        /// <param name="dr"></param>
        private void CreateNewControlInPosition(DataRow dr)
        {
            // Rows without a BOMDoorParmID are built through WinFunction.CreateNewEditor, unless
            // FieldName is blank after trimming, in which case nothing is added; rows with an ID
            // go to CreateNewTextInPosition.
            if (dr["BOMDoorParmID"] == DBNull.Value)
            {
                if (dr["FieldName"].ToString().TrimEnd() == "")
                    return;
                ERPEditorTypes editorType = default(ERPEditorTypes);
                ITSEditor item = WinFunction.CreateNewEditor(dr, null, false, false, out editorType);
                // EditorColumn and EditorRow default to 0, EditorWidth and EditorHeight to 1 when
                // DBNull.
                SetParmControl((Control) item, item.Name, false, 0, (dr["EditorColumn"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EditorColumn"])), (dr["EditorRow"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EditorRow"])), (dr["EditorWidth"] == DBNull.Value ? 1 : Convert.ToInt32(dr["EditorWidth"])), (dr["EditorHeight"] == DBNull.Value ? 1 : Convert.ToInt32(dr["EditorHeight"])));
            }
            else
            {
                CreateNewTextInPosition(dr);
            }
            return;
        }

        /// <summary>
        /// 生成带位置的文本框
        /// </summary>
        /// <param name="dr"></param>
        private void CreateNewTextInPosition(DataRow dr)
        {
            // BOMDoorParmID and DoorParmDBType are converted without DBNull checks, so a null in
            // either throws InvalidCastException.
            long bomDoorParmID = Convert.ToInt64(dr["BOMDoorParmID"]);
            string sParmCode = dr["BOMParmCode"].ToString().TrimEnd();
            string sBOMParmName = dr["BOMParmName"].ToString().TrimEnd();
            short DoorParmDBType = Convert.ToInt16(dr["DoorParmDBType"]);
            int rowIndex = dr["EditorRow"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EditorRow"]);
            int columnIndex = dr["EditorColumn"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EditorColumn"]);
            int width = dr["EditorWidth"] == DBNull.Value ? 1 : Convert.ToInt32(dr["EditorWidth"]);
            int height = dr["EditorHeight"] == DBNull.Value ? 1 : Convert.ToInt32(dr["EditorHeight"]);
            // A DBNull IsDisplay counts as false.
            bool isDisplay = dr["IsDisplay"] != DBNull.Value && Convert.ToBoolean(dr["IsDisplay"]);
            int promptClassID = 0;
            if (dr["NCodeClassID"] != DBNull.Value)
            {
                promptClassID = Convert.ToInt32(dr["NCodeClassID"]);
            }
            int controlType = 0;
            if (dr["ControlType"] != DBNull.Value)
                controlType = Convert.ToInt32(dr["ControlType"]);
            bool showImage = dr["DoorParmShowImage"] != DBNull.Value && Convert.ToBoolean(dr["DoorParmShowImage"]);

            #region 复选框
            // ControlType 3 becomes a check box whose Tag holds the long ID, unlike
            // CreateNewEditor, which puts the whole DataRow in Tag.
            if (controlType == 3)
            {
                TSCheckBox checkBox = new TSCheckBox();
                checkBox.Name = sParmCode;
                checkBox.Caption = sBOMParmName + "(" + sParmCode + ")";
                checkBox.Tag = bomDoorParmID;
                // When IsDisplay is true the check box is returned without being added to the
                // panel; otherwise it is placed and then hidden.
                if (isDisplay)
                    return;
                SetParmControl(checkBox, checkBox.Name, false, 0, columnIndex, rowIndex, width, height);
                checkBox.Visible = false;
                return;
            }
            #endregion

            #region 文本框
            //加载文本框
            TSEditor TSTextBox1 = new TSEditor();
            TSTextBox1.Name = sParmCode;
            TSTextBox1.Caption = sBOMParmName + "(" + sParmCode + ")";
            TSTextBox1.PromptButtonType = enPromptButtonType.None;
            // DB types 2 and 3 give a right-aligned numeric editor; every other type gives free
            // text.
            switch (DoorParmDBType)
            {
                case 2:
                case 3:
                    //数值文本
                    TSTextBox1.TSValueType = enTSTextBoxValueType.dbNumeric;
                    TSTextBox1.TextAlign = HorizontalAlignment.Right;
                    break;
                default:
                    TSTextBox1.TSValueType = enTSTextBoxValueType.strFree;
                    break;
            }
            TSTextBox1.CanBeEmpty = true;
            TSTextBox1.FormatString = dr["FormatString"].ToString().TrimEnd();
            // The date type with a yyyy-MM-dd format applies only to DB type 4 when there is no
            // positive prompt class.
            if (promptClassID <= 0 && DoorParmDBType == 4)
            {
                TSTextBox1.TSValueType = enTSTextBoxValueType.dtDateTime;
                TSTextBox1.FormatString = "yyyy-MM-dd";
            }
            TSTextBox1.Tag = bomDoorParmID;
            if (showImage)
                TSTextBox1.ShowImageBox = true;
            #endregion

            // Same rule as the check box: a displayed row is not added, and a row that is not
            // displayed is added but hidden.
            if (isDisplay)
                return;
            SetParmControl(TSTextBox1, TSTextBox1.Name, false, 0, columnIndex, rowIndex, width, height);
            TSTextBox1.Visible = false;
        }

        /// <summary>
        /// Adds the control to the panel and sizes it at 20 pixels per grid row, with 0 treated as
        /// 1; a height of 3 gives 60 pixels. The grid cell comes from columnIndex, rowIndex and
        /// width.
        /// </summary>
        private void SetParmControl(Control setControl, string ctlName, bool AutoPosition, int pos, int columnIndex, int rowIndex, int width, int height)
        {
            autoPanel1.Controls.Add(setControl);
            setControl.Margin = new Padding(0);
            if (height == 0 || height == 1)
                setControl.Height = 20;
            else
                setControl.Height = 20 * height;
            //设置位置
            autoPanel1.SetControlPosition(setControl, columnIndex, rowIndex, width, height);
        }

        /// <summary>
        /// Builds either a check box or a TSEditor from a parameter row. Both are named "ParmCode"
        /// plus the code and keep the DataRow in Tag, which later code reads back to find
        /// BOMDoorParmID.
        /// </summary>
        private ITSEditor CreateNewEditor(DataRow dr)
        {
            string sParmCode = dr["BOMParmCode"].ToString().TrimEnd();
            string sBOMParmName = dr["BOMParmName"].ToString().TrimEnd();
            short DoorParmDBType = Convert.ToInt16(dr["DoorParmDBType"]);
            int DoorParmUseType = 0;
            int ControlType = 0;
            int promptClassID = 0;

            if (dr["DoorParmUseType"] != DBNull.Value)
                DoorParmUseType = Convert.ToInt32(dr["DoorParmUseType"]);
            else
                DoorParmUseType = 0;

            // NCodeRefMember is converted without a DBNull check, so the column must hold a value.
            byte NCodeRefMember = Convert.ToByte(dr["NCodeRefMember"]);
            bool canBeEmpty = true;
            // CanBeEmpty is optional in the row schema; a missing column or a DBNull value both
            // allow empty input.
            if (dr.Table.Columns.Contains("CanBeEmpty"))
            {
                canBeEmpty = dr["CanBeEmpty"] == DBNull.Value || Convert.ToBoolean(dr["CanBeEmpty"]);
            }
            // DoorParmUseType 2 means read-only; a DBNull use type is 0.
            bool readOnly = DoorParmUseType == 2;

            if (dr["NCodeClassID"] != DBNull.Value)
                promptClassID = Convert.ToInt32(dr["NCodeClassID"]);
            if (dr["ControlType"] != DBNull.Value)
                ControlType = Convert.ToInt32(dr["ControlType"]);

            // Check boxes get a fixed 100 by 20 size and return before any text-editor setup.
            if (ControlType == 3)
            {
                //复选框
                TSCheckBox checkBox = new TSCheckBox();
                checkBox.Width = 100;
                checkBox.Height = 20;
                checkBox.Name = "ParmCode" + sParmCode;
                checkBox.Caption = sBOMParmName + "(" + sParmCode + ")";
                checkBox.Tag = dr;
                checkBox.ReadOnly = readOnly;
                return checkBox;
            }

            TSEditor newTextBox = new TSEditor();
            newTextBox.Visible = true;
            newTextBox.CanBeEmpty = canBeEmpty;
            newTextBox.Tag = dr;
            newTextBox.Name = "ParmCode" + sParmCode;
            newTextBox.Caption = sBOMParmName + "(" + sParmCode + ")";
            // The tooltip repeats the caption, name followed by the code in brackets.
            newTextBox.SetToolTip(newTextBox.Caption);

            switch (DoorParmDBType)
            {
                case 2:
                case 3:
                    newTextBox.TSValueType = enTSTextBoxValueType.dbNumeric;
                    newTextBox.TextAlign = HorizontalAlignment.Right;
                    break;
                default:
                    newTextBox.TSValueType = enTSTextBoxValueType.strFree;
                    break;
            }
            newTextBox.FormatString = dr["FormatString"].ToString().TrimEnd();

            // With a positive prompt class, ControlType 2 gives an expression button and 4 a
            // drop-down list, both on prompt object 303 with NCode and NCodeName as list columns.
            // Any other control type gets a plain prompt on object 301.
            if (promptClassID > 0)
            {
                if (ControlType == 2 || ControlType == 4)
                {
                    //带表达式文本 / 仅限下拉框
                    newTextBox.PromptButtonType = ControlType == 2 ? enPromptButtonType.Expression : enPromptButtonType.DropDownList;
                    newTextBox.PromptBizObjID = 303;
                    newTextBox.IDColumnName = "NCodeItemID";
                    newTextBox.CodeColumnName = "NCode";
                    newTextBox.TextColumnName = "NCodeName";
                    ((TSTextBox)newTextBox).ListColumns.Add("NCode");
                    ((TSTextBox)newTextBox).ListColumns.Add("NCodeName");
                    // NCodeRefMember 1 makes the code the value and focus member; any other value
                    // uses the name, for example 0 gives NCodeName.
                    if (NCodeRefMember == 1)
                    {
                        newTextBox.ValueMember = enTSTextBoxMemberType.CodeMember;
                        newTextBox.GetFocusMember = enTSTextBoxMemberType.CodeMember;
                        newTextBox.LostFocusMember = enTSTextBoxMemberType.CodeMember;
                    }
                    else
                    {
                        newTextBox.ValueMember = enTSTextBoxMemberType.TextMember;
                        newTextBox.GetFocusMember = enTSTextBoxMemberType.TextMember;
                        newTextBox.LostFocusMember = enTSTextBoxMemberType.TextMember;
                    }
                }
                else
                {
                    newTextBox.PromptButtonType = enPromptButtonType.Prompt;
                    newTextBox.PromptBizObjID = 301;
                }
                newTextBox.PopupManageButtonVisible = false;
                // The returned field follows the same rule: NCode when NCodeRefMember is 1,
                // otherwise NCodeName.
                newTextBox.PromptReturnField = NCodeRefMember == 1 ? "NCode" : "NCodeName";
            }
            else if (DoorParmDBType == 4)
            {
                newTextBox.TSValueType = enTSTextBoxValueType.dtDateTime;
                newTextBox.FormatString = "yyyy-MM-dd";
            }

            newTextBox.Height = 20;
            newTextBox.Width = 100;
            // Each new text editor starts with a stored value of "0".
            newTextBox.Value4DB = "0";
            return newTextBox;
        }

        /// <summary>
        /// 设计模式下所有参数项的ID
        /// </summary>
        /// <returns></returns>
        private List<long> GetDesignBOMDoorParmIDs()
        {
            // Returns an empty list unless design configuration is shown. Bare editors are
            // skipped; for each wrapper control the editor is taken as child 3 when there are four
            // children, or child 2 when there are three.
            List<long> lstID = new List<long>();
            if (autoPanel1.IsShowConfigInDesgionMode)
            {
                foreach (Control item in autoPanel1.Controls)
                {
                    if (item is TSTextBox || item is TSCheckBox)
                        continue;
                    if (item.Controls.Count == 4)
                    {
                        Control editor = item.Controls[3];
                        if (editor.Tag != null)
                            lstID.Add(Convert.ToInt64(((DataRow)editor.Tag)["SLBOMDoorParmID"]));
                    }
                    else if (item.Controls.Count == 3)
                    {
                        Control editor = item.Controls[2];
                        if (editor.Tag != null)
                            lstID.Add(Convert.ToInt64(((DataRow)editor.Tag)["SLBOMDoorParmID"]));
                    }
                }
            }
            return lstID;
        }

        /// <summary>
        /// 保存所有参数的布局
        /// </summary>
        public void PerformSaveAllParmInfo()
        {
            // Each panel child adds one row with its grid column, row and width. The child must
            // have at least four children and keep a DataRow in the Tag of child 3, or the loop
            // throws.
            DataTable dt = new DataTable();
            dt.Columns.Add("BOMDoorParmID", typeof(long));
            dt.Columns.Add("Width", typeof(int));
            dt.Columns.Add("RowIndex", typeof(int));
            dt.Columns.Add("ColumnIndex", typeof(int));
            dt.Columns.Add("UseSpecialParmFormula", typeof(int));
            int columnIndex = 0, rowIndex = 0, width = 0, height = 0;
            foreach (Control item in autoPanel1.Controls)
            {
                DataRow drTag = item.Controls[3].Tag as DataRow;
                autoPanel1.GetControlPosition(item, out columnIndex, out rowIndex, out width, out height);
                DataRow dr = dt.NewRow();
                dr["BOMDoorParmID"] = drTag["BOMDoorParmID"];
                dr["Width"] = width;
                dr["RowIndex"] = rowIndex;
                dr["ColumnIndex"] = columnIndex;
                // UseSpecialParmFormula is always written as 0, and the height read from the panel
                // is not stored.
                dr["UseSpecialParmFormula"] = 0;
                dt.Rows.Add(dr);
            }
            dt.AcceptChanges();

            // A single header row carries the current header ID and the whole parameter table in a
            // DataTable-typed column.
            DataTable dtHeader = new DataTable();
            dtHeader.Columns.Add("BOMDoorHeaderID", typeof(long));
            dtHeader.Columns.Add("DTBOMDoorParm", typeof(DataTable));
            DataRow drHeader = dtHeader.NewRow();
            drHeader["BOMDoorHeaderID"] = BOMDoorHeaderID1;
            drHeader["DTBOMDoorParm"] = dt;
            dtHeader.Rows.Add(drHeader);
            dtHeader.AcceptChanges();

            DataView dv = null;
            DataSet ds = null;
            // The view and data set filled by ExecuteSP with identifier 1001207 are not read.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001207, dtHeader, ref dv, ref ds);
        }

        /// <summary>
        /// 布局是否已改变
        /// </summary>
        /// <returns></returns>
        private bool IsLayoutChanged()
        {
            // Compares each recorded control's position, joined as a string, with its stored
            // value; column 2, row 0, width 3, height 1 joins to "2031". Returns true at the first
            // mismatch.
            int columnIndex = 0, rowIndex = 0, width = 0, height = 0;
            foreach (Control item in autoPanel1.Controls)
            {
                autoPanel1.GetControlPosition(item, out columnIndex, out rowIndex, out width, out height);
                if (!dtControlLst.ContainsKey(item))
                    continue;
                if (dtControlLst[item] != columnIndex.ToString() + rowIndex.ToString() + width.ToString() + height.ToString())
                    return true;
            }
            return false;
        }
        #endregion

        #region 事件区
        //取消 事件处理
        private void btnCancelEdit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Clears the modified flag, then reloads the current header, rebuilding every
                // editor from the database and dropping layout changes made in the panel.
                this.bModify = false;
                BOMDoorHeaderID = BOMDoorHeaderID1;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBatchSortParm_Click(object sender, EventArgs e)
        {
            // Nothing to sort when the panel is empty, so the user gets a message and no dialog
            // opens.
            if (autoPanel1.Controls.Count < 1)
            {
                WinFunction.ShowNormalMessage("当前参数框没有任何内容");
                return;
            }
            // Only an explicit Yes continues; any other answer leaves all series untouched.
            if (WinFunction.ShowConfirmMessage("请注意，本功能将会把当前【系列参数排序】应用至所勾选的系列") != DialogResult.Yes)
                return;

            frmFactorySeriesSelect form = new frmFactorySeriesSelect();
            form.Width = 480;
            form.Height = 600;
            form.DialogSizeAuto = true;
            RequestPage.ShowDialogPage(form);
            // The dialog returns selected IDs as one comma-separated string; null or empty means
            // nothing was chosen.
            if (string.IsNullOrEmpty(form.strReturnFactSersID))
                return;

            try
            {
                string[] sParmArr = form.strReturnFactSersID.Split(',');
                DataTable dt = new DataTable();
                dt.Columns.Add("BOMDoorParmID", typeof(long));
                dt.Columns.Add("Width", typeof(int));
                dt.Columns.Add("RowIndex", typeof(int));
                dt.Columns.Add("ColumnIndex", typeof(int));
                dt.Columns.Add("UseSpecialParmFormula", typeof(int));
                DataTable dtHeader = new DataTable();
                dtHeader.Columns.Add("BOMDoorHeaderID", typeof(long));
                dtHeader.Columns.Add("DTBOMDoorParm", typeof(DataTable));

                int rowIndex = 0, columnIndex = 0, width = 0, height = 0;
                // Captures the current panel layout exactly as PerformSaveAllParmInfo does, with
                // the same four-child requirement on each panel child.
                foreach (Control item in autoPanel1.Controls)
                {
                    DataRow drTag = item.Controls[3].Tag as DataRow;
                    autoPanel1.GetControlPosition(item, out columnIndex, out rowIndex, out width, out height);
                    DataRow dr = dt.NewRow();
                    dr["BOMDoorParmID"] = drTag["BOMDoorParmID"];
                    dr["Width"] = width;
                    dr["RowIndex"] = rowIndex;
                    dr["ColumnIndex"] = columnIndex;
                    dr["UseSpecialParmFormula"] = 0;
                    dt.Rows.Add(dr);
                    dt.AcceptChanges();
                }

                // Every selected series gets a header row that points to the same layout table.
                // The ID string is converted into the long column on assignment, so a non-numeric
                // entry throws and lands in the catch.
                foreach (string item in sParmArr)
                {
                    DataRow drHeader = dtHeader.NewRow();
                    drHeader["BOMDoorHeaderID"] = item;
                    drHeader["DTBOMDoorParm"] = dt;
                    dtHeader.Rows.Add(drHeader);
                    dtHeader.AcceptChanges();
                }
                if (dtHeader.Rows.Count > 0)
                {
                    DataView dv = null;
                    DataSet ds = null;
                    // ExecuteSP with identifier 1001212 receives all header rows in one call; then
                    // the current header is reloaded.
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001212, dtHeader, ref dv, ref ds);
                    WinFunction.ShowNormalMessage("操作已完成");
                    BOMDoorHeaderID = BOMDoorHeaderID1;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnBatchDelParam_Click(object sender, EventArgs e)
        {
            // Series are chosen first; frmAllParam is then opened with the chosen ID string to
            // pick the parameters to remove.
            frmFactorySeriesSelect form = new frmFactorySeriesSelect();
            form.Width = 480;
            form.Height = 600;
            form.DialogSizeAuto = true;
            RequestPage.ShowDialogPage(form);
            if (string.IsNullOrEmpty(form.strReturnFactSersID))
                return;

            try
            {
                string[] sParm = form.strReturnFactSersID.Split(',');
                frmAllParam fAllStringSet = new frmAllParam("", form.strReturnFactSersID);
                RequestPage.ShowDialogPage(fAllStringSet);
                List<DataRow> lstReturn = fAllStringSet.LstReturn;
                // No selected parameter means no call is made, and a message is shown.
                if (lstReturn == null || lstReturn.Count < 1 || sParm.Length < 1)
                {
                    WinFunction.ShowNormalMessage("没有删除任何参数项");
                    return;
                }

                DataTable dt = new DataTable();
                dt.Columns.Add("BOMDoorHeaderID", typeof(long));
                dt.Columns.Add("BOMDoorParmID", typeof(long));
                // Builds the cross product of series and parameters: 2 series and 3 parameters
                // give 6 rows.
                foreach (string item in sParm)
                {
                    foreach (DataRow drParm in lstReturn)
                    {
                        DataRow dr = dt.NewRow();
                        dr["BOMDoorHeaderID"] = item;
                        dr["BOMDoorParmID"] = drParm["BOMDoorParmID"];
                        dt.Rows.Add(dr);
                        dt.AcceptChanges();
                    }
                }
                if (dt.Rows.Count > 0)
                {
                    DataView dv = null;
                    DataSet ds = null;
                    // All pairs go to ExecuteSP with identifier 1001202 in one call, after which
                    // the panel is reloaded.
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001202, dt, ref dv, ref ds);
                    WinFunction.ShowNormalMessage("操作已完成");
                    BOMDoorHeaderID = BOMDoorHeaderID1;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //Design模式中选择控件后，设置属性(略)	
        private void TSAutoPanel1_DesignControlConfig(object sender, TSDesignControlEventArgs a)
        {
        }

        //Design模式中删除控件后 
        private void TSAutoPanel1_DesignControlRemoved(object sender, TSDesignControlEventArgs e)
        {
            try
            {
                // Marks the layout as modified after a control is removed in design mode.
                this.bModify = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void lklAddExistsParam_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int column = 0;
            int row = 0;
            try
            {
                // The chosen rows come back in LstReturn; null means the dialog returned nothing
                // and no editor is added.
                frmAllParam pms = new frmAllParam("");
                RequestPage.ShowDialogPage(pms);
                if (pms.LstReturn == null)
                    return;
                foreach (DataRow dr in pms.LstReturn)
                {
                    ITSEditor newControl = CreateNewEditor(dr);
                    // Each new editor is appended after the last occupied cell with width 4 and
                    // height 1. It is kept only in the panel until the layout is saved, and the
                    // returned column and row are not used.
                    autoPanel1.AddControlToEndPOS((Control)newControl, 4, 1, out column, out row);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void lklAddNewParam_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void btnBatchAddParam_Click(object sender, EventArgs e)
        {
            frmFactorySeriesSelect form = new frmFactorySeriesSelect();
            form.Width = 480;
            form.Height = 600;
            form.DialogSizeAuto = true;
            RequestPage.ShowDialogPage(form);

            // An empty series choice stops before the parameter dialog opens.
            if (string.IsNullOrEmpty(form.strReturnFactSersID))
            {
                WinFunction.ShowNormalMessage("没有添加任何参数项");
                return;
            }

            try
            {
                string[] sParm = form.strReturnFactSersID.Split(',');

                frmAllParam fAllStringSet = new frmAllParam("");
                RequestPage.ShowDialogPage(fAllStringSet);
                List<DataRow> lstReturn = fAllStringSet.LstReturn;
                if (lstReturn == null || lstReturn.Count < 1)
                {
                    WinFunction.ShowNormalMessage("没有添加任何参数项");
                    return;
                }

                // count starts at 1 for the first row, so its position is row 1 / 3 = 0 and column
                // 1 % 3 - 1 = 0; the second gets row 0 and column 1.
                int count = 0;
                DataTable dt = new DataTable();
                dt.Columns.Add("BOMDoorParmID", typeof(long));
                dt.Columns.Add("Width", typeof(int));
                dt.Columns.Add("RowIndex", typeof(int));
                dt.Columns.Add("ColumnIndex", typeof(int));
                dt.Columns.Add("UseSpecialParmFormula", typeof(int));
                foreach (DataRow drParm in lstReturn)
                {
                    count++;
                    DataRow dr = dt.NewRow();
                    dr["BOMDoorParmID"] = drParm["BOMDoorParmID"];
                    // Every added parameter gets a width of 3 grid columns.
                    dr["Width"] = 3;
                    dr["RowIndex"] = count / 3;
                    dr["ColumnIndex"] = count % 3 - 1;
                    dr["UseSpecialParmFormula"] = 0;
                    dt.Rows.Add(dr);
                    dt.AcceptChanges();
                }
                DataTable dtHeader = new DataTable();
                dtHeader.Columns.Add("BOMDoorHeaderID", typeof(long));
                dtHeader.Columns.Add("DTBOMDoorParm", typeof(DataTable));

                // Every selected series receives the same parameter table through its own header
                // row.
                foreach (string item in sParm)
                {
                    DataRow drHeader = dtHeader.NewRow();
                    drHeader["BOMDoorHeaderID"] = item;
                    drHeader["DTBOMDoorParm"] = dt;
                    dtHeader.Rows.Add(drHeader);
                    dtHeader.AcceptChanges();
                }

                // ExecuteSP with identifier 1001213 is called only when there are both parameters
                // and series, then the current header is reloaded.
                if (dt.Rows.Count > 0 && dtHeader.Rows.Count > 0)
                {
                    DataView dv = null;
                    DataSet ds = null;
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001213, dtHeader, ref dv, ref ds);
                    WinFunction.ShowNormalMessage("操作已完成");
                    BOMDoorHeaderID = BOMDoorHeaderID1;

                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion
    }
}
