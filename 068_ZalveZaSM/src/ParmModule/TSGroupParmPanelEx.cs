/*
 * Builds and manages an editable grid of parameter editors for one parameter group, and writes
 * layout changes back through numbered server calls. BeginInitEditor loads the group's rows, and
 * InitTSGroupParmPanelControlsEx turns each row into an editor through GenerateControl, wraps it
 * in a TSParmEditor and places it in pnlMove at the row's stored row, column and width. Each inner
 * editor's Tag holds its source DataRow, and SaveParmLocation, m_meterEditor_ChangeParm,
 * GetParmList and the removal handler all read their IDs back from it. The pnlMove event handlers
 * are attached only in Load, so row-count, size and location changes are saved to the database
 * only after the control has loaded. Height changes, parameter value changes and editor removals
 * are reported to the host through three events.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYSAREX.DWPUB.Contants;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.SM.Controls;
using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.UIControl;
using WinFunction = ZalveZa.Helper.WinFunction;

namespace ZalveZa.SM.ParmModule
{
    /// <summary>
    /// 分组的参数面板
    /// </summary>
    public class TSGroupParmPanelEx : UserControl
    {
        #region 属性

        /// <summary>
        /// 当前分组的参数数据
        /// </summary>
        DataView m_dvDoorParm;
        /// <summary>
        /// 参数编码与编辑器的对应
        /// </summary>
        Dictionary<string, ITSEditor> m_dicParmControl;
        List<Control> m_lstEditor;
        /// <summary>
        /// 当前分组ID
        /// </summary>
        long m_lDoorParmGroupHeaderID;
        /// <summary>
        /// 编辑器标准行高
        /// </summary>
        int defHeight = 36;
        /// <summary>
        /// Set to true by every drag-drop reorder, and reset to false by SaveParmEdit and by a
        /// confirmed cancel.
        /// </summary>
        bool isChanged;
        /// <summary>
        /// 新增加的参数编辑器
        /// </summary>
        Dictionary<string, ITSEditor> m_dicParmControlEx;
        /// <summary>
        /// Cleared together with m_dicParmControlEx on save and on a confirmed cancel, so both
        /// dictionaries only track changes since the last baseline.
        /// </summary>
        Dictionary<string, ITSEditor> dicParmControlHistory;

        /// <summary>
        /// Read-only view of isChanged: true once an editor has been dragged since the last save or
        /// cancel.
        /// </summary>
        public bool IsChanged
        {
            get { return isChanged; }
        }
        /// <summary>
        /// 只读
        /// </summary>
        public bool ReadOnly
        {
            // Write-only setter that casts every key of pnlMove.DictControlRect to TSParmEditor,
            // so any other control type registered there would throw InvalidCastException.
            set
            {
                //设置改值只读属性

                foreach (Control each in pnlMove.DictControlRect.Keys)
                {
                    ((TSParmEditor)each).ReadOnly = value;
                }
            }
        }
        #endregion

        #region 事件
        /// <summary>
        /// The height argument is the height the host should give this control: pnlMove.Height plus
        /// 17.
        /// </summary>
        public delegate void TSPanelParmHeightChangedEventHandler(object sender, TSPanelParmHeightArgs e);
        public delegate void ParmValueChangedEventHandler(object sender, ZalveZa.SM.Controls.ParamValueEventArgs e);
        public event TSPanelParmHeightChangedEventHandler TSPanelParmHeightChanged;

        /// <summary>
        /// Raised from m_meterEditor_ChangeParm with the code and description collected across all
        /// editors.
        /// </summary>
        public event ParmValueChangedEventHandler ParmValueChangedEvent;

        /// <summary>
        /// 为了刷新规格的显示
        /// </summary>
        public event EventHandler AfterParmEditorRemove;

        #endregion

        #region 构造和初始化
        /// <summary>
        /// 参数面板控件
        /// </summary>
        public TSGroupParmPanelEx()
        {
            // InitializeComponent must run first so that pnlMove exists before Load subscribes to
            // its events.
            InitializeComponent();
            m_lstEditor = new List<Control>();
            m_dicParmControlEx = new Dictionary<string, ITSEditor>();
            dicParmControlHistory = new Dictionary<string, ITSEditor>();
            // pnlMove events are wired in Load rather than here, so layout changes made before the
            // control loads do not reach the save handlers.
            this.Load += new EventHandler(TSGroupParmPanel_Load);
        }

        void TSGroupParmPanel_Load(object sender, EventArgs e)
        {
            try
            {
                // A row count change resizes the panel, raises TSPanelParmHeightChanged and saves
                // the layout.
                pnlMove.RowCountChanged += new RowCountChangedHandle(m_pnlMove_RowCountChanged);
                pnlMove.ParmControlSizeChanged += new EventHandler(pnlMove_ParmControlSizeChanged);
                // Every size or location change of an editor triggers SaveParmLocation, so moves
                // are written to the database at once and not only when SaveParmEdit is called.
                pnlMove.ControlSizeLocationChanged += new EventHandler(pnlMove_ControlSizeLocationChanged);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 1.从数据库获取具体参数
        /// 2.查询出各个分组的属性数据
        /// </summary>
        public void BeginInitEditor(long lDoorParmGroupHeaderID)
        {
            // A fresh dictionary is created on every call, even for ID 0. In that case the old
            // editors stay in pnlMove and m_dvDoorParm keeps its previous view.
            m_dicParmControl = new Dictionary<string, ITSEditor>();
            m_lDoorParmGroupHeaderID = lDoorParmGroupHeaderID;
            // Zero means no group. It returns before pnlMove is cleared, so nothing is loaded or
            // removed.
            if (m_lDoorParmGroupHeaderID == 0)
                return;
            //确保参数明细编辑器被销毁
            pnlMove.ClearAllControls();

            // Loads the group's parameter rows, then builds the editors from them in row and
            // column order.
            m_dvDoorParm = LoadDoorParm(m_lDoorParmGroupHeaderID);
            InitTSGroupParmPanelControlsEx(m_dvDoorParm);
            // The panel is switched to edit mode only after all editors have been placed.
            pnlMove.ChangeEditorMode(EditorMode.Edit);
        }

        #endregion

        #region 加载参数   初始化界面

        /// <summary>
        /// 加载指定分组的参数信息到参数数据视图中
        /// </summary>
        /// <param name="lDoorParmGroupHeaderID">要加载的分组ID</param>
        /// <returns></returns>
        DataView LoadDoorParm(long lDoorParmGroupHeaderID)
        {
            // The ID is a long, so it is concatenated into the filter without quoting.
            string strSql = "DoorParmGroupHeaderID=" + lDoorParmGroupHeaderID;
            return (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(39800, strSql);
        }
        /// <summary>
        /// 根据参数FBOMParmID得到参数信息
        /// </summary>
        /// <param name="iBOMParmID"></param>
        /// <returns></returns>
        DataRowView LoadParmByBOMParmID(long iBOMParmID)
        {
            DataView dv;
            dv = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34902, "BOMDoorParmID=" + iBOMParmID);
            // The two flag columns are added before the empty check. They stay DBNull in the
            // returned row, and Add would throw if the query already returned columns with these
            // names.
            dv.Table.Columns.Add("CanBeEmpty", typeof(bool));//允许为空的标记
            dv.Table.Columns.Add("CaculateCanEdit", typeof(bool));//计算参数标记
            // Returns null when no parameter matches. m_meterEditor_ReturnNewParamHeader checks
            // for this before adding anything.
            if (dv.Count <= 0)
                return null;
            else return (DataRowView)dv[0];
        }
        /// <summary>
        /// 初始化参数面板中的各个控件
        /// </summary>
        /// <param name="dv"></param>

        void InitTSGroupParmPanelControlsEx(DataView dv)
        {
            // Layout is suspended for the whole build and resumed in finally, so the panel lays
            // out once rather than once per editor.
            pnlMove.SuspendLayout();
            try
            {
                m_dicParmControl.Clear();
                // Sorting by row and then column places editors in reading order and makes the
                // last view row carry the largest EditorRow, which is used just below.
                dv.Sort = "EditorRow ASC,EditorColumn ASC";

                // For an empty view iMaxRow stays 0, so both this control and pnlMove get a height
                // of 0.
                int iRow = 0, iColumn = 0, iWidth = int.MinValue, iMaxRow = 0;

                if (dv.Count > 0)
                {
                    if (dv[dv.Count - 1]["EditorRow"] != DBNull.Value)
                    {
                        // Rows are zero-based. For example, a last EditorRow of 3 gives iMaxRow 4
                        // and a control height of 4 * 36 = 144.
                        iMaxRow = Convert.ToInt32(dv[dv.Count - 1]["EditorRow"]) + 1;//编辑器的ROW是索引行索引从开始
                    }
                    else iMaxRow = 1;//至少都有一行，否则显示不出来
                }
                this.Height = iMaxRow * defHeight;
                // Clearing Controls also removes pnlBottom, the 1-pixel panel the designer docked
                // at the bottom of pnlMove.
                pnlMove.Controls.Clear();
                pnlMove.MaxRowCount = iMaxRow;

                foreach (DataRowView drTemp in dv)
                {
                    string BOMParmCode = drTemp["BOMParmCode"].ToString().TrimEnd();
                    string name = "ParmCode" + BOMParmCode;
                    //控件的位置
                    iRow = Convert.ToInt32(drTemp["EditorRow"]);//初始化时控件按照数据库设置进行添加
                    iColumn = Convert.ToInt32(drTemp["EditorColumn"]);
                    iWidth = Convert.ToInt32(drTemp["EditorWidth"]);
                    // Duplicate parameter codes are resolved by keeping the first row in sort
                    // order and skipping later rows with the same trimmed BOMParmCode.
                    if (m_dicParmControl.ContainsKey(name))
                        continue;

                    ITSEditor ctl = null;
                    // GenerateControl returns a TSCheckBox for ControlType 3 and an ITSEditorNew
                    // for every other type.
                    ctl = GenerateControl(drTemp.Row);
                    m_dicParmControl.Add(name, ctl);
                    // A blue caption marks editors whose CaculateCanEdit flag is true.
                    if (ctl is ITSEditorNew && ((ITSEditorNew)ctl).CaculateCanEdit)
                    {
                        ctl.CaptionForeColor = Color.Blue;
                    }
                    TSParmEditor meterEditor = null;
                    // The wrapper constructor overload is chosen by runtime type. ITSEditorNew is
                    // tested first.
                    if (ctl is ITSEditorNew)
                        meterEditor = new TSParmEditor((ITSEditorNew)ctl, EditorMode.Edit);
                    else if (ctl is TSTextBox)
                        meterEditor = new TSParmEditor((TSTextBox)ctl, EditorMode.Edit);
                    else if (ctl is TSCheckBox)
                        meterEditor = new TSParmEditor((TSCheckBox)ctl, EditorMode.Edit);
                    // An editor that matches none of the three types is skipped for layout but
                    // stays registered in m_dicParmControl.
                    if (meterEditor == null) continue;
                    // Drag-drop reorders editors, removal deletes the group detail on the server,
                    // and the edit click opens the parameter detail dialog.
                    meterEditor.EndDragDropEvent += new EndDragDropHandle(m_meterEditor_EndDragDropEvent);
                    meterEditor.AfterRemoveParmEditorEvent += new EventHandler(m_meterEditor_AfterRemoveParmEditorEvent);
                    meterEditor.EditParamClick += new TSParmEditor.EditParamEventHandler(m_meterEditor_EditParamClick);
                    pnlMove.SetControlLoaction(meterEditor, iRow, iColumn, iWidth);
                }
                // The extra pixel matches the row-count handler. For example, 4 rows give 4 * 36 +
                // 1 = 145, and the event below reports 145 + 17 = 162.
                this.pnlMove.Height = defHeight * iMaxRow + 1;//这个数字是最小的显示行数

                TSPanelParmHeightArgs args = new TSPanelParmHeightArgs(pnlMove.Height + 17);
                OnTSPanelParmHeightChanged(args);
                pnlMove.InitMouseAndControlStyle();
            }
            catch (Exception)
            {

            }
            finally
            {

                // ResumeLayout(false) followed by PerformLayout forces a single layout pass once
                // all editors are in place.
                pnlMove.ResumeLayout(false);
                pnlMove.PerformLayout();
            }
        }

        /// <summary>
        /// 初始化编辑器码
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        ZalveZa.UIControl.ITSEditor GenerateControl(DataRow dr)
        {
            string itemAttribRefType = dr["ItemAttribRefType"] == DBNull.Value ? "" : dr["ItemAttribRefType"].ToString().TrimEnd();
            string BOMParmCode = dr["BOMParmCode"].ToString().TrimEnd();
            string BOMParmName = dr["BOMParmName"].ToString().TrimEnd();

            // DoorParmDBType is converted without a DBNull check, so every row must supply it.
            // Types 2 and 3 become numeric, 4 becomes a date, and the rest are strings.
            short iDBType = Convert.ToInt16(dr["DoorParmDBType"]);

            // ParmCodeContent is parsed from its trimmed text. Values 1 and 2 make the editor
            // report edits through m_meterEditor_ChangeParm.
            int iParmCodeContent = 0;
            if (dr["ParmCodeContent"] != DBNull.Value)
                iParmCodeContent = Convert.ToInt16(dr["ParmCodeContent"].ToString().TrimEnd());

            int DoorParmUseType = 0;
            if (dr["DoorParmUseType"] != DBNull.Value)
                DoorParmUseType = Convert.ToInt32(dr["DoorParmUseType"]);

            //控件行列属性赋值
            int iEditorRow = 0, iEditorColumn = 0, iEditorWidth = 0;
            if (dr["EditorRow"] != DBNull.Value)
                iEditorRow = Convert.ToInt32(dr["EditorRow"]);
            if (dr["EditorColumn"] != DBNull.Value)
                iEditorColumn = Convert.ToInt32(dr["EditorColumn"]);
            if (dr["EditorWidth"] != DBNull.Value)
                iEditorWidth = Convert.ToInt32(dr["EditorWidth"]);

            // NCodeRefMember is also converted without a DBNull check. A value of 1 selects the
            // code member; any other value selects the name.
            byte NCodeRefMember = Convert.ToByte(dr["NCodeRefMember"]);

            // This read-only flag is applied only to the checkbox branch.
            bool bReadOnly = true;

            int NCodeClassID = 0;
            if (dr["NCodeClassID"] != DBNull.Value)
            {
                NCodeClassID = Convert.ToInt32(dr["NCodeClassID"]);
            }

            int ctlType = 0;
            if (dr["ControlType"] != DBNull.Value)
                ctlType = Convert.ToInt32(dr["ControlType"]);

            //注意参数编码高度可能不足 所以加上物料编码方便查看
            string Caption = BOMParmName + "(" + BOMParmCode + ")";
            string name = "ParmCode" + BOMParmCode;

            // ControlType 3 returns early as a checkbox, so it gets no value type, lookup prompt
            // or change handler.
            if (ctlType == 3)
            {
                TSCheckBox ctl = new TSCheckBox();
                ctl.Width = 100;
                ctl.Height = 20;
                ctl.Name = name;
                ctl.Caption = Caption;
                // The source row stays on the editor's Tag. Later code reads DoorParmGoupDetailID,
                // BOMDoorParmID and ParmCodeContent back from it.
                ctl.Tag = dr;
                ctl.ReadOnly = bReadOnly;

                return ctl;

            }

            ZalveZa.UIBase_Perm.Controls.ITSEditorNew ctlMynew = new ITSEditorNew();
            ctlMynew.Visible = true;
            ctlMynew.CanBeEmpty = true;
            ctlMynew.CaculateCanEdit = false;
            ctlMynew.Tag = dr;
            ctlMynew.Name = name;
            ctlMynew.Caption = Caption;

            // The numeric value type also gets left alignment.
            if (iDBType == 2 || iDBType == 3)
            {
                ctlMynew.TSValueType = enTSTextBoxValueType.Number;
                ctlMynew.TextAlign = HorizontalAlignment.Left;
            }
            else
            {
                ctlMynew.TSValueType = enTSTextBoxValueType.String;
            }
            // The stored format applies to every type except 4, where the date branch below
            // replaces it.
            ctlMynew.FormatString = dr["FormatString"].ToString().TrimEnd();
            // Only parameters whose value contributes the code (1) or the description (2) notify
            // on edit.
            if (iParmCodeContent == 1 || iParmCodeContent == 2)
            {
                ctlMynew.ValueChangedByEdit += new EventHandler(m_meterEditor_ChangeParm);
            }

            // A positive NCodeClassID turns the editor into a lookup: ControlType 2 prompts for
            // items, 4 for item classes, and anything else gets a normal prompt. Because the date
            // branch below is an else-if, a type-4 parameter with a class ID keeps the String
            // value type set above.
            if (NCodeClassID > 0)
            {
                /*
                 * NCode关联物料编码
                 * NCodeItemID 关联物料ID
                 * NCodeName 关联物料名称
                 */
                switch (ctlType)
                {
                    case 2:
                        ctlMynew.PromptButtonType = enPromptButtonType.Item;
                        ctlMynew.PromptBizObjID = 303;
                        ctlMynew.IDColumnName = "NCodeItemID";
                        ctlMynew.CodeColumnName = "NCode";
                        ctlMynew.TextColumnName = "NCodeName";
                        ctlMynew.TextBox.ListColumns.Add("NCode");
                        ctlMynew.TextBox.ListColumns.Add("NCodeName");
                        SetEditorMember(ctlMynew, NCodeRefMember);
                        break;
                    case 4:
                        ctlMynew.PromptButtonType = enPromptButtonType.ItemClass;
                        ctlMynew.PromptBizObjID = 303;
                        ctlMynew.IDColumnName = "NCodeItemID";
                        ctlMynew.CodeColumnName = "NCode";
                        ctlMynew.TextColumnName = "NCodeName";
                        ctlMynew.TextBox.ListColumns.Add("NCode");
                        ctlMynew.TextBox.ListColumns.Add("NCodeName");
                        SetEditorMember(ctlMynew, NCodeRefMember);
                        break;
                    default:
                        ctlMynew.PromptButtonType = enPromptButtonType.Normal;
                        ctlMynew.PromptBizObjID = 301;
                        break;
                }
                ctlMynew.PopupManageButtonVisible = false;
                ctlMynew.fTVNCodeClassID = NCodeClassID;
                ctlMynew.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(ctlMynew_PromptParmsNeed);
                ctlMynew.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(ctlMynew_PromptBizObjCreated);
                // The returned prompt field follows the same rule as SetEditorMember: 1 returns
                // NCode, anything else returns NCodeName.
                if (NCodeRefMember == 1)
                    ctlMynew.PromptReturnField = "NCode";
                else
                    ctlMynew.PromptReturnField = "NCodeName";
            }
            else if (iDBType == 4)
            {
                ctlMynew.TSValueType = enTSTextBoxValueType.DateTime;
                ctlMynew.FormatString = "yyyy-MM-dd";
            }

            // A fixed starting size. The width actually shown comes from the EditorWidth passed to
            // pnlMove.SetControlLoaction.
            ctlMynew.Height = 20;
            ctlMynew.Width = 100;
            return ctlMynew;
        }

        /// <summary>
        /// 根据关联的物料成员设置编辑器的取值方式
        /// </summary>
        void SetEditorMember(ZalveZa.UIBase_Perm.Controls.ITSEditorNew ctlMynew, byte NCodeRefMember)
        {
            // The stored value, the display on focus and the display after focus loss all use the
            // same member, so the editor shows what it stores.
            if (NCodeRefMember == 1)
            {
                ctlMynew.ValueMember = enTSTextBoxMemberType.Code;
                ctlMynew.GetFocusMember = enTSTextBoxMemberType.Code;
                ctlMynew.LostFocusMember = enTSTextBoxMemberType.Code;
            }
            else
            {
                ctlMynew.ValueMember = enTSTextBoxMemberType.Text;
                ctlMynew.GetFocusMember = enTSTextBoxMemberType.Text;
                ctlMynew.LostFocusMember = enTSTextBoxMemberType.Text;
            }
        }

        void ctlMynew_PromptParmsNeed(object e, ZalveZa.Controls.PromptParmsNeedArgs o)
        {
        }

        void ctlMynew_PromptBizObjCreated(object e, ZalveZa.Controls.PromptBizObjCreatedArgs o)
        {
        }

        /// <summary>
        /// 当控件大小发生变化
        /// </summary>
        /// <param name="e"></param>
        void pnlMove_ParmControlSizeChanged(object e, EventArgs o)
        {
        }
        /// <summary>
        /// Any size or location change of an editor is persisted immediately.
        /// </summary>
        void pnlMove_ControlSizeLocationChanged(object sender, EventArgs e)
        {
            try
            {
                this.SaveParmLocation();

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }



        /// <summary>
        /// 引发TSPanelParmHeightChanged事件
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnTSPanelParmHeightChanged(TSPanelParmHeightArgs e)
        {
            // The check avoids a NullReferenceException when no handler is attached.
            if (TSPanelParmHeightChanged != null)
            {
                TSPanelParmHeightChanged(this, e);
            }
        }
        /// <summary>
        /// 当控件数目发生变化时扩大或缩小控件
        /// </summary>
        /// <param name="e"></param>
        void m_pnlMove_RowCountChanged(object e, RowCountChangedArgs o)
        {
            try
            {

                // For example, a RowCount of 3 gives 3 * 36 + 1 = 109, and the event carries 126.
                // The layout is then saved, so the row change reaches the database.
                this.pnlMove.Height = o.RowCount * defHeight + 1;//这个数字是最小的显示行数

                TSPanelParmHeightArgs args = new TSPanelParmHeightArgs(pnlMove.Height + 17);
                OnTSPanelParmHeightChanged(args);
                SaveParmLocation();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }


        }
        #endregion

        #region 参数和其他数据获取
        /// <summary>
        /// 按下编辑器时触发的事件
        /// 打开参数明细，修改后重新生成编辑器
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        void m_meterEditor_EditParamClick(object e, ParamEventArgs o)
        {
            try
            {

                // Opens the modal detail dialog for the clicked parameter. Nothing changes unless
                // the dialog reports a change and returns a row.
                SMParamDetail_d drParmDetail = new SMParamDetail_d(o.BOMDoorParmID);
                RequestPage.ShowDialogPage(drParmDetail);
                if (!drParmDetail.IsChangeParm)
                    return;
                if (drParmDetail.DRParam == null)
                    return;

                // A new inner editor is built from the updated row, so its Tag carries the new
                // values for later saves.
                ZalveZa.UIControl.ITSEditor ctl = GenerateControl(drParmDetail.DRParam);
                if (ctl == null)
                    return;
                // The sender is cast with as, so a sender that is not a TSParmEditor leaves editor
                // null.
                TSParmEditor editor = e as TSParmEditor;
                if (this.pnlMove.DictControlRect.ContainsKey(editor))
                {
                    if (ctl is ZalveZa.UIBase_Perm.Controls.ITSEditorNew)
                    {
                        ZalveZa.UIBase_Perm.Controls.ITSEditorNew itsEditorNew = (ZalveZa.UIBase_Perm.Controls.ITSEditorNew)GenerateControl(drParmDetail.DRParam);
                        if (itsEditorNew.CaculateCanEdit)
                            itsEditorNew.CaptionForeColor = Color.Blue;
                    }
                    else if (ctl is ZalveZa.UIControl.TSCheckBox)
                    {
                        ZalveZa.UIControl.TSCheckBox r = (ZalveZa.UIControl.TSCheckBox)GenerateControl(drParmDetail.DRParam);
                    }
                }
                // The wrapper keeps its place in pnlMove and only swaps its inner control.
                editor.TSParmIEditor = (Control)ctl;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void m_meterEditor_EndDragDropEvent(object e, EndDragDropArgs o)
        {
            try
            {
                pnlMove.SuspendLayout();
                // The side on which the editor was dropped becomes the direction pnlMove shifts
                // the neighbouring editors.
                TOLeftOrRight eTOLeftOrRight = o.eTOLeftOrRight;
                MoveForward emoveFwd = MoveForward.Left;

                if (eTOLeftOrRight == TOLeftOrRight.Left)
                    emoveFwd = MoveForward.Left;
                else
                    emoveFwd = MoveForward.Right;

                Control meterEditorFrom = o.CTL_From;
                Control meterEditorTo = o.CTL_To;


                // The dragged editor moves to the target's row and column only if the target is a
                // placed editor.
                if (pnlMove.DictControlRect.ContainsKey(meterEditorTo))
                {
                    MyRectangle RecordTo = pnlMove.DictControlRect[meterEditorTo];
                    pnlMove.MoveControl(meterEditorFrom, RecordTo.Row, RecordTo.Column, emoveFwd);
                }

                // The flag is set even when the target was not found in DictControlRect.
                isChanged = true;
                // Returning inside try still runs the finally block, so layout is always resumed.
                return;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                pnlMove.ResumeLayout(false);
                pnlMove.PerformLayout();
            }
        }
        /// <summary>
        /// 参数值被编辑后，收集识别码和描述并引发ParmValueChangedEvent事件
        /// </summary>
        /// <param name="e"></param>
        /// <param name="o"></param>
        void m_meterEditor_ChangeParm(object e, EventArgs o)
        {

            DataRow dr = null;
            try
            {

                string strValue = "";
                //获取编辑器中的参数默认值
                string strParmCode = "";
                // All editors are scanned, not just the one that changed. The last editor with
                // content 1 supplies the code and the last with content 2 supplies the
                // description, for example ("X", "Y"). Either stays an empty string if no editor
                // has that content type.
                foreach (Control item in pnlMove.DictControlRect.Keys)
                {
                    // Checkbox editors are not TSEditor instances, so they never contribute here.
                    Control editor = (Control)((TSParmEditor)item).TSParmIEditor;
                    if (editor is ZalveZa.Controls.TSEditor)
                    {
                        dr = editor.Tag as DataRow;
                        if (dr["ParmCodeContent"] != DBNull.Value)
                        {
                            int iFormatReturnFieldValueHow = Convert.ToInt16(dr["ParmCodeContent"].ToString().TrimEnd());
                            switch (iFormatReturnFieldValueHow)
                            {
                                case 1://参数编码为识别码
                                    strParmCode = ((ZalveZa.Controls.TSEditor)editor).Value4DB.ToString();
                                    break;
                                case 2://参数编码为描述
                                    strValue = ((ZalveZa.Controls.TSEditor)editor).Value4DB.ToString();
                                    break;
                            }
                        }

                    }
                }
                ParamValueEventArgs e1 = new ParamValueEventArgs(strParmCode, strValue);
                // The forwarded sender is the editor whose value was edited, not this panel.
                OnParmValueChangedEvent(e, e1);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        /// 引发ParmValueChangedEvent事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected virtual void OnParmValueChangedEvent(object sender, ZalveZa.SM.Controls.ParamValueEventArgs args)
        {
            if (ParmValueChangedEvent != null)
            {
                ParmValueChangedEvent(sender, args);
            }
        }
        /// <summary>
        /// 引发AfterParmEditorRemove事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void OnAfterParmEditorRemove(object sender, EventArgs e)
        {
            if (AfterParmEditorRemove != null)
            {
                AfterParmEditorRemove(sender, e);
            }
        }
        /// <summary>
        /// 清空参数值
        /// </summary>
        public void ClearParamValue()
        {

            // Any inner control that is not a TSEditor is assumed to be a TSCheckBox, and any
            // other type would make the cast throw.
            foreach (Control item in pnlMove.DictControlRect.Keys)
            {
                TSParmEditor editor = item as TSParmEditor;
                if (editor.TSParmIEditor is ZalveZa.Controls.TSEditor)
                {
                    ((ZalveZa.Controls.TSEditor)editor.TSParmIEditor).Value4DB = DBNull.Value;
                }
                else
                {
                    ((ZalveZa.UIControl.TSCheckBox)editor.TSParmIEditor).Checked = false;
                }
            }
        }
        #endregion

        #region 修改参数单元格的位置布局
        /// <summary>
        /// 保存参数面板中编辑器位置信息
        /// </summary>
        public void SaveParmLocation()
        {
            // Builds a nested table: one header row with the group ID, whose DTParm column holds a
            // child table with one row per placed editor.
            DataTable dtDoorParmGoupDetail = new DataTable();
            dtDoorParmGoupDetail.Columns.Add("DoorParmGroupHeaderID", typeof(long));
            dtDoorParmGoupDetail.Columns.Add("DTParm", typeof(DataTable));

            DataTable dtParm = new DataTable();
            dtParm.Columns.Add("DoorParmGoupDetailID", typeof(long));
            dtParm.Columns.Add("EditorWidth", typeof(int));
            dtParm.Columns.Add("EditorRow", typeof(int));
            dtParm.Columns.Add("EditorColumn", typeof(int));


            // Width, row and column come from pnlMove's rectangle, not the DataRow, so the current
            // on-screen layout is sent. Each Tag row must have a DoorParmGoupDetailID column.
            foreach (Control item in pnlMove.DictControlRect.Keys)
            {
                TSParmEditor editor = item as TSParmEditor;
                DataRow dr = ((Control)editor.TSParmIEditor).Tag as DataRow;
                DataRow drDoorParmGroupDetail = dtParm.NewRow();
                drDoorParmGroupDetail["DoorParmGoupDetailID"] =
  dr["DoorParmGoupDetailID"];
                drDoorParmGroupDetail["EditorWidth"] =
                    pnlMove.DictControlRect[item].Width;
                drDoorParmGroupDetail["EditorRow"] =
                      pnlMove.DictControlRect[item].Row;
                drDoorParmGroupDetail["EditorColumn"] =
                    pnlMove.DictControlRect[item].Column;
                dtParm.Rows.Add(drDoorParmGroupDetail);
            }
            dtParm.AcceptChanges();

            DataRow drParmGoupDetailNew = dtDoorParmGoupDetail.NewRow();
            // The group ID set by the last BeginInitEditor call identifies which group the
            // positions belong to.
            drParmGoupDetailNew["DoorParmGroupHeaderID"] = m_lDoorParmGroupHeaderID;

            DataView dvParamDetail = null;
            System.Data.DataSet dsParamDetail = null;
            drParmGoupDetailNew["DTParm"] = dtParm;
            dtDoorParmGoupDetail.Rows.Add(drParmGoupDetailNew);
            dtDoorParmGoupDetail.AcceptChanges();

            // The stored procedure receives the nested table. The returned view and dataset are
            // not read afterwards.
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1003204, dtDoorParmGoupDetail, ref dvParamDetail, ref dsParamDetail);
        }
        #endregion

        #region 事件

        /// <summary>
        /// Link click handler that commits the current layout as the new baseline.
        /// </summary>
        void pnlMove_LinkLabelLinkClicked(object e, LinkLabelLinkClickedEventArgs o)
        {
            try
            {
                //更新参数的显示
                SaveParmEdit();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        /// <summary>
        ///  保存参数列表中当前布局方式
        /// </summary>
        public void SaveParmEdit()
        {
            // No database call is made here because positions were already saved on each change.
            // This only resets the change tracking and records the baseline that
            // RevertOriginalPosition returns to.
            dicParmControlHistory.Clear();
            m_dicParmControlEx.Clear();
            isChanged = false;
            pnlMove.SaveOriginalPosition();
        }
        /// <summary>
        /// 单击取消按钮，还原当前位置设置
        /// </summary>
        void pnlMove_LinkLabelLinkClicked_1(object e, LinkLabelLinkClickedEventArgs o)
        {
            try
            {
                pnlMove.SuspendLayout();
                // Only a Yes answer reverts. With No, the layout and isChanged stay as they are.
                if (WinFunction.ShowConfirmMessage("当前参数控件设置未保存，是否继续取消修改？") == DialogResult.Yes)
                {
                    pnlMove.RevertOriginalPosition();

                    dicParmControlHistory.Clear();
                    m_dicParmControlEx.Clear();

                    isChanged = false;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                pnlMove.ResumeLayout(false);
                pnlMove.PerformLayout();
            }
        }
        /// <summary>
        /// 返回最新参数，刷新参数面板
        /// 为了刷新规格的显示
        /// </summary>
        void m_meterEditor_ReturnNewParamHeader(object e, ReturnNewParamHeaderArgs o)
        {

            try
            {
                // Loads one parameter by ID and, if it exists, adds it as a new editor through the
                // same path as the add button.
                DataRowView dr = LoadParmByBOMParmID(o.BOMDoorParmID);
                List<DataRow> drList = null;

                if ((dr != null))
                {
                    drList = new List<DataRow>();
                    drList.Add(dr.Row);
                    LoadNewDoorParamType(drList);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
        void m_meterEditor_AfterRemoveParmEditorEvent(object e, EventArgs o)
        {
            try
            {
                pnlMove.SuspendLayout();
                DataView dvAll = null;
                DataSet dsAll = null;

                // The sender must be a TSParmEditor. Its Tag row supplies the detail ID sent in a
                // one-row table to the removal stored procedure.
                TSParmEditor editor = (TSParmEditor)e;
                DataRow dr = ((Control)editor.TSParmIEditor).Tag as DataRow;
                DataTable dtDoorParmGoupDetail = new DataTable();
                dtDoorParmGoupDetail.Columns.Add("DoorParmGoupDetailID", typeof(long));
                DataRow drDoorParmGoupDetailNew = dtDoorParmGoupDetail.NewRow();
                drDoorParmGoupDetailNew["DoorParmGoupDetailID"] = dr["DoorParmGoupDetailID"];

                dtDoorParmGoupDetail.Rows.Add(drDoorParmGoupDetailNew);
                dtDoorParmGoupDetail.AcceptChanges();
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1003202, dtDoorParmGoupDetail,
                    ref dvAll, ref dsAll);
                EventArgs emta = new EventArgs();
                // The host is notified with the removed editor as sender after the server call
                // returns.
                OnAfterParmEditorRemove(e, emta);

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
            finally
            {
                pnlMove.ResumeLayout(false);
                pnlMove.PerformLayout();
            }

        }

        #endregion
        /// <summary>
        /// 获取所有参数ID
        /// </summary>
        /// <returns></returns>
        private string GetParmList()
        {
            // Joins the BOMDoorParmID of every placed editor with commas, skipping DBNull, for
            // example "12,15,40". Returns an empty string when no editor has an ID.
            String strRet = "";
            foreach (var item in this.pnlMove.DictControlRect)
            {
                var editor = item.Key as TSParmEditor;
                var dr = ((Control)editor.TSParmIEditor).Tag as DataRow;
                if (dr["BOMDoorParmID"] != DBNull.Value)
                {
                    if (strRet != "")
                        strRet += ",";
                    strRet += dr["BOMDoorParmID"].ToString();
                }
            }
            return strRet;
        }
        /// <summary>
        /// 将新参数加入参数面板
        /// </summary>
        /// <param name="drList"></param>
        void LoadNewDoorParamType(List<DataRow> drList)
        {
            foreach (DataRow dr in drList)
            {
                string BOMParmCode = dr["BOMParmCode"].ToString().TrimEnd();
                string name = "ParmCode" + BOMParmCode;

                // Duplicates are checked by name only against m_dicParmControlEx, not against
                // m_dicParmControl from the initial build.
                if (!this.m_dicParmControlEx.ContainsKey(name))
                {
                    ZalveZa.UIControl.ITSEditor ctl = GenerateControl(dr);
                    this.m_dicParmControlEx.Add(name, ctl);

                    TSParmEditor meterEditor = null;
                    // New editors follow the same blue-caption and wrapping rules as the initial
                    // build.
                    if (ctl is ITSEditorNew && ((ITSEditorNew)ctl).CaculateCanEdit)
                    {
                        ctl.CaptionForeColor = Color.Blue;
                    }
                    if (ctl is ITSEditorNew)
                        meterEditor = new TSParmEditor((ITSEditorNew)ctl, EditorMode.Edit);
                    else if (ctl is TSTextBox)
                        meterEditor = new TSParmEditor((TSTextBox)ctl, EditorMode.Edit);
                    else if (ctl is TSCheckBox)
                        meterEditor = new TSParmEditor((TSCheckBox)ctl, EditorMode.Edit);
                    if (meterEditor == null) continue;
                    // Only drag-drop and removal handlers are attached here.
                    meterEditor.EndDragDropEvent += new EndDragDropHandle(m_meterEditor_EndDragDropEvent);
                    meterEditor.AfterRemoveParmEditorEvent += new EventHandler(m_meterEditor_AfterRemoveParmEditorEvent);

                    // New editors are inserted through pnlMove instead of being placed at stored
                    // coordinates.
                    this.pnlMove.InsertNewControl(meterEditor, 2);
                }
            }
        }

        #region 增加参数

        /// <summary>
        /// 增加参数,直接打开相关参数窗口
        /// </summary>
        private void tsButtonAddParam_Click(object sender, EventArgs e)
        {
            try
            {

                // The IDs already on the panel are passed to the dialog. Any rows it returns in
                // LstReturn are added as editors after it closes.
                frmAllParam AddParam = new frmAllParam(GetParmList());
                RequestPage.ShowDialogPage(AddParam);
                List<DataRow> drList = AddParam.LstReturn;
                if (drList != null && drList.Count > 0)
                {
                    LoadNewDoorParamType(drList);
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// The container owns timer1 and pnlMove, which are created with it and disposed through
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.GroupBox groupBox1;
        private TSPanelMove pnlMove;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on explicit disposal, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// groupBox1 fills the control, pnlMove is docked to the top of it with auto-scroll, and
        /// the 1-pixel pnlBottom is docked at the bottom of pnlMove.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pnlMove = new TSPanelMove(this.components);
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.pnlMove.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pnlMove);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(728, 342);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "";
            // 
            // pnlMove
            // 
            this.pnlMove.AutoScroll = true;
            this.pnlMove.Controls.Add(this.pnlBottom);
            this.pnlMove.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMove.Location = new System.Drawing.Point(3, 17);
            this.pnlMove.MaxRowCount = 4;
            this.pnlMove.Name = "pnlMove";
            this.pnlMove.Size = new System.Drawing.Size(722, 309);
            this.pnlMove.TabIndex = 2;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 308);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(722, 1);
            this.pnlBottom.TabIndex = 1;
            // 
            // TSGroupParmPanelEx
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "TSGroupParmPanelEx";
            this.Size = new System.Drawing.Size(728, 342);
            this.groupBox1.ResumeLayout(false);
            this.pnlMove.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
