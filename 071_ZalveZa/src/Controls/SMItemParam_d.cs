/*
 * Edits one parameter row that belongs to a header ID. SetDataSource fills the pick-list editors
 * from enum views and attaches the change handlers. BindParam copies a stored row into the
 * editors, and SetControlState then sets which fields are read-only or enabled from the selected
 * code content, use type and DB type. btnSave_Click validates the editable editors, builds a
 * one-row table and sends it as an add or a modify, then reloads the row into DrParam.
 * frmParmValue caches the parameter-limit popup and is shared by the link handler, the save and
 * the reference-member change handler. BindParam relies on SetDataSource having run first, because
 * SelectEditorValue does nothing while an editor has no DataSource.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ZalveZa.Helper;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.Styles;
using System.Data;
using ZalveZa.UIBase;

namespace ZalveZa.Controls
{
    public partial class SMItemParam_d : UIPageBase
    {
        /// <summary>
        /// Decides the save path. Add calls service 1001204 and switches to Modify once an ID comes
        /// back. Modify runs CheckParamChange and then calls 1001201. Add is the zero value, so a
        /// field that is never assigned reads as Add.
        /// </summary>
        public enum EditStatus
        {
            Add = 0,
            Modify = 1
        }

        /// <summary>
        /// Key of the parameter row. It goes into every reload filter and is replaced by the ID
        /// returned from an add.
        /// </summary>
        private long vBOMDoorParmID;         //维护产品结构定义/打样参数定义参数ID
        private long vBOMDoorHeaderID;               //维护产品结构定义/打样产品结构表头ID
        private EditStatus vEditStatus;          //操作状态
        /// <summary>
        /// Row last read from view 49804 after a save. When it is not null, its columns seed the
        /// save row before the editor values overwrite the overlapping ones.
        /// </summary>
        private DataRow DrParam;                     //参数信息
        /// <summary>
        /// Set true by every save that gets past validation and the change confirmation. Exposed
        /// read-only through IsChangeParm.
        /// </summary>
        private bool IsChangeParam;            //是否修改数据
        /// <summary>
        /// Lazily built content of the limit popup. The link handler creates it, a reference-member
        /// change drops it, and a save reads its values table from it.
        /// </summary>
        private frmParmValueMaster frmParmValue;     //参数列表窗口

        public bool IsChangeParm
        {
            get
            {
                return IsChangeParam;
            }
        }
        public long BOMDoorParmID
        {
            get
            {
                return vBOMDoorParmID;
            }
        }
        /// <summary>
        /// Returns whatever DrParam holds. btnSave_Click refreshes it after each save whose reload
        /// finds the row.
        /// </summary>
        public DataRow DRParam
        {
            get
            {
                return DrParam;
            }
        }

        private void Editor_PromptReturn(object sender, PromptReturnArgs e)
        {
            try
            {
                // The cast throws if SelectedDataRow is not a DataRow, and Convert throws on
                // DBNull. Both exceptions end in DealWithError without any preset being applied.
                int intControlType = Convert.ToInt32(((DataRow)e.SelectedDataRow)["ConstValue"]);
                // Values 100–104 and 105–109 both preset DB type 2, control type 4, format 0 and
                // use type 1. They differ only in the reference member: 3 for the first range,
                // 2062 for the second. Any other value presets nothing. For example, a pick of 107
                // selects reference member 2062.
                if (intControlType >= 100 && intControlType <= 104)
                {
                    txtDoorParmDBType.Value4DB = 2;
                    txtControlType.Value4DB = 4;
                    txtFormatString.Value4DB = 0;
                    txtDoorParmUseType.SelectedID = 1;
                    txtNCodeRefMember.SelectedID = 3;
                }
                else if (intControlType >= 105 && intControlType <= 109)
                {
                    txtDoorParmDBType.Value4DB = 2;
                    txtControlType.Value4DB = 4;
                    txtFormatString.Value4DB = 0;
                    txtDoorParmUseType.SelectedID = 1;
                    txtNCodeRefMember.SelectedID = 2062;
                }
                // Runs after the presets so the read-only flags match the new selections.
                SetControlState();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Gives the six type-related editors one shared ReadOnly flag. For example, 104 locks all
        /// six and 9 unlocks all six. Unlike SetControlState, it leaves the formula boxes, the
        /// checkbox and the limit link untouched.
        /// </summary>
        private void SetReadOnlyByControlType(int intControlType)
        {
            bool isReadOnly = false;
            if (intControlType >= 100 && intControlType <= 109)
            {
                isReadOnly = true;
            }
            txtControlType.ReadOnly = isReadOnly;
            txtDoorParmDBType.ReadOnly = isReadOnly;
            txtDefaultValue.ReadOnly = isReadOnly;
            txtFormatString.ReadOnly = isReadOnly;
            txtDoorParmUseType.ReadOnly = isReadOnly;
            txtNCodeRefMember.ReadOnly = isReadOnly;
        }

        private void frmMain_FormClosed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The base handler runs first, then the application background colour is applied to both
        /// the page and the toolbar so they match.
        /// </summary>
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();

            Color color = CustomStyle.ColorAppBack;
            this.toolStrip1.BackColor = color;
            this.BackColor = color;
        }

        //设置DataSource的数据
        private void SetDataSource()
        {
            // Each column list is cleared before adding, so a repeated call does not show
            // duplicate columns. Every list except the reference member shows ConstText and uses
            // ConstValue as its ID.
            txtControlType.ListColumns.Clear();
            txtControlType.ListColumns.Add("ConstText");
            txtDoorParmDBType.ListColumns.Clear();
            txtDoorParmDBType.ListColumns.Add("ConstText");
            txtFormatString.ListColumns.Clear();
            txtFormatString.ListColumns.Add("ConstText");
            txtDoorParmUseType.ListColumns.Clear();
            txtDoorParmUseType.ListColumns.Add("ConstText");
            txtNCodeRefMember.ListColumns.Clear();
            txtNCodeRefMember.ListColumns.Add("NCodeClassName");
            txtParmCodeContent.ListColumns.Clear();
            txtParmCodeContent.ListColumns.Add("ConstText");

            DataView dv = getEnumColl("ControlType");
            txtControlType.IDColumnName = "ConstValue";
            txtControlType.CodeColumnName = "ConstText";
            txtControlType.TextColumnName = "ConstText";
            // Only control-type values below 9 stay in the list. A stored value outside that range
            // finds no match in BindParam, so the first row stays selected.
            dv.RowFilter = "ConstValue<9";
            txtControlType.DataSource = dv;
            // Index 0 gives each list a starting selection that BindParam can later replace.
            txtControlType.SelectedIndex = 0;

            DataView dvDoorParmDBType = getEnumColl("DoorParmDBType");
            txtDoorParmDBType.IDColumnName = "ConstValue";
            txtDoorParmDBType.CodeColumnName = "ConstText";
            txtDoorParmDBType.TextColumnName = "ConstText";
            txtDoorParmDBType.DataSource = dvDoorParmDBType;
            txtDoorParmDBType.SelectedIndex = 0;

            DataView dvParmDigitsType = getEnumColl("ParmDigitsType");
            txtFormatString.IDColumnName = "ConstValue";
            txtFormatString.CodeColumnName = "ConstText";
            txtFormatString.TextColumnName = "ConstText";
            txtFormatString.DataSource = dvParmDigitsType;
            txtFormatString.SelectedIndex = 0;

            DataView dvDoorParmUseType = getEnumColl("DoorParmUseType");
            txtDoorParmUseType.IDColumnName = "ConstValue";
            txtDoorParmUseType.CodeColumnName = "ConstText";
            txtDoorParmUseType.TextColumnName = "ConstText";
            txtDoorParmUseType.DataSource = dvDoorParmUseType;
            txtDoorParmUseType.SelectedIndex = 0;

            DataView dvParmCodeContent = getEnumColl("ParmCodeContent");
            txtParmCodeContent.IDColumnName = "ConstValue";
            txtParmCodeContent.CodeColumnName = "ConstText";
            txtParmCodeContent.TextColumnName = "ConstText";
            txtParmCodeContent.DataSource = dvParmCodeContent;
            txtParmCodeContent.SelectedIndex = 0;

            DataView dvNCodeClass = getNCodeClassColl();
            // A blank row lets the user choose no code class. Its name is DBNull, which sorts
            // before every name in ascending order, so index 0 selects this blank row.
            DataRow drEmpty = dvNCodeClass.Table.NewRow();
            dvNCodeClass.Table.Rows.Add(drEmpty);
            dvNCodeClass.Sort = "NCodeClassName asc";
            txtNCodeRefMember.IDColumnName = "NCodeClassID";
            txtNCodeRefMember.CodeColumnName = "NCodeClassName";
            txtNCodeRefMember.TextColumnName = "NCodeClassName";
            txtNCodeRefMember.DataSource = dvNCodeClass;
            txtNCodeRefMember.SelectedIndex = 0;

            // Runs once every source is bound, so the first flags reflect the initial selections.
            SetControlState();

            //增加事件
            txtDoorParmUseType.SelectedIndexChanged += new EventHandler(Editor_SelectedIndexChanged);
            // The handlers are attached only after the SelectedIndex assignments above, so those
            // assignments neither rerun SetControlState nor clear frmParmValue. A second call of
            // this method would attach each handler again.
            txtDoorParmDBType.SelectedIndexChanged += new EventHandler(Editor_SelectedIndexChanged);
            txtNCodeRefMember.SelectedIndexChanged += new EventHandler(txtNCodeRefMember_SelectedIndexChanged);
        }

        //代码引用字段改变时重新取参数限制
        private void txtNCodeRefMember_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Dropping the cached popup does two things. The next link click builds a popup
                // for the new class ID, and a save before that click sends an empty limit table.
                frmParmValue = null;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //获取当前参数信息
        private DataRow GetParamValue()
        {
            // Returns the first row of view 49804 that matches both IDs, or null when none
            // matches. The loop exits on its first pass in either branch.
            DataRow dr = null;

            // Both IDs go into the filter as plain numbers. For example, 15 and 7 give
            // "BOMDoorParmID=15 and BOMDoorHeaderID=7".
            DataView dv = (DataView)ClientFunction.GetDataView(49804, "BOMDoorParmID=" + vBOMDoorParmID + " and BOMDoorHeaderID=" + vBOMDoorHeaderID);

            while (true)
            {
                if (dv.Count > 0)
                {
                    dr = (DataRow)dv[0].Row;
                    break;
                }
                else
                {
                    dr = null;
                    break;
                }
            }

            return dr;
        }

        //根据参数信息设置界面的值
        private void BindParam(DataRow dr)
        {
            string strDoorParmDBType, strControlType, strParmDigitsType, strDefaultValue, strDoorParmUseType, strNCodeClassID;
            string strParamFormula, strBOMDoorParmFormula, strBOMParmName, strDescription, strBOMParmCode, strParmCodeContent;

            // A non-blank ParmCodeContent that is not an integer makes Convert throw
            // FormatException before any editor changes. This method has no catch, so the caller
            // receives the exception.
            if (dr["ParmCodeContent"].ToString().TrimEnd() != "")
            {
                Convert.ToInt32(dr["ParmCodeContent"]);
            }
            strDoorParmDBType = dr["DoorParmDBType"].ToString();
            strControlType = dr["ControlType"].ToString();
            strParmDigitsType = dr["ParmDigitsType"].ToString();
            strDefaultValue = dr["DefaultValue"].ToString();
            strDoorParmUseType = dr["DoorParmUseType"].ToString();
            strNCodeClassID = dr["NCodeClassID"].ToString();
            strParamFormula = dr["ParamFormula"].ToString();
            strBOMDoorParmFormula = dr["BOMDoorParmFormula"].ToString();
            strBOMParmName = dr["BOMParmName"].ToString();
            strDescription = dr["Description"].ToString();
            strBOMParmCode = dr["BOMParmCode"].ToString();
            strParmCodeContent = dr["ParmCodeContent"].ToString().TrimEnd();

            // Use types 0 and 2 clear the reference member, matching SetControlState, which locks
            // that editor for those types. Any other type selects the stored NCodeClassID.
            if (strDoorParmUseType.Equals("0") || strDoorParmUseType.Equals("2"))
            {
                txtNCodeRefMember.Value4DB = DBNull.Value;
            }
            else
            {
                SelectEditorValue(txtNCodeRefMember, "NCodeClassID", strNCodeClassID);
            }

            // SelectEditorValue matches on text. When a stored value finds no row, the editor
            // keeps its current selection.
            SelectEditorValue(txtControlType, "ConstValue", strControlType);
            SelectEditorValue(txtDoorParmUseType, "ConstValue", strDoorParmUseType);
            SelectEditorValue(txtDoorParmDBType, "ConstValue", strDoorParmDBType);
            SelectEditorValue(txtFormatString, "ConstValue", strParmDigitsType);
            SelectEditorValue(txtParmCodeContent, "ConstValue", strParmCodeContent);

            txtParamCode.Value4DB = strBOMParmCode;
            // The formula columns are swapped against the editor names: BOMDoorParmFormula fills
            // txtDefaultFormula and ParamFormula fills txtBOMFormula. btnSave_Click writes them
            // back the same way, so each value returns to its own column.
            txtDefaultFormula.Value4DB = strBOMDoorParmFormula;
            txtDefaultValue.Value4DB = strDefaultValue;
            txtBOMFormula.Value4DB = strParamFormula;
            txtParamName.Value4DB = strBOMParmName;
            txtDescription.Value4DB = strDescription;
            // Convert.ToBoolean throws InvalidCastException on DBNull, so CaculateCanEdit must
            // hold a value.
            txtCaculateEdit.Checked = Convert.ToBoolean(dr["CaculateCanEdit"]);

            // The checkbox means "cannot be empty", so it is loaded as the inverse of CanBeEmpty:
            // a stored true leaves it unchecked. Use type 2 skips this because SetControlState
            // clears and disables the box for that type.
            if (strDoorParmUseType != "2")
            {
                txtCanNoBeEmpty.Checked = !Convert.ToBoolean(dr["CanBeEmpty"]);
            }

            // Runs last so the flags follow the values just loaded.
            SetControlState();
        }

        /// <summary>
        /// Attached in SetDataSource to the use-type and DB-type editors, so changing either one
        /// recomputes the read-only state.
        /// </summary>
        private void Editor_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                SetControlState();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //获取枚举值列表
        private DataView getEnumColl(string fieldName)
        {
            // Every pick list except the code classes comes from rows of view 18700 with this
            // FieldName. Those rows provide the ConstValue and ConstText columns.
            string strWhere = "";
            strWhere = "FieldName='" + fieldName + "'";
            return (DataView)ClientFunction.GetDataView(18700, strWhere);
        }

        //获取代码类别列表
        private DataView getNCodeClassColl()
        {
            // Only code classes with Forbidden=0 and ShowType=90 are offered.
            string strWhere = "";
            strWhere = "Forbidden=0 and ShowType=90";
            return (DataView)ClientFunction.GetDataView(34800, strWhere);
        }

        /// <summary>
        /// 设置控件的只读、可用状态
        /// </summary>
        private void SetControlState()
        {
            // A null code-content selection counts as 0. Content from 100 to 109 locks the six
            // type editors and returns early. In that case the formula boxes, the checkbox and the
            // link keep whatever state they had before.
            int intParmCodeContent = txtParmCodeContent.SelectedID == null ? 0 : Convert.ToInt32(txtParmCodeContent.SelectedID);

            if (intParmCodeContent >= 100 && intParmCodeContent <= 109)
            {
                txtControlType.ReadOnly = true;
                txtDoorParmDBType.ReadOnly = true;
                txtDefaultValue.ReadOnly = true;
                txtFormatString.ReadOnly = true;
                txtDoorParmUseType.ReadOnly = true;
                txtNCodeRefMember.ReadOnly = true;
                return;
            }

            // Outside 100–109, the six editors are unlocked first and then selectively locked
            // again below.
            txtControlType.ReadOnly = false;
            txtDoorParmDBType.ReadOnly = false;
            txtDefaultValue.ReadOnly = false;
            txtFormatString.ReadOnly = false;
            txtDoorParmUseType.ReadOnly = false;
            txtNCodeRefMember.ReadOnly = false;

            // With no use type selected, this block changes nothing, and the formulas, checkbox
            // and link keep their earlier state. Example: use type 2 with DB type 1 makes both
            // formulas editable, locks the reference member, disables the link, clears and
            // disables the checkbox, and locks the format editor.
            if (txtDoorParmUseType.SelectedID != null)
            {
                int intDoorParmUseType = Convert.ToInt32(txtDoorParmUseType.SelectedID);    //输入类型
                if (intDoorParmUseType == 0 || intDoorParmUseType == 2)
                {
                    txtNCodeRefMember.ReadOnly = true;
                    lblParamLimit.Enabled = false;
                    if (intDoorParmUseType == 2)
                    {
                        txtBOMFormula.ReadOnly = false;
                        txtDefaultFormula.ReadOnly = false;
                        txtCanNoBeEmpty.Checked = false;
                        txtCanNoBeEmpty.Enabled = false;
                    }
                    else
                    {
                        txtBOMFormula.ReadOnly = true;
                        txtDefaultFormula.ReadOnly = true;
                        txtCanNoBeEmpty.Enabled = true;
                    }
                }
                else
                {
                    txtBOMFormula.ReadOnly = true;
                    txtDefaultFormula.ReadOnly = true;
                    txtNCodeRefMember.ReadOnly = false;
                    lblParamLimit.Enabled = true;
                    txtCanNoBeEmpty.Enabled = true;
                }
            }

            if (txtDoorParmDBType.SelectedID != null)
            {
                // The format editor is editable only for DB type 3. Every other type locks it.
                if (Convert.ToInt32(txtDoorParmDBType.SelectedID) != 3)
                {
                    txtFormatString.ReadOnly = true;
                }
                else
                {
                    txtFormatString.ReadOnly = false;
                }
            }
        }

        //按列值选中文本框的数据行
        private void SelectEditorValue(TSEditor editor, string columnName, string value)
        {
            // Does nothing when the editor has no source. Otherwise it scans the DataView in order
            // and selects the first row whose column text, with trailing spaces removed, equals
            // value. Because the comparison is on text, 3 matches "3" but not "3.0". When no row
            // matches, the selection stays unchanged.
            if (editor.DataSource == null)
            {
                return;
            }

            for (int i = 0; i < ((DataView)editor.DataSource).Count; i++)
            {
                if (((DataView)editor.DataSource)[i][columnName].ToString().TrimEnd() == value)
                {
                    editor.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// After the base preparation, raises the page-ready event with new empty arguments.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            UIReadyEventArgs e = new UIReadyEventArgs();
            OnPageReady(e);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //检查输入
        private void CheckInput(out bool isValid)
        {
            // Only direct children that are editable TSEditors are checked. The first non-empty
            // message is shown and ends the check as invalid. Otherwise isValid ends as the result
            // of the last editor checked. A false result with an empty message does not stop the
            // loop. With no editable TSEditor at all, isValid stays false and the save stops.
            string message = null;
            isValid = false;

            foreach (Control control in this.Controls)
            {
                if (!(control is TSEditor))
                {
                    continue;
                }
                if (((TSEditor)control).ReadOnly)
                {
                    continue;
                }

                isValid = ((TSEditor)control).Validation(out message);
                if (message != "")
                {
                    WinFunction.ShowNormalMessage(message);
                    isValid = false;
                    return;
                }
            }
        }

        //保存参数
        private void btnSave_Click(object sender, EventArgs e)
        {
            DataTable dtValue;
            DataTable dtParam;
            DataRow DRParamValue;
            DataView dvResult;
            DataSet dsResult;
            DataView dvParam;
            bool isContinue;
            string message;
            int intParmDigitsType;
            int intControlType;

            try
            {
                bool isValid = false;
                CheckInput(out isValid);
                if (!isValid)
                {
                    return;
                }

                // An empty table is used unless the limit popup was built since the last
                // reference-member change. In that case the popup supplies the values.
                dtValue = new DataTable();
                if (frmParmValue != null)
                {
                    dtValue = (DataTable)frmParmValue.GetParamValue();
                }

                // The one-row table has 29 columns. SessionID, LoginName and BOMDoorHeaderParmID
                // are never filled here and stay DBNull.
                dtParam = new DataTable();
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

                DRParamValue = dtParam.NewRow();

                // With no prior row, only NCodeRefMember is seeded (to 0), so BOMDoorParmID and
                // the other columns without an editor stay DBNull on an add. With a prior row,
                // DoorParmUseType is taken from its InputType column.
                if (DrParam == null)
                {
                    DRParamValue["NCodeRefMember"] = 0;
                }
                else
                {
                    DRParamValue["BOMDoorHeaderID"] = DrParam["BOMDoorHeaderID"];
                    DRParamValue["BOMDoorParmID"] = DrParam["BOMDoorParmID"];
                    DRParamValue["BOMParmCode"] = DrParam["BOMParmCode"];
                    DRParamValue["BOMParmName"] = DrParam["BOMParmName"];
                    DRParamValue["DoorParmIsNCode"] = DrParam["DoorParmIsNCode"];
                    DRParamValue["NCodeClassID"] = DrParam["NCodeClassID"];
                    DRParamValue["NCodeRefMember"] = DrParam["NCodeRefMember"];
                    DRParamValue["DoorParmDBType"] = DrParam["DoorParmDBType"];
                    DRParamValue["ItemAttribRefType"] = DrParam["ItemAttribRefType"];
                    DRParamValue["ControlType"] = DrParam["ControlType"];
                    DRParamValue["ParmCodeContent"] = DrParam["ParmCodeContent"];
                    DRParamValue["ParmDigitsType"] = DrParam["ParmDigitsType"];
                    DRParamValue["DefaultValue"] = DrParam["DefaultValue"];
                    DRParamValue["IsDisplay"] = DrParam["IsDisplay"];
                    DRParamValue["EditorRow"] = DrParam["EditorRow"];
                    DRParamValue["EditorColumn"] = DrParam["EditorColumn"];
                    DRParamValue["EditorWidth"] = DrParam["EditorWidth"];
                    DRParamValue["ParamType"] = DrParam["ParamType"];
                    DRParamValue["DoorParmUseType"] = DrParam["InputType"];
                    DRParamValue["BOMDoorParmFormula"] = DrParam["BOMDoorParmFormula"];
                    DRParamValue["ParamFormula"] = DrParam["ParamFormula"];
                    DRParamValue["CaculateCanEdit"] = DrParam["CaculateCanEdit"];
                    DRParamValue["IsConcernHistoryPrice"] = DrParam["IsConcernHistoryPrice"];
                }

                // If the popup returns null, DTNCodeItemID stays DBNull.
                if (dtValue != null)
                {
                    DRParamValue["DTNCodeItemID"] = dtValue;
                }
                // These editor values overwrite the seeded columns. After this, DrParam supplies
                // only columns with no editor, such as IsDisplay, the EditorRow, EditorColumn and
                // EditorWidth values, ParamType and BOMDoorParmID.
                DRParamValue["BOMDoorHeaderID"] = vBOMDoorHeaderID;
                DRParamValue["BOMParmCode"] = txtParamCode.Value4DB;
                DRParamValue["ParamFormula"] = txtBOMFormula.Value4DB;
                DRParamValue["BOMDoorParmFormula"] = txtDefaultFormula.Value4DB;
                DRParamValue["DoorParmUseType"] = txtDoorParmUseType.SelectedID;
                DRParamValue["DefaultValue"] = txtDefaultValue.Value4DB;
                DRParamValue["ControlType"] = txtControlType.SelectedID;
                DRParamValue["BOMParmName"] = txtParamName.Value4DB;
                // A null reference selection is sent as 0.
                DRParamValue["NCodeClassID"] = txtNCodeRefMember.SelectedID == null ? 0 : txtNCodeRefMember.SelectedID;
                DRParamValue["DoorParmDBType"] = txtDoorParmDBType.SelectedID;
                DRParamValue["ParmDigitsType"] = txtFormatString.SelectedID;
                DRParamValue["Description"] = txtDescription.Value4DB;
                // The checkbox is inverted back, so a checked box stores CanBeEmpty false.
                DRParamValue["CanBeEmpty"] = !txtCanNoBeEmpty.Checked;
                DRParamValue["CaculateCanEdit"] = txtCaculateEdit.Checked;
                DRParamValue["ParmCodeContent"] = txtParmCodeContent.SelectedID;
                dtParam.Rows.Add(DRParamValue);

                if (vEditStatus == EditStatus.Add)
                {
                    // An add takes the new ID from @BOMDoorParmID in the first result row and
                    // switches to Modify, so the next save updates instead of inserting again. If
                    // no ID comes back, the status stays Add and the reload below uses the old ID.
                    ClientFunction.GetDataView(1001204, dtParam, out dvResult, out dsResult);
                    if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0
                        && dsResult.Tables[0].Rows[0]["@BOMDoorParmID"] != DBNull.Value)
                    {
                        vBOMDoorParmID = Convert.ToInt64(dsResult.Tables[0].Rows[0]["@BOMDoorParmID"]);
                        vEditStatus = EditStatus.Modify;
                    }
                }
                else
                {
                    // Null selections are passed to the check as 0. If the user declines the
                    // confirmation, the method returns before 1001201 is called, and IsChangeParam
                    // and DrParam stay unchanged.
                    intParmDigitsType = txtFormatString.SelectedID == null ? 0 : Convert.ToInt32(txtFormatString.SelectedID);
                    intControlType = txtControlType.SelectedID == null ? 0 : Convert.ToInt32(txtControlType.SelectedID);
                    CheckParamChange(vBOMDoorParmID, txtParamName.Value4DB.ToString(), intParmDigitsType, intControlType, out isContinue, out message);
                    if (!isContinue)
                    {
                        return;
                    }
                    ClientFunction.GetDataView(1001201, dtParam, out dvResult, out dsResult);
                }

                // The reload uses the ID, which may be new after an add. DrParam is replaced only
                // when a row is found; otherwise the previous row is kept.
                dvParam = (DataView)ClientFunction.GetDataView(49804, "BOMDoorParmID=" + vBOMDoorParmID + " and BOMDoorHeaderID = " + vBOMDoorHeaderID);
                if (dvParam.Count > 0)
                {
                    DrParam = (DataRow)dvParam[0].Row;
                }
                // Set after the call whatever the service result tables contain, then the success
                // notice is shown under the parent control.
                IsChangeParam = true;

                frmSuccess f = new frmSuccess(this.Parent);
                f.Show();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        //修改参数前检查，有提示信息时由用户确认
        private void CheckParamChange(long lngBOMDoorParmID, string strBOMParmName, int intParmDigitsType, int intControlType, out bool isContinue, out string message)
        {
            // Builds a one-row table holding the ID, name, digits type and control type. That
            // table is nested in the DTParm column of a second one-row table beside an empty
            // ReturnMsg, and the second table is sent to service 34906. AcceptChanges leaves both
            // rows in the Unchanged state before sending.
            DataTable dtParm;
            DataRow drParm;
            DataTable dtCheck;
            DataRow drCheck;
            DataView dvResult;
            DataSet dsResult;

            isContinue = true;
            message = "";

            dtParm = new DataTable();
            dtParm.Columns.Add("BOMDoorParmID", typeof(long));
            dtParm.Columns.Add("BOMParmName", typeof(string));
            dtParm.Columns.Add("ParmDigitsType", typeof(int));
            dtParm.Columns.Add("ControlType", typeof(int));
            drParm = dtParm.NewRow();
            drParm["BOMDoorParmID"] = lngBOMDoorParmID;
            drParm["BOMParmName"] = strBOMParmName;
            drParm["ParmDigitsType"] = intParmDigitsType;
            drParm["ControlType"] = intControlType;
            dtParm.Rows.Add(drParm);
            dtParm.AcceptChanges();

            dtCheck = new DataTable();
            dtCheck.Columns.Add("DTParm", typeof(DataTable));
            dtCheck.Columns.Add("ReturnMsg", typeof(string));
            drCheck = dtCheck.NewRow();
            drCheck["DTParm"] = dtParm;
            dtCheck.Rows.Add(drCheck);
            dtCheck.AcceptChanges();

            ClientFunction.GetDataView(34906, dtCheck, out dvResult, out dsResult);

            // No result rows, or a blank @ReturnMsg, lets the save continue with an empty message.
            if (dsResult.Tables.Count <= 0 || dsResult.Tables[0].Rows.Count <= 0)
            {
                return;
            }

            message = dsResult.Tables[0].Rows[0]["@ReturnMsg"].ToString().TrimEnd();
            if (message == "")
            {
                return;
            }

            // Only a Yes answer continues. For example, if a non-blank message comes back and the
            // user answers No, isContinue becomes false and btnSave_Click stops before the modify
            // call.
            if (WinFunction.ShowConfirmMessage(message) != DialogResult.Yes)
            {
                isContinue = false;
            }
            else
            {
                isContinue = true;
            }
        }

        //参数限制
        private void lblParamLimit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string strWhere;              //条件语句

            try
            {
                // The blank top row has a DBNull ID, and DBNull's ToString gives "", so choosing
                // it makes the link do nothing.
                if (txtNCodeRefMember.SelectedID == null)
                {
                    return;
                }

                strWhere = txtNCodeRefMember.SelectedID.ToString();

                if (strWhere == "")
                {
                    return;
                }

                // The popup content is built once per reference member, using the current IDs and
                // the class ID, and reused on later clicks. Each click wraps it in a new container
                // shown at the mouse position.
                if (frmParmValue == null)
                {
                    frmParmValue = new frmParmValueMaster(vBOMDoorHeaderID, vBOMDoorParmID, Convert.ToInt64(strWhere));
                }

                TSPopupContainer popUp = new TSPopupContainer(lblParamLimit, frmParmValue);
                Point pt = lblParamLimit.Location;
                pt = lblParamLimit.PointToScreen(pt);
                popUp.Show(new Point(Control.MousePosition.X, Control.MousePosition.Y));

            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
    }
}
