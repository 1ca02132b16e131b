/*
 * Builds a WinForms panel of parameter editors for one door header and reads their edited values
 * back. ParmPanelInit fetches the parameter rows through a stored-procedure call and turns each
 * row into either a check box or an editor with a lookup prompt. It then places each control on a
 * grid panel by the row's EditorRow, EditorColumn and EditorWidth. Every control keeps its source
 * DataRow in Tag, and that row is how SetParmValue, GetParmValue and GetParmValuesStr match
 * controls to values. ReadOnly and IsHideParmEditorCode only take effect on controls built
 * afterwards, so set them before calling ParmPanelInit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.Enums;

using ZalveZa.UIBase_Perm.Controls;
using ZalveZa.PageCommon;
using ZalveZa.Helper;

namespace ZalveZa.SM.SLDraw
{
    public class TSSMParmPanel : UserControl
    {
        public StringDict mPageParam;
        private long mlBOMDoorHeaderID;
        /// <summary>
        /// View over the table loaded by ParmPanelInit; it stays null until then, and while it is
        /// null GetParmValue returns null and GetParmValuesStr returns empty strings.
        /// </summary>
        private DataView mdvParms;
        /// <summary>
        /// Editors in the same order as the loaded rows, each with its source DataRow in Tag; it is
        /// null until ParmPanelInit runs, and the read and write methods walk it.
        /// </summary>
        private List<ITSEditor> listTSEditors;
        /// <summary>
        /// Read only by CreateTSTextBox, so a change affects only editors built by a later
        /// ParmPanelInit.
        /// </summary>
        private bool mblnReadOnly = false;
        private bool mblnIsHideParmEditorCode = false;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gpbAll;
        private ZalveZa.UIControl.TSAutoPanel pnlGroupParm;

        public TSSMParmPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置参数值是否可编辑
        /// </summary>
        public bool ReadOnly
        {
            // Has no effect on controls that already exist; call ParmPanelInit again to apply it.
            set { mblnReadOnly = value; }
        }

        /// <summary>
        /// 参数是否显示参数代码
        /// </summary>
        /// <remarks>
        /// 显示参数中文时默认不显示括号里的参数代码
        /// </remarks>
        public bool IsHideParmEditorCode
        {
            // True shows only the parameter name; false appends the code in brackets, e.g.
            // "Width(W1)". Like ReadOnly, it applies only to controls built later.
            set { mblnIsHideParmEditorCode = value; }
        }

        /// <summary>
        /// 开启编辑状态
        /// </summary>
        public void EnterDesignMode()
        {
            // The panel's config flag is set before it is told to enter design mode, and
            // ExitDesignMode clears it in the same order.
            pnlGroupParm.IsShowConfigInDesgionMode = true;
            pnlGroupParm.EnterDesignMode();
        }

        /// <summary>
        /// 关闭编辑状态
        /// </summary>
        public void ExitDesignMode()
        {
            pnlGroupParm.IsShowConfigInDesgionMode = false;
            pnlGroupParm.ExitDesignMode();
        }

        /// <summary>
        /// 根据门ID获得对应的参数
        /// </summary>
        /// <param name="lBOMDoorHeaderID"></param>
        public void ParmPanelInit(long lBOMDoorHeaderID)
        {
            // Rebuilds everything from scratch. Any exception is passed to
            // WinFunction.DealWithError rather than thrown, so a failed load leaves a partly
            // filled or empty panel.
            try
            {
                //初始化对象集合                
                listTSEditors = new List<ITSEditor>();
                mlBOMDoorHeaderID = lBOMDoorHeaderID;
                // Leaves design mode and suspends layout before the old controls are removed, so
                // the rebuild does not trigger a layout pass for every control added.
                this.ExitDesignMode();
                pnlGroupParm.SuspendLayout();
                ClearParmControls();

                //获取数据，创建对象,添加对象到listTSEditors
                DataTable dt = GetBOMDoorParmInfo(lBOMDoorHeaderID).ToTable();
                DataRow drTmp = null;
                mdvParms = new DataView(dt);
                int rowCount = mdvParms.Table.Rows.Count;
                int maxRow = 0;
                Dictionary<Control, DataRow> listControlTableMap = new Dictionary<Control, DataRow>();

                // First pass: build one control per row and find the highest EditorRow. Placement
                // waits for the second pass, after every control exists.
                for (int j = 0; j < rowCount; j++)
                {
                    drTmp = (DataRow)mdvParms[j].Row;
                    // A null EditorRow counts as row 0.
                    int row = drTmp["EditorRow"] == DBNull.Value ? 0 : Convert.ToInt32(drTmp["EditorRow"]);
                    if (row > maxRow)
                    {
                        maxRow = row;
                    }
                    // Controls are new objects, so they can never be duplicate dictionary keys.
                    ITSEditor itsEditor = CreateTSTextBox(drTmp);
                    listControlTableMap.Add((Control)itsEditor, drTmp);
                    listTSEditors.Add(itsEditor);
                }
                // Each grid row gets 25 pixels plus a 30-pixel margin. For example, a highest
                // EditorRow of 3 gives 4 * 25 + 30 = 130.
                this.Height = (maxRow + 1) * 25 + 30;

                //定位
                foreach (KeyValuePair<Control, DataRow> item in listControlTableMap)
                {
                    // Second pass: null column defaults to 0 and null width to 1 cell. Row span is
                    // always 1 here.
                    drTmp = item.Value;
                    int row = drTmp["EditorRow"] == DBNull.Value ? 0 : Convert.ToInt32(drTmp["EditorRow"]);
                    int column = drTmp["EditorColumn"] == DBNull.Value ? 0 : Convert.ToInt32(drTmp["EditorColumn"]);
                    int width = drTmp["EditorWidth"] == DBNull.Value ? 1 : Convert.ToInt32(drTmp["EditorWidth"]);
                    int rowSpan = 1;
                    AddControl2Panel(item.Key, item.Key.Name.ToString(), false, 0, column, row, width, rowSpan);
                }
            }
            catch (Exception e)
            {
                WinFunction.DealWithError(e);
            }
            finally
            {
                // Runs even after an error, so the panel never stays with layout suspended.
                pnlGroupParm.ResumeLayout(true);
            }
        }

        /// <summary>
        /// 添加控件到面板并定位
        /// </summary>
        private void AddControl2Panel(Control ctl, string strName, bool blnNewLine, int iIndex, int column, int row, int width, int rowSpan)
        {
            // The control is added to the panel before SetControlPosition is called on it.
            pnlGroupParm.Controls.Add(ctl);
            ctl.Margin = new Padding(0);
            // Height is 20 pixels per spanned row, and a span of 0 counts as 1. For example, a
            // span of 3 gives 60.
            if (rowSpan == 0 || rowSpan == 1)
            {
                ctl.Height = 20;
            }
            else
            {
                ctl.Height = 20 * rowSpan;
            }
            pnlGroupParm.SetControlPosition(ctl, column, row, width, rowSpan);
        }

        /// <summary>
        /// 创建相应的控件
        /// </summary>
        /// <param name="drParm"></param>
        /// <returns></returns>
        private ITSEditor CreateTSTextBox(DataRow drParm)
        {
            bool flag = false;
            string strDefaultValue = drParm["DefaultValue"].ToString().TrimEnd();
            string strParmCode = drParm["BOMParmCode"].ToString().TrimEnd();
            string strParmName = drParm["BOMParmName"].ToString().TrimEnd();
            // DoorParmDBType and NCodeRefMember (three lines down) are converted without a DBNull
            // check, so both must be non-null in every row.
            int dbType = Convert.ToInt16(drParm["DoorParmDBType"]);
            int iParmCodeContent = drParm["ParmCodeContent"] == DBNull.Value ? 0 : Convert.ToInt16(drParm["ParmCodeContent"].ToString().TrimEnd());
            int nClassID = 0;
            byte typeRef = Convert.ToByte(drParm["NCodeRefMember"]);
            int controlType = 0;
            // A null CanBeEmpty counts as true (empty allowed), and a null CaculateCanEdit as
            // false. The first value is passed to editor.CanBeEmpty below.
            bool isDisabled = (drParm["CanBeEmpty"] == DBNull.Value) ? true : Convert.ToBoolean(drParm["CanBeEmpty"]);
            bool isEditChanged = (drParm["CaculateCanEdit"] == DBNull.Value) ? false : Convert.ToBoolean(drParm["CaculateCanEdit"]);
            int digitCount = drParm["ParmDigitsType"] == DBNull.Value ? 0 : Convert.ToInt32(drParm["ParmDigitsType"]);
            bool blnIsCDBConfig = false;
            string strFormat = "";

            //设置输入字符串格式
            if (dbType == 2 || digitCount == 0)
            {
                strFormat = "0";
            }
            else
            {
                strFormat = "0.";
                for (int i = 0; i < digitCount; i++)
                {
                    strFormat = strFormat + "0";
                }
            }

            // IsDBTypeDiff is optional; when the column exists and is true, the caption is drawn
            // in red.
            if (drParm.Table.Columns.Contains("IsDBTypeDiff"))
            {
                blnIsCDBConfig = Convert.ToBoolean(drParm["IsDBTypeDiff"]);
            }

            if (mblnReadOnly)
            {
                flag = true;
            }

            if (drParm["NCodeClassID"] != DBNull.Value)
            {
                nClassID = Convert.ToInt32(drParm["NCodeClassID"]);
            }
            if (drParm["ControlType"] != DBNull.Value)
            {
                controlType = Convert.ToInt32(drParm["ControlType"]);
            }

            // ControlType 3 returns a check box here, so none of the editor or prompt setup below
            // applies to it. The box is checked only when the default is "1" or "true" in any
            // letter case.
            if (controlType == 3)
            {
                TSCheckBox chk = new TSCheckBox();
                chk.Width = 100;
                chk.Height = 20;
                chk.Name = "ParmCode" + strParmCode;
                chk.Caption = mblnIsHideParmEditorCode ? strParmName : strParmName + "(" + strParmCode + ")";
                chk.Tag = drParm;
                chk.ReadOnly = flag;
                chk.Checked = (strDefaultValue == "1" || strDefaultValue.ToLower() == "true");
                if (blnIsCDBConfig)
                {
                    chk.CaptionForeColor = Color.Red;
                }
                return chk;
            }

            ITSEditorNew editor = new ITSEditorNew();
            editor.FormatString = strFormat;
            editor.Visible = true;
            // An editor flagged CaculateCanEdit gets a blue caption and skips the ReadOnly
            // assignment, so it stays editable even when the panel is read-only.
            if (isEditChanged)
            {
                editor.CaptionForeColor = Color.Blue;
                editor.CaculateCanEdit = isEditChanged;
            }
            else
            {
                editor.ReadOnly = flag;
                editor.CaptionForeColor = Color.Black;
            }
            // Set after the blue/black choice, so red wins whenever the type-difference flag is
            // true.
            if (blnIsCDBConfig)
            {
                editor.CaptionForeColor = Color.Red;
            }
            // An empty default leaves both the stored value and the text untouched.
            if (strDefaultValue != "")
            {
                editor.Value4DB = strDefaultValue;
                editor.Text = strDefaultValue;
            }

            //是否可以为空
            editor.CanBeEmpty = isDisabled;
            //是否计算参数可修改
            editor.CaculateCanEdit = isEditChanged;
            editor.Tag = drParm;
            editor.Name = "ParmCode" + strParmCode;
            editor.Caption = mblnIsHideParmEditorCode ? strParmName : strParmName + "(" + strParmCode + ")";

            // DoorParmDBType 2 and 3 are left-aligned strings. Every other type is a double,
            // except that type 4 becomes a date further down, but only when no lookup class
            // applies.
            if (dbType == 2 || dbType == 3)
            {
                editor.TSValueType = enTSTextBoxValueType.StringType;
                editor.TextAlign = HorizontalAlignment.Left;
            }
            else
            {
                editor.TSValueType = enTSTextBoxValueType.DoubleType;
            }

            // Content code 155 forces a class ID of 3, so such rows enter the prompt branch even
            // when NCodeClassID is null.
            if (iParmCodeContent == 155)
            {
                nClassID = 3;
            }

            // The prompt setup below is chosen by ParmCodeContent first: 100-104, then 155, then
            // 105-109. ControlType is consulted only when none of these matches.
            if (nClassID > 0)
            {
                if (iParmCodeContent == 155)
                {
                    editor.PromptBizObjCreated += new ZalveZa.Controls.PromptBizObjCreatedEventHandler(editor_PromptBizObjCreated);
                }

                // This branch and the 155 branch differ only in tree class, business object and
                // ValueMember (ID here, Text there). Both attach ITSEditor_PromptClick.
                if (iParmCodeContent >= 100 && iParmCodeContent <= 104)
                {
                    editor.CodeColumnName = "ItemNCode";
                    editor.fTVNCodeClassID = 1009;
                    editor.IDColumnName = "ItemNCodeID";
                    editor.IncludeNCodeForbidden = false;
                    editor.NCodeClassID = 3;
                    editor.PopupManageButtonVisible = false;
                    editor.PromptBizObjID = 10016;
                    editor.PromptButtonType = enPromptButtonType.Search;
                    editor.TextColumnName = "ItemNCodeName";
                    editor.TSEditorStyle = EditorStyle.Office2007;
                    editor.ValueMember = enTSTextBoxMemberType.ID;
                    editor.ListColumns.Clear();
                    editor.ListColumns.Add("ItemNCodeName");
                    editor.PromptClick += new PromptClickEventHandler(ITSEditor_PromptClick);
                }
                else if (iParmCodeContent == 155)
                {
                    editor.CodeColumnName = "ItemNCode";
                    editor.fTVNCodeClassID = 2071;
                    editor.IDColumnName = "ItemNCodeID";
                    editor.IncludeNCodeForbidden = false;
                    editor.NCodeClassID = 3;
                    editor.PopupManageButtonVisible = false;
                    editor.PromptBizObjID = 10245;
                    editor.PromptButtonType = enPromptButtonType.Search;
                    editor.TextColumnName = "ItemNCodeName";
                    editor.TSEditorStyle = EditorStyle.Office2007;
                    editor.ValueMember = enTSTextBoxMemberType.Text;
                    editor.ListColumns.Clear();
                    editor.ListColumns.Add("ItemNCodeName");
                    editor.PromptClick += new PromptClickEventHandler(ITSEditor_PromptClick);
                }
                else if (iParmCodeContent >= 105 && iParmCodeContent <= 109)
                {
                    editor.CodeColumnName = "NCode";
                    editor.fTVNCodeClassID = 2062;
                    editor.IDColumnName = "NCodeItemID";
                    editor.IncludeNCodeForbidden = false;
                    editor.NCodeClassID = 2062;
                    editor.PopupManageButtonVisible = false;
                    editor.PromptBizObjID = 303;
                    editor.PromptButtonType = enPromptButtonType.Search;
                    editor.TextColumnName = "NCodeName";
                    editor.TSEditorStyle = EditorStyle.Office2007;
                    editor.ValueMember = enTSTextBoxMemberType.ID;
                    editor.ListColumns.Clear();
                    editor.ListColumns.Add("NCode");
                    editor.ListColumns.Add("NCodeName");
                }
                else
                {
                    // ControlType 2 gives a drop-down and 4 gives a search that accepts values not
                    // in the list. Any other value gives an ellipsis prompt on a different
                    // business object, with no column setup.
                    switch (controlType)
                    {
                        case 2:
                            {
                                editor.PromptButtonType = enPromptButtonType.DropDown;
                                editor.PromptBizObjID = 303;
                                editor.IDColumnName = "NCodeItemID";
                                editor.CodeColumnName = "NCode";
                                editor.TextColumnName = "NCodeName";
                                editor.ListColumns.Add("NCode");
                                editor.ListColumns.Add("NCodeName");
                                // NCodeRefMember 1 makes the editor hold and show the code; any
                                // other value makes it use the name text. The same choice sets
                                // PromptReturnField below.
                                if (typeRef == 1)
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
                                break;
                            }
                        case 4:
                            {
                                editor.PromptButtonType = enPromptButtonType.Search;
                                editor.PromptBizObjID = 303;
                                editor.IDColumnName = "NCodeItemID";
                                editor.CodeColumnName = "NCode";
                                editor.TextColumnName = "NCodeName";
                                editor.ListColumns.Add("NCode");
                                editor.ListColumns.Add("NCodeName");
                                editor.PromptStepAllowNotExists = true;
                                if (typeRef == 1)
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
                                break;
                            }
                        default:
                            {
                                editor.PromptButtonType = enPromptButtonType.Ellipsis;
                                editor.PromptBizObjID = 301;
                                break;
                            }
                    }
                    editor.PopupManageButtonVisible = false;
                    // Both class IDs come from the row's NCodeClassID, or 3 for content 155.
                    editor.fTVNCodeClassID = nClassID;
                    editor.NCodeClassID = nClassID;
                    editor.PromptReturnField = (typeRef == 1) ? "NCode" : "NCodeName";
                }
                // Every editor that has a lookup class also gets this handler, which fills the
                // prompt's page parameters.
                editor.PromptParmsNeed += new ZalveZa.Controls.PromptParmsNeedEventHandler(editor_PromptParmsNeed);
            }
            else if (dbType == 4)
            {
                editor.TSValueType = enTSTextBoxValueType.DateTimeType;
                editor.FormatString = "yyyy-MM-dd";
            }

            // These sizes are provisional; AddControl2Panel resets the height when the control is
            // placed.
            editor.Height = 20;
            editor.Width = 100;
            return editor;
        }

        /// <summary>
        /// Attached for content codes 100-104 and 155. It only sets Handled on the click arguments.
        /// </summary>
        void ITSEditor_PromptClick(object sender, PromptClickEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Attached only for content code 155; it sets the prompt's customer criteria string.
        /// </summary>
        void editor_PromptBizObjCreated(object sender, ZalveZa.Controls.PromptBizObjCreatedArgs e)
        {
            try
            {
                e.CriteriaCustomer = "ItemType=20";
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Fills the page parameters a prompt asks for, based on the ParmCodeContent in the
        /// sender's Tag row. Each key is set through the indexer when present and added otherwise,
        /// because Add would throw on an existing key.
        /// </summary>
        void editor_PromptParmsNeed(object sender, ZalveZa.Controls.PromptParmsNeedArgs e)
        {
            try
            {
                ITSEditorNew ctlTmp = (ITSEditorNew)sender;
                DataRow dr = ((ZalveZa.Controls.TSEditor)sender).Tag as DataRow;
                int iParmCodeContent = dr["ParmCodeContent"] == DBNull.Value ? 0 : Convert.ToInt16(dr["ParmCodeContent"].ToString().TrimEnd());

                // Content 100-104 always sends class "3" and TreeType "3". Every other content
                // code sends the editor's own tree class ID and TreeType "5"; for content 155 that
                // is "2071".
                if (iParmCodeContent >= 100 && iParmCodeContent <= 104)
                {
                    if (e.PageParms.ContainsKey("NCodeClassID"))
                    {
                        e.PageParms["NCodeClassID"] = "3";
                    }
                    else
                    {
                        e.PageParms.Add("NCodeClassID", "3");
                    }

                    if (e.PageParms.ContainsKey("TreeType"))
                    {
                        e.PageParms["TreeType"] = "3";
                    }
                    else
                    {
                        e.PageParms.Add("TreeType", "3");
                    }
                }
                else
                {
                    if (e.PageParms.ContainsKey("NCodeClassID"))
                    {
                        e.PageParms["NCodeClassID"] = ctlTmp.fTVNCodeClassID.ToString();//设置物料类型
                    }
                    else
                    {
                        e.PageParms.Add("NCodeClassID", ctlTmp.fTVNCodeClassID.ToString());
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
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 清空窗口值
        /// </summary>
        public void ClearAllParms()
        {
            // Clears the list and removes the controls, but mdvParms keeps the last loaded view.
            // After this, GetParmValue returns an empty table instead of null.
            if (listTSEditors != null)
            {
                listTSEditors.Clear();
            }
            ClearParmControls();
        }

        /// <summary>
        /// Removes the editor controls from the panel and disposes them.
        /// </summary>
        private void ClearParmControls()
        {
            // The controls are copied first because Controls.Clear empties the collection without
            // disposing them. Each one is then disposed explicitly to release it.
            Control[] oldControls = pnlGroupParm.Controls.Cast<Control>().ToArray();
            pnlGroupParm.Controls.Clear();
            foreach (Control ctl in oldControls)
            {
                ctl.Dispose();
            }
        }



        /// <summary>
        /// 根据门Doorheaderid获得对应的参数信息及值
        /// </summary>
        /// <returns></returns>
        private DataView GetBOMDoorParmInfo(long lBOMDoorHeaderID)
        {
            // Builds a one-row parameter table holding only BOMDoorHeaderID, with BOMHeaderID left
            // null, and passes it to procedure 34904. The view comes back through the ref
            // argument.
            DataSet ds = null;
            DataView dv = null;
            DataTable dtCreated = new DataTable();
            dtCreated.Columns.Add("BOMHeaderID", typeof(Int64));
            dtCreated.Columns.Add("BOMDoorHeaderID", typeof(Int64));
            DataRow drCreated = dtCreated.NewRow();
            drCreated["BOMDoorHeaderID"] = lBOMDoorHeaderID;
            dtCreated.Rows.Add(drCreated);

            // Marks the single row as unchanged before the table is handed to ExecuteSP.
            dtCreated.AcceptChanges();
            //根据门获取门参数
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(34904, dtCreated, ref dv, ref ds);
            return dv;
        }


        /// <summary>
        /// 获取参数值（编辑后的参数值）
        /// </summary>
        /// <returns></returns>
        public DataTable GetParmValue()
        {
            // Returns one row per editor, in list order. Each row is a copy of the control's
            // source row plus a BOMDoorParmValue string column.
            if (mdvParms != null)
            {
                //创建临时表存放修改的参数值
                DataTable dtValue = mdvParms.Table.Clone();
                dtValue.Columns.Add("BOMDoorParmValue", typeof(string));
                //复制门参数信息到临时表dtValue
                foreach (ITSEditor itsEditor in listTSEditors)
                {
                    if (itsEditor is TSCheckBox)
                    {
                        TSCheckBox checBox = itsEditor as TSCheckBox;
                        DataRow drForm = checBox.Tag as DataRow;
                        // ImportRow appends a copy, so the value is written to the last row rather
                        // than to the control's own Tag row.
                        dtValue.ImportRow(drForm);
                        // The check box stores its bool, which the string column holds as "True"
                        // or "False".
                        dtValue.Rows[dtValue.Rows.Count - 1]["BOMDoorParmValue"] = checBox.Checked;
                    }
                    else
                    {
                        ZalveZa.Controls.TSEditor tstextbox = itsEditor as ZalveZa.Controls.TSEditor;
                        DataRow drForm = tstextbox.Tag as DataRow;
                        dtValue.ImportRow(drForm);
                        dtValue.Rows[dtValue.Rows.Count - 1]["BOMDoorParmValue"] = tstextbox.Value4DB.ToString();
                    }
                }
                return dtValue;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// 设置门参数显示值值(由门对象获得门参数值）
        /// </summary>
        /// <param name="dtParmValue"></param>
        public void SetParmValue(DataTable dtParmValue)
        {
            // Matches values to controls by BOMDoorParmID. A control with no matching row keeps
            // its current value.
            DataView dv = new DataView(dtParmValue);
            try
            {
                foreach (ITSEditor itsEditor in listTSEditors)
                {
                    long lBOMDoorParmID = 0;
                    if (itsEditor is TSCheckBox)
                    {
                        TSCheckBox checkBox = itsEditor as TSCheckBox;
                        DataRow drForm = checkBox.Tag as DataRow;
                        lBOMDoorParmID = Convert.ToInt64(drForm["BOMDoorParmID"]);
                        // The filter is rebuilt for each control from its numeric ID, e.g.
                        // "BOMDoorParmID=42".
                        dv.RowFilter = ("BOMDoorParmID=" + lBOMDoorParmID);
                        if (dv.Count > 0)
                        {
                            // A null value unchecks the box. Any other value must convert to an
                            // Int16, so "0" unchecks and "1" checks.
                            checkBox.Checked = dv[0]["BOMDoorParmValue"] != DBNull.Value && Convert.ToBoolean(Convert.ToInt16(dv[0]["BOMDoorParmValue"]));
                        }
                        continue;
                    }
                    else
                    {
                        ZalveZa.Controls.TSEditor editor = itsEditor as ZalveZa.Controls.TSEditor;
                        DataRow dr = editor.Tag as DataRow;
                        lBOMDoorParmID = Convert.ToInt64(dr["BOMDoorParmID"]);
                        dv.RowFilter = ("BOMDoorParmID=" + lBOMDoorParmID);
                        if (dv.Count > 0)
                        {
                            editor.Value4DB = dv[0]["BOMDoorParmValue"];
                        }
                    }
                }
            }
            finally
            {
                // The view is disposed even when a conversion above throws.
                if (dv != null)
                {
                    dv.Dispose();
                }
            }
        }

        /// <summary>
        /// 获得参数值字符串
        /// </summary>
        /// <param name="strCodes"></param>
        /// <param name="strValues"></param>
        /// <param name="strBOMDoorParmIsVerifyStr"></param>
        public void GetParmValuesStr(out string strCodes, out string strValues, out string strBOMDoorParmIsVerifyStr)
        {
            // Produces three parallel strings joined by carriage returns, one entry per parameter
            // with a code. For example, a checked box "A" followed by an editor "B" holding 12.5
            // gives codes "A\rB", values "1\r12.5" and verify flags "0\r0".
            strCodes = "";
            strValues = "";
            strBOMDoorParmIsVerifyStr = "";
            if (mdvParms != null)
            {
                foreach (ITSEditor itsEditor in listTSEditors)
                {
                    if (itsEditor is TSCheckBox)
                    {
                        TSCheckBox checBox = itsEditor as TSCheckBox;
                        DataRow drForm = checBox.Tag as DataRow;
                        // Rows with an empty BOMParmCode are skipped before any separator is
                        // written, so the three strings stay aligned with no empty entries.
                        if (drForm["BOMParmCode"].ToString() == "")
                        {
                            continue;
                        }
                        // A separator is written before every entry except the first.
                        if (strCodes != "")
                        {
                            strCodes = strCodes + "\r";
                            strValues = strValues + "\r";
                            strBOMDoorParmIsVerifyStr = strBOMDoorParmIsVerifyStr + "\r";
                        }
                        strCodes = strCodes + drForm["BOMParmCode"].ToString().TrimEnd();
                        strValues = strValues + ((checBox.Checked) ? "1" : "0");
                        strBOMDoorParmIsVerifyStr = strBOMDoorParmIsVerifyStr + "0";
                    }
                    else
                    {
                        ZalveZa.Controls.TSEditor tstextbox = itsEditor as ZalveZa.Controls.TSEditor;
                        DataRow drForm = tstextbox.Tag as DataRow;
                        if (drForm["BOMParmCode"].ToString() == "")
                        {
                            continue;
                        }
                        int iParmCodeContent = drForm["ParmCodeContent"] == DBNull.Value ? 0 : Convert.ToInt16(drForm["ParmCodeContent"].ToString().TrimEnd());
                        if (strCodes != "")
                        {
                            strCodes = strCodes + "\r";
                            strValues = strValues + "\r";
                            strBOMDoorParmIsVerifyStr = strBOMDoorParmIsVerifyStr + "\r";
                        }
                        strCodes = strCodes + drForm["BOMParmCode"].ToString().TrimEnd();
                        // Content 100-109 sends the selected ID when one exists; otherwise, and
                        // for all other content, it sends the stored value with trailing spaces
                        // trimmed.
                        if (iParmCodeContent >= 100 && iParmCodeContent <= 109 && tstextbox.SelectedID != null)
                        {
                            strValues = strValues + tstextbox.SelectedID.ToString().TrimEnd();
                        }
                        else
                        {
                            strValues = strValues + tstextbox.Value4DB.ToString().TrimEnd();
                        }
                        strBOMDoorParmIsVerifyStr = strBOMDoorParmIsVerifyStr + "0";
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer container if one exists, then lets the base class dispose the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The group box fills the control and holds the auto panel, which also fills it. The panel
        /// starts with zero rows and columns and scrolls when the editors overflow it.
        /// </summary>
        private void InitializeComponent()
        {
            this.gpbAll = new System.Windows.Forms.GroupBox();
            this.pnlGroupParm = new ZalveZa.UIControl.TSAutoPanel();
            this.gpbAll.SuspendLayout();
            this.SuspendLayout();
            // 
            // gpbAll
            // 
            this.gpbAll.Controls.Add(this.pnlGroupParm);
            this.gpbAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpbAll.Location = new System.Drawing.Point(0, 0);
            this.gpbAll.Name = "gpbAll";
            this.gpbAll.Size = new System.Drawing.Size(617, 569);
            this.gpbAll.TabIndex = 0;
            this.gpbAll.TabStop = false;
            // 
            // pnlGroupParm
            // 
            this.pnlGroupParm.AutoScroll = true;
            this.pnlGroupParm.ColumnCount = 0;
            this.pnlGroupParm.DesignModeMinColumnCount = 8;
            this.pnlGroupParm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGroupParm.IsShowConfigInDesgionMode = false;
            this.pnlGroupParm.Location = new System.Drawing.Point(3, 17);
            this.pnlGroupParm.Name = "pnlGroupParm";
            this.pnlGroupParm.RowCount = 0;
            this.pnlGroupParm.Size = new System.Drawing.Size(611, 549);
            this.pnlGroupParm.TabIndex = 9;
            // 
            // TSSMParmPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gpbAll);
            this.Name = "TSCMParmPanel";
            this.Size = new System.Drawing.Size(617, 569);
            this.gpbAll.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
