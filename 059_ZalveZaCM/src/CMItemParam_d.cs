/*
 * Edits one parameter that belongs to a header ID. The constructor fills the drop-down editors
 * from constant and class lookups. When the parameter ID is nonzero, it then loads that
 * parameter's row and copies its fields onto the controls. SetControlsStyle holds the rules that
 * switch controls between read-only and editable from the meaning, use type and data type
 * selections, and it runs again after loading, after selection changes and after prompt returns.
 * Saving builds one row from the loaded record overlaid with the control values, sends it to a
 * create or modify procedure, then reloads the record and sets IsChangeParm.
 */
#region 命名空间...

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Controls;
using ZalveZa.UIControl;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.AppShop;
using ZalveZa.PageCommon;
using ZalveZa.Styles;
using ZalveZa.Helper;
using ZalveZa.WP;
using ZalveZa.BaseType;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

#endregion

namespace ZalveZa.CM
{
    /// <summary>
    /// Page opened with a parameter ID and a header ID; a parameter ID of 0 opens it for a new
    /// parameter.
    /// </summary>
    public class CMItemParam_d : UIPageBase
    {

        #region 属性…

        /// <summary>
        /// The constructor resets this to false, and only a save that returns no server message
        /// sets it to true, so the host can tell that something was written.
        /// </summary>
        public bool IsChangeParm { get { return this.m_bIsChangeParm; } }

        /// <summary>
        /// Starts as the constructor argument; after a successful create it holds the ID returned
        /// by the server.
        /// </summary>
        public long BOMDoorParmID { get { return this.m_lBOMDoorParmID; } }

        /// <summary>
        /// Last row read from the server for this parameter. It is set when the constructor loads
        /// an existing parameter and replaced after each save that finds the row, and it stays null
        /// for a new parameter until then.
        /// </summary>
        public DataRow DRParam
        {
            get { return this.m_drParam; }
        }

        #endregion

        #region 枚举...

        /// <summary>
        /// 数据入口参数状态
        /// </summary>
        enum enItemParamState
        {
            /// <summary>
            /// Chosen when the page is opened with a parameter ID of 0; a create that returns an ID
            /// switches the page to Modify, so later saves update the same record.
            /// </summary>
            Create,
            Modify
        }

        #endregion

        #region 字段...

        private long m_lBOMDoorParmID = 0;

        /// <summary>
        /// Header the parameter belongs to; it is part of every record lookup filter, is written
        /// into the saved row, and is never changed after construction.
        /// </summary>
        private long m_lBOMDoorHeaderID = 0;

        /// <summary>
        /// Decides which procedure btnSave_Click calls and whether CheckParmChanged asks the server
        /// first.
        /// </summary>
        private enItemParamState m_ItemParamState = enItemParamState.Create;

        private DataRow m_drParam = null;

        private bool m_bIsChangeParm = false;

        /// <summary>
        /// Value-range editor, created on the first click of the range link and reused on later
        /// clicks so edits made in the popup are kept. A change of the referenced class clears it,
        /// and btnSave_Click reads it only when it is not null.
        /// </summary>
        private ctlParmValueLimit m_ctlParmValueLimit = null;

        #endregion

        #region 构造函数…

        public CMItemParam_d(long lBOMDoorParmID, long lBOMDoorHeaderID)
        {
            InitializeComponent();

            // Only rbDefaultFormula gets a CheckedChanged handler. Because both radio buttons sit
            // in the same container, checking one unchecks the other, so the handler also runs
            // when rbProduceFormula is picked.
            this.txtParmCodeContent.TextChanged += new EventHandler(txtParmCodeContent_TextChanged);
            this.txtParmCodeContent.PromptReturn += new PromptReturnEventHandler(txtParmCodeContent_PromptReturn);
            this.rbDefaultFormula.CheckedChanged += new EventHandler(rbFormula_CheckedChanged);

            // Applies permission checks for a fixed function ID to the toolbar buttons; the
            // created object is not stored.
            new PerformVerifyPermission(this.toolStrip1, 10033);

            // Colors are applied before any data is loaded; TSStyleChanged also runs on later
            // style changes.
            this.TSStyleChanged();

            this.DialogSizeAuto = true;

            // Replaces the designer resource images with the current style's button images.
            btnClose.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnClose");

            btnSave.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnSave");

            this.m_bIsChangeParm = false;

            this.m_lBOMDoorParmID = lBOMDoorParmID;
            this.m_lBOMDoorHeaderID = lBOMDoorHeaderID;

            // A nonzero ID means an existing record is being edited; 0 means a new one.
            if (lBOMDoorParmID != 0)
            {
                this.m_ItemParamState = enItemParamState.Modify;
            }
            else
            {
                this.m_ItemParamState = enItemParamState.Create;
            }

            // Data sources must be bound before EnterParmToUI runs, because SelectEditorValue
            // returns without selecting anything when an editor has no DataSource.
            this.GenerateDataSourceView();

            if (this.m_ItemParamState == enItemParamState.Modify)
            {
                // If no row matches, m_drParam stays null and the controls keep their default
                // selections, while the state stays Modify.
                DataRow drParam = this.GetClientParam();

                if (drParam != null)
                {
                    this.m_drParam = drParam;
                    this.EnterParmToUI(drParam);
                }
            }

            // Added last, so the help button is appended after the close and save buttons.
            this.AddHelperButton();
        }

        #endregion

