/*
 * Builds and maintains a grid of parameter editors for one door header, loaded from the database
 * and laid out in four logical slots per 40-pixel row of a nine-column table. BeginInitEditor must
 * run first: it loads the rows into dataView, creates one editor per BOMParmCode into dictEditors,
 * sets the column styles and calls SetEditorLocation. SetEditorLocation tears down and rebuilds
 * the whole layout from those two collections after every change. In the normal layout each editor
 * sits in a TSParamEditMode frame between drop panels, so dragging an editor onto a panel swaps
 * two parameters in the database and triggers a rebuild, and a trailing TSAutoParam adds new
 * parameters. Values move between the editors and the database through SetParamEditorValue,
 * SetParamEditorDoorValue and GetParmValuesStr, and the panel reports the height it needs through
 * TSPanelParmHeightChanged.
 */
using ZalveZa.UIControl;
using ZalveZa.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using ZalveZa.Helper;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.CM.Args;
using b;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.IUI;

namespace ZalveZa.CM.Controls
{
    public partial class TSPanelParm : TableLayoutPanel
    {
        /// <summary>
        /// Bill status taken from the page parameter "BillStatus", or CommonBill when that key is
        /// absent; the constructor and createSingleEditor compare it with Completed, InStock,
        /// OutStock and Planned.
        /// </summary>
        private string strPageStatus;

        #region "Event"
        public delegate void TSPanelParmHeightChangedEventHandler(object sender, TSPanelParmHeightArgs e); //创建自定义委托.

        /// <summary>
        /// Raised with the height the current layout needs, 40 pixels per row;
        /// OnTSPanelParmHeightChanged sets the panel's own Height only when this event has a
        /// subscriber.
        /// </summary>
        public event TSPanelParmHeightChangedEventHandler TSPanelParmHeightChanged;

        public delegate void ParmValueChangedEventHandler(object sender, ParamValueEventArgs e); //创建自定义委托.

        /// <summary>
        /// Raised from TSPanelParm_ValueChangedByEdit with the current values of the editors whose
        /// ParmCodeContent is 1 and 2.
        /// </summary>
        public event ParmValueChangedEventHandler ParmValueChangedEvent;

        public delegate void ParamValueChangeEventHandler(object sender, ParamValueChangeEventArgs e); //创建自定义委托.

        /// <summary>
        /// Raised through OnTSParamValueChanged with this panel as sender.
        /// </summary>
        public event ParamValueChangeEventHandler TSParmValueChangedEvent;

        #endregion

        #region "private"
        /// <summary>
        /// 使用一个字典来存储参数编辑器,方便取值和赋值
        /// </summary>
        Dictionary<string, ITSEditor> dictEditors;

        /// <summary>
        /// Drop panels keyed by row * 100 + table column, e.g. row 2, column 4 gives 204; keys stay
        /// distinct because InitColumnStyles limits the table to nine columns.
        /// </summary>
        Dictionary<int, Panel> dictPanels;

        /// <summary>
        /// Parameter rows for the current door header; SetEditorLocation sorts it by EditorSeq and
        /// walks it for layout, and the drop, add and delete handlers reload it or change its table
        /// before rebuilding.
        /// </summary>
        DataView dataView;

        /// <summary>
        /// Backing value of the ReadOnly setter; createSingleEditor reads it, so editors created
        /// after the setter runs inherit it.
        /// </summary>
        private bool Readonly;

        #endregion

        /// <summary>
        /// Page parameters shared with the host page; read for BillStatus, BOMHeaderID,
        /// BOMDoorHeaderID, _PageStatus and the b.t.fnq key, and written under b.t.fnq by the
        /// constructor.
        /// </summary>
        public StringDict mPageParam;
        /// <summary>
        /// Editor most recently pressed to start a drag; tsEditor_MouseUp uses it to reset the
        /// border of its frame.
        /// </summary>
        private ITSEditor lastMouseDownEditor;

        /// <summary>
        /// Stores the page parameters and, for the bill statuses Completed, InStock, OutStock and
        /// Planned, sets the b.t.fnq parameter to b.t.fnr; SetEditorLocation and the hover and
        /// mouse-down handlers branch on that value, so it decides whether editors are framed and
        /// draggable. No editors are built here; BeginInitEditor does that.
        /// </summary>
        public TSPanelParm(StringDict PageParam)
        {
            InitializePanel(this);

            this.ControlInit();

            mPageParam = PageParam;

            dictPanels = new Dictionary<int, Panel>();

            dictEditors = new Dictionary<string, ITSEditor>();

            strPageStatus = BillStatus.CommonBill.ToString();

            // Without a BillStatus key the status stays CommonBill, which matches none of the
            // statuses checked below, so b.t.fnq is left as the host set it.
            if (((Dictionary<string, string>)mPageParam).ContainsKey("BillStatus"))
            {
                strPageStatus = ((Dictionary<string, string>)mPageParam)["BillStatus"];
            }

            if (strPageStatus == BillStatus.Completed.ToString()
                || strPageStatus == BillStatus.InStock.ToString()
                || strPageStatus == BillStatus.OutStock.ToString()
                || strPageStatus == BillStatus.Planned.ToString())
            {
                ((Dictionary<string, string>)mPageParam)[(string)b.t.fnq] = (string)b.t.fnr;
            }
        }

        /// <summary>
        /// Builds the panel in a fixed order: load rows, create editors, set column styles, then
        /// lay out; SetEditorLocation needs dataView, dictEditors and the nine column styles
        /// already in place, so the steps cannot be reordered.
        /// </summary>
        public void BeginInitEditor()
        {
            // The BOMDoorHeaderID key must exist and hold a number, otherwise the indexer or
            // Convert throws; a value of 0 returns before anything is built and no height event is
            // raised.
            long intBOMDoorHeaderID = Convert.ToInt64(((Dictionary<string, string>)mPageParam)["BOMDoorHeaderID"]);

            if (intBOMDoorHeaderID == 0)
                return;

            this.dataView = GetCMDoorParamfromSQL(intBOMDoorHeaderID);

            int RowCount;
            // Besides creating the editors, this resets the row styles to the computed count, adds
            // a TSAutoParam and raises the height event; SetEditorLocation then disposes that
            // TSAutoParam along with the other children and places its own.
            this.GetMaxEditorSequence(this.dataView, out RowCount);

            this.InitColumnStyles();

            this.SetEditorLocation();
        }

