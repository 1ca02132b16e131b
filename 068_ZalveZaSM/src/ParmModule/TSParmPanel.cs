/*
 * Builds a panel of parameter editors for one door record: it loads the door's parameter rows
 * through a stored procedure, creates a text-style or check-box editor for each row, and lays them
 * out four per row in a table layout panel, showing one editor per timer tick. In edit mode the
 * user can drag editors to new cells, remove them, or add new ones through the plus control
 * (tsParamAssist). Removals and additions are first staged in two temporary dictionaries, then
 * written back by SaveParmEditors or dropped by CancelParmEditors, which rebuilds the grid from
 * the snapshot taken on entering edit mode. mDicEditor, keyed by "ParmCode" plus the parameter
 * code, is the shared set that the value setters, value reader, validator and linked-value handler
 * work over. BeginInitEditor must run before any of those, since it creates mDicEditor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.SM.Controls;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;
using ZalveZa.Helper;
using CYSAREX.DWPUB.Contants;


namespace ZalveZa.SM.ParmModule
{
    /// <summary>
    /// 参数面板
    /// </summary>
    public class TSParmPanel : UserControl
    {
        #region attribute
        /// <summary>
        /// Page parameters shared with the host page; the constructor may write PageState into it,
        /// and keys such as BOMDoorHeaderID, BOMHeaderID, BillStatus and _PageStatus are read
        /// throughout.
        /// </summary>
        public StringDict mPageParam;                                       //页面显示参数

        /// <summary>
        /// Bill status text taken from the page parameters, or CommonBill when absent;
        /// CreateParmEditor compares it against four statuses to force editors read-only.
        /// </summary>
        private string CurrentBillStatus = "";
        //技艺数据
        DataView DVOrgParams = null;

        /// <summary>
        /// Committed editors keyed by "ParmCode" plus trimmed code; created by BeginInitEditor and
        /// only changed again by FillData_ParmEditors and SaveParmEditors.
        /// </summary>
        private Dictionary<string, ITSEditor> mDicEditor;                   //属性编辑器的字典表
        /// <summary>
        /// Snapshot of the TSParmEditor controls taken when switching to edit mode, used by
        /// CancelParmEditors to restore the grid.
        /// </summary>
        private List<Control> mListControl;                                 //临时编辑器列表

        /// <summary>
        /// True when the editor count is a multiple of four (including zero), meaning the last row
        /// is full and the plus control goes to the bottom panel instead of a grid cell.
        /// </summary>
        private bool IsRemainder;                                           //编辑器个数是否正好排满整行
        /// <summary>
        /// Editors added in edit mode but not yet saved; merged into mDicEditor by SaveParmEditors.
        /// </summary>
        Dictionary<string, ITSEditor> mDicEditorTemp;                       //属性编辑器的临时字典表
        /// <summary>
        /// Editors removed in edit mode but not yet saved; their keys are taken out of mDicEditor
        /// by SaveParmEditors.
        /// </summary>
        Dictionary<string, ITSEditor> mDicEditorTemp1;                      //用于移除编辑器
        /// <summary>
        /// Number of editors the timer should reveal; also the length of mCTL_TOOL.
        /// </summary>
        private int mNum = 0;                                         //一共有多少个字段 
        /// <summary>
        /// Index of the next editor in mCTL_TOOL that the timer will make visible.
        /// </summary>
        private int mControCount = 0;                                       //当前显示到第几个控件
        /// <summary>
        /// Editors in the order they were placed, revealed one per tick by tmrCount_Tick.
        /// </summary>
        private Control[] mCTL_TOOL;                                        //   所有控件的数组

        /// <summary>
        /// Plus control for adding parameters; it moves between the bottom panel and the last free
        /// grid cell depending on whether the last row is full.
        /// </summary>
        private TSAutoParam tsParamAssist;
        private IContainer components;
        private TSParmTableLayoutPanel tlpTSPanelParam;
        private Panel pnlBottom;
        /// <summary>
        /// Drives the staggered reveal of editors; also owned by components so it is disposed with
        /// the control.
        /// </summary>
        private Timer tmrCount;
        private GroupBox groupBox1;
        private LinkLabel lkChangeToEdit;
        private LinkLabel lkChangeToCommon;
        private LinkLabel lkSaveEdit;
        private Panel panel1;
        private LinkLabel lkCancelEdit;
        #endregion

        #region event and delegate

        //属性值改变后的事件处理
        public delegate void ParmValueChangedEventHandler(object sender, ParamValueEventArgs e);
        /// <summary>
        /// Raised when an editor whose ParmCodeContent is 1 or 2 is edited; carries the current
        /// values of those two editors.
        /// </summary>
        public event ParmValueChangedEventHandler ParmValueChangedEvent;

        /// <summary>
        /// 参数面板的委托
        /// </summary>
        public delegate void TSPanelParmHeightChangedEventHandler(object sender, TSPanelParmHeightArgs e);

        //属性面板高度改变
        public event TSPanelParmHeightChangedEventHandler TSPanelParmHeightChanged;
        #endregion

        #region constructor

        /// <summary>
        /// Reads the bill status, forces query page state for four statuses, creates the helper
        /// collections and wires link, timer and plus-control events; editors are not built until
        /// BeginInitEditor is called.
        /// </summary>
        public TSParmPanel(StringDict PageParam)
        {
            // Must run first, since the event wiring below uses the timer and links it creates.
            InitializeComponent();
            mPageParam = PageParam;

            // Created here but not added to any container; ChangeEditorMode, CancelParmEditors and
            // AddExistParmEditors place it later.
            tsParamAssist = new TSAutoParam();
            tsParamAssist.Location = new Point(0, 0);
            mListControl = new List<System.Windows.Forms.Control>();
            mDicEditorTemp = new Dictionary<string, ITSEditor>();
            mDicEditorTemp1 = new Dictionary<string, ITSEditor>();

            #region 是否表头单据
            // A missing BillStatus key is treated as a common bill, which leaves page state and
            // editor read-only rules unchanged.
            if (mPageParam.ContainsKey("BillStatus") == false)
            {
                CurrentBillStatus = BillStatus.CommonBill.ToString();
            }
            else
                CurrentBillStatus = mPageParam["BillStatus"];

            // In-stock, planned, out-of-stock and completed bills all switch the shared page
            // parameters to query state; other statuses leave PageState as it was.
            if (CurrentBillStatus.Equals(BillStatus.InStock.ToString()))
            {
                mPageParam[eDefineEntity.PageState.PageState] = eItemStatus.Query;
            }
            else if (CurrentBillStatus.Equals(BillStatus.Planned.ToString()))
            {
                mPageParam[eDefineEntity.PageState.PageState] = eItemStatus.Query;
            }
            else if (CurrentBillStatus.Equals(BillStatus.OutStock.ToString()))
            {
                mPageParam[eDefineEntity.PageState.PageState] = eItemStatus.Query;
            }
            else if (CurrentBillStatus.Equals(BillStatus.Completed.ToString()))
            {
                mPageParam[eDefineEntity.PageState.PageState] = eItemStatus.Query;
            }
            #endregion

            // The timer tick handler reveals editors one at a time after FillData_ParmEditors
            // enables it.
            this.tmrCount.Tick += new EventHandler(tmrCount_Tick);
            this.lkChangeToCommon.Click += new EventHandler(lkChangeToCommon_Click);
            this.lkChangeToEdit.Click += new EventHandler(lkChangeToEdit_Click);
            // The add-existing handler is empty; only ReturnNewParamHeader leads to new editors
            // via AddExistParmEditors.
            this.tsParamAssist.AddExistsParamClick += new ZalveZa.SM.Controls.TSAutoParam.AddExistsParamEventHandler(tsParamAssist_HeaderAddExistsParamClickEvent);
            this.tsParamAssist.ReturnNewParamHeader += new ZalveZa.SM.Controls.TSAutoParam.ReturnNewParamHeaderEventHandler(tsParamAssist_HeaderNewFromSelectClickEvent);
        }

        #endregion


        #region public method

        /// <summary>
        /// 属性面板初始化编辑器
        /// </summary>
        public void BeginInitEditor()
        {
            // Replaces the committed editor set, so any previously built editors are no longer
            // used by the value methods after this call.
            mDicEditor = new Dictionary<string, ITSEditor>();
            // Convert.ToInt64 throws if the key is missing or not numeric; a value of zero leaves
            // mDicEditor empty and the grid untouched.
            long BOMDoorHeaderID = Convert.ToInt64(mPageParam["BOMDoorHeaderID"]);
            if (BOMDoorHeaderID != 0)
            {
                // Kept in DVOrgParams; FillData_ParmEditors sorts this same view by EditorSeq.
                this.DVOrgParams = GetTechParams(BOMDoorHeaderID);
                FillData_ParmEditors(this.DVOrgParams);
            }
        }

        /// <summary>
        /// 根据门id 查找门的技艺参数信息
        /// </summary>
        /// <param name="BOMDoorHeaderID">门ID</param> 
        /// <returns></returns>
        private DataView GetTechParams(long BOMDoorHeaderID)
        {
            // Sends a one-row table of BOMHeaderID and BOMDoorHeaderID to a stored procedure and
            // returns the view it fills.
            DataSet ds = null;
            DataView dv = null;

            DataTable DTParam = new DataTable();
            DataRow drParam = null;
            DTParam.Columns.Add("BOMHeaderID", typeof(long));
            DTParam.Columns.Add("BOMDoorHeaderID", typeof(long));

            drParam = DTParam.NewRow();
            // BOMHeaderID is only passed when present and not empty or "0"; otherwise the column
            // stays DBNull.
            if (mPageParam.ContainsKey("BOMHeaderID") && mPageParam["BOMHeaderID"] != "" && mPageParam["BOMHeaderID"] != "0")
            {
                drParam["BOMHeaderID"] = mPageParam["BOMHeaderID"];
            }
            drParam["BOMDoorHeaderID"] = BOMDoorHeaderID;

            DTParam.Rows.Add(drParam);
            // AcceptChanges marks the parameter row as unchanged before it is handed to ExecuteSP.
            DTParam.AcceptChanges();
            // ExecuteSP fills dv by reference; this method returns whatever it leaves there, which
            // may be null.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(34904, DTParam, ref dv, ref ds);

            return dv;
        }

        /// <summary>
        /// 循环设置编辑器
        /// </summary>
        /// <param name="e"></param>
        private void FillData_ParmEditors(DataView e)
        {
            // Any exception during building is swallowed by the empty catch, leaving whatever
            // editors were already added; the finally block still resumes layout.
            try
            {
                // Layout is suspended while many controls are added, then resumed once in finally.
                this.tlpTSPanelParam.SuspendLayout();
                this.mDicEditor.Clear();
                // Editors are placed in ascending EditorSeq order, row by row, four per row.
                e.Sort = "EditorSeq ASC";
                int mRow = 0;
                int mColumn = 0;

                // Counts view rows, not distinct codes, so duplicates still count toward mNum and
                // the row total.
                mNum = e.Count;  //总个数
                // Fresh array each build; the timer reads it from index zero because mControCount
                // is reset next.
                mCTL_TOOL = new Control[mNum];
                mControCount = 0;
                // Ceiling of count over four: 5 editors give 1.25 + 0.99 = 2.24, truncated to 2
                // rows; 4 give 1.99, truncated to 1; 0 give 0.
                int row = (int)(mNum / 4d + 0.99);  //行数
                IsRemainder = mNum % 4 == 0;

                // Clears previous editors before the row and column count is reset to the new size
                // with four columns.
                this.tlpTSPanelParam.Controls.Clear();
                this.tlpTSPanelParam.SetRowAndColumn(row, 4);

                #region 设置高度
                // Up to four rows report the table's own height; more rows report a fixed 140 so
                // the host can cap the visible area.
                if (row <= 4)
                {
                    TSPanelParmHeightArgs args = new TSPanelParmHeightArgs(this.tlpTSPanelParam.Height);
                    this.OnTSPanelParmHeightChanged(args);
                }
                else
                {
                    TSPanelParmHeightArgs args = new TSPanelParmHeightArgs(140);
                    this.OnTSPanelParmHeightChanged(args);
                }
                #endregion

                int editorIndex = 0;
                // mRow and mColumn walk the grid left to right, top to bottom as each row is
                // processed.
                foreach (DataRowView drv in e)
                {
                    string strBOMParmCode_Temp = drv["BOMParmCode"].ToString().TrimEnd();
                    // Key form "ParmCode"+code matches the editor Name set in CreateParmEditor and
                    // the keys used for staged adds and removes.
                    string Key_Temp = "ParmCode" + strBOMParmCode_Temp;

                    #region 判断是否包含这个属性
                    // A repeated parameter code keeps the first editor; the later row is skipped
                    // but still advances the grid position below, leaving its cell empty.
                    if (this.mDicEditor.ContainsKey(Key_Temp) == false)
                    {
                        ITSEditor itsEditor_Temp = this.CreateParmEditor(drv.Row);
                        mDicEditor.Add(Key_Temp, itsEditor_Temp);
                        TSParmEditor TSParmEditorTemp = null;
                        // Editors whose values are calculated but still editable get a blue
                        // caption so they stand out.
                        if (itsEditor_Temp is ITSEditorNew && ((ITSEditorNew)itsEditor_Temp).CaculateCanEdit)
                        {
                            itsEditor_Temp.CaptionForeColor = Color.Blue;
                        }

                        // The inner editor is wrapped in a TSParmEditor that carries drag-and-drop
                        // and remove behaviour in the panel's current editor mode.
                        if (itsEditor_Temp is ITSEditorNew)
                            TSParmEditorTemp = new TSParmEditor((ITSEditorNew)itsEditor_Temp, this.tlpTSPanelParam.mEditorMode);
                        else if (itsEditor_Temp is TSTextBox)
                        {
                            // A plain TSTextBox that is not an ITSEditorNew is wrapped read-only.
                            TSParmEditorTemp = new TSParmEditor((TSTextBox)itsEditor_Temp, this.tlpTSPanelParam.mEditorMode);
                            TSParmEditorTemp.ReadOnly = true;
                        }
                        else if (itsEditor_Temp is TSCheckBox)
                        {
                            TSParmEditorTemp = new TSParmEditor((TSCheckBox)itsEditor_Temp, this.tlpTSPanelParam.mEditorMode);
                        }

                        if (TSParmEditorTemp != null)
                        {
                            //子窗体拖动改变位置
                            TSParmEditorTemp.EndDragDropEvent += new EndDragDropHandle(_PL_EndDragDrop);
                            // Removal in edit mode only stages the editor in mDicEditorTemp1; see
                            // TSParmEditorTemp_AfterRemoveParmEditorEvent.
                            TSParmEditorTemp.AfterRemoveParmEditorEvent += new EventHandler(TSParmEditorTemp_AfterRemoveParmEditorEvent);
                            TSParmEditorTemp.Dock = DockStyle.Fill;
                            // Hidden here and revealed later by tmrCount_Tick in the order stored
                            // in mCTL_TOOL.
                            TSParmEditorTemp.Visible = false;  //由定时器逐个显示
                            this.tlpTSPanelParam.Controls.Add(TSParmEditorTemp, mColumn, mRow);
                            // editorIndex counts only wrapped editors, so mCTL_TOOL is filled in
                            // placement order.
                            this.mCTL_TOOL[editorIndex] = TSParmEditorTemp;
                            editorIndex++;
                        }
                    }
                    #endregion

                    //##列
                    if (mColumn == 3)    //每4个一行,当加到一行最大个数时
                    {
                        // After the fourth column the position wraps to column 0 of the next row;
                        // e.g. the sixth row processed lands at row 1, column 1.
                        mRow = mRow + 1;
                        mColumn = 0;
                    }
                    else
                        mColumn = mColumn + 1;
                }

                // A 10 ms tick reveals one editor each time, so 20 editors appear over roughly 200
                // ms.
                tmrCount.Interval = 10;
                tmrCount.Enabled = true;
                // Applies the current edit or common mode to the links, plus control and parent
                // height now that the grid size is known.
                this.ChangeEditorMode();
            }
            catch { }
            finally
            {
                // ResumeLayout(false) followed by PerformLayout lays out the rebuilt grid once.
                this.tlpTSPanelParam.ResumeLayout(false);
                this.tlpTSPanelParam.PerformLayout();
            }
        }
        #endregion

        #region method

        //生成一个属性编辑器，参考drInput进行初始化
        private ITSEditor CreateParmEditor(DataRow drInput)
        {
            // Reads one parameter row and returns either a TSCheckBox (ControlType 3) or an
            // ITSEditorNew configured for value type, read-only state, prompt lookup and change
            // notification; the row itself is kept in the editor's Tag for later lookups of
            // BOMDoorParmID, BOMParmCode and ParmCodeContent.
            string strItemAttribRefType;
            string strBOMParmCode;
            string strBOMParmName;
            short DoorParmDBType;
            int nParmCodeContent;
            int nDoorParmUseType;
            int nNCodeClassID = 0;
            byte bRefMember;
            // ControlType also selects single-select (2), multi-select (4) or normal prompt
            // buttons when the parameter has a code class.
            int iControlType = 0;                    //编辑器的类型，3为勾选框
            bool blCanBeEmpty;
            bool blCaculateCanEdit;
            bool blReadOnly;

            #region 编辑器的属性
            // BOMDoorParmID, BOMParmCode, BOMParmName, DoorParmDBType, NCodeRefMember and
            // FormatString are read without a DBNull check, so the input row must supply them.
            long lBOMDoorParmID = Convert.ToInt64(drInput["BOMDoorParmID"]);
            if (drInput["ItemAttribRefType"] != System.DBNull.Value)
                strItemAttribRefType = drInput["ItemAttribRefType"].ToString().TrimEnd();
            else
                strItemAttribRefType = "";

            strBOMParmCode = drInput["BOMParmCode"].ToString().TrimEnd();
            strBOMParmName = drInput["BOMParmName"].ToString().TrimEnd();
            DoorParmDBType = Convert.ToInt16(drInput["DoorParmDBType"]);

            // Missing ParmCodeContent means 0, which leaves the editor without the value-changed
            // hook.
            if (drInput["ParmCodeContent"] != System.DBNull.Value)
                nParmCodeContent = Convert.ToInt16(drInput["ParmCodeContent"].ToString().TrimEnd());
            else
                nParmCodeContent = 0;

            if (drInput["DoorParmUseType"] != System.DBNull.Value)
                nDoorParmUseType = Convert.ToInt32(drInput["DoorParmUseType"]);
            else
                nDoorParmUseType = 0;

            // Editor row, column, width, display flag and parameter id are read from the row but
            // not applied to the editor in this method.
            int nEditorRow = 0;
            if (drInput["EditorRow"] != System.DBNull.Value)
                nEditorRow = Convert.ToInt32(drInput["EditorRow"]);

            int nEditorColumn = 0;
            if (drInput["EditorColumn"] != System.DBNull.Value)
                nEditorColumn = Convert.ToInt32(drInput["EditorColumn"]);

            int nEditorWidget = 0;
            if (drInput["EditorWidth"] != System.DBNull.Value)
                nEditorWidget = Convert.ToInt32(drInput["EditorWidth"]);

            bool blIsDisplay = true;
            if (drInput["IsDisplay"] != System.DBNull.Value)
                blIsDisplay = Convert.ToBoolean(drInput["IsDisplay"]);

            // NCodeRefMember 1 makes lookups use and return the code; any other value uses the
            // name text.
            bRefMember = Convert.ToByte(drInput["NCodeRefMember"]);

            // Missing CanBeEmpty defaults to true and missing CaculateCanEdit to false, as happens
            // for rows from GetCurrentDoorHeaderView.
            if (drInput["CanBeEmpty"] != System.DBNull.Value)
                blCanBeEmpty = Convert.ToBoolean(drInput["CanBeEmpty"]);
            else
                blCanBeEmpty = true;

            if (drInput["CaculateCanEdit"] != System.DBNull.Value)
                blCaculateCanEdit = Convert.ToBoolean(drInput["CaculateCanEdit"]);
            else
                blCaculateCanEdit = false;

            //使用类型为2或者页面不是新增、编辑状态时只读
            blReadOnly = (nDoorParmUseType == 2);
            // Without a _PageStatus key, only use type 2 makes the editor read-only; with the key,
            // anything but _Add or _Edit also does.
            if (mPageParam.ContainsKey("_PageStatus"))
            {
                if (mPageParam["_PageStatus"] != "_Add" && mPageParam["_PageStatus"] != "_Edit")
                    blReadOnly = true;
            }

            if (drInput["NCodeClassID"] != System.DBNull.Value)
                nNCodeClassID = Convert.ToInt32(drInput["NCodeClassID"]);

            if (drInput["ControlType"] != System.DBNull.Value)
                iControlType = Convert.ToInt32(drInput["ControlType"]);
            #endregion

            #region 根据类型创建编辑器
            // Check boxes return early, so none of the value type, prompt or bill-status rules
            // below apply to them.
            if (iControlType == 3)
            {
                TSCheckBox editorCheck = new TSCheckBox();
                editorCheck.Width = 100;
                editorCheck.Height = 20;
                editorCheck.Name = "ParmCode" + strBOMParmCode;
                editorCheck.Caption = strBOMParmName + "(" + strBOMParmCode + ")";
                editorCheck.Tag = drInput;
                editorCheck.ReadOnly = blReadOnly;
                return editorCheck;
            }

            // ITSEditorNew is the general editor for every ControlType other than 3.
            ITSEditorNew editor = new ITSEditorNew();
            editor.Visible = true;
            // Editors flagged CaculateCanEdit keep their default ReadOnly instead of the computed
            // one.
            if (!blCaculateCanEdit)
                editor.ReadOnly = blReadOnly;
            editor.CanBeEmpty = blCanBeEmpty;
            editor.CaculateCanEdit = blCaculateCanEdit;
            // Tag holds the source row; save, value and validation code casts Tag back to DataRow.
            editor.Tag = drInput;  //记住这里的输入数据行
            editor.Name = "ParmCode" + strBOMParmCode;
            editor.Caption = strBOMParmName + "(" + strBOMParmCode + ")";

            //已完成、已入库、已出库、已计划的单据不可编辑
            if (CurrentBillStatus.Equals(BillStatus.Completed.ToString())
                || CurrentBillStatus.Equals(BillStatus.InStock.ToString())
                || CurrentBillStatus.Equals(BillStatus.OutStock.ToString())
                || CurrentBillStatus.Equals(BillStatus.Planned.ToString()))
            {
                // For locked bill statuses this overrides both the ReadOnly rule and
                // CaculateCanEdit above.
                editor.ReadOnly = true;
                editor.CaculateCanEdit = false;
            }

            // DoorParmDBType 2 and 3 are numeric decimal editors; every other type starts as a
            // string editor.
            if (DoorParmDBType == 2 || DoorParmDBType == 3)
            {
                editor.TSValueType = enTSTextBoxValueType.Decimal;
                editor.TextAlign = HorizontalAlignment.Left;
            }
            else
            {
                editor.TSValueType = enTSTextBoxValueType.String;
            }
            editor.FormatString = drInput["FormatString"].ToString().TrimEnd();

            // Only ParmCodeContent 1 and 2 editors trigger BillParm_ValueChangedByEdit, which then
            // reports both values together.
            if (nParmCodeContent == 1 || nParmCodeContent == 2)
            {
                editor.ValueChangedByEdit += new EventHandler(BillParm_ValueChangedByEdit);
            }

            // A positive code class turns the editor into a lookup; the date branch below is only
            // reached when there is no code class.
            if (nNCodeClassID > 0)
            {
                if (iControlType == 2)
                    editor.PromptButtonType = enPromptButtonType.Single;
                else if (iControlType == 4)
                    editor.PromptButtonType = enPromptButtonType.Multi;
                else
                    editor.PromptButtonType = enPromptButtonType.Normal;

                // Single and multi select prompts list NCode and NCodeName columns and map the
                // item id, code and text columns; other control types only set the prompt object
                // id.
                if (iControlType == 2 || iControlType == 4)
                {
                    editor.PromptBizObjID = 303;
                    editor.IDColumnName = "NCodeItemID";
                    editor.CodeColumnName = "NCode";
                    editor.TextColumnName = "NCodeName";
                    editor.ListColumns.Add("NCode");
                    editor.ListColumns.Add("NCodeName");
                    // The member used for stored value and for focus changes follows
                    // NCodeRefMember so display and stored value stay consistent.
                    if (bRefMember == 1)
                    {
                        editor.ValueMember = enTSTextBoxMemberType.Code;
                        editor.GetFocusMember = enTSTextBoxMemberType.Code;
                        editor.LostFocusMember = enTSTextBoxMemberType.Code;
                    }
                    else
                    {
                        editor.ValueMember = enTSTextBoxMemberType.Text;
                        editor.GetFocusMember = enTSTextBoxMemberType.Text;
                        editor.LostFocusMember = enTSTextBoxMemberType.Text;
                    }
                }
                else
                {
                    editor.PromptBizObjID = 301;
                }

                // The prompt handlers below narrow the lookup list using this code class and the
                // current door.
                editor.PopupManageButtonVisible = false;
                editor.fTVNCodeClassID = nNCodeClassID;
                editor.PromptParmsNeed += new PromptParmsNeedEventHandler(editor1_PromptParmsNeed);
                editor.PromptBizObjCreated += new PromptBizObjCreatedEventHandler(editor1_PromptBizObjCreated);
                // PromptReturnField follows the same code-or-name choice as ValueMember.
                if (bRefMember == 1)
                    editor.PromptReturnField = "NCode";
                else
                    editor.PromptReturnField = "NCodeName";
            }
            else if (DoorParmDBType == 4)
            {
                // Date type replaces the format string read from the row with a fixed
                // year-month-day pattern.
                editor.TSValueType = enTSTextBoxValueType.Date;
                editor.FormatString = "yyyy-MM-dd";
            }
            #endregion

            // Final size is set after all branches; the wrapper docks it to fill its cell anyway.
            editor.Height = 20;
            editor.Width = 100;
            return editor;
        }

        /// <summary>
        /// 保存编辑后的参数编辑器
        /// </summary>
        private void SaveParmEditors()
        {
            // Commits edit-mode changes in three steps: drop removed keys from mDicEditor, send
            // added parameter ids to one stored procedure and merge them into mDicEditor, then
            // send the full row-major order of parameter ids to another.
            DataView dv = null;
            DataSet ds = null;

            //移除已删除的编辑器
            if (this.mDicEditorTemp1.Count > 0)
            {
                // Removals are applied first so a parameter removed and then re-added during the
                // same session ends up present after the merge below.
                foreach (string key in this.mDicEditorTemp1.Keys)
                {
                    if (this.mDicEditor.ContainsKey(key))
                        this.mDicEditor.Remove(key);
                }
                // Cleared after applying, so a later cancel does not see stale removals.
                this.mDicEditorTemp1.Clear();
            }

            //保存新加入的编辑器
            if (this.mDicEditorTemp.Count > 0)
            {
                // One row per added editor, carrying only its BOMDoorParmID taken from the
                // editor's Tag row.
                DataTable dtParm = new DataTable();
                dtParm.Columns.Add("BOMDoorParmID", typeof(long));
                foreach (ITSEditor editor in this.mDicEditorTemp.Values)
                {
                    DataRow drEditor = ((Control)editor).Tag as DataRow;
                    DataRow drParm = dtParm.NewRow();
                    drParm["BOMDoorParmID"] = drEditor["BOMDoorParmID"];
                    dtParm.Rows.Add(drParm);
                }

                // The added ids are sent as a nested DataTable in the DTParam column of a single
                // header row for the current door.
                DataTable dtHeader = new DataTable();
                dtHeader.Columns.Add("BOMDoorHeaderID", typeof(long));
                dtHeader.Columns.Add("BOMDoorHeaderParmIDStr", typeof(string));
                dtHeader.Columns.Add("DTParam", typeof(DataTable));
                DataRow drHeader = dtHeader.NewRow();
                drHeader["BOMDoorHeaderID"] = Convert.ToInt64(mPageParam["BOMDoorHeaderID"]);
                drHeader["DTParam"] = dtParm;
                dtHeader.Rows.Add(drHeader);
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001203, dtHeader, ref dv, ref ds);

                // Keys already present in mDicEditor are left alone, so the existing editor
                // instance stays the committed one.
                foreach (string key in this.mDicEditorTemp.Keys)
                {
                    if (!this.mDicEditor.ContainsKey(key))
                        this.mDicEditor.Add(key, this.mDicEditorTemp[key]);
                }
                this.mDicEditorTemp.Clear();
            }

            //按面板中的顺序保存编辑器
            string strBOMDoorParmIDStr = "";
            // Rows and columns are walked in order, so the id string lists editors as they appear,
            // e.g. "12,7,30" for three editors in cells (0,0), (0,1), (0,2).
            int rowCount = this.tlpTSPanelParam.RowCount;
            for (int i = 0; i < rowCount; i++)
            {
                for (int j = 0; j < this.tlpTSPanelParam.ColumnCount; j++)
                {
                    // Empty cells and the plus control are skipped; only TSParmEditor cells
                    // contribute ids.
                    Control control_Temp = this.tlpTSPanelParam.GetControlFromPosition(j, i);
                    if (control_Temp == null || !(control_Temp is TSParmEditor))
                        continue;

                    DataRow dr = ((Control)((TSParmEditor)control_Temp).TSParmIEditor).Tag as DataRow;
                    if (strBOMDoorParmIDStr != "")
                        strBOMDoorParmIDStr = strBOMDoorParmIDStr + ",";
                    strBOMDoorParmIDStr = strBOMDoorParmIDStr + dr["BOMDoorParmID"].ToString();
                }
            }

            DataTable DTParam = new DataTable();
            DTParam.Columns.Add("BOMDoorHeaderID", typeof(long));
            DTParam.Columns.Add("BOMDoorParmIDStr", typeof(string));
            DataRow drParam = DTParam.NewRow();
            drParam["BOMDoorHeaderID"] = Convert.ToInt64(mPageParam["BOMDoorHeaderID"]);
            drParam["BOMDoorParmIDStr"] = strBOMDoorParmIDStr;
            DTParam.Rows.Add(drParam);
            DTParam.AcceptChanges();
            // Sent after the add step so newly added parameters are already known when the order
            // is stored.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001207, DTParam, ref dv, ref ds);
        }

        /// <summary>
        /// 取消编辑，恢复编辑前的编辑器
        /// </summary>
        private void CancelParmEditors()
        {
            // Restores the grid to the snapshot taken when edit mode began and drops all staged
            // adds and removes; mDicEditor is untouched because changes only reach it on save.
            try
            {
                // As in FillData_ParmEditors, exceptions are swallowed and layout is always
                // resumed.
                this.tlpTSPanelParam.SuspendLayout();
                int row = 0;
                int column = 0;
                // The timer fields are reset to the snapshot size, but the timer is not started,
                // so restored controls keep their current visibility.
                this.mNum = this.mListControl.Count;
                this.mCTL_TOOL = new Control[this.mNum];
                this.mControCount = 0;
                // Same ceiling formula as FillData_ParmEditors: 7 editors give 1.75 + 0.99 = 2.74,
                // truncated to 2 rows.
                int intEditorCount_TLP = (int)(this.mNum / 4d + 0.99);
                this.IsRemainder = this.mNum % 4 == 0;

                // Clearing removes added editors and the plus control; the snapshot controls are
                // re-added next.
                this.tlpTSPanelParam.Controls.Clear();
                this.tlpTSPanelParam.SetRowAndColumn(intEditorCount_TLP, 4);

                #region 设置高度
                if (intEditorCount_TLP <= 4)
                {
                    TSPanelParmHeightArgs e = new TSPanelParmHeightArgs(this.tlpTSPanelParam.Height);
                    this.OnTSPanelParmHeightChanged(e);
                }
                else
                {
                    TSPanelParmHeightArgs e = new TSPanelParmHeightArgs(140);
                    this.OnTSPanelParmHeightChanged(e);
                }
                #endregion

                // Snapshot controls go back in list order, so drag moves made during editing are
                // undone.
                foreach (Control control_Temp in this.mListControl)
                {
                    this.tlpTSPanelParam.Controls.Add(control_Temp, column, row);
                    if (column == 3)
                    {
                        row = row + 1;
                        column = 0;
                    }
                    else
                    {
                        column = column + 1;
                    }
                }

                // A full last row has no free cell, so the plus control goes to a 35-pixel bottom
                // panel; otherwise it takes the next cell.
                if (IsRemainder)  //正好排满整行时,加号放到底部面板
                {
                    pnlBottom.Controls.Add(tsParamAssist);
                    pnlBottom.Height = 35;
                }
                else                              //加号放到最后一个编辑器之后
                {
                    this.tlpTSPanelParam.Controls.Add(tsParamAssist, column, row);
                    pnlBottom.Height = 0;
                }

                // In edit mode this call moves the plus control into the bottom panel and sets its
                // height to 35 again.
                this.ChangeEditorMode();
                this.mDicEditorTemp.Clear();
                this.mDicEditorTemp1.Clear();
            }
            catch { }
            finally
            {
                this.tlpTSPanelParam.ResumeLayout(false);
                this.tlpTSPanelParam.PerformLayout();
            }
        }

        /// <summary>
        /// 切换属性编辑器的状态
        /// </summary>
        private void ChangeEditorMode()
        {
            // Edit mode shows the plus control and the switch-back link; common mode hides both
            // and shows the switch-to-edit link; save and cancel are hidden in both until a change
            // is made.
            if (this.tlpTSPanelParam.mEditorMode == EditorMode.Edit)
            {
                this.tsParamAssist.Visible = true;
                this.lkChangeToCommon.Visible = true;
                this.lkChangeToEdit.Visible = false;
                this.lkCancelEdit.Visible = false;
                this.lkSaveEdit.Visible = false;
                // Adding to the bottom panel takes the plus control out of any grid cell it was
                // in.
                this.pnlBottom.Controls.Add(this.tsParamAssist);
                this.pnlBottom.Height = 35;
                if (this.Parent != null)
                {
                    // The host's height follows the table plus the 35-pixel bottom panel plus 30
                    // for the links and group border.
                    this.Parent.Height = this.tlpTSPanelParam.Height + this.pnlBottom.Height + 30;
                }
            }
            else
            {
                this.tsParamAssist.Visible = false;
                this.lkChangeToCommon.Visible = false;
                this.lkChangeToEdit.Visible = true;
                this.lkCancelEdit.Visible = false;
                this.lkSaveEdit.Visible = false;
                this.pnlBottom.Height = 0;
                if (this.Parent != null)
                {
                    // Common mode drops the bottom panel, so the host shrinks to table height plus
                    // 30.
                    this.Parent.Height = this.tlpTSPanelParam.Height + 30;
                }
            }
        }

        /// <summary>
        /// 得到表格中第一个空位置的行列
        /// </summary>
        private void GetTheUsedRowColumn(out int intRow, out int intColumn)
        {
            // Scans row by row for the first cell without a TSParmEditor; e.g. a 2x4 grid holding
            // 7 editors returns row 1, column 3.
            bool blFound = false;
            Control ctrlDisplay;

            // Defaults to 0,0 so an empty grid with no rows returns the first cell.
            intRow = 0;
            intColumn = 0;
            for (int i = 0; i < this.tlpTSPanelParam.RowCount; i++)
            {
                for (int j = 0; j < this.tlpTSPanelParam.ColumnCount; j++)
                {
                    // GetControlFromPosition takes column first, then row.
                    ctrlDisplay = this.tlpTSPanelParam.GetControlFromPosition(j, i);
                    // The plus control counts as a free cell, so new editors may take its place.
                    if (ctrlDisplay == null || !(ctrlDisplay is TSParmEditor))
                    {
                        intRow = i;
                        intColumn = j;
                        blFound = true;
                        break;
                    }

                    //全部排满时,放到新的一行
                    if (i == this.tlpTSPanelParam.RowCount - 1 && j == this.tlpTSPanelParam.ColumnCount - 1)
                    {
                        // When every cell holds an editor, the position is the first column of a
                        // row just past the grid, which the caller must add.
                        intRow = this.tlpTSPanelParam.RowCount;
                        intColumn = 0;
                    }
                }

                if (blFound)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// After a drag ends, moves the dragged editor to the target cell on the side given by
        /// eTOLeftOrRight and shows save and cancel.
        /// </summary>
        private void _PL_EndDragDrop(object sender, EndDragDropArgs e)
        {
            try
            {
                Control CTL_From = e.CTL_From;
                Control CTL_To = e.CTL_To;
                TableLayoutPanelCellPosition cpFrom;
                TableLayoutPanelCellPosition cpTo;

                // Both controls must be in the panel; the positions are looked up by control
                // reference.
                cpFrom = tlpTSPanelParam.GetPositionFromControl(CTL_From);
                cpTo = tlpTSPanelParam.GetPositionFromControl(CTL_To);

                // The points are built with the row in X and the column in Y.
                this.tlpTSPanelParam.ChangeControlPosition(new Point(cpFrom.Row, cpFrom.Column), new Point(cpTo.Row, cpTo.Column), e.eTOLeftOrRight);
                // Save and cancel appear because the layout now differs from the snapshot.
                this.lkCancelEdit.Visible = true;
                this.lkSaveEdit.Visible = true;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //逐个显示编辑器
        private void tmrCount_Tick(object sender, EventArgs e)
        {
            // Stops the timer once every slot up to mNum has been revealed; mControCount resets on
            // the next build.
            if (this.mControCount >= this.mNum)
            {
                tmrCount.Enabled = false;
                return;
            }

            this.mCTL_TOOL[this.mControCount].Visible = true;
            this.mControCount++;
        }

        #region 公共参数面板的方法
        /// <summary>
        /// Handles a parameter picked in the plus control: loads its definition row by
        /// BOMDoorParmID and, if found, adds one editor for it.
        /// </summary>
        private void tsParamAssist_HeaderNewFromSelectClickEvent(object sender, ReturnNewParamHeaderArgs e)
        {
            try
            {
                // A null result (no row for that id) means nothing is added and no error is shown.
                DataRowView drDoorHeader = GetCurrentDoorHeaderView(e.BOMDoorParmID);
                List<DataRow> drDoorHeadersSelectedList;

                if (drDoorHeader != null)
                {
                    drDoorHeadersSelectedList = new List<DataRow>();
                    drDoorHeadersSelectedList.Add((DataRow)drDoorHeader.Row);

                    this.AddExistParmEditors(drDoorHeadersSelectedList);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 根据DoorParmID获取对应的参数
        /// </summary>
        /// <param name="BOMDoorParmID"></param>
        /// <returns></returns>
        private DataRowView GetCurrentDoorHeaderView(long BOMDoorParmID)
        {
            // The query row filter is built from the numeric id; the first match is returned.
            DataView _MembersView = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34902, "BOMDoorParmID=" + BOMDoorParmID);
            // These two columns are added so CreateParmEditor can read them; they stay DBNull,
            // giving CanBeEmpty true and CaculateCanEdit false.
            _MembersView.Table.Columns.Add("CanBeEmpty", typeof(bool));
            _MembersView.Table.Columns.Add("CaculateCanEdit", typeof(bool));
            if (_MembersView.Count > 0)
            {
                return (DataRowView)_MembersView[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// No action is taken for this event.
        /// </summary>
        private void tsParamAssist_HeaderAddExistsParamClickEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 重新加载编辑器并赋值
        /// </summary>
        private void RefreshParmEditors(object sender, EventArgs e)
        {
            // Rebuilds all editors from the server, then fills their values from the door's saved
            // values.
            BeginInitEditor();
            SetParamEditorDoorValue();
        }

        /// <summary>
        /// 字符串数据转换
        /// </summary>
        /// <returns>当前编辑器的参数ID,逗号分隔</returns>
        private string TransferEditorParameters()
        {
            // Returns the BOMDoorParmIDs of grid editors in row-major order, comma separated,
            // skipping cells whose row has a null id; an empty grid gives "".
            string strBOMDoorParmID = "";

            for (int i = 0; i < this.tlpTSPanelParam.RowCount; i++)
            {
                for (int j = 0; j < this.tlpTSPanelParam.ColumnCount; j++)
                {
                    Control control_Temp = this.tlpTSPanelParam.GetControlFromPosition(j, i);
                    if (control_Temp == null || !(control_Temp is TSParmEditor))
                        continue;

                    DataRow dr = ((Control)((TSParmEditor)control_Temp).TSParmIEditor).Tag as DataRow;
                    if (dr["BOMDoorParmID"] == DBNull.Value)
                        continue;

                    if (strBOMDoorParmID != "")
                        strBOMDoorParmID = strBOMDoorParmID + ",";
                    strBOMDoorParmID = strBOMDoorParmID + dr["BOMDoorParmID"].ToString();
                }
            }
            return strBOMDoorParmID;
        }

        /// <summary>
        /// 加入参数
        /// </summary>
        /// <param name="drDoorHeadersSelectedList">选择的参数DataRow集合</param>
        private void AddExistParmEditors(List<DataRow> drDoorHeadersSelectedList)
        {
            // Adds editors for the given parameter rows into the next free cells, growing the grid
            // as needed, keeps them in mDicEditorTemp until saved, and repositions the plus
            // control.
            int mRow;
            int mColumn;

            // Finds where the first new editor goes; the scan treats the plus control's cell as
            // free.
            this.GetTheUsedRowColumn(out mRow, out mColumn);

            //查看是否有不足的编辑器,既是否需要增加编辑编辑器
            int ControlRemainder = this.tlpTSPanelParam.Controls.Count;
            // The plus control is not an editor, so it is left out of the count used for row
            // sizing.
            if (this.tlpTSPanelParam.Controls.Contains(tsParamAssist))
            {
                ControlRemainder = ControlRemainder - 1;
            }

            // Ceiling of total editors over four: 6 existing plus 1 new gives 1.75 + 0.999 =
            // 2.749, truncated to 2 rows.
            int row = (int)((ControlRemainder + drDoorHeadersSelectedList.Count) / 4f + 0.999);  //行数
            // Difference between needed and current rows; zero or negative adds no row styles.
            int ControlRemainderValue = row - this.tlpTSPanelParam.RowCount;   //需要增加的行数
            this.tlpTSPanelParam.RowCount = row;
            // Each row gets 35 pixels of table height.
            this.tlpTSPanelParam.Height = row * 35;

            // The integer division happens before conversion, so 3 rows give 33 rather than 33.33.
            float fRowStyle = 100 / row;  //计算出行的百分比

            for (int i = 0; i < ControlRemainderValue; i++)
            {
                this.tlpTSPanelParam.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, fRowStyle));
            }

            // Every row, old or new, gets the same percent height so the grid stays even.
            for (int i = 0; i < this.tlpTSPanelParam.RowCount; i++)
            {
                this.tlpTSPanelParam.RowStyles[i].SizeType = System.Windows.Forms.SizeType.Percent;
                this.tlpTSPanelParam.RowStyles[i].Height = fRowStyle;
            }

            foreach (DataRow dr in drDoorHeadersSelectedList)
            {
                string strBOMParmCode_Temp = dr["BOMParmCode"].ToString().TrimEnd();
                string Key_Temp = "ParmCode" + strBOMParmCode_Temp;

                #region 判断是否包含这个属性
                // Duplicate check is only against staged additions, so a code already committed in
                // mDicEditor can be staged again.
                if (this.mDicEditorTemp.ContainsKey(Key_Temp) == false)
                {
                    ITSEditor itsEditor_Temp = this.CreateParmEditor(dr);
                    // Staged only; SaveParmEditors merges these into mDicEditor and
                    // CancelParmEditors discards them.
                    mDicEditorTemp.Add(Key_Temp, itsEditor_Temp);
                    TSParmEditor TSParmEditorTemp = null;
                    if (itsEditor_Temp is ITSEditorNew && ((ITSEditorNew)itsEditor_Temp).CaculateCanEdit)
                    {
                        itsEditor_Temp.CaptionForeColor = Color.Blue;
                    }

                    if (itsEditor_Temp is ITSEditorNew)
                        TSParmEditorTemp = new TSParmEditor((ITSEditorNew)itsEditor_Temp, this.tlpTSPanelParam.mEditorMode);
                    else if (itsEditor_Temp is TSTextBox)
                    {
                        TSParmEditorTemp = new TSParmEditor((TSTextBox)itsEditor_Temp, this.tlpTSPanelParam.mEditorMode);
                    }
                    else if (itsEditor_Temp is TSCheckBox)
                    {
                        TSParmEditorTemp = new TSParmEditor((TSCheckBox)itsEditor_Temp, this.tlpTSPanelParam.mEditorMode);
                    }

                    if (TSParmEditorTemp != null)
                    {
                        //子窗体拖动改变位置
                        TSParmEditorTemp.EndDragDropEvent += new EndDragDropHandle(_PL_EndDragDrop);
                        TSParmEditorTemp.AfterRemoveParmEditorEvent += new EventHandler(TSParmEditorTemp_AfterRemoveParmEditorEvent);
                        TSParmEditorTemp.Dock = DockStyle.Fill;
                        // Added editors are visible at once rather than revealed by the timer.
                        TSParmEditorTemp.Visible = true;
                        this.tlpTSPanelParam.Controls.Add(TSParmEditorTemp, mColumn, mRow); //把TSParmEditorTemp装入tlpTSPanelParam
                    }
                }
                #endregion

                //##列
                if (mColumn == 3)    //每4个一行,当加到一行最大个数时
                {
                    // Same four-per-row wrap as FillData_ParmEditors, continuing from the first
                    // free cell.
                    mRow = mRow + 1;
                    mColumn = 0;
                }
                else
                    mColumn = mColumn + 1;
            }

            // Uses the same total as the row count: when it is a multiple of four, the grid is
            // full and the plus control goes to the bottom panel.
            if ((ControlRemainder + drDoorHeadersSelectedList.Count) % 4 == 0) //正好排满整行时,加号放到底部面板
            {
                pnlBottom.Height = 35;
                this.tsParamAssist.Visible = true;
                this.tsParamAssist.Dock = DockStyle.Left;
                this.pnlBottom.Controls.Add(this.tsParamAssist);
            }
            else//加号放到最后一个编辑器之后
            {
                // mColumn and mRow now point just past the last added editor, so the plus control
                // follows it.
                this.tlpTSPanelParam.Controls.Add(this.tsParamAssist, mColumn, mRow);
                pnlBottom.Height = 0;  //加号在tlpTSPanelParam中时,pnlBottom隐藏起来,不影响排版
            }

            // Shown so the user can commit or undo the additions.
            this.lkCancelEdit.Visible = true;
            this.lkSaveEdit.Visible = true;
        }
        #endregion
        #endregion

        #region 释放资源
        /// <summary>
        /// components owns the timer and the table layout panel, so disposing it releases them with
        /// this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion


        #region OnValueChange 事件
        /// <summary>
        /// Scans committed editors for the ParmCodeContent 1 and 2 values and raises
        /// ParmValueChangedEvent with both, so handlers get the pair even when only one changed.
        /// </summary>
        private void BillParm_ValueChangedByEdit(object sender, EventArgs e)
        {
            try
            {
                // Either value stays "" if no committed editor carries that content type.
                string strValueContent1 = "";
                string strValueContent2 = "";

                // Only mDicEditor is scanned; staged editors from edit mode are not included.
                foreach (ITSEditor editor_Temp in mDicEditor.Values)
                {
                    // Check-box editors are skipped because they are not TSEditor.
                    TSEditor editor = editor_Temp as TSEditor;
                    if (editor == null)
                        continue;

                    DataRow drCurrentTag = editor.Tag as DataRow;
                    int nParmCodeContent;
                    if (drCurrentTag["ParmCodeContent"] != System.DBNull.Value)
                        nParmCodeContent = Convert.ToInt16(drCurrentTag["ParmCodeContent"].ToString().TrimEnd());
                    else
                        nParmCodeContent = 0;

                    // If several editors share the same content type, the last one in dictionary
                    // order wins.
                    if (nParmCodeContent == 1)
                        strValueContent1 = editor.Value4DB.ToString();
                    else if (nParmCodeContent == 2)
                        strValueContent2 = editor.Value4DB.ToString();
                }

                //此处执行编辑器联动处理方法。
                OnParmValueChangedEvent(sender, new ParamValueEventArgs(strValueContent1, strValueContent2));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //弹出选择时的参数
        void editor1_PromptParmsNeed(object sender, PromptParmsNeedArgs e)
        {
            try
            {
                // Supplies lookup parameters: if the door already has saved values for this
                // parameter, restricts the list to those item ids; it also passes the editor's
                // code class and a tree type of "5".
                ITSEditorNew editor = (ITSEditorNew)sender;
                // The parameter id comes from the definition row stored in the editor's Tag by
                // CreateParmEditor.
                long bomdoorparmid = Convert.ToInt64((((TSEditor)sender).Tag as DataRow)["BOMDoorParmID"]);
                //判断当前的属性是否已经存在
                long BOMDoorHeaderID = Convert.ToInt64(mPageParam["BOMDoorHeaderID"]);
                // The filter combines this parameter and the current door, so only items already
                // stored for both are found.
                DataView dvDoorHeader = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1002500, "BOMDoorParmID=" + bomdoorparmid + " and BOMDoorHeaderID=" + BOMDoorHeaderID);
                if (dvDoorHeader.Count > 0)
                {
                    //已经存在（门参数数据）
                    string NCodeItemIDWhere = "";
                    // Builds a comma list of item ids, e.g. rows 4 and 9 give "4,9" and then
                    // "NCodeItemID in (4,9)".
                    foreach (DataRowView drp in dvDoorHeader)
                    {
                        if (NCodeItemIDWhere != "")
                        {
                            NCodeItemIDWhere = NCodeItemIDWhere + ",";
                        }
                        NCodeItemIDWhere = NCodeItemIDWhere + drp["NCodeItemID"].ToString();
                    }

                    NCodeItemIDWhere = "NCodeItemID in (" + NCodeItemIDWhere + ")";
                    // Existing keys are overwritten rather than added again, since Add on an
                    // existing key would throw.
                    if (e.PageParms.ContainsKey("CustomerCriteria") == false)
                    {
                        e.PageParms.Add("CustomerCriteria", NCodeItemIDWhere);
                    }
                    else
                    {
                        e.PageParms["CustomerCriteria"] = NCodeItemIDWhere;
                    }
                }
                // The code class and tree type are always set, whether or not saved values were
                // found.
                if (e.PageParms.ContainsKey("NCodeClassID") == false)
                {
                    e.PageParms.Add("NCodeClassID", editor.fTVNCodeClassID.ToString());
                }
                else
                {
                    e.PageParms["NCodeClassID"] = editor.fTVNCodeClassID.ToString();
                }
                //5门属性
                if (e.PageParms.ContainsKey("TreeType") == false)
                {
                    e.PageParms.Add("TreeType", "5");
                }
                else
                {
                    e.PageParms["TreeType"] = "5";
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //弹出选择对象创建时的过滤条件
        void editor1_PromptBizObjCreated(object sender, PromptBizObjCreatedArgs e)
        {
            // Sets the lookup criteria when the prompt object is created: saved item ids for this
            // door and parameter when any exist, otherwise every item of the editor's code class.
            try
            {
                ITSEditorNew editor = (ITSEditorNew)sender;
                long bomdoorparmid = Convert.ToInt64((((TSEditor)sender).Tag as DataRow)["BOMDoorParmID"]);
                //判断当前的属性是否已经存在
                long bomdoorheaderid = Convert.ToInt64(mPageParam["BOMDoorHeaderID"]);
                // Same door-and-parameter query as editor1_PromptParmsNeed.
                DataView dvDoor = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1002500, "BOMDoorParmID=" + bomdoorparmid + " and BOMDoorHeaderID=" + bomdoorheaderid);
                if (dvDoor.Count > 0)
                {
                    //已经存在（门参数数据）
                    string NCodeItemIDWhere = "";
                    // Comma list of saved item ids becomes an "NCodeItemID in (...)" criterion.
                    foreach (DataRowView drp in dvDoor)
                    {
                        if (NCodeItemIDWhere != "")
                        {
                            NCodeItemIDWhere = NCodeItemIDWhere + ",";
                        }
                        NCodeItemIDWhere = NCodeItemIDWhere + drp["NCodeItemID"].ToString();
                    }
                    e.CriteriaCustomer = "NCodeItemID in (" + NCodeItemIDWhere + ")";
                }
                else
                {
                    //按编码类别过滤
                    DataView dvAtare = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30300, "NCodeClassID=" + editor.fTVNCodeClassID.ToString());
                    // Falls back to all items in the editor's code class when the door has no
                    // saved values for this parameter.
                    string NCodeItemIDWhere = "";
                    foreach (DataRowView drp in dvAtare)
                    {
                        if (NCodeItemIDWhere != "")
                        {
                            NCodeItemIDWhere = NCodeItemIDWhere + ",";
                        }
                        NCodeItemIDWhere = NCodeItemIDWhere + drp["NCodeItemID"].ToString();
                    }
                    // An empty class yields "0<>0", a condition no row meets, so the lookup lists
                    // nothing instead of everything.
                    if (NCodeItemIDWhere != "")
                    {
                        e.CriteriaCustomer = "NCodeItemID in (" + NCodeItemIDWhere + ")";
                    }
                    else
                    {
                        e.CriteriaCustomer = "0<>0";
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Raises ParmValueChangedEvent only when a handler is attached.
        /// </summary>
        protected virtual void OnParmValueChangedEvent(object sender, ParamValueEventArgs args)
        {
            if (ParmValueChangedEvent != null)
            {
                ParmValueChangedEvent(sender, args);
            }
        }

        /// <summary>
        /// The handler is copied to a local before the null check, and the parent control, not this
        /// panel, is passed as sender.
        /// </summary>
        protected virtual void OnTSPanelParmHeightChanged(TSPanelParmHeightArgs e)
        {
            TSPanelParmHeightChangedEventHandler handler = TSPanelParmHeightChanged;
            if (handler != null)
            {
                handler(this.Parent, e);
            }
        }
        #endregion

        #region 通用的代码
        /// <summary>
        /// 清除编辑器参数
        /// </summary>
        public void ClearParamValue()
        {
            // Resets every committed editor: TSEditor values become DBNull and any other editor is
            // treated as a TSCheckBox and unchecked.
            foreach (ZalveZa.UIControl.ITSEditor t in mDicEditor.Values)
            {
                if (t is TSEditor)
                {
                    ((TSEditor)t).Value4DB = DBNull.Value;
                }
                else
                {
                    ((TSCheckBox)t).Checked = false;
                }

            }
        }

        /// <summary>
        /// 按单据表头给属性面板各编辑器自动赋值
        /// </summary>
        public void SetParamEditorValue()
        {
            // Fills committed editors from values saved against the bill header; returns without
            // change if BOMHeaderID is missing, empty or not a number.
            DataView e;
            long lBOMHeaderID;
            if (mPageParam == null || !mPageParam.ContainsKey("BOMHeaderID") || mPageParam["BOMHeaderID"] == "")
            {
                return;
            }
            if (!long.TryParse(mPageParam["BOMHeaderID"], out lBOMHeaderID))
            {
                return;
            }

            // One query loads all header values; the loop then narrows the same view per editor
            // with RowFilter.
            e = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(55201, "BOMHeaderID=" + lBOMHeaderID);

            foreach (ITSEditor control_Temp in mDicEditor.Values)
            {
                // Each editor's parameter id comes from its Tag row.
                DataRow drA = ((Control)control_Temp).Tag as DataRow;
                long BOMDoorParmID = Convert.ToInt64(drA["BOMDoorParmID"]);
                // Setting RowFilter replaces the previous editor's filter, so each pass sees only
                // its own parameter.
                e.RowFilter = "BOMDoorParmID=" + BOMDoorParmID;

                // Only the first matching row is used if several share a parameter id.
                if (e.Count > 0)
                {
                    // Here a check box is ticked only when the stored value is exactly "1".
                    if (control_Temp is TSEditor)
                        ((TSEditor)control_Temp).Value4DB = e[0]["BOMDoorParmValue"];
                    else
                        ((TSCheckBox)control_Temp).Checked = e[0]["BOMDoorParmValue"].ToString() == "1";
                }
                else
                {
                    // Editors with no saved value are cleared, so stale values from an earlier
                    // fill do not remain.
                    if (control_Temp is TSEditor)
                        ((TSEditor)control_Temp).Value4DB = DBNull.Value;
                    else
                        ((TSCheckBox)control_Temp).Checked = false;
                }
            }
        }

        /// <summary>
        /// 按门给属性面板各编辑器自动赋值
        /// </summary>
        public void SetParamEditorDoorValue()
        {
            // Same as SetParamEditorValue but reads values saved against the door
            // (BOMDoorHeaderID).
            DataView e;
            long lBOMDoorHeaderID;
            if (mPageParam == null || !mPageParam.ContainsKey("BOMDoorHeaderID") || mPageParam["BOMDoorHeaderID"] == "")
            {
                return;
            }
            if (!long.TryParse(mPageParam["BOMDoorHeaderID"], out lBOMDoorHeaderID))
            {
                return;
            }

            // Loaded once per call; RowFilter is then switched per editor.
            e = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34901, "BOMDoorHeaderID=" + lBOMDoorHeaderID);

            foreach (ITSEditor control_Temp in mDicEditor.Values)
            {
                DataRow drA = ((Control)control_Temp).Tag as DataRow;
                long BOMDoorParmID = Convert.ToInt64(drA["BOMDoorParmID"]);
                e.RowFilter = "BOMDoorParmID=" + BOMDoorParmID;

                if (e.Count > 0)
                {
                    if (control_Temp is TSEditor)
                    {
                        ((TSEditor)control_Temp).Value4DB = e[0]["BOMDoorParmValue"];
                    }
                    else
                    {
                        // Unlike the header version, a check box is ticked for any trimmed value
                        // other than "0", including an empty string.
                        string stemp = e[0]["BOMDoorParmValue"].ToString().TrimEnd();
                        ((TSCheckBox)control_Temp).Checked = (!stemp.Equals("0")) ? true : false;
                    }
                }
                else
                {
                    if (control_Temp is TSEditor)
                        ((TSEditor)control_Temp).Value4DB = DBNull.Value;
                    else
                        ((TSCheckBox)control_Temp).Checked = false;
                }
            }
        }

        /// <summary>
        /// 获取属性面板参数值
        /// </summary>
        /// <param name="strCodes">参数code</param>
        /// <param name="strValues">参数值</param>
        /// <param name="strBOMDoorParmIsVerifyStr">属性是否有安全校验</param>
        public void GetParmValuesStr(out string strCodes, out string strValues, out string strBOMDoorParmIsVerifyStr)
        {
            // Builds three parallel carriage-return separated strings over committed editors:
            // codes, values, and a verify flag per code.
            strCodes = "";
            strValues = "";
            strBOMDoorParmIsVerifyStr = "";

            // Order follows mDicEditor, not the grid layout.
            foreach (ITSEditor control_Temp in mDicEditor.Values)
            {
                DataRow dr = ((Control)control_Temp).Tag as DataRow;
                // Rows with an empty parameter code are skipped in all three strings, keeping them
                // aligned.
                if (dr["BOMParmCode"].ToString() == "")
                {
                    continue;
                }

                // The separator goes before every entry but the first, e.g. two editors give
                // "A\rB", "10\r1" and "0\r0".
                if (strCodes != "")
                {
                    strCodes = strCodes + "\r";
                    strValues = strValues + "\r";
                    strBOMDoorParmIsVerifyStr = strBOMDoorParmIsVerifyStr + "\r";
                }

                // Codes are trimmed; TSEditor values are trimmed strings of Value4DB, and DBNull
                // becomes "".
                strCodes = strCodes + dr["BOMParmCode"].ToString().TrimEnd();
                if (control_Temp is TSEditor)
                {
                    strValues = strValues + ((TSEditor)control_Temp).Value4DB.ToString().TrimEnd();
                }
                else
                {
                    // Check boxes report "1" when checked and "0" otherwise.
                    strValues = strValues + (((TSCheckBox)control_Temp).Checked ? 1 : 0);
                }
                // The verify flag is "0" for every entry.
                strBOMDoorParmIsVerifyStr = strBOMDoorParmIsVerifyStr + "0";
            }
        }

        /// <summary>
        /// 参数校验
        /// </summary>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        public bool ValidateEditorValue(out string strMsg)
        {
            // Returns true with an empty message when there are no editors; otherwise stops at the
            // first failing editor and returns its message.
            bool isValidate = true;
            strMsg = "";

            if (mDicEditor == null || mDicEditor.Count <= 0)
            {
                return isValidate;
            }

            foreach (ITSEditor control_Temp in mDicEditor.Values)
            {
                // Check boxes, read-only editors and calculated-editable editors are not
                // validated.
                if (!(control_Temp is TSEditor))
                {
                    continue;
                }

                if (((TSEditor)control_Temp).ReadOnly)
                {
                    continue;
                }

                // This cast assumes every editable TSEditor here is an ITSEditorNew, which holds
                // for editors built by CreateParmEditor.
                if (((ITSEditorNew)control_Temp).CaculateCanEdit)
                {
                    continue;
                }

                // strMsg is overwritten by each validated editor, so on success it holds the last
                // editor's message.
                isValidate = ((TSTextBox)(TSEditor)control_Temp).Validation(out strMsg);
                if (isValidate == false)
                {
                    break;
                }
            }

            return isValidate;
        }
        #endregion

        #region link点击事件
        /// <summary>
        /// Entering edit mode snapshots the current TSParmEditor controls so CancelParmEditors can
        /// restore them; it does nothing if already in edit mode.
        /// </summary>
        private void lkChangeToEdit_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.tlpTSPanelParam.mEditorMode == EditorMode.Common)
                {
                    // A new list replaces the old snapshot rather than appending to it.
                    mListControl = new List<Control>();
                    foreach (Control control_Temp in this.tlpTSPanelParam.Controls)
                    {
                        if (control_Temp is TSParmEditor)
                        {
                            mListControl.Add(control_Temp);
                        }
                    }

                    // The table panel switches its editors' mode first, then ChangeEditorMode
                    // updates links, plus control and parent height.
                    this.tlpTSPanelParam.ChangeEditorMode(EditorMode.Edit);
                    this.ChangeEditorMode();
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Leaves edit mode without saving or cancelling; staged adds and removes stay in the
        /// temporary dictionaries.
        /// </summary>
        private void lkChangeToCommon_Click(object sender, EventArgs e)
        {
            if (this.tlpTSPanelParam.mEditorMode != EditorMode.Edit)
            {
                return;
            }

            this.tlpTSPanelParam.ChangeEditorMode(EditorMode.Common);
            this.ChangeEditorMode();
        }

        /// <summary>
        /// Commits staged changes; the save and cancel links are hidden only if SaveParmEditors
        /// does not throw.
        /// </summary>
        private void lkSaveEdit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.SaveParmEditors();
                this.lkCancelEdit.Visible = false;
                this.lkSaveEdit.Visible = false;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Restores the snapshot and hides the save and cancel links.
        /// </summary>
        private void lkCancelEdit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                this.CancelParmEditors();
                this.lkCancelEdit.Visible = false;
                this.lkSaveEdit.Visible = false;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion


        #region 移除编辑器
        //可以移除的editor（整个editor）
        private void TSParmEditorTemp_AfterRemoveParmEditorEvent(object sender, EventArgs e)
        {
            // Stages a removed editor under its "ParmCode" key and takes its wrapper out of the
            // grid; mDicEditor keeps it until SaveParmEditors runs.
            try
            {
                string stringContent_Temp;
                string Key;
                TSParmEditor tsTextBox = (TSParmEditor)sender;
                // The key is derived from the inner editor's Tag row, matching how editors were
                // keyed when created.
                stringContent_Temp = (((Control)tsTextBox.TSParmIEditor).Tag as DataRow)["BOMParmCode"].ToString().TrimEnd();
                Key = "ParmCode" + stringContent_Temp;
                // A second removal of the same code keeps the first staged entry.
                if (this.mDicEditorTemp1.ContainsKey(Key) == false)
                {
                    mDicEditorTemp1.Add(Key, (ITSEditor)tsTextBox.TSParmIEditor);
                }

                this.tlpTSPanelParam.RemoveControl(tsTextBox);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        #endregion

        #region 组件设计器生成的代码
        /// <summary>
        /// lkCancelEdit sits inside the group box while the other three links sit on the control
        /// itself; lkChangeToEdit and lkChangeToCommon share one location and ChangeEditorMode
        /// shows one at a time. The 2x2 table set here is replaced by SetRowAndColumn when editors
        /// are built.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.tmrCount = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lkChangeToEdit = new System.Windows.Forms.LinkLabel();
            this.lkChangeToCommon = new System.Windows.Forms.LinkLabel();
            this.lkSaveEdit = new System.Windows.Forms.LinkLabel();
            this.lkCancelEdit = new System.Windows.Forms.LinkLabel();
            this.tlpTSPanelParam = new TSParmTableLayoutPanel(this.components);
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 252);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(642, 1);
            this.pnlBottom.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lkCancelEdit);
            this.groupBox1.Controls.Add(this.panel1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(648, 273);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.tlpTSPanelParam);
            this.panel1.Controls.Add(this.pnlBottom);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 17);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(642, 253);
            this.panel1.TabIndex = 2;
            // 
            // lkChangeToEdit
            // 
            this.lkChangeToEdit.AutoSize = true;
            this.lkChangeToEdit.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lkChangeToEdit.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkChangeToEdit.Location = new System.Drawing.Point(50, 0);
            this.lkChangeToEdit.Name = "lkChangeToEdit";
            this.lkChangeToEdit.Size = new System.Drawing.Size(89, 12);
            this.lkChangeToEdit.TabIndex = 0;
            this.lkChangeToEdit.TabStop = true;
            this.lkChangeToEdit.Text = "";
            // 
            // lkChangeToCommon
            // 
            this.lkChangeToCommon.AutoSize = true;
            this.lkChangeToCommon.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkChangeToCommon.Location = new System.Drawing.Point(50, 0);
            this.lkChangeToCommon.Name = "lkChangeToCommon";
            this.lkChangeToCommon.Size = new System.Drawing.Size(89, 12);
            this.lkChangeToCommon.TabIndex = 1;
            this.lkChangeToCommon.TabStop = true;
            this.lkChangeToCommon.Text = "";
            // 
            // lkSaveEdit
            // 
            this.lkSaveEdit.AutoSize = true;
            this.lkSaveEdit.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkSaveEdit.Location = new System.Drawing.Point(150, 0);
            this.lkSaveEdit.Name = "lkSaveEdit";
            this.lkSaveEdit.Size = new System.Drawing.Size(53, 12);
            this.lkSaveEdit.TabIndex = 2;
            this.lkSaveEdit.TabStop = true;
            this.lkSaveEdit.Text = "";
            this.lkSaveEdit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkSaveEdit_LinkClicked);
            // 
            // lkCancelEdit
            // 
            this.lkCancelEdit.AutoSize = true;
            this.lkCancelEdit.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkCancelEdit.Location = new System.Drawing.Point(209, 0);
            this.lkCancelEdit.Name = "lkCancelEdit";
            this.lkCancelEdit.Size = new System.Drawing.Size(53, 12);
            this.lkCancelEdit.TabIndex = 3;
            this.lkCancelEdit.TabStop = true;
            this.lkCancelEdit.Text = "";
            this.lkCancelEdit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkCancelEdit_LinkClicked);
            // 
            // tlpTSPanelParam
            // 
            this.tlpTSPanelParam.ColumnCount = 2;
            this.tlpTSPanelParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTSPanelParam.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTSPanelParam.Location = new System.Drawing.Point(3, 3);
            this.tlpTSPanelParam.Name = "tsTableLayPanel";
            this.tlpTSPanelParam.RowCount = 2;
            this.tlpTSPanelParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTSPanelParam.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTSPanelParam.Size = new System.Drawing.Size(605, 199);
            this.tlpTSPanelParam.TabIndex = 0;
            // 
            // TSParmPanel
            // 
            this.Controls.Add(this.lkChangeToCommon);
            this.Controls.Add(this.lkChangeToEdit);
            this.Controls.Add(this.lkSaveEdit);
            this.Controls.Add(this.groupBox1);
            this.Name = "TSParmPanel";
            this.Size = new System.Drawing.Size(648, 273);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