        #region 内部方法…
        /// <summary>
        /// Keeps one formula box editable: txtBOMFormula is editable only while rbProduceFormula is
        /// checked, and txtDefaultFormula only while it is not.
        /// </summary>
        private void rbFormula_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.txtBOMFormula.ReadOnly = !this.rbProduceFormula.Checked;
                this.txtDefaultFormula.ReadOnly = this.rbProduceFormula.Checked;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Picking a meaning from the prompt list presets five editors. Values 100–104 and 105–109
        /// both set data type 2, control type 4, format 0 and use type 1, and differ only in the
        /// class ID, 3 or 2062. Values outside both ranges leave the editors as they are. For
        /// example, picking 107 selects class 2062, and the style pass then makes the six preset
        /// editors read-only.
        /// </summary>
        private void txtParmCodeContent_PromptReturn(object sender, PromptReturnArgs e)
        {
            try
            {
                // The value comes from the chosen prompt row, not from SelectedID; a non-numeric
                // ConstValue throws and is reported by DealWithError.
                int nParmCodeContent = Convert.ToInt32(e.SelectedDataRow["ConstValue"]);

                if (nParmCodeContent >= 100 && nParmCodeContent <= 104)
                {
                    this.txtDoorParmDBType.Value4DB = 2;
                    this.txtControlType.Value4DB = 4;
                    this.txtFormatString.Value4DB = 0;
                    this.txtDoorParmUseType.SelectedID = 1;
                    this.txtNCodeRefMember.SelectedID = 3;
                }
                else if (nParmCodeContent >= 105 && nParmCodeContent <= 109)
                {
                    this.txtDoorParmDBType.Value4DB = 2;
                    this.txtControlType.Value4DB = 4;
                    this.txtFormatString.Value4DB = 0;
                    this.txtDoorParmUseType.SelectedID = 1;
                    this.txtNCodeRefMember.SelectedID = 2062;
                }

                SetControlsStyle();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void SetControlsReadOnly(int nParmCodeContent)
        {
            bool bReadOnly = false;

            if ((nParmCodeContent >= 100 && nParmCodeContent <= 104) || (nParmCodeContent >= 105 && nParmCodeContent <= 109))
            {
                bReadOnly = true;
            }

            this.txtControlType.ReadOnly = bReadOnly;
            this.txtDoorParmDBType.ReadOnly = bReadOnly;
            this.txtDefaultValue.ReadOnly = bReadOnly;
            this.txtFormatString.ReadOnly = bReadOnly;
            this.txtDoorParmUseType.ReadOnly = bReadOnly;
            this.txtNCodeRefMember.ReadOnly = bReadOnly;
        }

        private void txtParmCodeContent_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs view query 49804 filtered on both the parameter ID and the header ID, and returns
        /// the first matching row, or null when nothing matches.
        /// </summary>
        private DataRow GetClientParam()
        {
            DataRow drParam = null;

            DataView dvParam = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49804, "BOMDoorParmID=" + this.m_lBOMDoorParmID.ToString() + " and BOMDoorHeaderID=" + this.m_lBOMDoorHeaderID.ToString());

            if (dvParam.Count <= 0)
            {
                return drParam;
            }

            drParam = ((DataRowView)dvParam[0]).Row;

            return drParam;
        }

        /// <summary>
        /// 把客户机数据入口参数内容显示到窗体上
        /// </summary>
        private void EnterParmToUI(DataRow drParam)
        {
            if (drParam["ParmCodeContent"].ToString().TrimEnd() != "")
            {
                Convert.ToInt32(drParam["ParmCodeContent"]);
            }

            // Every field is read as text so it can be compared with the list text in the editors.
            // DBNull turns into an empty string, which matches no constant row but does match the
            // blank row added to the class list.
            string strDoorParmDBType = drParam["DoorParmDBType"].ToString();
            string strControlType = drParam["ControlType"].ToString();
            string strParmDigitsType = drParam["ParmDigitsType"].ToString();
            string strDefaultValue = drParam["DefaultValue"].ToString();
            string strDoorParmUseType = drParam["DoorParmUseType"].ToString();
            string strNCodeClassID = drParam["NCodeClassID"].ToString();
            string strParamFormula = drParam["ParamFormula"].ToString();
            string strBOMFormula = drParam["BOMDoorParmFormula"].ToString();
            string strBOMParmName = drParam["BOMParmName"].ToString();
            string strDescription = drParam["Description"].ToString();
            string strBOMParmCode = drParam["BOMParmCode"].ToString();
            // Trimmed here because SelectEditorValue trims only the list side before it compares.
            string strParmCodeContent = drParam["ParmCodeContent"].ToString().TrimEnd();

            // Set before the SetControlsStyle call at the end, so the style pass decides the final
            // read-only state of the formula boxes. The column must hold a value, because
            // Convert.ToBoolean throws on DBNull.
            this.rbProduceFormula.Checked = Convert.ToBoolean(drParam["UseSpecialParmFormula"]);

            // Use types 0 and 2 carry no referenced class, so the class editor is cleared instead
            // of being matched.
            if (strDoorParmUseType.Equals("0") || strDoorParmUseType.Equals("2"))
            {
                this.txtNCodeRefMember.Value4DB = DBNull.Value;
            }
            else
            {
                this.SelectEditorValue(this.txtNCodeRefMember, "NCodeClassID", strNCodeClassID);
            }

            // Each call selects the first list row whose trimmed column text equals the stored
            // value; all of them run before the style pass reads the selections.
            this.SelectEditorValue(this.txtControlType, "ConstValue", strControlType);
            this.SelectEditorValue(this.txtDoorParmUseType, "ConstValue", strDoorParmUseType);
            this.SelectEditorValue(this.txtDoorParmDBType, "ConstValue", strDoorParmDBType);
            this.SelectEditorValue(this.txtFormatString, "ConstValue", strParmDigitsType);
            this.SelectEditorValue(this.txtParmCodeContent, "ConstValue", strParmCodeContent);

            this.txtParamCode.Value4DB = strBOMParmCode;
            // Stored formulas are placed crosswise: BOMDoorParmFormula goes to txtDefaultFormula
            // and ParamFormula to txtBOMFormula, the same pairing that btnSave_Click writes back.
            this.txtDefaultFormula.Value4DB = strBOMFormula;
            this.txtDefaultValue.Value4DB = strDefaultValue;
            this.txtBOMFormula.Value4DB = strParamFormula;
            this.txtParamName.Value4DB = strBOMParmName;
            this.txtDescription.Value4DB = strDescription;
            this.txtCaculateEdit.Checked = Convert.ToBoolean(drParam["CaculateCanEdit"]);

            // For use type 2 the checkbox is left alone, because SetControlsStyle forces it
            // unchecked and disabled. Otherwise it shows the inverse of CanBeEmpty, which
            // btnSave_Click inverts back.
            if (strDoorParmUseType != "2")
            {
                this.txtCanNoBeEmpty.Checked = !Convert.ToBoolean(drParam["CanBeEmpty"]);
            }

            this.SetControlsStyle();
        }

        /// <summary>
        /// 按指定列的值选中编辑框中的行
        /// </summary>
        private void SelectEditorValue(TSEditor editor, string strColumnName, string strValue)
        {
            // Scans the editor's DataView in its current sort order, and the first match wins, so
            // later duplicates are never selected. With no data source or no match, the selection
            // stays unchanged.
            if (editor.DataSource == null)
            {
                return;
            }

            // The data source is treated as a DataView, as GenerateDataSourceView binds it; any
            // other type throws an InvalidCastException here.
            int nCount = ((System.Data.DataView)editor.DataSource).Count;

            for (int i = 0; i < nCount; i++)
            {
                if (((System.Data.DataView)editor.DataSource)[i][strColumnName].ToString().TrimEnd() == strValue)
                {
                    editor.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Shared by the use-type and data-type editors. It is attached at the end of
        /// GenerateDataSourceView, so the initial bindings there do not reach it.
        /// </summary>
        private void txtEditor_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.SetControlsStyle();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 取常量表中指定字段的数据
        /// </summary>
        private DataView GetConstView(string strFieldName)
        {
            // Returns the constant-table rows for one field. Without the App_GTCalculate
            // permission, values 50, 51 and the 100 to 120 range are filtered out, so the meanings
            // that drive the presets in txtParmCodeContent_PromptReturn are listed only when that
            // permission is on. Callers pass fixed field names, which are placed between single
            // quotes.
            string strFilter = "";

            if (ApplicationPermission.App_GTCalculate)
            {
                strFilter = "FieldName='" + strFieldName + "'";
            }
            else
            {
                strFilter = "ConstValue not in (50,51) and ConstValue not between 100 and 120 and FieldName='" + strFieldName + "'";
            }

            return (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(18700, strFilter);
        }

        /// <summary>
        /// Builds the filter for the class list. It keeps classes with Forbidden=0 and ShowType=90,
        /// adds classes 3 and 2062 when App_GTCalculate is on, and then removes every class ID
        /// returned by query 1025400. For example, if that query returns 5 and 8, the filter
        /// without the permission becomes "(Forbidden=0 and ShowType=90) and NCodeClassID not in
        /// (5,8)".
        /// </summary>
        private DataView GetNCodeClassDataSource()
        {
            string strSQL = "";

            bool bApp_GTCalculate = ApplicationPermission.App_GTCalculate;

            if (bApp_GTCalculate)
            {
                strSQL = "((Forbidden=0 and ShowType=90) or NCodeClassID = 3 or NCodeClassID=2062)";
            }
            else
            {
                strSQL = "(Forbidden=0 and ShowType=90)";
            }

            DataView dvNCodeClass = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1025400, "");

            string strDefaultClassID = "";

            // Joins the IDs with commas, putting a comma before every ID except the first.
            foreach (DataRowView drvNCodeClass in dvNCodeClass)
            {
                if (strDefaultClassID != "")
                {
                    strDefaultClassID += ",";
                }

                strDefaultClassID = strDefaultClassID + drvNCodeClass["NCodeClassID"].ToString();
            }

            // With no rows to exclude, no clause is added, so the filter never contains an empty
            // "not in ()" list.
            if (strDefaultClassID != "")
            {
                // The exclusion applies to the whole parenthesized group, so an excluded ID is
                // dropped even if it is 3 or 2062.
                strSQL = strSQL + " and NCodeClassID not in (" + strDefaultClassID + ")";
            }

            return (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34800, strSQL);
        }

        private void txtNCodeRefMember_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Dropping the cached control makes the next link click build one for the newly
                // selected class. Until then, btnSave_Click sends an empty value table.
                m_ctlParmValueLimit = null;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }


        /// <summary>
        /// 填充各编辑框的数据源
        /// </summary>
        private void GenerateDataSourceView()
        {
            // Each drop-down shows one text column. IDColumnName, set below, decides what
            // SelectedID returns, and SetControlsStyle and btnSave_Click read that value.
            this.txtControlType.ListColumns.Clear();
            this.txtControlType.ListColumns.Add("ConstText");

            this.txtDoorParmDBType.ListColumns.Clear();
            this.txtDoorParmDBType.ListColumns.Add("ConstText");

            this.txtFormatString.ListColumns.Clear();
            this.txtFormatString.ListColumns.Add("ConstText");

            this.txtDoorParmUseType.ListColumns.Clear();
            this.txtDoorParmUseType.ListColumns.Add("ConstText");

            this.txtNCodeRefMember.ListColumns.Clear();
            this.txtNCodeRefMember.ListColumns.Add("NCodeClassName");

            this.txtParmCodeContent.ListColumns.Clear();
            this.txtParmCodeContent.ListColumns.Add("ConstText");

            DataView dvControlType = this.GetConstView("ControlType");

            this.txtControlType.IDColumnName = "ConstValue";
            this.txtControlType.CodeColumnName = "ConstText";
            this.txtControlType.TextColumnName = "ConstText";

            // Only control types below 9 are offered; the filter is set on the view before it is
            // bound.
            dvControlType.RowFilter = "ConstValue<9";

            this.txtControlType.DataSource = dvControlType;
            // Every editor starts on its first row, so SelectedID has a value when
            // SetControlsStyle runs at the end.
            this.txtControlType.SelectedIndex = 0;

            DataView dvParmDBType = this.GetConstView("DoorParmDBType");

            this.txtDoorParmDBType.IDColumnName = "ConstValue";
            this.txtDoorParmDBType.CodeColumnName = "ConstText";
            this.txtDoorParmDBType.TextColumnName = "ConstText";
            this.txtDoorParmDBType.DataSource = dvParmDBType;
            this.txtDoorParmDBType.SelectedIndex = 0;

            DataView dvDecimalLength = this.GetConstView("ParmDigitsType");

            this.txtFormatString.IDColumnName = "ConstValue";
            this.txtFormatString.CodeColumnName = "ConstText";
            this.txtFormatString.TextColumnName = "ConstText";
            this.txtFormatString.DataSource = dvDecimalLength;
            this.txtFormatString.SelectedIndex = 0;

            DataView dvDoorParmUseType = this.GetConstView("DoorParmUseType");

            this.txtDoorParmUseType.IDColumnName = "ConstValue";
            this.txtDoorParmUseType.CodeColumnName = "ConstText";
            this.txtDoorParmUseType.TextColumnName = "ConstText";
            this.txtDoorParmUseType.DataSource = dvDoorParmUseType;
            this.txtDoorParmUseType.SelectedIndex = 0;

            DataView dvParmCodeContent = this.GetConstView("ParmCodeContent");

            this.txtParmCodeContent.IDColumnName = "ConstValue";
            this.txtParmCodeContent.CodeColumnName = "ConstText";
            this.txtParmCodeContent.TextColumnName = "ConstText";
            this.txtParmCodeContent.DataSource = dvParmCodeContent;
            this.txtParmCodeContent.SelectedIndex = 0;

            DataView dvNCodeClass = GetNCodeClassDataSource();

            // A blank row is appended to the underlying table so the user can pick no class. Its
            // NCodeClassID is DBNull, and the name sort places null names first, so the
            // SelectedIndex of 0 below lands on it.
            DataRow drEmpty = dvNCodeClass.Table.NewRow();
            dvNCodeClass.Table.Rows.Add(drEmpty);

            dvNCodeClass.Sort = "NCodeClassName asc";

            this.txtNCodeRefMember.IDColumnName = "NCodeClassID";
            this.txtNCodeRefMember.CodeColumnName = "NCodeClassName";
            this.txtNCodeRefMember.TextColumnName = "NCodeClassName";
            this.txtNCodeRefMember.DataSource = dvNCodeClass;
            this.txtNCodeRefMember.SelectedIndex = 0;

            // Runs once with the default selections; EnterParmToUI runs it again after loading a
            // record.
            this.SetControlsStyle();

            // Attached only after all editors are bound and selected, so the SelectedIndex
            // assignments above do not reach these handlers.
            this.txtDoorParmUseType.SelectedIndexChanged += new EventHandler(txtEditor_SelectedIndexChanged);
            this.txtDoorParmDBType.SelectedIndexChanged += new EventHandler(txtEditor_SelectedIndexChanged);
            this.txtNCodeRefMember.SelectedIndexChanged += new EventHandler(txtNCodeRefMember_SelectedIndexChanged);
        }

        /// <summary>
        /// 按参数含义、输入类型和数据类型设置各控件的状态
        /// </summary>
        private void SetControlsStyle()
        {
            // Applies three layers in order. Meaning 100–109 locks the six preset editors and
            // stops. Otherwise the use type sets the class editor, the formula boxes, the radio
            // buttons, the range link and the checkbox. Last, the data type sets the format
            // editor. Example: meaning 0, use type 2 and data type 1 give a read-only class
            // editor, a disabled range link, formula boxes that follow the radio choice, a cleared
            // and disabled checkbox, and a read-only format editor.
            int nParmCodeContent = 0;

            if (this.txtParmCodeContent.SelectedID != null)
            {
                nParmCodeContent = Convert.ToInt32(this.txtParmCodeContent.SelectedID);
            }

            // The early return skips the later rules, so the formula boxes, radio buttons, range
            // link and checkbox keep whatever state they had before.
            if (nParmCodeContent >= 100 && nParmCodeContent <= 109)
            {
                this.txtControlType.ReadOnly = true;
                this.txtDoorParmDBType.ReadOnly = true;
                this.txtDefaultValue.ReadOnly = true;
                this.txtFormatString.ReadOnly = true;
                this.txtDoorParmUseType.ReadOnly = true;
                this.txtNCodeRefMember.ReadOnly = true;
                return;
            }

            // All six editors are unlocked first, so moving out of the 100–109 range undoes an
            // earlier lock.
            this.txtControlType.ReadOnly = false;
            this.txtDoorParmDBType.ReadOnly = false;
            this.txtDefaultValue.ReadOnly = false;
            this.txtFormatString.ReadOnly = false;
            this.txtDoorParmUseType.ReadOnly = false;
            this.txtNCodeRefMember.ReadOnly = false;

            if (this.txtDoorParmUseType.SelectedID != null)
            {
                int nDoorParmUseType = Convert.ToInt32(this.txtDoorParmUseType.SelectedID);

                if (nDoorParmUseType == 0 || nDoorParmUseType == 2)
                {
                    this.txtNCodeRefMember.ReadOnly = true;

                    // For use types 0 and 2, the range link is usable only with meaning 155, which
                    // lblParamLimit_LinkClicked handles with class ID 0.
                    this.lblParamLimit.Enabled = (nParmCodeContent == 155);

                    if (nDoorParmUseType == 2)
                    {
                        this.rbProduceFormula.Enabled = true;
                        this.rbDefaultFormula.Enabled = true;
                        this.txtBOMFormula.ReadOnly = !this.rbProduceFormula.Checked;
                        this.txtDefaultFormula.ReadOnly = this.rbProduceFormula.Checked;
                        // A use-type-2 parameter is therefore saved with CanBeEmpty true, since
                        // btnSave_Click stores the inverse of this checkbox.
                        this.txtCanNoBeEmpty.Checked = false;
                        this.txtCanNoBeEmpty.Enabled = false;
                    }
                    else
                    {
                        this.rbProduceFormula.Enabled = false;
                        this.rbDefaultFormula.Enabled = false;
                        this.txtBOMFormula.ReadOnly = true;
                        this.txtDefaultFormula.ReadOnly = true;
                        this.txtCanNoBeEmpty.Enabled = true;
                    }
                }
                else
                {
                    // Any other use type makes both formula boxes read-only; this branch does not
                    // change the radio buttons' Enabled state.
                    this.txtBOMFormula.ReadOnly = true;
                    this.txtDefaultFormula.ReadOnly = true;
                    this.txtNCodeRefMember.ReadOnly = false;
                    this.lblParamLimit.Enabled = true;
                    this.txtCanNoBeEmpty.Enabled = true;
                }
            }

            // With no data type selected, the format editor keeps the state set above.
            if (this.txtDoorParmDBType.SelectedID == null)
            {
                return;
            }

            // Only data type 3 leaves the format editor editable; any other value, such as 2,
            // makes it read-only.
            this.txtFormatString.ReadOnly = Convert.ToInt32(this.txtDoorParmDBType.SelectedID) != 3;
        }

        /// <summary>
        /// 修改已使用的参数前由服务器检查并询问用户
        /// </summary>
        private void CheckParmChanged(long lBOMDoorParmID, string strBOMParamName, int nParmDigitsType, int nControlType, out bool bRet, out string strReturnMsg)
        {
            // Sends the parameter ID, name, digits type and control type to procedure 34906. They
            // travel as a one-row table nested in a single transport row. bRet stays true when no
            // result comes back or the returned message is blank. A non-blank message is shown as
            // a confirmation, and bRet becomes false unless the user answers Yes. strReturnMsg
            // holds the server text either way.
            bRet = true;

            strReturnMsg = "";

            DataTable dtParm = new DataTable();

            dtParm.Columns.Add("BOMDoorParmID", typeof(long));
            dtParm.Columns.Add("BOMParmName", typeof(string));
            dtParm.Columns.Add("ParmDigitsType", typeof(int));
            dtParm.Columns.Add("ControlType", typeof(int));

            DataRow drParm = dtParm.NewRow();

            drParm["BOMDoorParmID"] = lBOMDoorParmID;

            drParm["BOMParmName"] = strBOMParamName;

            drParm["ParmDigitsType"] = nParmDigitsType;

            drParm["ControlType"] = nControlType;

            dtParm.Rows.Add(drParm);

            dtParm.AcceptChanges();

            DataTable dtTrans = new DataTable();

            // The inner table is carried as a cell value in the DTParm column; the ReturnMsg cell
            // is left unset.
            dtTrans.Columns.Add("DTParm", typeof(DataTable));
            dtTrans.Columns.Add("ReturnMsg", typeof(string));

            DataRow drTrans = dtTrans.NewRow();

            drTrans["DTParm"] = dtParm;

            dtTrans.Rows.Add(drTrans);

            dtTrans.AcceptChanges();

            DataView dvResult = null;

            DataSet ds = null;

            PageCommonHelper.ClientExcuteSQL.ExecuteSP(34906, dtTrans, ref dvResult, ref ds);

            // A missing result table or an empty result counts as no objection; the code relies on
            // ExecuteSP assigning ds.
            if (ds.Tables.Count <= 0)
            {
                return;
            }

            if (ds.Tables[0].Rows.Count <= 0)
            {
                return;
            }

            // The message is read from the '@ReturnMsg' column of the first result row.
            strReturnMsg = ds.Tables[0].Rows[0]["@ReturnMsg"].ToString().TrimEnd();

            if (strReturnMsg == "")
            {
                return;
            }

            if (WinFunction.ShowConfirmMessage(strReturnMsg) != DialogResult.Yes)
            {
                bRet = false;
                return;
            }

            bRet = true;
        }

        /// <summary>
        /// 弹出参数值域页面
        /// </summary>
        private void lblParamLimit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the value-range popup at the mouse position. Meaning 155 uses class ID 0 and
            // works even with no class selected. Any other meaning needs a selected class,
            // otherwise the click does nothing.
            try
            {
                int nParmCodeContent = 0;

                if (this.txtParmCodeContent.SelectedID != null)
                {
                    nParmCodeContent = Convert.ToInt32(this.txtParmCodeContent.SelectedID);
                }

                if (this.txtNCodeRefMember.SelectedID == null && nParmCodeContent != 155)
                {
                    return;
                }

                string strClassID;

                if (nParmCodeContent == 155)
                {
                    strClassID = "0";
                }
                else
                {
                    strClassID = this.txtNCodeRefMember.SelectedID.ToString();
                }

                // A DBNull ID turns into empty text and stops here, before Convert.ToInt64 could
                // throw.
                if (strClassID == "")
                {
                    return;
                }

                // 如果当前没有值域,创建一个新的ctlParmValueLimit
                if (this.m_ctlParmValueLimit == null)
                {
                    // The control is built from the header, parameter, class and meaning in effect
                    // at the first click. Later clicks reuse it even if the meaning has changed,
                    // until a class change clears it.
                    this.m_ctlParmValueLimit = new ctlParmValueLimit(this.m_lBOMDoorHeaderID, this.m_lBOMDoorParmID, Convert.ToInt64(strClassID), nParmCodeContent);
                }

                // Each click creates a new popup container around the same cached control.
                TSPopupContainer ctlContainer = new TSPopupContainer(this.lblParamLimit, this.m_ctlParmValueLimit);

                System.Drawing.Point pt = System.Windows.Forms.Control.MousePosition;

                ctlContainer.Show(new Point(pt.X, pt.Y));
            }
            catch (Exception er)
            {
                WinFunction.DealWithError(er);
            }
        }

        /// <summary>
        /// 在工具栏上添加帮助按钮
        /// </summary>
        private void AddHelperButton()
        {
            // The button is fetched by a fixed help ID and cast to the toolbar's drop-down button
            // type before it is appended.
            ERPToolStripDropDownButton btnHelper = (ERPToolStripDropDownButton)ZalveZa.PageCommon.HelperCenter.VideoHelper.GetHelperButton(130302);

            this.toolStrip1.Items.Add(btnHelper);
        }

        /// <summary>
        /// 参数页面预出事件.
        /// </summary>
        public override void PreShowPage()
        {
            // Raises the page-ready event with fresh default arguments after the base preparation
            // has run.
            base.PreShowPage();

            UIReadyEventArgs e = new UIReadyEventArgs();

            this.OnPageReady(e);
        }

        #endregion;

        #region 重载方法...

        /// <summary>
        /// Called from the constructor as well as on style changes; the toolbar and the page both
        /// take the application background color.
        /// </summary>
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();

            Color objAppBackColor = CustomStyle.ColorAppBack;

            //设置工具栏的背景颜色
            this.toolStrip1.BackColor = objAppBackColor;

            //设置容器的背景颜色
            this.BackColor = objAppBackColor;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion;

        #region 事件方法...

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 将界面上的数据入口参数保存到服务器
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Validates, gathers the value-range table, builds one parameter row, and calls the
            // create or modify procedure. It then writes a log entry, throws any returned server
            // message, and finally reloads the row and sets the change flag. Any exception goes to
            // DealWithError and skips the reload, so IsChangeParm keeps its earlier value.
            try
            {
                bool bOK = false;

                this.Validation(out bOK);

                string strModule = "系统管理_下单参数";

                string strOpType = "操作";

                string strOpName = "系统管理_下单参数_";

                string strDescription = "";

                // Nothing is sent if an editable editor fails validation or none is found.
                if (!bOK)
                {
                    return;
                }

                // Starts as an empty table, so DTNCodeItemID receives an empty table when no
                // value-range popup was opened. The null check below matters only if GetParamValue
                // returns null.
                DataTable dtNCodeItem = new DataTable();

                if (this.m_ctlParmValueLimit != null)
                {
                    dtNCodeItem = this.m_ctlParmValueLimit.GetParamValue();
                }

                // The full record layout goes to both procedures. SessionID, LoginName and
                // BOMDoorHeaderParmID are never assigned here and stay DBNull.
                DataTable dtParam = new DataTable();

                dtParam.Columns.Add("SessionID", typeof(long));
                dtParam.Columns.Add("LoginName", typeof(string));
                dtParam.Columns.Add("BOMDoorHeaderParmID", typeof(long));
                dtParam.Columns.Add("BOMDoorHeaderID", typeof(long));
                dtParam.Columns.Add("BOMDoorParmID", typeof(long));
                dtParam.Columns.Add("BOMParmCode", typeof(string));
                dtParam.Columns.Add("BOMParmName", typeof(string));
                dtParam.Columns.Add("DoorParmIsNCode", typeof(bool));
                dtParam.Columns.Add("NCodeClassID", typeof(int));
                dtParam.Columns.Add("NCodeRefMember", typeof(int));
                dtParam.Columns.Add("DoorParmDBType", typeof(int));
                dtParam.Columns.Add("ItemAttribRefType", typeof(int));
                dtParam.Columns.Add("ControlType", typeof(int));
                dtParam.Columns.Add("ParmCodeContent", typeof(string));
                dtParam.Columns.Add("ParmDigitsType", typeof(string));
                dtParam.Columns.Add("DefaultValue", typeof(string));
                dtParam.Columns.Add("IsDisplay", typeof(bool));
                dtParam.Columns.Add("EditorRow", typeof(int));
                dtParam.Columns.Add("EditorColumn", typeof(int));
                dtParam.Columns.Add("EditorWidth", typeof(int));
                dtParam.Columns.Add("ParamType", typeof(int));
                dtParam.Columns.Add("Description", typeof(string));
                dtParam.Columns.Add("DoorParmUseType", typeof(int));
                dtParam.Columns.Add("BOMDoorParmFormula", typeof(string));
                dtParam.Columns.Add("ParamFormula", typeof(string));
                dtParam.Columns.Add("CanBeEmpty", typeof(bool));
                dtParam.Columns.Add("CaculateCanEdit", typeof(bool));
                dtParam.Columns.Add("DTNCodeItemID", typeof(DataTable));
                dtParam.Columns.Add("IsConcernHistoryPrice", typeof(bool));
                dtParam.Columns.Add("UseSpecialParmFormula", typeof(bool));

                DataRow drParm = dtParam.NewRow();

                // For an existing record, the stored columns are copied first, so fields with no
                // control on this page keep their values. The control values written below
                // overwrite the rest.
                if (this.m_drParam != null)
                {
                    drParm["BOMDoorHeaderID"] = this.m_drParam["BOMDoorHeaderID"];
                    drParm["BOMDoorParmID"] = this.m_drParam["BOMDoorParmID"];
                    drParm["BOMParmCode"] = this.m_drParam["BOMParmCode"];
                    drParm["BOMParmName"] = this.m_drParam["BOMParmName"];
                    drParm["DoorParmIsNCode"] = this.m_drParam["DoorParmIsNCode"];
                    drParm["NCodeClassID"] = this.m_drParam["NCodeClassID"];
                    drParm["NCodeRefMember"] = this.m_drParam["NCodeRefMember"];
                    drParm["DoorParmDBType"] = this.m_drParam["DoorParmDBType"];
                    drParm["ItemAttribRefType"] = this.m_drParam["ItemAttribRefType"];
                    drParm["ControlType"] = this.m_drParam["ControlType"];
                    drParm["ParmCodeContent"] = this.m_drParam["ParmCodeContent"];
                    drParm["ParmDigitsType"] = this.m_drParam["ParmDigitsType"];
                    drParm["DefaultValue"] = this.m_drParam["DefaultValue"];
                    drParm["IsDisplay"] = this.m_drParam["IsDisplay"];
                    drParm["EditorRow"] = this.m_drParam["EditorRow"];
                    drParm["EditorColumn"] = this.m_drParam["EditorColumn"];
                    drParm["EditorWidth"] = this.m_drParam["EditorWidth"];
                    drParm["ParamType"] = this.m_drParam["ParamType"];
                    drParm["DoorParmUseType"] = this.m_drParam["InputType"];
                    drParm["BOMDoorParmFormula"] = this.m_drParam["BOMDoorParmFormula"];
                    drParm["ParamFormula"] = this.m_drParam["ParamFormula"];
                    drParm["CaculateCanEdit"] = this.m_drParam["CaculateCanEdit"];
                    drParm["IsConcernHistoryPrice"] = this.m_drParam["IsConcernHistoryPrice"];
                    drParm["UseSpecialParmFormula"] = this.m_drParam["UseSpecialParmFormula"];
                }
                else
                {
                    // A new record starts with NCodeRefMember 0, and columns that have no control
                    // stay DBNull.
                    drParm["NCodeRefMember"] = 0;
                }

                if (dtNCodeItem != null)
                {
                    drParm["DTNCodeItemID"] = dtNCodeItem;
                }

                // Control values win over the copied row. The class ID falls back to 0 when
                // nothing is selected, CanBeEmpty is the inverse of the checkbox, and the two
                // formula boxes are written crosswise to match how EnterParmToUI filled them.
                drParm["BOMDoorHeaderID"] = this.m_lBOMDoorHeaderID;
                drParm["BOMParmCode"] = this.txtParamCode.Value4DB;
                drParm["ParamFormula"] = this.txtBOMFormula.Value4DB;
                drParm["BOMDoorParmFormula"] = this.txtDefaultFormula.Value4DB;
                drParm["DoorParmUseType"] = this.txtDoorParmUseType.SelectedID;
                drParm["DefaultValue"] = this.txtDefaultValue.Value4DB;
                drParm["ControlType"] = this.txtControlType.SelectedID;
                drParm["BOMParmName"] = this.txtParamName.Value4DB;
                drParm["NCodeClassID"] = this.txtNCodeRefMember.SelectedID == null ? 0 : this.txtNCodeRefMember.SelectedID;
                drParm["DoorParmDBType"] = this.txtDoorParmDBType.SelectedID;
                drParm["ParmDigitsType"] = this.txtFormatString.SelectedID;
                drParm["Description"] = this.txtDescription.Value4DB;
                drParm["CanBeEmpty"] = !this.txtCanNoBeEmpty.Checked;
                drParm["CaculateCanEdit"] = this.txtCaculateEdit.Checked;
                drParm["ParmCodeContent"] = this.txtParmCodeContent.SelectedID;
                drParm["UseSpecialParmFormula"] = this.rbProduceFormula.Checked;

                dtParam.Rows.Add(drParm);

                // The log text lists code, name, class, data type, meaning, default value, control
                // type, digits and default formula as bracketed values after their labels.
                strDescription = "参数[" + drParm["BOMParmCode"].ToString().Trim() + "][" + drParm["BOMParmName"].ToString().Trim() + "]项目类型[" + drParm["NCodeClassID"].ToString().Trim() + "]数据类型[" + drParm["DoorParmDBType"].ToString() + "]参数含义[" + drParm["ParmCodeContent"].ToString() + "]默认值[" + drParm["DefaultValue"].ToString().Trim() + "]控件类型[" + drParm["ControlType"].ToString() + "]小数位[" + drParm["ParmDigitsType"].ToString() + "]默认值公式[" + drParm["BOMDoorParmFormula"].ToString() + "]";

                string strReturn = "";

                DataView dvResult = null;

                System.Data.DataSet ds = null;

                // Procedure 1001204 creates the record. When the first result row has a non-null
                // '@BOMDoorParmID', the page adopts that ID and switches to Modify, so the reload
                // below and any later save address the new record.
                if (this.m_ItemParamState == enItemParamState.Create)
                {
                    strOpName += "";

                    PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001204, dtParam, ref dvResult, ref ds, ref strReturn);

                    if (strReturn.Trim() == "")
                    {
                        strOpType += "";
                    }
                    else
                    {
                        strOpType += "";
                        strDescription = strDescription + "" + strReturn;
                    }

                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        if (ds.Tables[0].Rows[0]["@BOMDoorParmID"] != DBNull.Value)
                        {
                            m_lBOMDoorParmID = Convert.ToInt64(ds.Tables[0].Rows[0]["@BOMDoorParmID"]);

                            m_ItemParamState = enItemParamState.Modify;
                        }
                    }
                }
                else
                {
                    strOpName += "";

                    // Empty selections become 0 for the pre-check. A No answer returns before the
                    // modify procedure runs, so nothing is saved or logged.
                    int nParmDigitsType = this.txtFormatString.SelectedID == null ? 0 : Convert.ToInt32(this.txtFormatString.SelectedID);

                    int nControlType = this.txtControlType.SelectedID == null ? 0 : Convert.ToInt32(this.txtControlType.SelectedID);

                    bool bRet;

                    string strCheckMsg;

                    // The name editor's Value4DB must not be null here, since ToString is called
                    // on it.
                    this.CheckParmChanged(this.m_lBOMDoorParmID, this.txtParamName.Value4DB.ToString(), nParmDigitsType, nControlType, out bRet, out strCheckMsg);

                    if (!bRet)
                    {
                        return;
                    }

                    PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001201, dtParam, ref dvResult, ref ds, ref strReturn);

                    if (strReturn.Trim() == "")
                    {
                        strOpType += "";
                    }
                    else
                    {
                        strOpType += "";
                        strDescription = strDescription + "" + strReturn;
                    }
                }