        /// <summary>
        /// Rebuilds the whole grid from dataView in EditorSeq order: every current child except the
        /// editors held in dictEditors is disposed, then editors are placed left to right in four
        /// logical slots per row. Call it after any change to dataView or dictEditors. The b.t.fnq
        /// branch places bare editors and returns; the other branch wraps each editor in a
        /// TSParamEditMode frame with drop panels and ends with AddAutoParam, which raises the
        /// height event.
        /// </summary>
        public void SetEditorLocation()
        {
            // The child list is copied before Controls.Clear so the removed controls can still be
            // reached and disposed afterwards.
            List<Control> oldControls = this.Controls.Cast<Control>().ToList();

            this.Controls.Clear();

            // Editors kept in dictEditors are taken out of their old frames so that they survive
            // when the frames are disposed.
            foreach (ITSEditor item in dictEditors.Values)
            {
                ((Control)item).Parent = null;
            }

            foreach (Control oldControl in oldControls)
            {
                // Everything that is not a kept editor, such as frames, drop panels and the
                // TSAutoParam, is disposed here; the layout below creates new ones.
                if (!(oldControl is ITSEditor && dictEditors.ContainsValue((ITSEditor)oldControl)))
                {
                    oldControl.Dispose();
                }
            }

            // The b.t.fnq key must be present in mPageParam or the Dictionary indexer throws; the
            // constructor adds it only for the four closed bill statuses.
            if (((Dictionary<string, string>)mPageParam)[(string)b.t.fnq] == (string)b.t.fnr)
            {
                this.dataView.Sort = "EditorSeq asc";

                // In this branch editors are placed without frames or drop panels and their drag
                // handlers are removed, so nothing can be moved or dropped.
                this.AllowDrop = false;

                int intMaxRow = 0;

                int intMaxColumn = 0;

                foreach (DataRowView drv in this.dataView)
                {
                    string strEditorSeq = drv["BOMParmCode"].ToString().TrimEnd();

                    string strParmCode = "ParmCode" + strEditorSeq;

                    int iWidth = 1;

                    if (drv["EditorWidth"] != DBNull.Value)
                    {
                        iWidth = Convert.ToInt32(drv["EditorWidth"]);
                    }

                    // A row wraps when the next editor would go past slot 4: with widths 1, 2, 2
                    // the first two start at slots 0 and 1, and the third (3 + 2 = 5 > 4) moves to
                    // slot 0 of the next row. A width above 4 wraps even from slot 0, leaving the
                    // current row empty.
                    if (intMaxColumn + iWidth > 4)
                    {
                        intMaxRow += 1;

                        intMaxColumn = 0;

                        // Each wrap appends one 40-pixel row; the first row comes from the styles
                        // that GetMaxEditorSequence set.
                        AddRowStyles(1, false);
                    }

                    // Rows with no matching editor still take up their slots, because the column
                    // counter advances outside this check.
                    if (dictEditors.ContainsKey(strParmCode))
                    {
                        Control ctlEditor = dictEditors[strParmCode] as Control;

                        // Removing the mouse handlers takes away drag start and the move cursor
                        // for editors that were wired in an earlier normal-mode layout.
                        ctlEditor.MouseHover -= new System.EventHandler(this.tsEditor_MouseHover);

                        ctlEditor.MouseLeave -= new System.EventHandler(this.tsEditor_MouseLeave);

                        ctlEditor.MouseDown -= new MouseEventHandler(this.tsEditor_MouseDown);

                        ctlEditor.MouseUp -= new MouseEventHandler(this.tsEditor_MouseUp);

                        ctlEditor.Dock = DockStyle.Bottom;

                        ctlEditor.AllowDrop = false;

                        // An editor occupies one table column, the odd index slot * 2 + 1 (slot 0
                        // gives column 1, slot 3 gives column 7); a width above 1 only reserves
                        // the following slots, so their columns stay empty.
                        this.Controls.Add(ctlEditor, intMaxColumn * 2 + 1, intMaxRow);
                    }

                    intMaxColumn += iWidth;
                }

                // Row count times 40 pixels, matching the absolute row styles; e.g. a last row
                // index of 1 gives 80.
                TSPanelParmHeightArgs ThpArgs = new TSPanelParmHeightArgs(40 * (intMaxRow + 1));

                this.OnTSPanelParmHeightChanged(ThpArgs);

                return;
            }

            // Normal layout: each editor goes into a TSParamEditMode frame that raises edit and
            // delete clicks and starts drags, with drop panels in the gap columns beside it.
            this.dataView.Sort = "EditorSeq asc";

            int intRow = 0;

            int intColumn = 0;

            foreach (DataRowView drv in this.dataView)
            {
                string strEditorSeq = drv["BOMParmCode"].ToString().TrimEnd();

                string strParmCode = "ParmCode" + strEditorSeq;

                int iWidth;  //定义参数编辑器头的个数

                if (drv["EditorWidth"] == DBNull.Value)
                {
                    iWidth = 1;
                }
                else
                {
                    iWidth = Convert.ToInt32(drv["EditorWidth"]);
                }

                // Same wrapping rule as the branch above; each wrap appends a row style, and
                // RowStyles are only cleared by GetMaxEditorSequence, so repeated rebuilds keep
                // adding styles.
                if (intColumn + iWidth > 4)
                {
                    intRow += 1;

                    intColumn = 0;

                    AddRowStyles(1, false);
                }

                if (dictEditors.ContainsKey(strParmCode))
                {
                    Control ctlEditor = dictEditors[strParmCode] as Control;

                    // A new frame is created on every rebuild; the previous frames were disposed
                    // at the top after the editors had been taken out of them.
                    TSParamEditMode tsPanel = new TSParamEditMode();

                    tsPanel.Dock = DockStyle.Fill;

                    // The frame is new, so its click handlers and the frame mouse handlers further
                    // down are attached once per frame without detaching first.
                    tsPanel.DeleteParamClick += new TSParamEditMode.EditParamEventHandler(DeleteTSParamEditorClick);

                    tsPanel.EditParamClick += new TSParamEditMode.EditParamEventHandler(EditTSParamEditorClick);

                    // These run on every call to SetEditorLocation for editors that are kept in
                    // dictEditors across rebuilds, so each handler is detached before it is
                    // attached and stays attached once.
                    ctlEditor.MouseHover -= new System.EventHandler(this.tsEditor_MouseHover);
                    ctlEditor.MouseHover += new System.EventHandler(this.tsEditor_MouseHover);

                    ctlEditor.MouseLeave -= new System.EventHandler(this.tsEditor_MouseLeave);
                    ctlEditor.MouseLeave += new System.EventHandler(this.tsEditor_MouseLeave);

                    ctlEditor.MouseDown -= new MouseEventHandler(this.tsEditor_MouseDown);
                    ctlEditor.MouseDown += new MouseEventHandler(this.tsEditor_MouseDown);  //参数挪动时间

                    ctlEditor.MouseUp -= new MouseEventHandler(this.tsEditor_MouseUp);
                    ctlEditor.MouseUp += new MouseEventHandler(this.tsEditor_MouseUp);

                    // The panel-level drag handlers are detached and attached again for each
                    // laid-out editor, so each stays attached once. Their bodies are empty.
                    this.DragEnter -= new DragEventHandler(TSPanelParm_DragEnter);
                    this.DragEnter += new DragEventHandler(TSPanelParm_DragEnter);

                    this.DragDrop -= new DragEventHandler(TSPanelParm_DragDrop);
                    this.DragDrop += new DragEventHandler(TSPanelParm_DragDrop);

                    this.DragOver -= new DragEventHandler(TSPanelParm_DragOver);
                    this.DragOver += new DragEventHandler(TSPanelParm_DragOver);

                    tsPanel.MouseDown += new MouseEventHandler(this.tsParamEditMode_MouseDown);

                    tsPanel.MouseHover += new System.EventHandler(this.tsParamEditMode_MouseHover);

                    tsPanel.MouseLeave += new System.EventHandler(this.tsParamEditMode_MouseLeave);

                    // Checkbox editors are made visible explicitly before they are handed to the
                    // frame.
                    if (ctlEditor is TSCheckBox)
                    {
                        ((TSCheckBox)ctlEditor).Visible = true;
                    }

                    tsPanel.SetControl(ctlEditor);

                    // Docking is reset after SetControl, clearing any Bottom docking left from the
                    // bare layout.
                    ctlEditor.Dock = DockStyle.None;

                    ctlEditor.AllowDrop = true;

                    tsPanel.AllowDrop = true;

                    // Only the first slot of a row gets a drop panel in gap column 0; every editor
                    // gets one in the gap column to its right, slot * 2 + 2, so a full row of four
                    // editors uses drop columns 0, 2, 4, 6 and 8.
                    if (intColumn * 2 + 1 == 1)
                    {
                        AddDropPanel(intRow, 0);
                    }

                    this.Controls.Add(tsPanel, intColumn * 2 + 1, intRow);

                    AddDropPanel(intRow, intColumn * 2 + 2);
                }

                intColumn += iWidth;
            }

            // Places the TSAutoParam after the last slot used and raises the height event for the
            // final row count.
            AddAutoParam(intRow, intColumn);
        }

