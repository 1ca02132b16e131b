/*
 * Builds a panel of parameter editors for one product header and lays them out four to a row with
 * an add-parameter control at the end. Setting BOMDoorHeaderID queries the header's parameter rows
 * (or the default set when there are none), turns each row into a check box or a configured text
 * editor, and stores them in editorColl keyed by "ParmCode" plus the parameter code.
 * SetEditorLocation then rebuilds the panel from editorColl, wrapping each editor in an
 * edit/delete frame. Adding a parameter appends a read-only editor to editorColl and re-runs the
 * layout. Deleting removes the frame at once and the editorColl entry, so the next layout leaves
 * it out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.Helper;
using ZalveZa.BaseType;

namespace ZalveZa.SM.Controls
{
    public class TSParam4Item : AutoPanel
    {
        #region 变量
        /// <summary>
        /// Last header ID given to the BOMDoorHeaderID setter; the setter passes it straight on to
        /// the query.
        /// </summary>
        private long bomDoorHeaderID = 0;
        private long invoiceNo = 0;

        /// <summary>
        /// Editors keyed by "ParmCode" + trimmed BOMParmCode; SetEditorLocation lays out its
        /// values, so this, not Controls, decides what survives a relayout.
        /// </summary>
        private Dictionary<string, ITSEditor> editorColl = new Dictionary<string, ITSEditor>();
        /// <summary>
        /// Only stored and returned by the PageParam property in this class.
        /// </summary>
        private StringDict pageParam = null;

        /// <summary>
        /// Owns the ToolTip created in InitializeComponent, so disposing it in Dispose releases the
        /// tooltip too.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Placeholder shown filling the panel when a header has no parameters; SetEditorLocation
        /// leaves it out of oldControls so it is never disposed there.
        /// </summary>
        private Label lbNullParam;
        ToolTip toolTip;
        #endregion
        #region 属性

        public long InvoiceNo
        {
            set
            {
                this.invoiceNo = value;
            }
        }

        /// <summary>
        /// 产品ID
        /// </summary>
        public long BOMDoorHeaderID
        {
            // Setting the ID rebuilds editorColl at once but places nothing on the panel;
            // SetEditorLocation must run afterwards to show the new editors.
            set
            {
                this.bomDoorHeaderID = value;
                this.CreateEditorsFormItem(bomDoorHeaderID);
            }
        }

        public StringDict PageParam
        {
            get { return this.pageParam; }
            set { this.pageParam = value; }
        }


        #endregion

        #region 内部函数

        #region 构建

        /// <summary>
        /// 创建编辑器式
        /// </summary>
        private void CreateEditorsFormItem(long bomDoorHeaderID)
        {
            // Loads the header's own parameter rows by filtering the view on BOMDoorHeaderID.
            DataView dataView;
            //重新获得绑定数据
            dataView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49804, "BOMDoorHeaderID=" + bomDoorHeaderID);
            // A header with no rows of its own falls back to the rows marked IsDefaultParm=1, so
            // an empty result only reaches ShowNullParam when the default set is empty too.
            if (dataView.Count == 0)
            {
                dataView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34900, "IsDefaultParm=1");
            }
            this.LoadEditorsFormView(dataView);
        }

        /// <summary>
        /// 取得一个参数
        /// </summary>
        private DataRowView GetOneHeader(long bomDoorParmID)
        {
            // Looks one parameter up by BOMDoorParmID in the same view used for a header's rows;
            // returns the first match, or null when nothing matches.
            DataView dataView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49804, "BOMDoorParmID=" + bomDoorParmID);
            if (dataView.Count > 0)
            {
                return dataView[0];
            }
            return null;
        }

        /// <summary>
        /// 检验合法性，有参数时创建编辑器式，否则显示未设置参数
        /// </summary>
        private void LoadEditorsFormView(DataView dataView)
        {
            // A null view and an empty view are both treated as "no parameters" and show the
            // placeholder instead of editors.
            if (dataView != null && dataView.Count > 0)
            {
                this.CreateEditorsFormView(dataView);
            }
            else
            {
                this.ShowNullParam();
            }
        }

        /// <summary>
        /// 根据视图创建编辑器式
        /// </summary>
        private void CreateEditorsFormView(DataView dataView)
        {
            #region 重新排序
            // Clearing first makes each call a full rebuild; sorting by row then column makes
            // editors enter editorColl in their stored grid order.
            this.editorColl.Clear();
            //重新排序DataView
            dataView.Sort = "EditorRow ASC, EditorColumn ASC";
            #endregion
            #region 构建编辑器式
            // Each row becomes one editor; a check box for control type 3, otherwise a TSEditor
            // whose type and prompt come from the row.
            foreach (DataRowView dataRowView in dataView)
            {
                #region 编辑器类型
                string itemAttribs = "";
                if (dataRowView["ItemAttribRefType"] != DBNull.Value)
                    itemAttribs = dataRowView["ItemAttribRefType"].ToString().TrimEnd(new char[] { });
                // TrimEnd with an empty array strips trailing white space, so a code read as "A01
                // " gives the name "ParmCodeA01".
                string paramCode = dataRowView["BOMParmCode"].ToString().TrimEnd(new char[] { });
                string parmName = dataRowView["BOMParmName"].ToString().TrimEnd(new char[] { });
                // These two columns are converted without a DBNull check, so a null in either
                // throws, and an NCodeRefMember outside 0..255 overflows the byte.
                int paraType = Convert.ToInt16(dataRowView["DoorParmDBType"]);
                byte paramType = Convert.ToByte(dataRowView["NCodeRefMember"]);
                // Null ControlType or NCodeClassID stay 0, which means a plain editor with no code
                // prompt.
                int controlType = 0;
                int ncodeClassID = 0;
                if (dataRowView["NCodeClassID"] != DBNull.Value)
                    ncodeClassID = Convert.ToInt32(dataRowView["NCodeClassID"]);
                if (dataRowView["ControlType"] != DBNull.Value)
                    controlType = Convert.ToInt32(dataRowView["ControlType"]);
                #endregion

                #region 布尔
                // Boolean parameters skip all value-type and prompt setup and keep the DataRowView
                // in Tag.
                if (controlType == 3)
                {
                    TSCheckBox ck = new TSCheckBox();
                    ck.Name = "ParmCode" + paramCode;
                    ck.Caption = parmName + "(" + paramCode + ")";
                    ck.Tag = dataRowView;
                    // With two rows sharing a BOMParmCode, the first in sorted order wins and
                    // later ones are dropped.
                    if (!this.editorColl.ContainsKey(ck.Name))
                        this.editorColl.Add(ck.Name, ck);
                    continue;
                }
                #endregion

                #region 实例化 编辑器
                // Tag holds the source row so SetEditorLocation can copy it into its layout table.
                TSEditor editor = new TSEditor();
                editor.Visible = true;
                editor.Tag = dataRowView;
                editor.Name = "ParmCode" + paramCode;
                editor.Caption = parmName + "(" + paramCode + ")";
                // Types 2 and 3 become right-aligned floats; every other type starts as a string
                // and may be changed to a date below.
                if (paraType == 2 || paraType == 3)
                {
                    editor.TSValueType = enTSTextBoxValueType.Float;
                    editor.TextAlign = HorizontalAlignment.Right;
                }
                else
                {
                    editor.TSValueType = enTSTextBoxValueType.String;
                }
                editor.CanBeEmpty = true;
                // The stored format applies unless the date branch overrides it.
                editor.FormatString = dataRowView["FormatString"].ToString().TrimEnd(new char[] { });
                #endregion

                #region 枚举
                // A positive code class turns the editor into a code picker; this check comes
                // before the date test, so a date-typed row with a code class is set up as a
                // picker and stays a string.
                if (ncodeClassID > 0)
                {
                    if (controlType == 2)
                    {
                        editor.PromptButtonType = enPromptButtonType.PopupMenu;
                        editor.PromptBizObjID = 303;
                        editor.IDColumnName = "NCodeItemID";
                        editor.CodeColumnName = "NCode";
                        editor.TextColumnName = "NCodeName";
                        editor.ListColumns.Add("NCode");
                        editor.ListColumns.Add("NCodeName");
                        // NCodeRefMember 1 binds the box to BoxValue and returns "NCode"; any
                        // other value binds PromptBoxValue and returns "NCodeName".
                        if (paramType == 1)
                        {
                            editor.ValueMember = enTSTextBoxMemberType.BoxValue;
                            editor.GetFocusMember = enTSTextBoxMemberType.BoxValue;
                            editor.LostFocusMember = enTSTextBoxMemberType.BoxValue;
                        }
                        else
                        {
                            editor.ValueMember = enTSTextBoxMemberType.PromptBoxValue;
                            editor.GetFocusMember = enTSTextBoxMemberType.PromptBoxValue;
                            editor.LostFocusMember = enTSTextBoxMemberType.PromptBoxValue;
                        }
                    }
                    else if (controlType == 4)
                    {
                        editor.PromptButtonType = enPromptButtonType.DropDownList;
                        editor.PromptBizObjID = 303;
                        editor.IDColumnName = "NCodeItemID";
                        editor.CodeColumnName = "NCode";
                        editor.TextColumnName = "NCodeName";
                        editor.ListColumns.Add("NCode");
                        editor.ListColumns.Add("NCodeName");
                        if (paramType == 1)
                        {
                            editor.ValueMember = enTSTextBoxMemberType.BoxValue;
                            editor.GetFocusMember = enTSTextBoxMemberType.BoxValue;
                            editor.LostFocusMember = enTSTextBoxMemberType.BoxValue;
                        }
                        else
                        {
                            editor.ValueMember = enTSTextBoxMemberType.PromptBoxValue;
                            editor.GetFocusMember = enTSTextBoxMemberType.PromptBoxValue;
                            editor.LostFocusMember = enTSTextBoxMemberType.PromptBoxValue;
                        }
                    }
                    else
                    {
                        // For any control type other than 2 or 4, Tag is replaced by the
                        // ItemAttribRefType string, so this editor no longer carries its
                        // DataRowView and adds no row to SetEditorLocation's table.
                        editor.PromptButtonType = enPromptButtonType.SelfDefine;
                        editor.PromptBizObjID = 301;
                        editor.Tag = itemAttribs;
                    }
                    editor.NCodeClassID = ncodeClassID;
                    // The same 1-or-other rule picks which code column the prompt writes back.
                    if (paramType == 1)
                        editor.PromptReturnField = "NCode";
                    else
                        editor.PromptReturnField = "NCodeName";
                }
                #endregion
                #region 日期
                else if (paraType == 4)
                {
                    // Date parameters get a fixed year-month-day format that replaces the row's
                    // FormatString.
                    editor.TSValueType = enTSTextBoxValueType.Date;
                    editor.FormatString = "yyyy-MM-dd";
                }
                #endregion
                // Every text editor gets the same 100 x 20 size; check boxes keep their defaults.
                editor.Height = 20;
                editor.Width = 100;
                // Same first-wins rule as for check boxes.
                if (!this.editorColl.ContainsKey(editor.Name))
                    this.editorColl.Add(editor.Name, editor);
            }
            #endregion
        }

        /// <summary>
        /// 构建编辑器式
        /// </summary>
        private ITSEditor CreateEditors(DataRowView dataRowView)
        {
            #region 编辑器类型
            // Repeats the per-row rules of CreateEditorsFormView for a single row, but makes the
            // editor read-only and returns it instead of storing it; a change to one set of rules
            // usually needs the same change in the other.
            string itemAttribs = "";
            if (dataRowView["ItemAttribRefType"] != DBNull.Value)
                itemAttribs = dataRowView["ItemAttribRefType"].ToString().TrimEnd(new char[] { });
            string paramCode = dataRowView["BOMParmCode"].ToString().TrimEnd(new char[] { });
            string parmName = dataRowView["BOMParmName"].ToString().TrimEnd(new char[] { });
            int paraType = Convert.ToInt16(dataRowView["DoorParmDBType"]);
            byte paramType = Convert.ToByte(dataRowView["NCodeRefMember"]);
            int controlType = 0;
            int ncodeClassID = 0;
            if (dataRowView["NCodeClassID"] != DBNull.Value)
                ncodeClassID = Convert.ToInt32(dataRowView["NCodeClassID"]);
            if (dataRowView["ControlType"] != DBNull.Value)
                controlType = Convert.ToInt32(dataRowView["ControlType"]);
            #endregion

            #region 布尔
            if (controlType == 3)
            {
                TSCheckBox ck = new TSCheckBox();
                // Added parameters are shown read-only; editing goes through the frame's edit
                // button.
                ck.ReadOnly = true;
                ck.Name = "ParmCode" + paramCode;
                ck.Caption = parmName + "(" + paramCode + ")";
                ck.Tag = dataRowView;
                return ck;
            }
            #endregion

            #region 实例化 编辑器
            TSEditor editor = new TSEditor();
            editor.ReadOnly = true;
            editor.Visible = true;
            editor.Tag = dataRowView;
            editor.Name = "ParmCode" + paramCode;
            editor.Caption = parmName + "(" + paramCode + ")";
            if (paraType == 2 || paraType == 3)
            {
                editor.TSValueType = enTSTextBoxValueType.Float;
                editor.TextAlign = HorizontalAlignment.Right;
            }
            else
            {
                editor.TSValueType = enTSTextBoxValueType.String;
            }
            editor.CanBeEmpty = true;
            editor.FormatString = dataRowView["FormatString"].ToString().TrimEnd(new char[] { });
            #endregion

            #region 枚举
            if (ncodeClassID > 0)
            {
                if (controlType == 2)
                {
                    editor.PromptButtonType = enPromptButtonType.PopupMenu;
                    editor.PromptBizObjID = 303;
                    editor.IDColumnName = "NCodeItemID";
                    editor.CodeColumnName = "NCode";
                    editor.TextColumnName = "NCodeName";
                    editor.ListColumns.Add("NCode");
                    editor.ListColumns.Add("NCodeName");
                    if (paramType == 1)
                    {
                        editor.ValueMember = enTSTextBoxMemberType.BoxValue;
                        editor.GetFocusMember = enTSTextBoxMemberType.BoxValue;
                        editor.LostFocusMember = enTSTextBoxMemberType.BoxValue;
                    }
                    else
                    {
                        editor.ValueMember = enTSTextBoxMemberType.PromptBoxValue;
                        editor.GetFocusMember = enTSTextBoxMemberType.PromptBoxValue;
                        editor.LostFocusMember = enTSTextBoxMemberType.PromptBoxValue;
                    }
                }
                else if (controlType == 4)
                {
                    editor.PromptButtonType = enPromptButtonType.DropDownList;
                    editor.PromptBizObjID = 303;
                    editor.IDColumnName = "NCodeItemID";
                    editor.CodeColumnName = "NCode";
                    editor.TextColumnName = "NCodeName";
                    editor.ListColumns.Add("NCode");
                    editor.ListColumns.Add("NCodeName");
                    if (paramType == 1)
                    {
                        editor.ValueMember = enTSTextBoxMemberType.BoxValue;
                        editor.GetFocusMember = enTSTextBoxMemberType.BoxValue;
                        editor.LostFocusMember = enTSTextBoxMemberType.BoxValue;
                    }
                    else
                    {
                        editor.ValueMember = enTSTextBoxMemberType.PromptBoxValue;
                        editor.GetFocusMember = enTSTextBoxMemberType.PromptBoxValue;
                        editor.LostFocusMember = enTSTextBoxMemberType.PromptBoxValue;
                    }
                }
                else
                {
                    editor.PromptButtonType = enPromptButtonType.SelfDefine;
                    editor.PromptBizObjID = 301;
                    editor.Tag = itemAttribs;
                }
                editor.NCodeClassID = ncodeClassID;
                if (paramType == 1)
                    editor.PromptReturnField = "NCode";
                else
                    editor.PromptReturnField = "NCodeName";
            }
            #endregion
            #region 日期
            else if (paraType == 4)
            {
                editor.TSValueType = enTSTextBoxValueType.Date;
                editor.FormatString = "yyyy-MM-dd";
            }
            #endregion
            editor.Height = 20;
            editor.Width = 100;
            // The caller owns adding the result to editorColl and running the layout.
            return editor;
        }

        /// <summary>
        /// 显示未设置参数
        /// </summary>
        private void ShowNullParam()
        {
            // Empties editorColl as well as the panel, so a later SetEditorLocation shows no
            // editor frames.
            this.editorColl.Clear();
            this.Controls.Clear();
            this.Items.Clear();
            this.lbNullParam.AutoSize = false;
            // Fill docking centres the fixed-size label's text across the whole panel.
            this.lbNullParam.Dock = DockStyle.Fill;
            this.Controls.Add(this.lbNullParam);
        }

        #endregion

        #region 布局

        /// <summary>
        /// Rebuilds the panel from editorColl: editors in a four-column grid, then the
        /// add-parameter control after the last stored position.
        /// </summary>
        public void SetEditorLocation()
        {
            #region 变量声明
            // Old frames are gathered now and disposed only at the end, after the kept editors
            // have been moved out of them.
            List<Control> oldControls = new List<Control>();
            foreach (Control control in this.Controls)
            {
                if (control != this.lbNullParam)
                    oldControls.Add(control);
            }
            this.Controls.Clear();
            this.Items.Clear();
            // Tracks the highest grid column used (0 to 3); it bounds where the add control may go
            // on the last row.
            int maxColumn = 0;//最大列
            int currRow = 0;//当前行（每行有四个编辑器）
            int currColum = 0;//当前第几列
            int colInterval = 1;//列宽
            DataTable dt = null;
            TSAutoParam tSAutoParam = null;
            #endregion

            #region 布局编辑器

            // Each value is cast to TSEditor as the loop reads it.
            foreach (TSEditor editor in this.editorColl.Values)
            {
                // Editors loaded through BOMDoorHeaderID are editable until their first layout;
                // from here on every laid-out editor is read-only.
                editor.ReadOnly = true;
                DataRowView dataRowView = editor.Tag as DataRowView;
                if (dataRowView != null)
                {
                    if (dt == null)
                    {
                        // The clone copies only the schema of the first editor's source table;
                        // each editor's row is then imported so the last stored position can be
                        // found below.
                        dt = dataRowView.DataView.Table.Clone();
                    }
                    dt.ImportRow(dataRowView.Row);
                }
                if (maxColumn <= currColum)
                {
                    maxColumn = currColum;
                }
                // A fresh frame is made per editor on every layout; its edit and delete buttons
                // raise the handlers below.
                TSParamEditMode paramMode = new TSParamEditMode();
                paramMode.SetControl(editor);
                paramMode.DeleteParamClick += new TSParamEditMode.EditParamEventHandler(deleteParamEditor_DeleteParamClick);
                paramMode.EditParamClick += new TSParamEditMode.EditParamEventHandler(editParamEditor_EditParamClick);
                // Detaching before attaching keeps one handler per event even though the same
                // editors go through this loop on every relayout.
                editor.MouseHover -= new EventHandler(editor_MouseHover);
                editor.MouseHover += new EventHandler(editor_MouseHover);
                editor.MouseLeave -= new EventHandler(editor_MouseLeave);
                editor.MouseLeave += new EventHandler(editor_MouseLeave);
                editor.MouseDown -= new MouseEventHandler(editor_MouseDown);
                editor.MouseDown += new MouseEventHandler(editor_MouseDown);
                // The panel's handler is re-attached once per editor, but the -=/+= pair leaves
                // exactly one attached.
                this.DragEnter -= new DragEventHandler(SMParamEditor_DragEnter);
                this.DragEnter += new DragEventHandler(SMParamEditor_DragEnter);
                editor.AllowDrop = true;
                this.AllowDrop = true;
                this.Controls.Add(paramMode);
                // Editors fill columns 0 to 3 in editorColl order, one cell wide; with six editors
                // they land at (0,0) to (0,3), then (1,0) and (1,1).
                SetControl(paramMode, currRow, currColum, colInterval, 1);
                currColum++;
                // After the fourth column the counters wrap to the next row, so currColum is 0 to
                // 3 when the loop ends.
                if (currColum < 4) continue;
                currRow++;
                currColum = 0;
            }
            #endregion

            #region 添加参数

            // A new add control is built each time; the previous one is among oldControls and is
            // disposed below.
            tSAutoParam = new TSAutoParam();
            tSAutoParam.AddExistsParamClick += new TSAutoParam.AddExistsParamEventHandler(tSAutoParam_AddExistsParamClick);
            tSAutoParam.ReturnNewParamHeader += new TSAutoParam.ReturnNewParamHeaderEventHandler(tSAutoParam_ReturnNewParamHeader);
            this.Controls.Add(tSAutoParam);

            if (currColum >= 4)
            {
                currRow++;
                currColum = 0;
            }
            // One cell wide unless the stored row supplies EditorWidth.
            colInterval = 1;
            //获得源数据
            if (dt != null && dt.Rows.Count > 0)
            {
                //排序DataView
                dt.DefaultView.Sort = "EditorRow desc,EditorColumn desc";
                // Sorted descending, the first row is the highest stored row and its highest
                // column; the add control goes after it, from stored values rather than the loop
                // counters.
                DataRowView dataRow = dt.DefaultView[0];
                currRow = dataRow["EditorRow"] == DBNull.Value ? 0 : Convert.ToInt32(dataRow["EditorRow"]);
                currColum = dataRow["EditorColumn"] == DBNull.Value ? 0 : Convert.ToInt32(dataRow["EditorColumn"]);
                colInterval = dataRow["EditorWidth"] == DBNull.Value ? 1 : Convert.ToInt32(dataRow["EditorWidth"]);
                // With maxColumn 3 and a last row at column 1, width 1, 1+1=2 fits, giving column
                // 2; at column 3, 3+1=4 exceeds 3, so it moves to column 0 of the next row.
                if (currColum + colInterval > maxColumn)
                {
                    currRow++;
                    currColum = 0;
                }
                else
                {
                    currColum += colInterval;
                }
            }
            // Without imported rows (no editors, or none with a DataRowView tag) the add control
            // takes the loop's next free cell, e.g. (0,0) for an empty collection.
            SetControl(tSAutoParam, currRow, currColum, colInterval, 1);
            // Runs after every control has its cell assigned.
            this.AdustItems();
            // The old cells are disposed once the kept editors have moved into new frames.
            foreach (Control control in oldControls)
            {
                control.Dispose();
            }
            #endregion
        }

        #region 当存在参数时调用

        /// <summary>
        /// 添加一个新的参数
        /// </summary>
        void tSAutoParam_ReturnNewParamHeader(object sender, ReturnNewParamHeaderArgs e)
        {
            // Builds a read-only editor for the new parameter and rebuilds the whole layout; a
            // parameter ID with no matching row changes nothing.
            try
            {
                ///传入参数信息
                DataRowView dataRowView = GetOneHeader(e.BOMDoorParmID);
                ITSEditor editor = null;
                if (dataRowView != null)
                {
                    editor = this.CreateEditors(dataRowView);
                }
                else
                    return;
                // Dictionary.Add throws on a name already present, so adding an existing parameter
                // code goes to DealWithError and the layout is not redone.
                this.editorColl.Add(editor.Name, editor);
                this.SetEditorLocation();
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 鼠标按下事件
        /// </summary>
        void editor_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Only the left button starts a drag; the payload is an empty string and only a
                // move is offered.
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    ((TSEditor)sender).DoDragDrop("", DragDropEffects.Move);
                }
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }
        /// <summary>
        /// 鼠标离开事件
        /// </summary>
        void editor_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Restores the panel's cursor when the pointer leaves an editor.
                this.Cursor = Cursors.Default;
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }
        /// <summary>
        /// 鼠标悬停事件
        /// </summary>
        void editor_MouseHover(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 添加已有参数数据
        /// </summary>
        void tSAutoParam_AddExistsParamClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 编辑SM化参数
        /// </summary>
        void editParamEditor_EditParamClick(object sender, ParamEventArgs e)
        {
            try
            {
                // Opens the parameter form for the parameter and header IDs the frame reported.
                SMItemParam_d frm = new SMItemParam_d(e.BOMDoorParmID, e.BOMDoorHeaderID);
                RequestPage.ShowDialogPage(frm);
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }
        /// <summary>
        /// 删除一个SM参数实例
        /// </summary>
        void deleteParamEditor_DeleteParamClick(object sender, ParamEventArgs e)
        {
            TSParamEditMode paramMode;
            try
            {
                // Nothing changes unless the user confirms.
                if (WinFunction.ShowConfirmMessage("是否确定删除该参数？") == DialogResult.Yes)
                {
                    paramMode = (TSParamEditMode)sender;
                    // The frame's parent is removed as a whole, and disposed once this click is done.
                    // The other controls keep their positions until the next SetEditorLocation.
                    if (this.Controls.Contains(paramMode.Parent))
                    {
                        Control cell = paramMode.Parent;
                        this.Controls.Remove(cell);
                        // Disposal is queued with BeginInvoke because this handler runs inside a
                        // click raised by a control within that cell.
                        this.BeginInvoke(new MethodInvoker(cell.Dispose));
                    }
                    // Removing the key keeps the next SetEditorLocation from laying the editor out
                    // again; it is removed even when its cell was not found among Controls.
                    if (this.editorColl.ContainsKey(e.ParamEditor.Name))
                        this.editorColl.Remove(e.ParamEditor.Name);
                }
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }
        #endregion
        #region 拖放事件
        void SMParamEditor_DragEnter(object sender, DragEventArgs e)
        {
            try
            {
                // Accepting every drag entering the panel as a move gives editor drags the move
                // cursor over it.
                e.Effect = DragDropEffects.Move;
            }
            catch (Exception error)
            {
                WinFunction.DealWithError(error);
            }
        }

        #endregion
        #endregion

        #endregion

        #region 释放资源

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is null until InitializeComponent has run, hence the check.
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the tooltip under components and the centred "未设置参数" placeholder label, and
        /// sizes the panel to match it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbNullParam = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // lbNullParam
            // 
            this.lbNullParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbNullParam.Font = new Font("SimSun", 20F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.lbNullParam.Location = new System.Drawing.Point(0, 0);
            this.lbNullParam.Name = "lbNullParam";
            this.lbNullParam.Size = new System.Drawing.Size(597, 82);
            this.lbNullParam.TabIndex = 0;
            this.lbNullParam.Text = "未设置参数";
            this.lbNullParam.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TSParam4Item
            // 
            this.Controls.Add(this.lbNullParam);
            this.Size = new System.Drawing.Size(597, 82);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
