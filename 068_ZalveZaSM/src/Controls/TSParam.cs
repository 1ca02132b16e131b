/*
 * Builds a panel of parameter editors for one door header. Setting BOMDoorHeaderID fetches that
 * header's parameter rows and turns each row into an editor, stored in the shared dictionary under
 * "ParmCode" plus its code; with no rows, the "未设置参数" label fills the panel. SetEditorLocation
 * then places the editors on a grid using each row's EditorRow, EditorColumn and EditorWidth: bare
 * in add mode, or wrapped in edit/delete panels with an add-parameter control after them in edit
 * mode. PageParam must therefore be set before layout runs. The edit, delete and add handlers
 * change the dictionary and rebuild the layout, and the value methods fill editors by matching
 * BOMDoorParmID.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using ZalveZa.IUI;
using ZalveZa.UIControl;
using ZalveZa.Controls;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.PageCommon;

namespace ZalveZa.SM.Controls
{
    public partial class TSParam : AutoPanel
    {
        #region 页面传值
        /// <summary>
        /// 门头参数的集合
        /// </summary>
        public Dictionary<string, ITSEditor> DictEditors
        {
            // Keys are editor names ("ParmCode" plus the trimmed BOMParmCode), and each value is
            // the editor built from one parameter row, with that DataRow kept in its Tag.
            get { return _dictEditors; }
        }
        /// <summary>
        /// 订单ID
        /// </summary>
        public long InvoiceNo
        {
            // Only stores the id; unlike BOMDoorHeaderID, setting it loads nothing.
            set
            {
                _SRecID = value;

            }
        }
        /// <summary>
        /// 门头参数ID
        /// </summary>
        public long BOMDoorHeaderID
        {
            set
            {
                // The id is stored first because the later row lookup and the edit-mode check in
                // SetEditorLocation read the field. The header's rows are then fetched and rebuilt
                // into editors. Nothing is placed on screen here; SetEditorLocation has to be
                // called afterwards.
                _BOMDoorHeaderID = value;
                DataView dvDoorHeadParam = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49804, "BOMDoorHeaderID=" + _BOMDoorHeaderID);
                BindTSParamControls(dvDoorHeadParam);
                
            }
        }

        /// <summary>
        /// 返回和修改页面的值
        /// </summary>
        public StringDict PageParam
        {
            // Must be assigned before SetEditorLocation, which reads its OpenMode entry with no
            // null check.
            get { return _pageParam; }
            set { _pageParam = value; }
        }
        #endregion
        #region 获取
        /// <summary>
        /// 获取BOM门头参数的数据行
        /// </summary>
        /// <param name="bomDoorParamID"></param>
        /// <returns></returns>
        private DataRowView GetDataRowByBOMDoorParmID(long bomDoorParamID)
        {
            // Filters by both the parameter id and the current header id, and returns the first
            // match or null; autoParam_ReturnNewParamHeader treats null as nothing to add.
            DataView dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49804, "BOMDoorParmID=" + bomDoorParamID + " and BOMDoorHeaderID = " + _BOMDoorHeaderID);
            if (dv.Count > 0)
            {
                return (DataRowView)dv[0];
            }
            return null;
        }
        /// <summary>
        ///  获取门类型产品门头参数数据
        /// </summary>
        /// <param name="bomProductOrderParmID"></param>
        /// <returns></returns>
        private DataRowView GetProductOrderParamHeaderId(long bomProductOrderParmID)
        {
            // The filter uses only the current header id and returns that header's first row, or
            // null when the header has no rows.
            DataView dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34901, " BOMDoorHeaderID = " + _BOMDoorHeaderID);
            if (dv.Count > 0)
            {
                return (DataRowView)dv[0];
            }
            return null;
        }
        #endregion
        #region 设置界面
        /// <summary>
        /// A null view and an empty view both end in the empty-state label; only a view with rows
        /// builds editors.
        /// </summary>
        private void BindTSParamControls(DataView dv)
        {
            if (dv != null)
            {
                if (dv.Count <= 0)
                { SetNullParamUI(); return; }

                CreateParamEditors(dv);
            }
            else
            {
                SetNullParamUI();
            }
        }

        /// <summary>
        /// 创建参数编辑控件
        /// </summary>
        /// <param name="dv"></param>
        private void CreateParamEditors(DataView dv)
        {
            // Editors from any earlier load are dropped so the dictionary holds only this header's
            // parameters.
            _dictEditors.Clear();
            // Sorting by row, then column, creates the editors in grid reading order; for example,
            // rows at (1,0), (0,2) and (0,1) are processed as (0,1), (0,2), (1,0).
            dv.Sort = "EditorRow ASC, EditorColumn ASC";
            foreach (DataRowView dr in dv)
            {
                ITSEditor tsEditor = CreateParamEditor(dr.Row);
                // When two rows share a parameter code, the first one in sorted order is kept and
                // later ones are skipped, because the name is the key.
                if (_dictEditors.ContainsKey(tsEditor.Name))
                {
                    continue;
                }
                _dictEditors.Add(tsEditor.Name, tsEditor);
            }
        }

        /// <summary>
        /// 根据参数行创建编辑控件
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private ITSEditor CreateParamEditor(DataRow dr)
        {
            // TrimEnd removes trailing spaces, so the keys and captions built from these values
            // carry none.
            string parmCode = dr["BOMParmCode"].ToString().TrimEnd();
            string parmName = dr["BOMParmName"].ToString().TrimEnd();
            // These conversions throw on DBNull, so DoorParmDBType, NCodeRefMember and CanBeEmpty
            // must be filled; NCodeClassID and ControlType fall back to 0 when null.
            short dbType = Convert.ToInt16(dr["DoorParmDBType"]);
            byte refMember = Convert.ToByte(dr["NCodeRefMember"]);
            bool canBeEmpty = Convert.ToBoolean(dr["CanBeEmpty"]);
            int nCodeClassID = dr["NCodeClassID"] == DBNull.Value ? 0 : Convert.ToInt32(dr["NCodeClassID"]);
            int controlType = dr["ControlType"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ControlType"]);

            // ControlType 3 returns a check box that only gets a name, caption and row; none of
            // the value-type, prompt or size settings below apply to it.
            if (controlType == 3)
            {
                ZalveZa.UIControl.TSCheckBox checkBox = new ZalveZa.UIControl.TSCheckBox();
                checkBox.Name = "ParmCode" + parmCode;
                checkBox.Caption = parmName + "(" + parmCode + ")";
                checkBox.Tag = dr;
                return checkBox;
            }

            ZalveZa.Controls.TSEditor tsEditor = new ZalveZa.Controls.TSEditor();
            tsEditor.Visible = true;
            tsEditor.Tag = dr;
            tsEditor.CanBeEmpty = canBeEmpty;
            tsEditor.Name = "ParmCode" + parmCode;
            tsEditor.Caption = parmName + "(" + parmCode + ")";
            // DoorParmDBType 2 and 3 are numeric and right-aligned. Every other type, 4 included,
            // starts as text; 4 becomes a date further down only when it has no code class.
            if (dbType == 2 || dbType == 3)
            {
                tsEditor.TSValueType = enTSTextBoxValueType.Number;
                tsEditor.TextAlign = HorizontalAlignment.Right;
            }
            else
            {
                tsEditor.TSValueType = enTSTextBoxValueType.Text;
            }
            // Applied to every type; the date branch below overwrites it with "yyyy-MM-dd".
            tsEditor.FormatString = dr["FormatString"].ToString().TrimEnd();

            // A positive NCodeClassID attaches a code-list prompt. Because the date branch is the
            // else of this test, a type-4 parameter that has a code class stays text.
            if (nCodeClassID > 0)
            {
                // ControlType 2 gives a plain list and 4 a list with preview, both from prompt
                // object 303 showing the NCode and NCodeName columns; any other control type gets
                // the normal prompt from object 301.
                if (controlType == 2 || controlType == 4)
                {
                    tsEditor.PromptButtonType = controlType == 2 ? enPromptButtonType.List : enPromptButtonType.ListPreview;
                    tsEditor.PromptBizObjID = 303;
                    tsEditor.IDColumnName = "NCodeItemID";
                    tsEditor.CodeColumnName = "NCode";
                    tsEditor.TextColumnName = "NCodeName";
                    tsEditor.TextBox.ListColumns.Add("NCode");
                    tsEditor.TextBox.ListColumns.Add("NCodeName");
                    // When NCodeRefMember is 1, the editor stores the code, shows it on focus and
                    // keeps it after focus; any other value uses the name instead. The same flag
                    // picks PromptReturnField below.
                    if (refMember == 1)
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
                    tsEditor.PromptButtonType = enPromptButtonType.Normal;
                    tsEditor.PromptBizObjID = 301;
                }
                tsEditor.NCodeClassID = nCodeClassID;
                // When the prompt object is created, this handler narrows the list to the items
                // allowed for this parameter.
                tsEditor.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(tsEditor_PromptBizObjCreated);
                tsEditor.PromptReturnField = refMember == 1 ? "NCode" : "NCodeName";
            }
            else if (dbType == 4)
            {
                tsEditor.TSValueType = enTSTextBoxValueType.Date;
                tsEditor.FormatString = "yyyy-MM-dd";
            }

            // Every text editor starts at 100 by 20 before grid placement.
            tsEditor.Height = 20;
            tsEditor.Width = 100;
            return tsEditor;
        }

        /// <summary>
        /// 显示未设置参数提示
        /// </summary>
        private void SetNullParamUI()
        {
            // Empties the dictionary, the controls and the layout items, then re-adds the label
            // docked to fill, so no editor from an earlier header stays visible.
            _dictEditors.Clear();
            Controls.Clear();
            Items.Clear();
            label.AutoSize = false;
            label.Dock = DockStyle.Fill;
            Controls.Add(label);
        }

        /// <summary>
        /// 设置参数控件位置
        /// </summary>
        public void SetEditorLocation()
        {
            // Each editor is detached from its current parent first. Disposing a control also
            // disposes its children, so this keeps the editors alive when the old wrapper panels
            // are disposed below.
            foreach (ITSEditor item in _dictEditors.Values)
            {
                ((Control)item).Parent = null;
            }
            // The old controls are copied so they can still be disposed after Controls.Clear
            // empties the collection; the label is skipped so SetNullParamUI can reuse it.
            List<Control> oldControls = new List<Control>();
            foreach (Control control in Controls)
            {
                oldControls.Add(control);
            }
            Controls.Clear();
            foreach (Control control in oldControls)
            {
                if (control != label)
                {
                    control.Dispose();
                }
            }
            Items.Clear();
            // maxColumn ends as the largest EditorColumn seen, and dtParams collects a copy of
            // every row so the last-placed parameter can be found after the loop.
            int maxColumn = 0;
            DataTable dtParams = null;
            foreach (ITSEditor item in _dictEditors.Values)
            {
                // Every dictionary entry is expected to be a TSEditor whose Tag holds its DataRow.
                ZalveZa.Controls.TSEditor tsEditor = (ZalveZa.Controls.TSEditor)item;
                DataRow dr = tsEditor.Tag as DataRow;
                if (dtParams == null)
                {
                    // Clone copies only the schema taken from the first row's table; ImportRow
                    // then adds a copy of each row.
                    dtParams = dr.Table.Clone();
                }
                dtParams.ImportRow(dr);
                // A missing row or column counts as 0 and a missing width as 1, so a parameter
                // without a position goes to the top-left cell, one column wide.
                int row = dr["EditorRow"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EditorRow"]);
                int column = dr["EditorColumn"] == DBNull.Value ? 0 : Convert.ToInt32(dr["EditorColumn"]);
                int width = dr["EditorWidth"] == DBNull.Value ? 1 : Convert.ToInt32(dr["EditorWidth"]);
                if (maxColumn <= column)
                {
                    maxColumn = column;
                }
                // In add mode, editors go straight onto the grid with hover handlers removed and
                // dropping turned off. In any other mode, each editor is wrapped in a bordered
                // TSParamEditMode panel that raises edit and delete events.
                if (PageParam[(string)AppConst.OpenMode] == (string)AppConst.Add)
                {
                    tsEditor.MouseHover -= tsEditor_MouseHover;
                    tsEditor.MouseLeave -= tsEditor_MouseLeave;
                    tsEditor.AllowDrop = false;
                    this.AllowDrop = false;
                    Controls.Add(tsEditor);
                    SetControl(tsEditor, row, column, width, 1);
                }
                else
                {
                    //编辑
                    TSParamEditMode panel = new TSParamEditMode();
                    panel.BorderStyle = BorderStyle.FixedSingle;
                    panel.SetControl(tsEditor);
                    panel.DeleteParamClick += panel_DeleteParamClick;
                    panel.EditParamClick += panel_EditParamClick;
                    // Each handler is removed before it is added, so every rebuild reuses the same
                    // editors with one subscription per handler.
                    tsEditor.MouseHover -= tsEditor_MouseHover;
                    tsEditor.MouseHover += tsEditor_MouseHover;
                    tsEditor.MouseLeave -= tsEditor_MouseLeave;
                    tsEditor.MouseLeave += tsEditor_MouseLeave;
                    tsEditor.MouseDown -= tsEditor_MouseDown;
                    tsEditor.MouseDown += tsEditor_MouseDown;
                    this.DragEnter -= TSParam_DragEnter;
                    this.DragEnter += TSParam_DragEnter;
                    tsEditor.AllowDrop = true;
                    this.AllowDrop = true;
                    Controls.Add(panel);
                    SetControl(panel, row, column, width, 1);
                }
            }

            // The add-parameter control is shown only in edit mode with a nonzero header id. With
            // no parameters, it goes to row 0, column 0, one wide.
            if (_BOMDoorHeaderID != 0 && PageParam[(string)AppConst.OpenMode] == (string)AppConst.Edit)
            {
                TSAutoParam autoParam = new TSAutoParam();
                autoParam.AddExistsParamClick += autoParam_AddExistsParamClick;
                autoParam.ReturnNewParamHeader += autoParam_ReturnNewParamHeader;
                Controls.Add(autoParam);
                int lastRow = 0;
                int lastColumn = 0;
                int lastWidth = 1;
                if (dtParams != null && dtParams.Rows.Count > 0)
                {
                    // The descending sort puts the bottom-right parameter first. If its column
                    // plus its width exceeds maxColumn, the new control starts the next row at
                    // column 0; otherwise it goes right after that parameter. For example, with
                    // maxColumn 2 and the last parameter at row 1, column 2, width 1: 3 > 2, so it
                    // goes to row 2, column 0. At column 0 instead, it goes to row 1, column 1.
                    dtParams.DefaultView.Sort = "EditorRow desc,EditorColumn desc";
                    DataRowView lastParam = dtParams.DefaultView[0];
                    lastRow = lastParam["EditorRow"] == DBNull.Value ? 0 : Convert.ToInt32(lastParam["EditorRow"]);
                    lastColumn = lastParam["EditorColumn"] == DBNull.Value ? 0 : Convert.ToInt32(lastParam["EditorColumn"]);
                    lastWidth = lastParam["EditorWidth"] == DBNull.Value ? 1 : Convert.ToInt32(lastParam["EditorWidth"]);
                    if (lastColumn + lastWidth > maxColumn)
                    {
                        lastRow++;
                        lastColumn = 0;
                    }
                    else
                    {
                        lastColumn += lastWidth;
                    }
                }
                SetControl(autoParam, lastRow, lastColumn, lastWidth, 1);
            }

            // AddDropPanels measures gaps from control locations, so it runs after the items are
            // adjusted, and only in edit mode.
            AdustItems();
            if (PageParam[(string)AppConst.OpenMode] == (string)AppConst.Edit)
            {
                AddDropPanels();
            }
        }

        /// <summary>
        /// 在同一行的控件之间添加拖放区域
        /// </summary>
        private void AddDropPanels()
        {
            // Walks the controls in collection order. For each pair of neighbours at the same Y,
            // it fills the horizontal gap between them with a drop target as tall as the
            // right-hand control. For example, a previous control at X 10 with width 100 and the
            // next at X 130 give a panel at X 110, 20 wide.
            Control previous = null;
            foreach (Control control in Controls)
            {
                if (previous != null && previous.Location.Y == control.Location.Y)
                {
                    Panel dropPanel = new Panel();
                    dropPanel.AllowDrop = true;
                    dropPanel.DragLeave += dropPanel_DragLeave;
                    dropPanel.DragEnter += dropPanel_DragEnter;
                    dropPanel.DragDrop += dropPanel_DragDrop;
                    dropPanel.BorderStyle = BorderStyle.None;
                    dropPanel.Location = new Point(previous.Location.X + previous.Width, control.Location.Y);
                    dropPanel.Width = control.Location.X - (previous.Location.X + previous.Width);
                    dropPanel.Height = control.Height;
                    Controls.Add(dropPanel);
                }
                previous = control;
            }
        }

        private void dropPanel_DragDrop(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Sets the gap panel back to the host's color once the drag leaves it.
        /// </summary>
        private void dropPanel_DragLeave(object sender, EventArgs e)
        {
            try
            {
                ((Panel)sender).BackColor = this.BackColor;
            }
            catch (Exception ee)
            {
                WinFunction.DealWithError(ee);
            }
        }

        /// <summary>
        /// Accepts a move and colors the gap red while a drag is over it.
        /// </summary>
        private void dropPanel_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                e.Effect = DragDropEffects.Move;
                ((Panel)sender).BackColor = Color.Red;
            }
            catch (Exception ee)
            {
                WinFunction.DealWithError(ee);
            }
        }

        /// <summary>
        /// 新增参数后加入参数控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void autoParam_ReturnNewParamHeader(object sender, ReturnNewParamHeaderArgs e)
        {
            // Fetches the new parameter's row for the current header, adds its editor and rebuilds
            // the whole layout. If the name is already in the dictionary, Add throws and the catch
            // reports the error.
            try
            {
                DataRowView drv = GetDataRowByBOMDoorParmID(e.BOMDoorParmID);
                if (drv == null) { return; }
                ITSEditor tsEditor = CreateParamEditor(drv.Row);
                _dictEditors.Add(tsEditor.Name, tsEditor);
                SetEditorLocation();
            }
            catch (Exception ee)
            {
                WinFunction.DealWithError(ee);
            }
        }

        private void TSParam_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                // Accepting a move over the host lets a drag started from an editor continue
                // across the panel.
                e.Effect = DragDropEffects.Move;
            }
            catch (Exception ee)
            {
                WinFunction.DealWithError(ee);
            }
        }

        private void tsEditor_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Only the left button starts a drag, and the drag data is a fixed string.
                if (e.Button == MouseButtons.Left)
                {
                    ((ZalveZa.Controls.TSEditor)sender).DoDragDrop("a", DragDropEffects.Move);
                }
            }
            catch (Exception ee)
            {
                WinFunction.DealWithError(ee);
            }
        }

        private void tsEditor_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Sets the cursor back to the default when the pointer leaves an editor.
                this.Cursor = Cursors.Default;
            }
            catch (Exception ee)
            {
                WinFunction.DealWithError(ee);
            }
        }

        private void tsEditor_MouseHover(object sender, EventArgs e)
        {
        }

        private void autoParam_AddExistsParamClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 还回门头参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsEditor_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            try
            {
                // The parameter id comes from the editor's row and the header id from PageParam,
                // not from the field. The allowed item ids are joined into a filter; for example,
                // ids 5 and 9 give "NCodeItemID in (5,9)". With no rows, the criteria is left as
                // it was.
                var bomDoorParmId = Convert.ToInt64(((DataRow)(sender as ZalveZa.Controls.TSEditor).Tag)["BOMDoorParmID"]);
                var bomDoorHeaderId = Convert.ToInt64(PageParam["BOMDoorHeaderID"]);
                var dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1002500, "BOMDoorParmID=" + bomDoorParmId + " and BOMDoorHeaderID=" + bomDoorHeaderId);
                if (dv.Count > 0)
                {
                    string ids = "";
                    foreach (DataRowView drv in dv)
                    {
                        if (ids != "")
                            ids += ",";
                        ids += drv["NCodeItemID"].ToString();
                    }
                    e.CriteriaCustomer = "NCodeItemID in (" + ids + ")";
                }
            }
            catch (Exception ee)
            {
                WinFunction.DealWithError(ee);
                return;
            }

        }
        /// <summary>
        /// 门类型产品订单编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void panel_EditParamClick(object sender, ParamEventArgs e)
        {
            try
            {
                // Opens the edit dialog modally; nothing changes unless the dialog reports
                // IsChangeParm.
                SMItemParam_d sm = new SMItemParam_d(e.BOMDoorParmID, e.BOMDoorHeaderID);
                RequestPage.ShowDialogPage(sm);

                if (!sm.IsChangeParm) { return; }

                if (sm.DRParam != null)
                {
                    // The returned row replaces an editor only when its name is already in the
                    // dictionary, so a row with a new code is not added. The layout is rebuilt
                    // even when DRParam is null.
                    ITSEditor tsEditor = CreateParamEditor((DataRow)sm.DRParam);
                    if (tsEditor != null && _dictEditors.ContainsKey(tsEditor.Name))
                    {
                        _dictEditors[tsEditor.Name] = tsEditor;
                    }
                }
                SetEditorLocation();

            }
            catch (Exception ee)
            {
                WinFunction.DealWithError(ee);
                return;

            }
        }
        /// <summary>
        /// 门类型产品订单删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void panel_DeleteParamClick(object sender, ParamEventArgs e)
        {
            try
            {
                // Nothing is removed unless the user confirms.
                if (WinFunction.ShowConfirmMessage("是否确定删除该参数？") == DialogResult.Yes)
                {
                    TSParamEditMode panel = (TSParamEditMode)sender;
                    // The panel's parent is removed from the screen before the back-end call. If
                    // the call throws, the parameter is already gone from the screen and the
                    // dictionary. The removed cell is disposed once this click is done.
                    if (Controls.Contains(panel.Parent))
                    {
                        Control cell = panel.Parent;
                        Controls.Remove(cell);
                        BeginInvoke(new MethodInvoker(cell.Dispose));
                    }
                    // Only a parameter still in the dictionary is sent for deletion. The stored
                    // procedure receives a one-row table holding just its BOMDoorHeaderParmID, and
                    // its results are not read.
                    Control paramEditor = (Control)e.ParamEditor;
                    if (_dictEditors.ContainsKey(paramEditor.Name))
                    {
                        _dictEditors.Remove(paramEditor.Name);
                        DataRow dr = paramEditor.Tag as DataRow;
                        DataTable dtxc1 = new DataTable();

                        dtxc1.Columns.Add("BOMDoorHeaderParmID", typeof(long));

                        DataRow drnew = dtxc1.NewRow();
                        drnew["BOMDoorHeaderParmID"] = dr["BOMDoorHeaderParmID"];

                        dtxc1.Rows.Add(drnew);
                        DataView dvResult = null;
                        DataSet dsResult = null;

                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001202, dtxc1, ref dvResult, ref dsResult);
                    }
                }
            }
            catch (Exception ee)
            {
                WinFunction.DealWithError(ee);
                return;
            }
        }
        #endregion
        /// <summary>
        /// 设置门头参数的值
        /// </summary>
        public void SetParamEditorValue()
        {
            // Fills each editor from the stored values of the product header named by PageParam's
            // BOMHeaderID; a missing, empty or non-numeric id leaves the editors unchanged.
            if (this.PageParam != null && this.PageParam.ContainsKey("BOMHeaderID") && this.PageParam["BOMHeaderID"] != "")
            {
                long bomHeaderID;
                if (!long.TryParse(this.PageParam["BOMHeaderID"], out bomHeaderID)) { return; }
                DataView dvProductHeaderParam = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(55201, "BOMHeaderID=" + bomHeaderID);
                foreach (ITSEditor item in _dictEditors.Values)
                {
                    ZalveZa.Controls.TSEditor tsEditor = (ZalveZa.Controls.TSEditor)item;
                    long BOMProductOrderParmID = Convert.ToInt64((tsEditor.Tag as DataRow)["BOMDoorParmID"]);
                    // The one fetched view is re-filtered for each editor instead of querying once
                    // per parameter; an editor with no stored value is set to DBNull.
                    dvProductHeaderParam.RowFilter = "BOMDoorParmID=" + BOMProductOrderParmID;
                    if (dvProductHeaderParam.Count > 0)
                    {
                        tsEditor.Value4DB = dvProductHeaderParam[0]["BOMDoorParmValue"];
                    }
                    else
                    {
                        tsEditor.Value4DB = DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// 设置门类型产品订单参数的值
        /// </summary>
        public void SetDoorParamEditorValue()
        {
            // Uses the same matching as SetParamEditorValue, but against the values stored for the
            // door header named by PageParam's BOMDoorHeaderID.
            if (this.PageParam != null && this.PageParam.ContainsKey("BOMDoorHeaderID") && this.PageParam["BOMDoorHeaderID"] != "")
            {
                long bomDoorHeaderID;
                if (!long.TryParse(this.PageParam["BOMDoorHeaderID"], out bomDoorHeaderID)) { return; }
                DataView dvProductHeaderParam = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34901, "BOMDoorHeaderID=" + bomDoorHeaderID);
                foreach (ITSEditor item in _dictEditors.Values)
                {
                    ZalveZa.Controls.TSEditor tsEditor = (ZalveZa.Controls.TSEditor)item;
                    long BOMProductOrderParmID = Convert.ToInt64((tsEditor.Tag as DataRow)["BOMDoorParmID"]);
                    dvProductHeaderParam.RowFilter = "BOMDoorParmID=" + BOMProductOrderParmID;
                    if (dvProductHeaderParam.Count > 0)
                    {
                        tsEditor.Value4DB = dvProductHeaderParam[0]["BOMDoorParmValue"];
                    }
                    else
                    {
                        tsEditor.Value4DB = DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// 清空参数的值
        /// </summary>
        public void ClearParamValue()
        {
            // Sets every editor's value to DBNull and leaves the layout and the dictionary as they
            // are.
            foreach (ITSEditor item in _dictEditors.Values)
            {
                ((ZalveZa.Controls.TSEditor)item).Value4DB = DBNull.Value;
            }
        }
    }
}