        /// <summary>
        /// 在末尾加入新增参数的控件
        /// </summary>
        private void AddAutoParam(int intMaxRow, int intMaxColumn)
        {
            // A door header ID of 0 adds no TSAutoParam, but the height event below is still
            // raised; the key must exist and be numeric.
            if (Convert.ToInt64(((Dictionary<string, string>)mPageParam)["BOMDoorHeaderID"]) != 0)
            {
                TSAutoParam tsAutoParam = new TSAutoParam();

                // The TSAutoParam takes one slot; when the last row already has 4 slots filled it
                // starts a new row, e.g. ending at slot 4 of row 1 moves it to row 2, slot 0, and
                // the reported height grows from 80 to 120.
                if (intMaxColumn + 1 > 4)
                {
                    intMaxRow++;

                    intMaxColumn = 0;

                    AddRowStyles(1, false);
                }

                this.Controls.Add(tsAutoParam, intMaxColumn * 2 + 1, intMaxRow);

                tsAutoParam.AddExistsParamClick += new TSAutoParam.AddExistsParamEventHandler(AddExistsTsParamHandler);

                tsAutoParam.ReturnNewParamHeader += new TSAutoParam.ReturnNewParamHeaderEventHandler(NewParamHeaderHandler);
            }

            TSPanelParmHeightArgs ThpArgs = new TSPanelParmHeightArgs(40 * (intMaxRow + 1));

            this.OnTSPanelParmHeightChanged(ThpArgs);
        }

        /// <summary>
        /// 在指定的单元格中放入接收拖放的面板
        /// </summary>
        private void AddDropPanel(int intRow, int intColumn)
        {
            // The key encodes the cell, e.g. row 1, column 4 gives 104.
            int intKey = intRow * 100 + intColumn;

            Control control = this.GetControlFromPosition(intColumn, intRow);

            // A control already in the cell is removed only when no drop panel is recorded under
            // that key; when the key is recorded the existing control stays and the new panel is
            // added to the same cell.
            if (control != null && !dictPanels.ContainsKey(intKey))
            {
                this.Controls.Remove(control);
            }

            Panel pnl = new Panel();

            pnl.AllowDrop = true;

            pnl.DragEnter += new DragEventHandler(panel_DragEnter);

            pnl.DragLeave += new System.EventHandler(panel_DragLeave);

            pnl.DragDrop += new DragEventHandler(panel_DragDrop);

            pnl.Dock = DockStyle.Fill;

            this.Controls.Add(pnl, intColumn, intRow);

            // The entry is replaced so the key points at the newest panel; entries are never
            // removed when SetEditorLocation disposes the panels, so keys from earlier layouts
            // remain.
            if (dictPanels.ContainsKey(intKey))
            {
                dictPanels.Remove(intKey);
            }

            dictPanels.Add(intKey, pnl);
        }

        /// <summary>
        /// Write-only: stores the flag for editors created later and pushes it to the existing
        /// ones; items that are not TSEditor are treated as TSCheckBox.
        /// </summary>
        public bool ReadOnly
        {
            set
            {
                Readonly = value;

                foreach (ITSEditor item in dictEditors.Values)
                {
                    if (item is TSEditor)
                    {
                        ((TSEditor)item).ReadOnly = value;
                    }
                    else
                    {
                        ((TSCheckBox)item).ReadOnly = value;
                    }
                }
            }
        }

        /// <summary>
        /// Always reports a row count of 1.
        /// </summary>
        private void GetDefaultRowCount(out int intRowCount)
        {
            int intMaxRow = 0;

            intRowCount = intMaxRow + 1;
        }