                // The log is written before the error check, so a save that returns a server
                // message is logged too, with that message appended to the description.
                PageCommon.CommonHelper.SysLog(strModule, strOpType, strOpName, strDescription);

                if (strReturn.Trim() != "")
                {
                    // A non-blank server message becomes an exception for the catch below, so the
                    // row is not reloaded and IsChangeParm is not set.
                    throw new Exception(strReturn);
                }

                // Reloads the saved record with the same query as GetClientParam. If a create
                // returned no ID, m_lBOMDoorParmID is still 0, and when no row matches, m_drParam
                // keeps its previous value.
                DataView dvParm = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49804, "BOMDoorParmID=" + this.m_lBOMDoorParmID.ToString() + " and BOMDoorHeaderID = " + this.m_lBOMDoorHeaderID.ToString());

                if (dvParm.Count > 0)
                {
                    this.m_drParam = ((DataRowView)dvParm[0]).Row;
                }

                // Set even when the reload found no row.
                this.m_bIsChangeParm = true;

                new ZalveZa.Controls.frmSuccess(this.Parent).Show();
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        #endregion;

        #region 本框架事件方法...

        /// <summary>
        /// 必须输入值的检查方法
        /// </summary>
        private void Validation(out bool bOK)
        {
            // Checks only direct children of the page that are editors and not read-only, in the
            // order they were added to Controls, and stops at the first one that reports a
            // message. bOK ends as the result of the last editor checked. With no editable editor
            // it stays false, and btnSave_Click then returns without saving.
            bOK = false;

            string strReturnMsg = "";

            foreach (Control ctrl in this.Controls)
            {
                if (!(ctrl is TSEditor))
                {
                    continue;
                }

                if (((TSEditor)ctrl).ReadOnly)
                {
                    continue;
                }

                bOK = ((TSTextBox)ctrl).Validation(out strReturnMsg);

                if (strReturnMsg != "")
                {
                    WinFunction.ShowNormalMessage(strReturnMsg);

                    bOK = false;

                    return;
                }
            }
        }

