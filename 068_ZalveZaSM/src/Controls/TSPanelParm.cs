/*
 * Builds and lays out a grid of parameter editors for one door BOM header, using the editor
 * definitions returned by stored procedure 34904 and sorted by EditorSeq. GenerateEditorControl
 * turns each definition row into a TSCheckBox or an ITSEditorNew, and eiParm keeps them across
 * layouts. SetEditorLocation rebuilds the grid on every change. In the Add layout editors are
 * placed bare and cannot be dragged. Otherwise each editor is wrapped in a TSParamEditMode with
 * edit and delete handlers, drop panels sit between editors so they can be reordered by drag and
 * drop, and a TSAutoParam adder closes the grid. Callers construct the panel, call
 * BeginInitEditor, then load values with SetParamEditorValue or SetParamEditorDoorValue and read
 * them back through GetParmValuesStr and ValidateEditorValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZENROVIO.Base;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.PageCommon;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;

namespace ZalveZa.SM.Controls
{
    /// <summary>
    /// 产品参数输入控件
    /// </summary>
    public partial class TSPanelParm : TableLayoutPanel
    {
        /// <summary>
        /// Bill status text, taken from the "BillStatus" page parameter or defaulting to
        /// CommonBill; GenerateEditorControl reads it to lock editors.
        /// </summary>
        private string mStatus;
        /// <summary>
        /// Every live editor, keyed by "ParmCode" plus the trimmed BOMParmCode, which is also the
        /// editor's Name, so lookups by editor.Name in the handlers find the same entry.
        /// </summary>
        private Dictionary<string, ITSEditor> eiParm;
        /// <summary>
        /// Drop panels keyed by row * 100 + grid column, so row 2, column 4 gives key 204.
        /// </summary>
        private Dictionary<int, Panel> suPanel;
        /// <summary>
        /// Editor definition rows for the current header; delete and add handlers edit its table in
        /// place, and a drop reloads it.
        /// </summary>
        private DataView dvParmEditor;
        /// <summary>
        /// Shared page parameters; the constructor may overwrite its AddOrEdit entry, and the other
        /// methods read BOMDoorHeaderID, BOMHeaderID and _PageStatus from it.
        /// </summary>
        public StringDict mPageParam;
        /// <summary>
        /// The editor that last started a drag, kept so editorMouseUp can reset its wrapper's
        /// border.
        /// </summary>
        private ITSEditor mDragEditor;
        /// <summary>
        /// Set through ReadOnly and read by GenerateEditorControl, so editors created later also
        /// come out read-only.
        /// </summary>
        private bool mReadOnly;

        /// <summary>
        /// 参数面板高度改变事件
        /// </summary>
        public event TSPanelParmHeightChangedEventHandler TSPanelParmHeightChanged;
        /// <summary>
        /// 改变参数值
        /// </summary>
        public event ParmValueChangedEventHandler ParmValueChangedEvent;

        /// <summary>
        /// Raised by OnTSParamValueChanged, which passes the panel as sender.
        /// </summary>
        public event ParamValueChangeEventHandler TSParmValueChangedEvent;
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="PageParam">页面传入的参数</param>
        public TSPanelParm(StringDict PageParam)
        {
            InitializeComponent();
            this.mPageParam = PageParam;
            suPanel = new Dictionary<int, Panel>();
            eiParm = new Dictionary<string, ITSEditor>();
            //-------------------加载页面时，界面显示的状态切换----------------------
            this.mStatus = BillStatus.CommonBill.ToString();
            // Without a BillStatus entry the panel behaves as a CommonBill and editors stay
            // editable.
            if (this.mPageParam.ContainsKey("BillStatus"))
                this.mStatus = this.mPageParam["BillStatus"];

            // For these four statuses AddOrEdit is forced to Add, which selects the Add layout in
            // SetEditorLocation and stops editorMouseDown from starting a drag.
            if (this.mStatus == BillStatus.Completed.ToString() || this.mStatus == BillStatus.InStock.ToString()
                || this.mStatus == BillStatus.OutStock.ToString() || this.mStatus == BillStatus.Planned.ToString())
                this.mPageParam[UIConst.AddOrEdit] = UIConst.Add;
        }

        /// <summary>
        /// The steps must run in this order: editors must exist in eiParm before layout, and
        /// InitColumnStyles must create the nine columns that the grid-column mapping in
        /// SetEditorLocation writes into.
        /// </summary>
        public void BeginInitEditor()
        {
            // GetSafeID turns empty or non-numeric text into 0, which is treated as an unsaved
            // header.
            long lngBOMDoorHeaderID = GetSafeID(this.mPageParam["BOMDoorHeaderID"]);
            // Returning here leaves dvParmEditor unset, so SetEditorLocation must not be called
            // before a successful run.
            if (lngBOMDoorHeaderID == 0)
                return;

            this.dvParmEditor = GetParmEditorData(lngBOMDoorHeaderID);
            int iRowCount;
            GenerateEditors(this.dvParmEditor, out iRowCount);
            InitColumnStyles();
            SetEditorLocation();
        }

        /// <summary>
        /// 设置编辑器位置
        /// </summary>
        public void SetEditorLocation()
        {
            // iRow and iCol form a cursor over four logical columns per row; logical column c maps
            // to grid column c * 2 + 1, which leaves the narrow columns between editors free for
            // drop panels.
            int iRow = 0;
            int iCol = 0;
            int iWidth;
            // Clearing drops every editor, edit-mode wrapper and drop panel from the grid. Editors
            // are taken out of their wrappers first, survive in eiParm and are re-added below; the
            // rest is disposed, though suPanel still holds the removed panels.
            foreach (ITSEditor editor in this.eiParm.Values)
                ((Control)editor).Parent = null;
            List<Control> lstOldControls = this.Controls.Cast<Control>().ToList();
            this.Controls.Clear();
            foreach (Control ctrlOld in lstOldControls)
                ctrlOld.Dispose();
            // Add layout: editors go straight into the grid with drag handlers removed and
            // dropping turned off.
            if (this.mPageParam[UIConst.AddOrEdit] == UIConst.Add)
            {
                this.dvParmEditor.Sort = "EditorSeq asc";
                this.AllowDrop = false;
                foreach (DataRowView row in this.dvParmEditor)
                {
                    // Must build the same key as GenerateEditors, or the editor is not found and
                    // its slot is left empty.
                    string strName = "ParmCode" + row["BOMParmCode"].ToString().TrimEnd();
                    iWidth = 1;
                    if (row["EditorWidth"] != DBNull.Value)
                        iWidth = Convert.ToInt32(row["EditorWidth"]);
                    // Example: widths 1, 2, 2 put the first two in logical columns 0 and 1, moving
                    // iCol to 3; the third needs 3 + 2 = 5 > 4, so it starts row 1 and a 40-pixel
                    // row style is appended.
                    if (iCol + iWidth > 4)
                    {
                        iRow++;
                        iCol = 0;
                        AddEmptyRow(1, false);
                    }
                    if (this.eiParm.ContainsKey(strName))
                    {
                        Control ctrl = this.eiParm[strName] as Control;
                        ctrl.MouseHover -= new EventHandler(editorMouseHover);
                        ctrl.MouseLeave -= new EventHandler(editorMouseLeave);
                        ctrl.MouseDown -= new MouseEventHandler(editorMouseDown);
                        ctrl.MouseUp -= new MouseEventHandler(editorMouseUp);
                        ctrl.Dock = DockStyle.Bottom;
                        ctrl.AllowDrop = false;
                        // EditorWidth only advances the cursor; no column span is set, so the
                        // control occupies one cell.
                        this.Controls.Add(ctrl, iCol * 2 + 1, iRow);
                    }
                    iCol += iWidth;
                }
                // Rows are 40 pixels high, so a layout that ends on row 2 reports a height of 120.
                OnTSPanelParmHeightChanged(new TSPanelParmHeightArgs((iRow + 1) * 40));
                return;
            }

            this.dvParmEditor.Sort = "EditorSeq asc";
            foreach (DataRowView row in this.dvParmEditor)
            {
                string strName = "ParmCode" + row["BOMParmCode"].ToString().TrimEnd();
                if (row["EditorWidth"] != DBNull.Value)
                    iWidth = Convert.ToInt32(row["EditorWidth"]);
                else
                    iWidth = 1;
                if (iCol + iWidth > 4)
                {
                    iRow++;
                    iCol = 0;
                    AddEmptyRow(1, false);
                }
                if (this.eiParm.ContainsKey(strName))
                {
                    Control ctrl = this.eiParm[strName] as Control;
                    // A new wrapper is created on every layout pass, because the previous wrappers
                    // were disposed by the clear above.
                    TSParamEditMode editMode = new TSParamEditMode();
                    editMode.Dock = DockStyle.Fill;
                    editMode.DeleteParamClick += new TSParamEditMode.EditParamEventHandler(editModeDeleteParamClick);
                    editMode.EditParamClick += new TSParamEditMode.EditParamEventHandler(editModeEditParamClick);
                    // Handlers are detached before they are attached on every layout pass, so each
                    // stays attached once to the same control.
                    ctrl.MouseHover -= new EventHandler(editorMouseHover);
                    ctrl.MouseHover += new EventHandler(editorMouseHover);
                    ctrl.MouseLeave -= new EventHandler(editorMouseLeave);
                    ctrl.MouseLeave += new EventHandler(editorMouseLeave);
                    ctrl.MouseDown -= new MouseEventHandler(editorMouseDown);
                    ctrl.MouseDown += new MouseEventHandler(editorMouseDown);
                    ctrl.MouseUp -= new MouseEventHandler(editorMouseUp);
                    ctrl.MouseUp += new MouseEventHandler(editorMouseUp);
                    this.DragEnter -= new DragEventHandler(tsPanelParmDragEnter);
                    this.DragEnter += new DragEventHandler(tsPanelParmDragEnter);
                    this.DragDrop -= new DragEventHandler(tsPanelParmDragDrop);
                    this.DragDrop += new DragEventHandler(tsPanelParmDragDrop);
                    this.DragOver -= new DragEventHandler(tsPanelParmDragOver);
                    this.DragOver += new DragEventHandler(tsPanelParmDragOver);
                    editMode.MouseDown += new MouseEventHandler(editModeMouseDown);
                    editMode.MouseHover += new EventHandler(editModeMouseHover);
                    editMode.MouseLeave += new EventHandler(editModeMouseLeave);
                    if (ctrl is TSCheckBox)
                        ctrl.Visible = true;
                    // The editor is moved into the wrapper, which then fills the cell; the editor
                    // itself keeps its set size.
                    editMode.SetControl(ctrl);
                    ctrl.Dock = DockStyle.None;
                    ctrl.AllowDrop = true;
                    editMode.AllowDrop = true;
                    // The first editor in a row also gets a drop panel in grid column 0, so a drop
                    // can land in front of it.
                    if (iCol * 2 + 1 == 1)
                        AddDropPanel(iRow, 0);
                    this.Controls.Add(editMode, iCol * 2 + 1, iRow);
                    // The panel after each editor sits in the gutter column to its right;
                    // GetTextBoxFromPanel later resolves a drop on it to the next editor in tab
                    // order.
                    AddDropPanel(iRow, iCol * 2 + 2);
                }
                iCol += iWidth;
            }
            // Adds the new-parameter adder after the last editor and reports the final height.
            AddAutoParamEditor(iRow, iCol);
        }

        /// <summary>
        /// 添加新增参数控件
        /// </summary>
        private void AddAutoParamEditor(int iRow, int iCol)
        {
            // Convert.ToInt64 throws on empty or non-numeric text, unlike GetSafeID; a zero header
            // gets no adder but still reports a height.
            if (Convert.ToInt64(this.mPageParam["BOMDoorHeaderID"]) != 0)
            {
                TSAutoParam autoParam = new TSAutoParam();
                // The adder takes one logical column, so when iCol is already 4 it wraps to a new
                // row.
                if (iCol + 1 > 4)
                {
                    iRow++;
                    iCol = 0;
                    AddEmptyRow(1, false);
                }
                this.Controls.Add(autoParam, iCol * 2 + 1, iRow);
                autoParam.AddExistsParamClick += new TSAutoParam.AddExistsParamEventHandler(autoParamAddExistsParamClick);
                autoParam.ReturnNewParamHeader += new TSAutoParam.ReturnNewParamHeaderEventHandler(autoParamReturnNewParamHeader);
            }
            // Uses the possibly advanced iRow, so a wrapped adder adds 40 pixels.
            OnTSPanelParmHeightChanged(new TSPanelParmHeightArgs((iRow + 1) * 40));
        }

        /// <summary>
        /// 添加拖放区域
        /// </summary>
        private void AddDropPanel(int iRow, int iCol)
        {
            // Whatever already occupies the target cell is removed unless it is a panel recorded
            // under the same key.
            Control ctrlOld = this.GetControlFromPosition(iCol, iRow);
            if (ctrlOld != null && !suPanel.ContainsKey(iRow * 100 + iCol))
                this.Controls.Remove(ctrlOld);

            Panel panel = new Panel();
            panel.AllowDrop = true;
            panel.DragEnter += new DragEventHandler(dropPanelDragEnter);
            panel.DragLeave += new EventHandler(dropPanelDragLeave);
            panel.DragDrop += new DragEventHandler(dropPanelDragDrop);
            panel.Dock = DockStyle.Fill;
            this.Controls.Add(panel, iCol, iRow);
            // Re-adding on every layout replaces the dictionary entry, so each cell key maps to
            // its newest panel.
            if (suPanel.ContainsKey(iRow * 100 + iCol))
                suPanel.Remove(iRow * 100 + iCol);
            suPanel.Add(iRow * 100 + iCol, panel);
        }

        /// <summary>
        /// 是否只读
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                this.mReadOnly = value;
                // Changes only editors that already exist, and every non-TSEditor is cast to
                // TSCheckBox.
                foreach (ITSEditor editor in this.eiParm.Values)
                {
                    if (editor is TSEditor)
                        ((TSEditor)editor).ReadOnly = value;
                    else
                        ((TSCheckBox)editor).ReadOnly = value;
                }
            }
        }

        /// <summary>
        /// 设置列样式
        /// </summary>
        private void InitColumnStyles()
        {
            // Five 2% gutter columns (0, 2, 4, 6, 8) alternate with four 22.5% editor columns (1,
            // 3, 5, 7), totalling 100%.
            this.ColumnCount = 9;
            this.ColumnStyles.Clear();
            this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2F));
            this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2F));
            this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2F));
            this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2F));
            this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 22.5F));
            this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 2F));
        }

        /// <summary>
        /// 取得参数编辑器数据
        /// </summary>
        private DataView GetParmEditorData(long lngBOMDoorHeaderID)
        {
            DataSet ds = null;
            DataView dv = null;
            DataTable dt = new DataTable();
            dt.Columns.Add("BOMHeaderID", typeof(long));
            dt.Columns.Add("BOMDoorHeaderID", typeof(long));
            DataRow row = dt.NewRow();
            // BOMHeaderID is left DBNull when it is missing, empty or "0", so the procedure gets
            // the door header alone.
            if (this.mPageParam.ContainsKey("BOMHeaderID") && this.mPageParam["BOMHeaderID"] != "" && this.mPageParam["BOMHeaderID"] != "0")
                row["BOMHeaderID"] = this.mPageParam["BOMHeaderID"];
            row["BOMDoorHeaderID"] = lngBOMDoorHeaderID;
            dt.Rows.Add(row);
            dt.AcceptChanges();
            // Stored procedure 34904 returns its result through the ref view; the result is the
            // definition set that GenerateEditors and SetEditorLocation iterate.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(34904, dt, ref dv, ref ds);
            return dv;
        }

        /// <summary>
        /// 取得单个参数的数据
        /// </summary>
        private DataRowView GetParamRow(long lngBOMDoorParmID)
        {
            DataView dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49804,
                "BOMDoorParmID=" + lngBOMDoorParmID + " and BOMDoorHeaderID = " + GetSafeID(this.mPageParam["BOMDoorHeaderID"]));
            // Returns the first match or null; autoParamReturnNewParamHeader skips adding an
            // editor on null.
            if (dv.Count > 0)
                return dv[0];
            return null;
        }

        /// <summary>
        /// 移动参数的位置
        /// </summary>
        private void MoveEditor(long lngCurrentParmID, long lngNextParmID)
        {
            DataView dv = null;
            DataSet ds = null;
            DataTable dt = new DataTable();
            dt.Columns.Add("CurrentBOMDoorParmID", typeof(long));
            dt.Columns.Add("NextBOMDoorParmID", typeof(long));
            dt.Columns.Add("BOMDoorHeaderID", typeof(long));
            DataRow row = dt.NewRow();
            row["CurrentBOMDoorParmID"] = lngCurrentParmID;
            // dropPanelDragDrop passes 0 here when the drop panel has no editor after it.
            row["NextBOMDoorParmID"] = lngNextParmID;
            row["BOMDoorHeaderID"] = this.mPageParam["BOMDoorHeaderID"];
            dt.Rows.Add(row);
            dt.AcceptChanges();
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001205, dt, ref dv, ref ds);
        }

        private static long GetSafeID(string strValue)
        {
            long lngID;
            // TryParse leaves 0 on null, empty or non-numeric text, so callers treat 0 as no saved
            // record.
            long.TryParse(strValue, out lngID);
            return lngID;
        }

        /// <summary>
        /// 清除参数值
        /// </summary>
        public void ClearParamValue()
        {
            // Empties values without touching definitions or layout.
            foreach (ITSEditor editor in this.eiParm.Values)
            {
                if (editor is TSEditor)
                    ((TSEditor)editor).Value4DB = DBNull.Value;
                else
                    ((TSCheckBox)editor).Checked = false;
            }
        }

        /// <summary>
        /// 生成所有编辑控件
        /// </summary>
        private void GenerateEditors(DataView dv, out int iRowCount)
        {
            // Editors are rebuilt from scratch, so handlers attached to old editors are lost with
            // them.
            this.eiParm.Clear();
            dv.Sort = "EditorSeq ASC";
            int iRow = 0;
            int iCol = 0;
            int iWidth = 1;
            foreach (DataRowView row in dv)
            {
                string strName = "ParmCode" + row["BOMParmCode"].ToString().TrimEnd();
                // A repeated BOMParmCode keeps only its first editor, yet the repeat still
                // advances the layout cursor below.
                if (!this.eiParm.ContainsKey(strName))
                {
                    ITSEditor editor = GenerateEditorControl(row.Row);
                    this.eiParm.Add(strName, editor);
                    if (editor is ITSEditorNew && ((ITSEditorNew)editor).CaculateCanEdit)
                        editor.CaptionForeColor = Color.Blue;
                }
                if (row["EditorWidth"] != DBNull.Value)
                    iWidth = Convert.ToInt32(row["EditorWidth"]);
                else
                    iWidth = 1;
                // Same wrap rule as SetEditorLocation, used here only to count rows.
                if (iCol + iWidth > 4)
                {
                    iRow++;
                    iCol = 0;
                }
                iCol += iWidth;
            }
            // Example: widths 2, 2, 1 fill row 0 and wrap the 1 to row 1, so iRowCount is 2 and
            // the row styles are reset to two 40-pixel rows.
            iRowCount = iRow + 1;
            AddEmptyRow(iRowCount, true);
            AddAutoParamEditor(iRow, iCol);
        }

        /// <summary>
        /// 生成编辑控件
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private ITSEditor GenerateEditorControl(DataRow row)
        {
            string strCode = row["BOMParmCode"].ToString().TrimEnd();
            string strName = row["BOMParmName"].ToString().TrimEnd();
            // DoorParmDBType, NCodeRefMember, CanBeEmpty and CaculateCanEdit must not be DBNull,
            // because Convert throws on DBNull for these types.
            short fSIntType = Convert.ToInt16(row["DoorParmDBType"]);
            int fIntContent = 0;
            if (row["ParmCodeContent"] != DBNull.Value)
                fIntContent = Convert.ToInt16(row["ParmCodeContent"].ToString().TrimEnd());
            int fIntUseType = 0;
            if (row["DoorParmUseType"] != DBNull.Value)
                fIntUseType = Convert.ToInt32(row["DoorParmUseType"]);
            int fIntNCodeClassID = 0;
            byte fBytRefMember = Convert.ToByte(row["NCodeRefMember"]);
            int fIntControlType = 0;
            bool fBlnCanBeEmpty = Convert.ToBoolean(row["CanBeEmpty"]);
            bool fBlnCacuCanEdit = Convert.ToBoolean(row["CaculateCanEdit"]);

            // Read-only comes from use type 2, is forced by the panel's ReadOnly flag, and is
            // forced again by any _PageStatus other than _Add or _Edit.
            bool fBlnReadOnly = fIntUseType == 2;
            if (this.mReadOnly)
                fBlnReadOnly = this.mReadOnly;
            if (this.mPageParam.ContainsKey("_PageStatus") && this.mPageParam["_PageStatus"] != "_Add" && this.mPageParam["_PageStatus"] != "_Edit")
                fBlnReadOnly = true;

            if (row["NCodeClassID"] != DBNull.Value)
                fIntNCodeClassID = Convert.ToInt32(row["NCodeClassID"]);
            if (row["ControlType"] != DBNull.Value)
                fIntControlType = Convert.ToInt32(row["ControlType"]);

            // Control type 3 yields a fixed-size checkbox, and none of the text-box settings below
            // apply.
            if (fIntControlType == 3)
            {
                TSCheckBox cbCreateEditor = new TSCheckBox();

                cbCreateEditor.Width = 100;
                cbCreateEditor.Height = 20;

                cbCreateEditor.Name = "ParmCode" + strCode;
                cbCreateEditor.Caption = strName + "(" + strCode + ")";
                cbCreateEditor.Tag = row;
                cbCreateEditor.ReadOnly = fBlnReadOnly;

                return cbCreateEditor;
            }

            ITSEditorNew ctrlResult = new ITSEditorNew();
            ctrlResult.Visible = true;
            // Editors flagged CaculateCanEdit skip the read-only rule above; GenerateEditors and
            // editModeEditParamClick draw their captions blue.
            if (!fBlnCacuCanEdit)
                ctrlResult.ReadOnly = fBlnReadOnly;
            ctrlResult.CanBeEmpty = fBlnCanBeEmpty;
            ctrlResult.CaculateCanEdit = fBlnCacuCanEdit;
            ctrlResult.Tag = row;
            ctrlResult.Name = "ParmCode" + strCode;
            ctrlResult.Caption = strName + "(" + strCode + ")";

            // These statuses lock every text editor and clear CaculateCanEdit, matching the Add
            // layout forced in the constructor.
            if (mStatus == BillStatus.Completed.ToString() || mStatus == BillStatus.InStock.ToString()
                || mStatus == BillStatus.OutStock.ToString() || mStatus == BillStatus.Planned.ToString())
            {
                ctrlResult.ReadOnly = true;
                ctrlResult.CaculateCanEdit = false;
            }

            // DB types 2 and 3 are numeric and right-aligned; any other type starts as a plain
            // string.
            if (fSIntType == 2 || fSIntType == 3)
            {
                ctrlResult.TSValueType = enTSTextBoxValueType.Number;
                ctrlResult.TextAlign = HorizontalAlignment.Right;
            }
            else
            {
                ctrlResult.TSValueType = enTSTextBoxValueType.CString;
            }
            ctrlResult.FormatString = row["FormatString"].ToString().TrimEnd();

            // 计算控件
            if (fIntContent == 1 || fIntContent == 2)
                ctrlResult.ValueChangedByEdit += new EventHandler(editorValueChangedByEdit);

            // A positive NCodeClassID turns the editor into a lookup; control types 2 and 4 prompt
            // from business object 303 and any other type uses a tree prompt.
            if (fIntNCodeClassID > 0)
            {
                if (fIntControlType == 2 || fIntControlType == 4)
                {
                    if (fIntControlType == 2)
                        ctrlResult.PromptButtonType = enPromptButtonType.BizObj;
                    else
                        ctrlResult.PromptButtonType = enPromptButtonType.BizObjMulti;
                    ctrlResult.PromptBizObjID = 303;
                    ctrlResult.IDColumnName = "NCodeItemID";
                    ctrlResult.CodeColumnName = "NCode";
                    ctrlResult.TextColumnName = "NCodeName";
                    ctrlResult.ListColumns.Add("NCode");
                    ctrlResult.ListColumns.Add("NCodeName");
                    // NCodeRefMember 1 stores and shows the NCode; any other value uses NCodeName.
                    if (fBytRefMember == 1)
                    {
                        ctrlResult.ValueMember = enTSTextBoxMemberType.Code;
                        ctrlResult.GetFocusMember = enTSTextBoxMemberType.Code;
                        ctrlResult.LostFocusMember = enTSTextBoxMemberType.Code;
                    }
                    else
                    {
                        ctrlResult.ValueMember = enTSTextBoxMemberType.Text;
                        ctrlResult.GetFocusMember = enTSTextBoxMemberType.Text;
                        ctrlResult.LostFocusMember = enTSTextBoxMemberType.Text;
                    }
                }
                else
                {
                    ctrlResult.PromptButtonType = enPromptButtonType.TreeView;
                    ctrlResult.PromptBizObjID = 301;
                }
                ctrlResult.PopupManageButtonVisible = false;
                ctrlResult.fTVNCodeClassID = fIntNCodeClassID;
                // Both handlers narrow the lookup to the NCodeItemID values stored for this
                // parameter and header.
                ctrlResult.PromptParmsNeed += new PromptParmsNeedEventHandler(tempTxt_PromptParmsNeed);
                ctrlResult.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(tempTxt_PromptBizObjCreated);
                if (fBytRefMember == 1)
                    ctrlResult.PromptReturnField = "NCode";
                else
                    ctrlResult.PromptReturnField = "NCodeName";
            }
            else if (fSIntType == 4)
            {
                // DB type 4 becomes a date only when there is no NCode class, because this is the
                // else branch of the lookup test.
                ctrlResult.TSValueType = enTSTextBoxValueType.DateTime;
                ctrlResult.FormatString = @"yyyy-MM-dd";
            }

            ctrlResult.Height = 20;
            ctrlResult.Width = 100;
            return ctrlResult;
        }

        /// <summary>
        /// 设置门参数
        /// </summary>
        public void SetParamEditorDoorValue()
        {
            #region 加载门的参数
            // Needs a non-empty BOMDoorHeaderID; a non-numeric one is turned into 0 by GetSafeID.
            if (this.mPageParam == null || !this.mPageParam.ContainsKey("BOMDoorHeaderID") || this.mPageParam["BOMDoorHeaderID"] == "")
                return;

            // One query loads all stored values for the door header; each editor then filters the
            // view.
            DataView dataView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34901,
                "BOMDoorHeaderID=" + GetSafeID(this.mPageParam["BOMDoorHeaderID"]));

            foreach (ITSEditor ctrl in this.eiParm.Values)
            {
                DataRow row = ((Control)ctrl).Tag as DataRow;
                long fInt64ParmID = Convert.ToInt64(row["BOMDoorParmID"]);
                // RowFilter is reset for each editor, so the view shows only the current
                // parameter's rows.
                dataView.RowFilter = "BOMDoorParmID=" + fInt64ParmID;
                if (dataView.Count > 0)
                {
                    // Any value that does not trim to "0" checks the box, including an empty
                    // string.
                    if (ctrl is TSEditor)
                        ((TSEditor)ctrl).Value4DB = (dataView[0])["BOMDoorParmValue"];
                    else
                        ((TSCheckBox)ctrl).Checked = (dataView[0])["BOMDoorParmValue"].ToString().TrimEnd() != "0";
                }
                else
                {
                    if (ctrl is TSEditor)
                        ((TSEditor)ctrl).Value4DB = DBNull.Value;
                    else
                        ((TSCheckBox)ctrl).Checked = false;
                }
            }
            #endregion
        }

        /// <summary>
        /// 设置产品的参数
        /// </summary>
        public void SetParamEditorValue()
        {
            #region 加载产品的参数
            if (this.mPageParam == null || !this.mPageParam.ContainsKey("BOMHeaderID") || this.mPageParam["BOMHeaderID"] == "")
                return;

            // Product values come from view 55201 by BOMHeaderID, not by door header as in
            // SetParamEditorDoorValue.
            DataView dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(55201,
                "BOMHeaderID=" + GetSafeID(this.mPageParam["BOMHeaderID"]));

            foreach (ITSEditor ctrl in this.eiParm.Values)
            {
                DataRow row = ((Control)ctrl).Tag as DataRow;
                Int64 fInt64ParmID = Convert.ToInt64(row["BOMDoorParmID"]);
                dv.RowFilter = "BOMDoorParmID=" + fInt64ParmID;
                if (dv.Count > 0)
                {
                    // Unlike the door version, only an exact "1" checks the box; " 1" or "2" leave
                    // it clear.
                    if (ctrl is TSEditor)
                        ((TSEditor)ctrl).Value4DB = (dv[0])["BOMDoorParmValue"];
                    else
                        ((TSCheckBox)ctrl).Checked = (dv[0])["BOMDoorParmValue"].ToString() == "1";
                }
                else
                {
                    if (ctrl is TSEditor)
                        ((TSEditor)ctrl).Value4DB = DBNull.Value;
                    else
                        ((TSCheckBox)ctrl).Checked = false;
                }
            }
            #endregion
        }

        /// <summary>
        /// Builds three parallel strings separated by "\r", one entry per editor in eiParm order;
        /// for example, A=12 and checked B give "A\rB", "12\r1" and "0\r0".
        /// </summary>
        public void GetParmValuesStr(out string strCodes, out string strValues, out string strBOMDoorParmIsVerifyStr)
        {
            strCodes = "";
            strValues = "";
            strBOMDoorParmIsVerifyStr = "";
            foreach (ITSEditor ctrl in this.eiParm.Values)
            {
                DataRow row = ((Control)ctrl).Tag as DataRow;
                // Editors whose definition has an empty code add nothing to any of the three
                // strings, so the strings stay aligned.
                if (row["BOMParmCode"].ToString() == "")
                    continue;

                // The separator is added before every entry except the first, so there is never a
                // leading or trailing "\r".
                if (strCodes != "")
                {
                    strCodes += "\r";
                    strValues += "\r";
                    strBOMDoorParmIsVerifyStr += "\r";
                }
                strCodes += row["BOMParmCode"].ToString().TrimEnd();
                if (ctrl is TSEditor)
                    strValues += ((TSEditor)ctrl).Value4DB.ToString().TrimEnd();
                else
                    strValues += (((TSCheckBox)ctrl).Checked ? 1 : 0);
                // Every verify flag is written as "0".
                strBOMDoorParmIsVerifyStr += "0";
            }
        }

        /// <summary>
        /// 验证编辑器的值是否满足条件
        /// </summary>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        public bool ValidateEditorValue(out string strMsg)
        {
            // An empty or null editor set counts as valid with an empty message.
            bool fBlnResult = true;
            strMsg = "";
            if (this.eiParm == null || this.eiParm.Count <= 0)
                return fBlnResult;

            foreach (ITSEditor editor in this.eiParm.Values)
            {
                TSEditor ctrl = editor as TSEditor;
                if (ctrl == null)
                    continue;
                if (ctrl.ReadOnly)
                    continue;
                // Only editable, non-calculated text editors are checked; checkboxes are skipped
                // by the cast above.
                if (((ITSEditorNew)editor).CaculateCanEdit)
                    continue;

                // Stops at the first failure, so strMsg describes only that editor.
                fBlnResult = ctrl.TextBox.Validation(out strMsg);
                if (fBlnResult == false)
                    return false;
            }
            return fBlnResult;
        }

        protected virtual void OnParmValueChangedEvent(object sender, ParamValueEventArgs args)
        {
            if (this.ParmValueChangedEvent != null)
                this.ParmValueChangedEvent(sender, args);
        }

        protected virtual void OnTSPanelParmHeightChanged(TSPanelParmHeightArgs e)
        {
            // The panel's Height changes only when a handler is subscribed; otherwise the computed
            // height is dropped.
            if (this.TSPanelParmHeightChanged != null)
            {
                this.Height = e.TSPanelParmHeight;
                this.TSPanelParmHeightChanged(this, e);
            }
        }

        /// <summary>
        /// Raises TSParmValueChangedEvent with the panel as sender; with no subscribers nothing
        /// happens.
        /// </summary>
        protected virtual void OnTSParamValueChanged(ParamValueChangeEventArgs e)
        {
            if (this.TSParmValueChangedEvent != null)
                this.TSParmValueChangedEvent(this, e);
        }
    }
}