        /// <summary>
        /// Nine columns: four 22.5% editor columns at the odd indices, between five 2% gap columns
        /// that hold drop panels; 4 × 22.5 + 5 × 2 = 100%.
        /// </summary>
        private void InitColumnStyles()
        {
            this.ColumnCount = 9;

            this.ColumnStyles.Clear();

            this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 2f));
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22.5f));
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 2f));
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22.5f));
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 2f));
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22.5f));
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 2f));
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 22.5f));
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 2f));
        }

        /// <summary>
        /// Appends intCount absolute 40-pixel rows, optionally clearing the existing styles first;
        /// 40 is the same figure the height events use per row.
        /// </summary>
        private void AddRowStyles(int intCount, bool blnClear)
        {
            if (blnClear)
            {
                this.RowStyles.Clear();
            }

            for (int i = 0; i < intCount; i++)
            {
                this.RowStyles.Add(new RowStyle(SizeType.Absolute, 40f));
            }
        }

        /// <summary>
        /// 按照EditorSeq生成编辑控件，并计算行数
        /// </summary>
        private void GetMaxEditorSequence(DataView dataView, out int intRowCount)
        {
            // Every editor built earlier is dropped from tracking, so each row gets a freshly
            // created editor.
            dictEditors.Clear();

            dataView.Sort = "EditorSeq ASC";

            int intMaxRow = 0;

            int intMaxColumn = 0;

            int iWidth = 1;

            foreach (DataRowView drv in dataView)
            {
                string strEditorSeq = drv["BOMParmCode"].ToString().TrimEnd();

                string strParmCode = "ParmCode" + strEditorSeq;

                // Rows whose trimmed BOMParmCode repeats share the first editor built for that
                // code, but still count toward the row calculation below.
                if (!dictEditors.ContainsKey(strParmCode))
                {
                    ITSEditor tsEditor = createSingleEditor(drv.Row);

                    dictEditors.Add(strParmCode, tsEditor);

                    // Calculated parameters get a blue caption; EditTSParamEditorClick does the
                    // same for the editors it rebuilds.
                    if (tsEditor is ITSEditorNew && ((ITSEditorNew)tsEditor).CaculateCanEdit)
                    {
                        tsEditor.CaptionForeColor = Color.Blue;
                    }
                }

                //单行参数编辑器的 宽度，个数：可有EditorWidth字段设置，默认为1
                if (drv["EditorWidth"] == DBNull.Value)
                {
                    iWidth = 1;
                }
                else
                {
                    iWidth = Convert.ToInt32(drv["EditorWidth"]);
                }

                // Same wrapping rule as SetEditorLocation, so the row count computed here matches
                // the layout it later produces.
                if (intMaxColumn + iWidth > 4)
                {
                    intMaxRow += 1;

                    intMaxColumn = 0;
                }

                intMaxColumn += iWidth;
            }

            // The row index is zero-based, so the count is one more; e.g. a last row index of 2
            // gives 3 row styles.
            intRowCount = intMaxRow + 1;

            AddRowStyles(intRowCount, true);

            AddAutoParam(intMaxRow, intMaxColumn);
        }

        /// <summary>
        /// Finds the editor a drop panel belongs to by walking forward in tab order from the panel,
        /// skipping other panels, and returns the editor inside the first TSParamEditMode reached;
        /// any other control, or none at all, gives null.
        /// </summary>
        private ITSEditor getControlOfPanel(Control pnl)
        {
            ITSEditor tsEditor = null;

            Control control = this.GetNextControl(pnl, true);

            while (control is Panel)
            {
                control = this.GetNextControl(control, true);
            }

            if (control != null && control is TSParamEditMode)
            {
                tsEditor = (ITSEditor)((TSParamEditMode)control).tsEditor;
            }

            return tsEditor;
        }

        #region DB数据交互操作

        /// <summary>
        /// Runs call 34904 with a one-row table of BOMHeaderID and BOMDoorHeaderID and returns the
        /// view it fills; BOMHeaderID stays DBNull when the page value is missing, empty or "0".
        /// </summary>
        private DataView GetCMDoorParamfromSQL(long doorHeaderID)
        {
            DataView dataView = null;

            DataSet ds = null;

            DataTable dtParm = new DataTable();

            dtParm.Columns.Add("BOMHeaderID", typeof(long));

            dtParm.Columns.Add("BOMDoorHeaderID", typeof(long));

            DataRow dr = dtParm.NewRow();

            if (((Dictionary<string, string>)mPageParam).ContainsKey("BOMHeaderID"))
            {
                if (((Dictionary<string, string>)mPageParam)["BOMHeaderID"] != "")
                {
                    if (((Dictionary<string, string>)mPageParam)["BOMHeaderID"] != "0")
                    {
                        dr["BOMHeaderID"] = ((Dictionary<string, string>)mPageParam)["BOMHeaderID"];
                    }
                }
            }

            dr["BOMDoorHeaderID"] = doorHeaderID;

            dtParm.Rows.Add(dr);

            dtParm.AcceptChanges();

            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(34904, dtParm, ref dataView, ref ds);

            return dataView;
        }

        /// <summary>
        /// Looks up one parameter row by its ID within the current door header through view query
        /// 49804; returns the first match, or null when there is none.
        /// </summary>
        private DataRowView GetCMDoorParamUid(long uId)
        {
            DataView dv;

            dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery
                (49804, "BOMDoorParmID=" + uId + " and BOMDoorHeaderID = " + Convert.ToInt64(((Dictionary<string, string>)mPageParam)["BOMDoorHeaderID"]));

            if (dv.Count > 0)
            {
                return dv[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 交换两个参数的位置并保存到数据库
        /// </summary>
        /// <param name="parm1"></param>
        /// <param name="parm2"></param>
        private void SetCMDoorParamSwapInSQL(long parm1, long parm2)
        {
            DataTable dt = new DataTable();

            dt.Columns.Add("CurrentBOMDoorParmID", typeof(long));

            dt.Columns.Add("NextBOMDoorParmID", typeof(long));

            dt.Columns.Add("BOMDoorHeaderID", typeof(long));

            DataRow dr = dt.NewRow();

            dr["CurrentBOMDoorParmID"] = parm1;

            dr["NextBOMDoorParmID"] = parm2;

            // The header ID arrives as a string from mPageParam and is converted to long by the
            // column type on assignment.
            dr["BOMDoorHeaderID"] = ((Dictionary<string, string>)mPageParam)["BOMDoorHeaderID"];

            dt.Rows.Add(dr);

            dt.AcceptChanges();

            DataView dv = null;

            DataSet ds = null;

            // The returned view and data set are not read; the caller reloads dataView itself
            // after the swap.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001205, dt, ref dv, ref ds);
        }

        /// <summary>
        /// 当前所有的公式
        /// </summary>
        private DataView GetCMCalculateFormula()
        {
            DataView dv;

            // Same query and filter that SetParamEditorDoorValue runs for the door header's
            // values.
            dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34901, "BOMDoorHeaderID = " + Convert.ToInt64(((Dictionary<string, string>)mPageParam)["BOMDoorHeaderID"]));

            return dv;
        }

        #endregion

        /// <summary>
        /// 清空当前所有的参数
        /// </summary>
        public void ClearParamValue()
        {
            // TSEditor values become DBNull and checkboxes are unchecked; any item that is not a
            // TSEditor is cast to TSCheckBox.
            foreach (var item in dictEditors.Values)
            {
                if (item is TSEditor)
                {
                    ((TSEditor)item).Value4DB = DBNull.Value;
                }
                else
                {
                    ((TSCheckBox)item).Checked = false;
                }
            }
        }

        /// <summary>
        /// Loads the saved values for the current BOMHeaderID through view query 55201 and pushes
        /// each into its editor by matching BOMDoorParmID; editors with no saved row are cleared.
        /// Returns without change when mPageParam is null or BOMHeaderID is missing or empty.
        /// </summary>
        public void SetParamEditorValue()
        {
            DataView dataView;

            if ((Dictionary<string, string>)mPageParam == null)
                return;

            if (!((Dictionary<string, string>)mPageParam).ContainsKey("BOMHeaderID"))
                return;

            if (((Dictionary<string, string>)mPageParam)["BOMHeaderID"] == "")
                return;

            dataView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery
               (55201, "BOMHeaderID=" + Convert.ToInt64(((Dictionary<string, string>)mPageParam)["BOMHeaderID"]));

            foreach (var item in dictEditors.Values)
            {
                DataRow r;

                if (item is TSEditor)
                {
                    r = ((TSEditor)item).Tag as DataRow;
                }
                else
                {
                    r = ((TSCheckBox)item).Tag as DataRow;
                }

                // Each editor's Tag holds the DataRow it was created from, which supplies the ID
                // for the filter.
                long lngBOMDoorParmID = Convert.ToInt64(r["BOMDoorParmID"]);

                // One query result is re-filtered for each editor instead of querying again.
                dataView.RowFilter = "BOMDoorParmID=" + lngBOMDoorParmID;

                if (item is TSEditor)
                {
                    if (dataView.Count > 0)
                    {
                        ((TSEditor)item).Value4DB = dataView[0]["BOMDoorParmValue"];
                    }
                    else
                    {
                        ((TSEditor)item).Value4DB = DBNull.Value;
                    }
                }
                else
                {
                    if (dataView.Count > 0)
                    {
                        ((TSCheckBox)item).Checked = dataView[0]["BOMDoorParmValue"].ToString() == "1" ? true : false;
                    }
                    else
                    {
                        ((TSCheckBox)item).Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as SetParamEditorValue, but reads the door header's own values through query
        /// 34901 filtered by BOMDoorHeaderID, and returns early when that key is missing or empty.
        /// </summary>
        public void SetParamEditorDoorValue()
        {
            DataView dataView;

            if ((Dictionary<string, string>)mPageParam == null)
                return;

            if (!((Dictionary<string, string>)mPageParam).ContainsKey("BOMDoorHeaderID"))
                return;

            if (((Dictionary<string, string>)mPageParam)["BOMDoorHeaderID"] == "")
                return;

            dataView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery
               (34901, "BOMDoorHeaderID=" + Convert.ToInt64(((Dictionary<string, string>)mPageParam)["BOMDoorHeaderID"]));

            foreach (var item in dictEditors.Values)
            {
                DataRow r;

                if (item is TSEditor)
                {
                    r = ((TSEditor)item).Tag as DataRow;
                }
                else
                {
                    r = ((TSCheckBox)item).Tag as DataRow;
                }

                long lngBOMDoorParmID = Convert.ToInt64(r["BOMDoorParmID"]);

                dataView.RowFilter = "BOMDoorParmID=" + lngBOMDoorParmID;

                if (item is TSEditor)
                {
                    if (dataView.Count > 0)
                    {
                        ((TSEditor)item).Value4DB = dataView[0]["BOMDoorParmValue"];
                    }
                    else
                    {
                        ((TSEditor)item).Value4DB = DBNull.Value;
                    }
                }
                else
                {
                    if (dataView.Count > 0)
                    {
                        ((TSCheckBox)item).Checked = dataView[0]["BOMDoorParmValue"].ToString().TrimEnd() == "0" ? false : true;
                    }
                    else
                    {
                        ((TSCheckBox)item).Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// 将值从界面上获取出来
        /// </summary>
        /// <param name="strCodes"></param>
        /// <param name="strValues"></param>
        /// <param name="strBOMDoorParmIsVerifyStr"></param>
        public void GetParmValuesStr(out string strCodes, out string strValues, out string strBOMDoorParmIsVerifyStr)
        {
            strCodes = "";

            strValues = "";

            strBOMDoorParmIsVerifyStr = "";

            // Builds three parallel carriage-return separated lists in dictEditors order: e.g. an
            // editor A1 holding 5 followed by a checked checkbox B2 gives "A1\rB2", "5\r1" and
            // "0\r0". The verify list holds a "0" for every entry.
            foreach (var item in dictEditors.Values)
            {
                var r = ((Control)item).Tag as DataRow;

                // Rows with an empty BOMParmCode are skipped; the test is on the untrimmed text,
                // so a code made of spaces is kept and written as an empty code.
                if (r["BOMParmCode"].ToString() == "")
                    continue;

                // The separator goes before every entry except the first, decided by strCodes
                // alone, which keeps the three lists aligned entry for entry.
                if (strCodes != "")
                {
                    strCodes = strCodes + "\r";

                    strValues = strValues + "\r";

                    strBOMDoorParmIsVerifyStr = strBOMDoorParmIsVerifyStr + "\r";
                }

                strCodes = strCodes + r["BOMParmCode"].ToString().TrimEnd();

                if (item is TSEditor)
                {
                    // The value is trimmed at the end, and a DBNull value becomes an empty entry.
                    strValues = strValues + ((TSEditor)item).Value4DB.ToString().TrimEnd();
                }
                else
                {
                    strValues = strValues + (((TSCheckBox)item).Checked ? 1 : 0);
                }

                strBOMDoorParmIsVerifyStr = strBOMDoorParmIsVerifyStr + "0";
            }
        }

        /// <summary>
        /// 验证所有参数编辑器是否合法
        /// </summary>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        public bool ValidateEditorValue(out string strMsg)
        {
            strMsg = "";

            bool result = true;

            // Only editable, non-calculated TSEditor items are validated; checkboxes, read-only
            // editors and calculated ones are skipped, so with no editors or all of them skipped
            // the result is true.
            if (dictEditors != null && dictEditors.Count > 0)
            {
                foreach (ITSEditor item in dictEditors.Values)
                {
                    if (!(item is ZalveZa.Controls.TSEditor))
                    {
                        continue;
                    }

                    if (((TSEditor)item).ReadOnly)
                    {
                        //如果当前编辑器是只读，也跳过检查
                        continue;
                    }

                    if (((ITSEditorNew)item).CaculateCanEdit)
                    {
                        //如果参数是计算结果类型，直接跳过检查
                        continue;
                    }

                    // strMsg is overwritten by each editor that is validated, so on failure it
                    // holds the message of the first failing editor.
                    result = ((TSEditor)item).Validation(out strMsg);

                    if (result == false)
                    {
                        //只要有一个编辑器错误，直接退出
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Builds one editor from a parameter row: ControlType 3 gives a TSCheckBox, any other
        /// value an ITSEditorNew set up for value type, prompt and read-only state. The Name is
        /// "ParmCode" plus the trimmed BOMParmCode, the same key used in dictEditors, and the Tag
        /// keeps the row for later ID lookups.
        /// </summary>
        private ITSEditor createSingleEditor(DataRow dr)
        {
            string strEditorSeq = dr["BOMParmCode"].ToString().TrimEnd();

            string strParmName = dr["BOMParmName"].ToString().TrimEnd();

            short intDoorParmDBType = Convert.ToInt16(dr["DoorParmDBType"]);

            int maxParmCodeCount = 0;

            if (dr["ParmCodeContent"] != DBNull.Value)
            {
                // ParmCodeContent is parsed from text into a short; only 1 and 2 matter below,
                // where they hook ValueChangedByEdit.
                maxParmCodeCount = Convert.ToInt16(dr["ParmCodeContent"].ToString().TrimEnd());
            }

            int intDoorParmUseType = 0;

            if (dr["DoorParmUseType"] != DBNull.Value)
            {
                intDoorParmUseType = Convert.ToInt32(dr["DoorParmUseType"]);
            }

            int intNCodeClassID = 0;

            if (dr["EditorRow"] != DBNull.Value)
            {
                int EditorRow = Convert.ToInt32(dr["EditorRow"]);
            }

            if (dr["EditorColumn"] != DBNull.Value)
            {
                int EditorColumn = Convert.ToInt32(dr["EditorColumn"]);
            }

            if (dr["EditorWidth"] != DBNull.Value)
            {
                int EditorWidth = Convert.ToInt32(dr["EditorWidth"]);
            }

            if (dr["IsDisplay"] != DBNull.Value)
            {
                bool IsDisplay = Convert.ToBoolean(dr["IsDisplay"]);
            }

            // NCodeRefMember, DoorParmDBType, CanBeEmpty and CaculateCanEdit are converted without
            // a DBNull check, so the row must supply them.
            byte NCodeRefMember = Convert.ToByte(dr["NCodeRefMember"]);

            byte DoorParmDBType = Convert.ToByte(dr["DoorParmDBType"]);

            int ControlType = 0;

            bool blnCanBeEmpty = Convert.ToBoolean(dr["CanBeEmpty"]);

            bool blnCaculateCanEdit = Convert.ToBoolean(dr["CaculateCanEdit"]);

            #region 设置不同类型输入框的属性

            bool blnReadOnly;

            // Read-only comes from three sources that can only add restrictions: DoorParmUseType
            // 2, the panel's Readonly flag, and a _PageStatus other than _Add or _Edit; a missing
            // _PageStatus key imposes nothing.
            if (intDoorParmUseType == 2)
            {
                blnReadOnly = true;
            }
            else
            {
                blnReadOnly = false;
            }

            // A false Readonly never clears what the other two sources set.
            if (Readonly)
            {
                blnReadOnly = Readonly;
            }

            if (((Dictionary<string, string>)mPageParam).ContainsKey("_PageStatus"))
            {
                if (((Dictionary<string, string>)mPageParam)["_PageStatus"] != "_Add" && ((Dictionary<string, string>)mPageParam)["_PageStatus"] != "_Edit")
                {
                    blnReadOnly = true;
                }
            }

            #endregion

            if (dr["NCodeClassID"] != DBNull.Value)
            {
                intNCodeClassID = Convert.ToInt32(dr["NCodeClassID"]);
            }

            if (dr["ControlType"] != DBNull.Value)
            {
                ControlType = Convert.ToInt32(dr["ControlType"]);
            }

            // The checkbox returns here, so the value type, prompt and bill-status settings below
            // never apply to it.
            if (ControlType == 3)
            {
                TSCheckBox tsCheckBox = new TSCheckBox();

                tsCheckBox.Width = 100;

                tsCheckBox.Height = 20;

                tsCheckBox.Name = "ParmCode" + strEditorSeq;

                tsCheckBox.Caption = strParmName + "(" + strEditorSeq + ")";

                tsCheckBox.Tag = dr;

                tsCheckBox.ReadOnly = blnReadOnly;

                return tsCheckBox;
            }

            ITSEditorNew tsEditor = new ITSEditorNew();

            tsEditor.Visible = true;

            // Calculated parameters skip this assignment, so the computed read-only flag does not
            // affect them.
            if (!blnCaculateCanEdit)
            {
                tsEditor.ReadOnly = blnReadOnly;
            }

            tsEditor.CanBeEmpty = blnCanBeEmpty;

            tsEditor.CaculateCanEdit = blnCaculateCanEdit;

            tsEditor.Tag = dr;//记录单个参数详细信息

            tsEditor.Name = "ParmCode" + strEditorSeq;

            tsEditor.Caption = strParmName + "(" + strEditorSeq + ")";

            // Closed bill statuses override everything: the editor becomes read-only and loses its
            // calculated flag, so it gets no blue caption, and ValidateEditorValue skips it for
            // being read-only rather than for being calculated.
            if (strPageStatus == BillStatus.Completed.ToString()
                || strPageStatus == BillStatus.InStock.ToString()
                || strPageStatus == BillStatus.OutStock.ToString()
                || strPageStatus == BillStatus.Planned.ToString())
            {
                tsEditor.ReadOnly = true;

                tsEditor.CaculateCanEdit = false;
            }

            // DoorParmDBType 2 and 3 are numeric and right-aligned; every other type starts as
            // text, and type 4 becomes Date further down only when no code class applies.
            if (intDoorParmDBType == 2 || intDoorParmDBType == 3)
            {
                tsEditor.TSValueType = enTSTextBoxValueType.Float;

                tsEditor.TextAlign = HorizontalAlignment.Right;
            }
            else
            {
                tsEditor.TSValueType = enTSTextBoxValueType.Char;
            }

            // The row's FormatString holds for every type except Date, which replaces it with
            // yyyy-MM-dd.
            tsEditor.FormatString = dr["FormatString"].ToString().TrimEnd();

            if (maxParmCodeCount == 1 || maxParmCodeCount == 2)
            {
                tsEditor.ValueChangedByEdit += new System.EventHandler(this.TSPanelParm_ValueChangedByEdit);
            }

            // A positive NCodeClassID turns the editor into a code picker: ControlType 2 gives a
            // single-choice drop-down and 4 a multi-choice one, both listing NCode and NCodeName
            // from prompt object 11055, while any other type uses the Refer prompt with object
            // 301. NCodeRefMember 1 stores and shows the code, anything else the name.
            if (intNCodeClassID > 0)
            {
                if (ControlType == 2)
                {
                    tsEditor.PromptButtonType = enPromptButtonType.DropDown;
                    tsEditor.PromptBizObjID = 11055;
                    tsEditor.IDColumnName = "NCodeItemID";
                    tsEditor.CodeColumnName = "NCode";
                    tsEditor.TextColumnName = "NCodeName";
                    tsEditor.ListColumns.Add("NCode");
                    tsEditor.ListColumns.Add("NCodeName");

                    if (NCodeRefMember == 1)
                    {
                        tsEditor.ValueMember = enTSTextBoxMemberType.Code;
                        tsEditor.GetFocusMember = enTSTextBoxMemberType.Code;
                        tsEditor.LostFocusMember = enTSTextBoxMemberType.Code;
                    }
                    else
                    {
                        tsEditor.ValueMember = enTSTextBoxMemberType.Text;
                        tsEditor.GetFocusMember = enTSTextBoxMemberType.Text;
                        tsEditor.LostFocusMember = enTSTextBoxMemberType.Text;
                    }
                }
                else if (ControlType == 4)
                {
                    tsEditor.PromptButtonType = enPromptButtonType.DropDownMulti;
                    tsEditor.PromptBizObjID = 11055;
                    tsEditor.IDColumnName = "NCodeItemID";
                    tsEditor.CodeColumnName = "NCode";
                    tsEditor.TextColumnName = "NCodeName";
                    tsEditor.ListColumns.Add("NCode");
                    tsEditor.ListColumns.Add("NCodeName");

                    if (NCodeRefMember == 1)
                    {
                        tsEditor.ValueMember = enTSTextBoxMemberType.Code;
                        tsEditor.GetFocusMember = enTSTextBoxMemberType.Code;
                        tsEditor.LostFocusMember = enTSTextBoxMemberType.Code;
                    }
                    else
                    {
                        tsEditor.ValueMember = enTSTextBoxMemberType.Text;
                        tsEditor.GetFocusMember = enTSTextBoxMemberType.Text;
                        tsEditor.LostFocusMember = enTSTextBoxMemberType.Text;
                    }
                }
                else
                {
                    tsEditor.PromptButtonType = enPromptButtonType.Refer;
                    tsEditor.PromptBizObjID = 301;
                }

                tsEditor.PopupManageButtonVisible = false;

                // The class ID is kept on the editor so the prompt handlers can read it back from
                // the sender.
                tsEditor.fTVNCodeClassID = intNCodeClassID;

                tsEditor.PromptParmsNeed += new PromptParmsNeedEventHandler(tsEditor_PromptParmsNeed);

                tsEditor.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(tsEditor_PromptBizObjCreated);

                if (NCodeRefMember == 1)
                {
                    tsEditor.PromptReturnField = "NCode";
                }
                else
                {
                    tsEditor.PromptReturnField = "NCodeName";
                }
            }
            else if (intDoorParmDBType == 4)
            {
                // Reached only without a code class, so a date parameter that has an NCodeClassID
                // stays a text editor.
                tsEditor.TSValueType = enTSTextBoxValueType.Date;

                tsEditor.FormatString = "yyyy-MM-dd";
            }

            // Fixed 100 by 20 size, the same as the checkbox editors.
            tsEditor.Height = 20;

            tsEditor.Width = 100;

            return tsEditor;
        }

        // 自定义事件：当控件的值发生改变时，通知外部参数值已改变
        void TSPanelParm_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                string strParamValue1 = "";

                string strParamValue2 = "";

                // Every TSEditor is rescanned instead of only the sender, so both values are
                // current; if several editors share ParmCodeContent 1 or 2, the one enumerated
                // last wins. Checkboxes are ignored, and a value with no matching editor stays an
                // empty string.
                foreach (ITSEditor item in dictEditors.Values)
                {
                    TSEditor tsEditor = item as TSEditor;

                    if (tsEditor == null)
                        continue;

                    DataRow dr = tsEditor.Tag as DataRow;

                    int intParmCodeContent = 0;

                    if (dr["ParmCodeContent"] != DBNull.Value)
                    {
                        intParmCodeContent = Convert.ToInt16(dr["ParmCodeContent"].ToString().TrimEnd());
                    }

                    if (intParmCodeContent == 1)
                    {
                        strParamValue1 = tsEditor.Value4DB.ToString();
                    }
                    else if (intParmCodeContent == 2)
                    {
                        strParamValue2 = tsEditor.Value4DB.ToString();
                    }
                }

                // The editor that changed is passed on as sender.
                OnParmValueChangedEvent(sender, new ParamValueEventArgs(strParamValue1, strParamValue2));
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        protected virtual void OnParmValueChangedEvent(object sender, ParamValueEventArgs args)
        {
            if (ParmValueChangedEvent != null)
                ParmValueChangedEvent(sender, args);
        }

        /// <summary>
        /// Fills the prompt's page parameters before it opens: CustomerCriteria limits the list to
        /// the NCodeItemIDs stored for this parameter and door header through query 1002500, e.g.
        /// IDs 7 and 9 give "NCodeItemID in (7,9)", and is left untouched when there are none.
        /// NCodeClassID and TreeType "5" are always set, overwriting existing entries.
        /// </summary>
        void tsEditor_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                var tsEditor = (ITSEditorNew)sender;

                var _BOMDoorParmID = Convert.ToInt64((((TSEditor)sender).Tag as DataRow)["BOMDoorParmID"]);

                var _BOMDoorHeaderID = Convert.ToInt64(((Dictionary<string, string>)mPageParam)["BOMDoorHeaderID"]);

                DataView dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery
                        (1002500, "BOMDoorParmID=" + _BOMDoorParmID + " and BOMDoorHeaderID=" + _BOMDoorHeaderID);

                if (dv.Count > 0)
                {
                    string tt = string.Empty;

                    foreach (DataRowView drv in dv)
                    {
                        if (tt != "")
                            tt = tt + ",";

                        tt = tt + drv["NCodeItemID"].ToString();
                    }

                    tt = "NCodeItemID in (" + tt + ")";

                    if (!((Dictionary<string, string>)e.PageParms).ContainsKey("CustomerCriteria"))
                    {
                        ((Dictionary<string, string>)e.PageParms).Add("CustomerCriteria", tt);
                    }
                    else
                    {
                        ((Dictionary<string, string>)e.PageParms)["CustomerCriteria"] = tt;
                    }
                }

                if (!((Dictionary<string, string>)e.PageParms).ContainsKey("NCodeClassID"))
                {
                    ((Dictionary<string, string>)e.PageParms).Add("NCodeClassID", tsEditor.fTVNCodeClassID.ToString());
                }
                else
                {
                    ((Dictionary<string, string>)e.PageParms)["NCodeClassID"] = tsEditor.fTVNCodeClassID.ToString();
                }

                if (!((Dictionary<string, string>)e.PageParms).ContainsKey("TreeType"))
                {
                    ((Dictionary<string, string>)e.PageParms).Add("TreeType", "5");
                }
                else
                {
                    ((Dictionary<string, string>)e.PageParms)["TreeType"] = "5";
                }

            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// Builds the same ID list as tsEditor_PromptParmsNeed but writes it to e.CriteriaCustomer;
        /// without stored IDs it falls back to every NCodeItemID of the editor's code class through
        /// query 30300, and if that is empty too it uses "0&lt;&gt;0", a condition no row
        /// satisfies.
        /// </summary>
        void tsEditor_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            try
            {
                var tsEditor = (ITSEditorNew)sender;

                var _BOMDoorParmID = Convert.ToInt64((((TSEditor)sender).Tag as DataRow)["BOMDoorParmID"]);

                var _BOMDoorHeaderID = Convert.ToInt64(((Dictionary<string, string>)mPageParam)["BOMDoorHeaderID"]);

                DataView dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery
                        (1002500, "BOMDoorParmID=" + _BOMDoorParmID + " and BOMDoorHeaderID=" + _BOMDoorHeaderID);

                if (dv.Count > 0)
                {
                    string tt = string.Empty;

                    foreach (DataRowView drv in dv)
                    {
                        if (tt != "")
                            tt = tt + ",";

                        tt = tt + drv["NCodeItemID"].ToString();
                    }

                    tt = "NCodeItemID in (" + tt + ")";

                    e.CriteriaCustomer = tt;
                }
                else
                {
                    DataView dataView;

                    dataView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery
                        (30300, "NCodeClassID=" + tsEditor.fTVNCodeClassID.ToString());

                    string tt = string.Empty;

                    foreach (DataRowView drv in dataView)
                    {
                        if (tt != "" && tt != null)
                            tt = tt + ",";

                        tt = tt + drv["NCodeItemID"].ToString();
                    }

                    if (tt != "" && tt != null)
                        e.CriteriaCustomer = "NCodeItemID in (" + tt + ")";
                    else
                        e.CriteriaCustomer = "0<>0";
                }
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// 参数表头改变时，触发TSPanelParmHeightChanged，更新Content Panel的高度
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnTSPanelParmHeightChanged(TSPanelParmHeightArgs e)
        {
            // Height is applied only when a handler is attached, so without subscribers the panel
            // keeps its previous height.
            if (this.TSPanelParmHeightChanged != null)
            {
                this.Height = e.TSPanelParmHeight;

                TSPanelParmHeightChanged(this, e);
            }
        }

        //自定义
        protected virtual void OnTSParamValueChanged(ParamValueChangeEventArgs e)
        {
            if (this.TSParmValueChangedEvent != null)
                TSParmValueChangedEvent(this, e);
        }


        /// <summary>
        /// Disposes the components container when one exists, then the base control, which also
        /// disposes the child controls still attached.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Suspends and resumes layout without forcing a layout pass.
        /// </summary>
        private void ControlInit()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        private IContainer components;

        private void TSPanelParm_DragOver(object sender, DragEventArgs e)
        {

        }

        private void TSPanelParm_DragDrop(object sender, DragEventArgs e)
        {

        }

        private void TSPanelParm_DragEnter(object sender, DragEventArgs e)
        {

        }

        /// <summary>
        /// Accepts any drag as a move and shades the target gap light gray; panel_DragLeave and
        /// panel_DragDrop restore the panel's colour to the grid's.
        /// </summary>
        private void panel_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                e.Effect = DragDropEffects.Move;

                ((Panel)sender).BackColor = Color.LightGray;
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        private void panel_DragLeave(object sender, EventArgs e)
        {
            try
            {
                ((Panel)sender).BackColor = this.BackColor;
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// Completes a move: the dragged editor's BOMDoorParmID arrives as text, the target is the
        /// editor that follows this panel in tab order, and call 1001205 swaps the two IDs before
        /// the view is reloaded and the grid rebuilt. When no editor follows the panel the target
        /// ID is "0".
        /// </summary>
        private void panel_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                e.Effect = DragDropEffects.None;

                ((Panel)sender).BackColor = this.BackColor;

                Panel pan = (Panel)sender;

                ITSEditor tsEditorB = getControlOfPanel(pan);

                // Text set by either mouse-down handler; drag text that is not a number makes
                // Convert.ToInt64 throw before the swap, and DealWithError reports it.
                string parmCodeA = e.Data.GetData(DataFormats.Text).ToString();

                string parmCodeB = "0";

                if (tsEditorB != null)
                {
                    parmCodeB = (((Control)tsEditorB).Tag as DataRow)["BOMDoorParmID"].ToString();
                }

                //交换参数的位置
                SetCMDoorParamSwapInSQL(Convert.ToInt64(parmCodeA), Convert.ToInt64(parmCodeB));

                // The view is reloaded from the database so the layout reflects whatever the swap
                // call stored.
                dataView = GetCMDoorParamfromSQL(Convert.ToInt64(((Dictionary<string, string>)mPageParam)["BOMDoorHeaderID"]));

                SetEditorLocation();
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// Starts a drag with the editor's BOMDoorParmID as text, only for the left button and only
        /// when the b.t.fnq parameter differs from b.t.fnr; DoDragDrop blocks until the drop ends,
        /// so the swap and rebuild in panel_DragDrop run inside this call.
        /// </summary>
        void tsEditor_MouseDown(object sender, MouseEventArgs e)
        {
            ITSEditor tsEditor;

            string strToken;

            try
            {
                if (((Dictionary<string, string>)mPageParam)[(string)b.t.fnq] != (string)b.t.fnr)
                {
                    if (e.Button != MouseButtons.Left)
                    {
                        return;
                    }

                    tsEditor = (ITSEditor)sender;

                    strToken = (((Control)tsEditor).Tag as DataRow)["BOMDoorParmID"].ToString();

                    lastMouseDownEditor = tsEditor;

                    //开始拖拽：参数从哪个tsEditor中开始拖拽出去的
                    ((Control)tsEditor).DoDragDrop(strToken, DragDropEffects.Move);
                }
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// Shows the move cursor on the whole panel while the pointer is over a draggable editor;
        /// the leave handlers reset it to the default.
        /// </summary>
        void tsEditor_MouseHover(object sender, EventArgs e)
        {
            try
            {
                if (((Dictionary<string, string>)mPageParam)[(string)b.t.fnq] == (string)b.t.fnr)
                {
                    this.Cursor = Cursors.Default;
                }
                else
                {
                    this.Cursor = Cursors.SizeAll;
                }
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        void tsEditor_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Default;
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// Resets the border of the frame around the last pressed editor, found through the
        /// editor's Parent, so an editor placed without a frame is left alone; lastMouseDownEditor
        /// is kept after this.
        /// </summary>
        void tsEditor_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (lastMouseDownEditor != null)
                {
                    if (((Control)lastMouseDownEditor).Parent is TSParamEditMode)
                    {
                        ((TSParamEditMode)((Control)lastMouseDownEditor).Parent).BorderStyle = BorderStyle.None;
                    }
                }
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// Drag started from the frame itself; there is no b.t.fnq check here, because frames exist
        /// only in the normal layout.
        /// </summary>
        void tsParamEditMode_MouseDown(object sender, MouseEventArgs e)
        {
            ITSEditor tsEditor;

            string strToken;

            try
            {
                if (e.Button == MouseButtons.Left)
                {
                    tsEditor = (ITSEditor)((TSParamEditMode)sender).tsEditor;

                    lastMouseDownEditor = tsEditor;

                    strToken = (((Control)tsEditor).Tag as DataRow)["BOMDoorParmID"].ToString();

                    ((Control)tsEditor).DoDragDrop(strToken, DragDropEffects.Move);
                }
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        void tsParamEditMode_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Default;
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        void tsParamEditMode_MouseHover(object sender, EventArgs e)
        {
            try
            {
                if (((Dictionary<string, string>)mPageParam)[(string)b.t.fnq] == (string)b.t.fnr)
                {
                    this.Cursor = Cursors.Default;
                }
                else
                {
                    this.Cursor = Cursors.SizeAll;
                }
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// Opens the parameter dialog for the clicked ID pair and, when it reports a change,
        /// rebuilds the editor from the returned row and replaces the dictEditors entry with the
        /// same name; a rebuilt editor whose name is not already tracked is dropped. Once a change
        /// is reported the grid is rebuilt, and the old frame is disposed together with the old
        /// editor still inside it.
        /// </summary>
        void EditTSParamEditorClick(object sender, ParamEventArgs e)
        {
            ITSEditorNew tsEditorNew = null;

            try
            {
                CMItemParam_d cmItemParam = new CMItemParam_d(e.BOMDoorParmID, e.BOMDoorHeaderID);

                RequestPage.ShowDialogPage((IPageApp)cmItemParam);

                if (!cmItemParam.IsChangeParm)
                {
                    return;
                }

                if (cmItemParam.DRParam != null)
                {
                    tsEditorNew = (ITSEditorNew)createSingleEditor((DataRow)cmItemParam.DRParam);

                    if (tsEditorNew != null && dictEditors.ContainsKey(tsEditorNew.Name))
                    {
                        //公式计算出来的参数标题显示为蓝色
                        if (tsEditorNew.CaculateCanEdit)
                        {
                            tsEditorNew.CaptionForeColor = Color.Blue;
                        }

                        dictEditors[tsEditorNew.Name] = (ITSEditor)tsEditorNew;
                    }
                }

                SetEditorLocation();
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
            }
        }

        /// <summary>
        /// After a first confirmation, lists the orders that use the parameter (call 1001206, each
        /// shown as InvoiceDetailID[CustomBrand] on its own line) and asks again; declining either
        /// prompt leaves everything unchanged. On confirmation it deletes the parameter through
        /// call 1001202, removes its editor, frame and dataView row, then rebuilds.
        /// </summary>
        void DeleteTSParamEditorClick(object sender, ParamEventArgs e)
        {
            DataView dataView = null;

            DataSet ds = null;

            try
            {
                if (WinFunction.ShowConfirmMessage("是否确定删除该参数？") == DialogResult.Yes)
                {
                    TSParamEditMode tsPanelParm = (TSParamEditMode)sender;

                    // Editors are looked up by control Name, which createSingleEditor sets to the
                    // same text used as the dictEditors key.
                    if (dictEditors.ContainsKey(((Control)e.ParamEditor).Name))
                    {
                        DataRow dr = ((Control)e.ParamEditor).Tag as DataRow;

                        DataTable dataTable = new DataTable();

                        dataTable.Columns.Add("BOMDoorHeaderID", typeof(long));
                        dataTable.Columns.Add("BOMDoorParmID", typeof(long));

                        DataRow dataRow_New = dataTable.NewRow();

                        dataRow_New["BOMDoorHeaderID"] = dr["BOMDoorHeaderID"];
                        dataRow_New["BOMDoorParmID"] = dr["BOMDoorParmID"];

                        dataTable.Rows.Add(dataRow_New);

                        //检查使用该参数的订单
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001206, dataTable, ref dataView, ref ds);

                        bool flagBoolean = true;

                        if (dataView.Count > 0)
                        {
                            string strOrderInfor = "";

                            foreach (DataRowView drv in dataView)
                            {
                                if (strOrderInfor == "")
                                    strOrderInfor = drv["InvoiceDetailID"].ToString() + "[" + drv["CustomBrand"].ToString().TrimEnd() + "]";
                                else
                                    strOrderInfor = strOrderInfor + "\r" + drv["InvoiceDetailID"].ToString() + "[" + drv["CustomBrand"].ToString().TrimEnd() + "]";
                            }

                            if (strOrderInfor != "")
                                if ((WinFunction.ShowConfirmMessage("以下订单将删除该参数，是否继续？\n" + strOrderInfor)) != DialogResult.Yes)
                                    flagBoolean = false;
                        }

                        if (!flagBoolean)
                            return;

                        dataTable = new DataTable();
                        dataTable.Columns.Add("BOMDoorHeaderID", typeof(long));
                        dataTable.Columns.Add("BOMDoorParmID", typeof(long));

                        dataRow_New = dataTable.NewRow();
                        dataRow_New["BOMDoorHeaderID"] = dr["BOMDoorHeaderID"];
                        dataRow_New["BOMDoorParmID"] = dr["BOMDoorParmID"];

                        dataTable.Rows.Add(dataRow_New);

                        //删除参数行
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001202, dataTable, ref dataView, ref ds);

                        dictEditors.Remove(((Control)e.ParamEditor).Name);

                        if (this.Controls.Contains(tsPanelParm))
                            this.Controls.Remove(tsPanelParm);
                        // Disposal is deferred with BeginInvoke because this handler runs from an
                        // event raised by that frame; the editor still inside it is disposed
                        // together with the frame.
                        this.BeginInvoke(new MethodInvoker(tsPanelParm.Dispose));

                        // Removes the matching row from the underlying table so SetEditorLocation
                        // no longer reserves a slot for it; only the first match is removed.
                        DataRow[] drs = this.dataView.Table.Select("BOMDoorParmID=" + dr["BOMDoorParmID"].ToString());
                        if (drs.Length > 0)
                        {
                            this.dataView.Table.Rows.Remove(drs[0]);
                        }

                        SetEditorLocation();
                    }
                }
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
                return;
            }
        }

        void AddExistsTsParamHandler(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Handles a parameter created through the TSAutoParam: fetches its row by ID, builds an
        /// editor, tracks it, copies the row into dataView's table and rebuilds. An editor name
        /// that is already tracked makes Add throw, and DealWithError reports it before any layout
        /// change.
        /// </summary>
        void NewParamHeaderHandler(object sender, ReturnNewParamHeaderArgs e)
        {
            try
            {
                DataRowView drv = GetCMDoorParamUid(e.BOMDoorParmID);

                if (drv != null)
                {
                    DataRow newDataRow = (DataRow)drv.Row;

                    ZalveZa.UIControl.ITSEditor tsEditor = createSingleEditor(newDataRow);

                    dictEditors.Add(tsEditor.Name, tsEditor);

                    // ImportRow adds a copy, so the editor's Tag keeps the fetched row rather than
                    // the copy in dataView.
                    dataView.Table.ImportRow(newDataRow);

                    this.SetEditorLocation();
                }
            }
            catch (Exception exc)
            {
                WinFunction.DealWithError(exc);
                return;
            }
        }
    }
}