        #endregion;

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private ZalveZa.Controls.ERPToolButtonPerm btnSave;
        private ZalveZa.Controls.TSEditor txtParamName;
        private ZalveZa.Controls.TSEditor txtDefaultValue;
        private ZalveZa.Controls.TSEditor txtControlType;
        private ZalveZa.Controls.TSEditor txtDoorParmDBType;
        private ZalveZa.Controls.TSEditor txtFormatString;
        private ZalveZa.Controls.TSEditor txtDoorParmUseType;
        private ZalveZa.Controls.TSEditor txtNCodeRefMember;
        private System.Windows.Forms.LinkLabel lblParamLimit;
        private ZalveZa.Controls.TSEditor txtDefaultFormula;
        private ZalveZa.Controls.TSEditor txtBOMFormula;
        private ZalveZa.Controls.TSEditor txtDescription;
        private ZalveZa.Controls.TSEditor txtParamCode;
        /// <summary>
        /// Checked means the parameter must have a value; btnSave_Click saves the inverse into
        /// CanBeEmpty.
        /// </summary>
        private System.Windows.Forms.CheckBox txtCanNoBeEmpty;
        private System.Windows.Forms.CheckBox txtCaculateEdit;
        private ZalveZa.Controls.TSEditor txtParmCodeContent;
        /// <summary>
        /// This radio button and rbProduceFormula choose which formula box is editable;
        /// rbDefaultFormula starts checked.
        /// </summary>
        private System.Windows.Forms.RadioButton rbDefaultFormula;
        private System.Windows.Forms.RadioButton rbProduceFormula;

        /// <summary>
        /// Creates the controls, places and sizes them, and sets each editor's prompt options. It
        /// also attaches the btnSave, btnClose and lblParamLimit handlers, while the constructor
        /// and GenerateDataSourceView attach the others.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CMItemParam_d));
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnSave = new ZalveZa.Controls.ERPToolButtonPerm();
            this.txtParamName = new ZalveZa.Controls.TSEditor();
            this.txtDefaultValue = new ZalveZa.Controls.TSEditor();
            this.txtControlType = new ZalveZa.Controls.TSEditor();
            this.txtDoorParmDBType = new ZalveZa.Controls.TSEditor();
            this.txtFormatString = new ZalveZa.Controls.TSEditor();
            this.txtDoorParmUseType = new ZalveZa.Controls.TSEditor();
            this.txtNCodeRefMember = new ZalveZa.Controls.TSEditor();
            this.lblParamLimit = new System.Windows.Forms.LinkLabel();
            this.txtDefaultFormula = new ZalveZa.Controls.TSEditor();
            this.txtBOMFormula = new ZalveZa.Controls.TSEditor();
            this.txtDescription = new ZalveZa.Controls.TSEditor();
            this.txtParamCode = new ZalveZa.Controls.TSEditor();
            this.txtCanNoBeEmpty = new System.Windows.Forms.CheckBox();
            this.txtCaculateEdit = new System.Windows.Forms.CheckBox();
            this.txtParmCodeContent = new ZalveZa.Controls.TSEditor();
            this.rbDefaultFormula = new System.Windows.Forms.RadioButton();
            this.rbProduceFormula = new System.Windows.Forms.RadioButton();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(0, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(723, 38);
            this.label1.TabIndex = 0;
            this.label1.Text = "";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSave});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(723, 35);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "";
            // 
            // btnSave
            // 
            this.btnSave.ButtonOperationCode = null;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(33, 32);
            this.btnSave.Text = "";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtParamName
            // 
            this.txtParamName.Caption = "";
            this.txtParamName.IncludeNCodeForbidden = false;
            this.txtParamName.Location = new System.Drawing.Point(24, 88);
            this.txtParamName.Name = "txtParamName";
            this.txtParamName.NCodeClassID = 0;
            this.txtParamName.PromptBizObjID = 0;
            this.txtParamName.ResetInputPromptDataNextTime = false;
            this.txtParamName.SelectionStart = 0;
            this.txtParamName.ShowImageBox = false;
            this.txtParamName.Size = new System.Drawing.Size(217, 25);
            this.txtParamName.TabIndex = 20;
            this.txtParamName.Text = "";
            this.txtParamName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.txtParamName.WordWrap = true;
            // 
            // txtDefaultValue
            // 
            this.txtDefaultValue.CanBeEmpty = true;
            this.txtDefaultValue.Caption = "";
            this.txtDefaultValue.IncludeNCodeForbidden = false;
            this.txtDefaultValue.Location = new System.Drawing.Point(471, 119);
            this.txtDefaultValue.Name = "txtDefaultValue";
            this.txtDefaultValue.NCodeClassID = 0;
            this.txtDefaultValue.PromptBizObjID = 0;
            this.txtDefaultValue.ResetInputPromptDataNextTime = false;
            this.txtDefaultValue.SelectionStart = 0;
            this.txtDefaultValue.ShowImageBox = false;
            this.txtDefaultValue.Size = new System.Drawing.Size(233, 25);
            this.txtDefaultValue.TabIndex = 22;
            this.txtDefaultValue.Text = "";
            this.txtDefaultValue.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.txtDefaultValue.WordWrap = true;
            // 
            // txtControlType
            // 
            this.txtControlType.Caption = "";
            this.txtControlType.IncludeNCodeForbidden = false;
            this.txtControlType.Location = new System.Drawing.Point(24, 120);
            this.txtControlType.Name = "txtControlType";
            this.txtControlType.NCodeClassID = 0;
            this.txtControlType.PromptBizObjID = 0;
            this.txtControlType.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDown;
            this.txtControlType.ResetInputPromptDataNextTime = false;
            this.txtControlType.SelectionStart = 0;
            this.txtControlType.ShowImageBox = false;
            this.txtControlType.Size = new System.Drawing.Size(217, 25);
            this.txtControlType.TabIndex = 23;
            this.txtControlType.Text = "";
            this.txtControlType.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Integer;
            this.txtControlType.WordWrap = true;
            // 
            // txtDoorParmDBType
            // 
            this.txtDoorParmDBType.Caption = "";
            this.txtDoorParmDBType.IncludeNCodeForbidden = false;
            this.txtDoorParmDBType.Location = new System.Drawing.Point(252, 120);
            this.txtDoorParmDBType.Name = "txtDoorParmDBType";
            this.txtDoorParmDBType.NCodeClassID = 0;
            this.txtDoorParmDBType.PromptBizObjID = 0;
            this.txtDoorParmDBType.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDown;
            this.txtDoorParmDBType.ResetInputPromptDataNextTime = false;
            this.txtDoorParmDBType.SelectionStart = 0;
            this.txtDoorParmDBType.ShowImageBox = false;
            this.txtDoorParmDBType.Size = new System.Drawing.Size(208, 25);
            this.txtDoorParmDBType.TabIndex = 24;
            this.txtDoorParmDBType.Text = "";
            this.txtDoorParmDBType.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Integer;
            this.txtDoorParmDBType.WordWrap = true;
            // 
            // txtFormatString
            // 
            this.txtFormatString.CanBeEmpty = true;
            this.txtFormatString.Caption = "";
            this.txtFormatString.IncludeNCodeForbidden = false;
            this.txtFormatString.Location = new System.Drawing.Point(24, 151);
            this.txtFormatString.Name = "txtFormatString";
            this.txtFormatString.NCodeClassID = 0;
            this.txtFormatString.PromptBizObjID = 0;
            this.txtFormatString.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDown;
            this.txtFormatString.ResetInputPromptDataNextTime = false;
            this.txtFormatString.SelectionStart = 0;
            this.txtFormatString.ShowImageBox = false;
            this.txtFormatString.Size = new System.Drawing.Size(215, 25);
            this.txtFormatString.TabIndex = 25;
            this.txtFormatString.Text = "";
            this.txtFormatString.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.txtFormatString.WordWrap = true;
            // 
            // txtDoorParmUseType
            // 
            this.txtDoorParmUseType.Caption = "";
            this.txtDoorParmUseType.IncludeNCodeForbidden = false;
            this.txtDoorParmUseType.Location = new System.Drawing.Point(252, 151);
            this.txtDoorParmUseType.Name = "txtDoorParmUseType";
            this.txtDoorParmUseType.NCodeClassID = 0;
            this.txtDoorParmUseType.PromptBizObjID = 0;
            this.txtDoorParmUseType.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDown;
            this.txtDoorParmUseType.ResetInputPromptDataNextTime = false;
            this.txtDoorParmUseType.SelectionStart = 0;
            this.txtDoorParmUseType.ShowImageBox = false;
            this.txtDoorParmUseType.Size = new System.Drawing.Size(208, 25);
            this.txtDoorParmUseType.TabIndex = 26;
            this.txtDoorParmUseType.Text = "";
            this.txtDoorParmUseType.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.txtDoorParmUseType.WordWrap = true;
            // 
            // txtNCodeRefMember
            // 
            this.txtNCodeRefMember.Caption = "";
            this.txtNCodeRefMember.IncludeNCodeForbidden = false;
            this.txtNCodeRefMember.Location = new System.Drawing.Point(471, 151);
            this.txtNCodeRefMember.Name = "txtNCodeRefMember";
            this.txtNCodeRefMember.NCodeClassID = 0;
            this.txtNCodeRefMember.PromptBizObjID = 0;
            this.txtNCodeRefMember.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDown;
            this.txtNCodeRefMember.ResetInputPromptDataNextTime = false;
            this.txtNCodeRefMember.SelectionStart = 0;
            this.txtNCodeRefMember.ShowImageBox = false;
            this.txtNCodeRefMember.Size = new System.Drawing.Size(233, 25);
            this.txtNCodeRefMember.TabIndex = 27;
            this.txtNCodeRefMember.Text = "";
            this.txtNCodeRefMember.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.txtNCodeRefMember.WordWrap = true;
            // 
            // lblParamLimit
            // 
            this.lblParamLimit.Location = new System.Drawing.Point(610, 179);
            this.lblParamLimit.Name = "lblParamLimit";
            this.lblParamLimit.Size = new System.Drawing.Size(94, 13);
            this.lblParamLimit.TabIndex = 28;
            this.lblParamLimit.TabStop = true;
            this.lblParamLimit.Text = "";
            this.lblParamLimit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblParamLimit_LinkClicked);
            // 
            // txtDefaultFormula
            // 
            this.txtDefaultFormula.CanBeEmpty = true;
            this.txtDefaultFormula.Caption = "";
            this.txtDefaultFormula.IncludeNCodeForbidden = false;
            this.txtDefaultFormula.Location = new System.Drawing.Point(44, 194);
            this.txtDefaultFormula.Name = "txtDefaultFormula";
            this.txtDefaultFormula.NCodeClassID = 0;
            this.txtDefaultFormula.PromptBizObjID = 0;
            this.txtDefaultFormula.ResetInputPromptDataNextTime = false;
            this.txtDefaultFormula.SelectionStart = 0;
            this.txtDefaultFormula.ShowImageBox = false;
            this.txtDefaultFormula.Size = new System.Drawing.Size(660, 25);
            this.txtDefaultFormula.TabIndex = 29;
            this.txtDefaultFormula.Text = "";
            this.txtDefaultFormula.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.txtDefaultFormula.WordWrap = true;
            // 
            // txtBOMFormula
            // 
            this.txtBOMFormula.CanBeEmpty = true;
            this.txtBOMFormula.Caption = "";
            this.txtBOMFormula.IncludeNCodeForbidden = false;
            this.txtBOMFormula.Location = new System.Drawing.Point(44, 224);
            this.txtBOMFormula.Name = "txtBOMFormula";
            this.txtBOMFormula.NCodeClassID = 0;
            this.txtBOMFormula.PromptBizObjID = 0;
            this.txtBOMFormula.ResetInputPromptDataNextTime = false;
            this.txtBOMFormula.SelectionStart = 0;
            this.txtBOMFormula.ShowImageBox = false;
            this.txtBOMFormula.Size = new System.Drawing.Size(660, 25);
            this.txtBOMFormula.TabIndex = 30;
            this.txtBOMFormula.Text = "";
            this.txtBOMFormula.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.txtBOMFormula.WordWrap = true;
            // 
            // txtDescription
            // 
            this.txtDescription.CanBeEmpty = true;
            this.txtDescription.Caption = "";
            this.txtDescription.IncludeNCodeForbidden = false;
            this.txtDescription.Location = new System.Drawing.Point(24, 255);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.NCodeClassID = 0;
            this.txtDescription.PromptBizObjID = 0;
            this.txtDescription.ResetInputPromptDataNextTime = false;
            this.txtDescription.SelectionStart = 0;
            this.txtDescription.ShowImageBox = false;
            this.txtDescription.Size = new System.Drawing.Size(680, 56);
            this.txtDescription.TabIndex = 31;
            this.txtDescription.Text = "";
            this.txtDescription.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.txtDescription.WordWrap = false;
            // 
            // txtParamCode
            // 
            this.txtParamCode.Caption = "";
            this.txtParamCode.IncludeNCodeForbidden = false;
            this.txtParamCode.Location = new System.Drawing.Point(252, 88);
            this.txtParamCode.Name = "txtParamCode";
            this.txtParamCode.NCodeClassID = 0;
            this.txtParamCode.PromptBizObjID = 0;
            this.txtParamCode.ResetInputPromptDataNextTime = false;
            this.txtParamCode.SelectionStart = 0;
            this.txtParamCode.ShowImageBox = false;
            this.txtParamCode.Size = new System.Drawing.Size(208, 25);
            this.txtParamCode.TabIndex = 32;
            this.txtParamCode.Text = "";
            this.txtParamCode.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.txtParamCode.WordWrap = true;
            // 
            // txtCanNoBeEmpty
            // 
            this.txtCanNoBeEmpty.AutoSize = true;
            this.txtCanNoBeEmpty.Location = new System.Drawing.Point(471, 53);
            this.txtCanNoBeEmpty.Name = "txtCanNoBeEmpty";
            this.txtCanNoBeEmpty.Size = new System.Drawing.Size(48, 16);
            this.txtCanNoBeEmpty.TabIndex = 33;
            this.txtCanNoBeEmpty.Text = "";
            this.txtCanNoBeEmpty.UseVisualStyleBackColor = true;
            // 
            // txtCaculateEdit
            // 
            this.txtCaculateEdit.AutoSize = true;
            this.txtCaculateEdit.Location = new System.Drawing.Point(561, 53);
            this.txtCaculateEdit.Name = "txtCaculateEdit";
            this.txtCaculateEdit.Size = new System.Drawing.Size(96, 16);
            this.txtCaculateEdit.TabIndex = 34;
            this.txtCaculateEdit.Text = "";
            this.txtCaculateEdit.UseVisualStyleBackColor = true;
            // 
            // txtParmCodeContent
            // 
            this.txtParmCodeContent.Caption = "";
            this.txtParmCodeContent.CodeColumnName = "ConstText";
            this.txtParmCodeContent.IDColumnName = "ConstValue";
            this.txtParmCodeContent.IncludeNCodeForbidden = false;
            this.txtParmCodeContent.Location = new System.Drawing.Point(471, 88);
            this.txtParmCodeContent.Name = "txtParmCodeContent";
            this.txtParmCodeContent.NCodeClassID = 0;
            this.txtParmCodeContent.PromptBizObjID = 187;
            this.txtParmCodeContent.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDown;
            this.txtParmCodeContent.ResetInputPromptDataNextTime = false;
            this.txtParmCodeContent.SelectionStart = 0;
            this.txtParmCodeContent.ShowImageBox = false;
            this.txtParmCodeContent.Size = new System.Drawing.Size(233, 25);
            this.txtParmCodeContent.TabIndex = 36;
            this.txtParmCodeContent.Text = "";
            this.txtParmCodeContent.TextColumnName = "ConstText";
            this.txtParmCodeContent.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.txtParmCodeContent.WordWrap = true;
            // 
            // rbDefaultFormula
            // 
            this.rbDefaultFormula.AutoSize = true;
            this.rbDefaultFormula.Checked = true;
            this.rbDefaultFormula.Location = new System.Drawing.Point(24, 198);
            this.rbDefaultFormula.Name = "rbDefaultFormula";
            this.rbDefaultFormula.Size = new System.Drawing.Size(14, 13);
            this.rbDefaultFormula.TabIndex = 37;
            this.rbDefaultFormula.TabStop = true;
            this.rbDefaultFormula.UseVisualStyleBackColor = true;
            // 
            // rbProduceFormula
            // 
            this.rbProduceFormula.AutoSize = true;
            this.rbProduceFormula.Location = new System.Drawing.Point(24, 227);
            this.rbProduceFormula.Name = "rbProduceFormula";
            this.rbProduceFormula.Size = new System.Drawing.Size(14, 13);
            this.rbProduceFormula.TabIndex = 38;
            this.rbProduceFormula.TabStop = true;
            this.rbProduceFormula.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // CMItemParam_d
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbProduceFormula);
            this.Controls.Add(this.rbDefaultFormula);
            this.Controls.Add(this.txtParmCodeContent);
            this.Controls.Add(this.txtCaculateEdit);
            this.Controls.Add(this.txtCanNoBeEmpty);
            this.Controls.Add(this.txtParamCode);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtBOMFormula);
            this.Controls.Add(this.txtDefaultFormula);
            this.Controls.Add(this.lblParamLimit);
            this.Controls.Add(this.txtNCodeRefMember);
            this.Controls.Add(this.txtDoorParmUseType);
            this.Controls.Add(this.txtFormatString);
            this.Controls.Add(this.txtDoorParmDBType);
            this.Controls.Add(this.txtControlType);
            this.Controls.Add(this.txtDefaultValue);
            this.Controls.Add(this.txtParamName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "CMItemParam_d";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(723, 319);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
