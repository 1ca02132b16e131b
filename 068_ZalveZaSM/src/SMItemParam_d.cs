/*
 * Lets the user add or edit one parameter record belonging to a door header row, and saves it
 * through server-side stored procedures. The constructor fills the drop-down lists through
 * ShowUIData; in edit mode it then reads the record with GetRecord and shows it with SetRecord,
 * and SetRecord relies on those lists already being bound. After that, selection events on the
 * parameter meaning, use type, data type and code class editors feed SetControlState, which
 * switches editors between read-only, editable and enabled. Save validates the editors and builds
 * a one-row table from the loaded record overlaid with the current editor values. It runs
 * procedure 1001204 for an add, or CheckParamChange followed by procedure 1001201 for an edit.
 * Finally it logs the call, reads the record again and sets IsChangeParm. A value-limit control is
 * created the first time the link is clicked, and its table goes into the save row; any change of
 * code class discards it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZalveZa.AppShop;
using ZalveZa.Styles;
using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.PageCommon;
using ZalveZa.PERef;
using ZalveZa.ConfigData;
using ZalveZa.UIBase;
using ZalveZa.UIBase_Perm;
using ZalveZa.BaseType;
using System.Drawing;
using ZalveZa.UIControl;

namespace ZalveZa.SM
{
    /// <summary>
    /// 订单_编辑明细_下单参数--项编辑界面
    /// </summary>
    public partial class SMItemParam_d : UIPageBase
    {
        #region 页面设计
        /// <summary>
        /// Dispose reads this container, but InitializeComponent never assigns it, so it stays null
        /// and Dispose only calls the base.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private ToolStrip toolStrip1;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private ZalveZa.Controls.ERPToolButtonPerm btnSave;
        private ZalveZa.Controls.TSEditor txtParamName;
        private ZalveZa.Controls.TSEditor txtDefaultValue;
        private ZalveZa.Controls.TSEditor txtControlType;
        private ZalveZa.Controls.TSEditor txtDoorParmDBType;
        private ZalveZa.Controls.TSEditor txtParmDigitsType;
        private ZalveZa.Controls.TSEditor txtDoorParmUseType;
        private ZalveZa.Controls.TSEditor txtNCodeRefMember;
        private System.Windows.Forms.LinkLabel lblParamLimit;
        private ZalveZa.Controls.TSEditor txtDefaultFormula;
        private ZalveZa.Controls.TSEditor txtParamFormula;
        private ZalveZa.Controls.TSEditor txtDescription;
        private ZalveZa.Controls.TSEditor txtParamCode;
        /// <summary>
        /// When ticked, the parameter must not be empty. Save stores the inverse as CanBeEmpty, and
        /// SetRecord loads it inverted the same way.
        /// </summary>
        private System.Windows.Forms.CheckBox txtCanNoBeEmpty;
        private System.Windows.Forms.CheckBox txtCaculateEdit;
        private System.Windows.Forms.CheckBox txtIsDisplayInFutureHome;
        private ZalveZa.Controls.TSEditor txtParmCodeContent;
        /// <summary>
        /// Paired with rbProduceFormula in the same container, so exactly one of the two is
        /// checked. rbProduceFormula being checked means UseSpecialParmFormula, with
        /// txtParamFormula editable and txtDefaultFormula locked.
        /// </summary>
        private System.Windows.Forms.RadioButton rbDefaultFormula;
        private System.Windows.Forms.RadioButton rbProduceFormula;
        private System.Windows.Forms.CheckBox cbShowImage;
        /// <summary>
        /// The designer hides this box and the constructor shows it only when App_WebOrder is on.
        /// Save writes its Checked value either way.
        /// </summary>
        private System.Windows.Forms.CheckBox cbIsForbiddenToNetOrder;
        #endregion

        #region 变量定义
        /// <summary>
        /// 编辑状态
        /// </summary>
        private enum ParamEditStatus
        {
            /// <summary>
            /// Chosen when the constructor gets parameter ID 0. A successful add that returns a new
            /// ID switches the page to Edit, so a later Save updates that record.
            /// </summary>
            Add = 0,
            Edit = 1
        }

        /// <summary>
        /// 参数档案行主键
        /// </summary>
        long BOMDoorParmID_Local;

        /// <summary>
        /// 表头行主键
        /// </summary>
        long BOMDoorHeaderID_Local;
        /// <summary>
        /// 编辑状态
        /// </summary>
        ParamEditStatus editStatus;
        /// <summary>
        /// Record last read through view query 49804. It is null in add mode until the first
        /// successful save. Save copies its columns as the base of the row it sends, then
        /// overwrites most of them from the editors.
        /// </summary>
        DataRow _DrParam;
        /// <summary>
        /// Turns true only after a save whose returned message is empty.
        /// </summary>
        bool _IsChangeParm = false;
        /// <summary>
        /// Created on the first click of the limit link and then reused, so entries made in the
        /// popup survive closing it. The code-class handler sets it back to null so the next click
        /// builds it for the new class. Save sends its table only when this is non-null.
        /// </summary>
        ctlParmValueLimit ctlValueLimit;

        /// <summary>
        /// Lets the opener tell whether at least one save passed during the life of this page.
        /// </summary>
        public bool IsChangeParm
        {
            get { return _IsChangeParm; }
        }

        /// <summary>
        /// After an add, this holds the ID that the insert procedure returned rather than the 0
        /// passed in.
        /// </summary>
        public long BOMDoorParmID
        {
            get { return BOMDoorParmID_Local; }
        }

        /// <summary>
        /// Refreshed after each successful save, so it holds the record as the server stored it.
        /// </summary>
        public DataRow DRParam
        {
            get { return _DrParam; }
        }
        #endregion

        #region 系统反射构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        public SMItemParam_d(long lBOMDoorParmID, long lBOMDoorHeaderID)
        {
            // Every step below works on controls built by InitializeComponent, so both
            // initialisers must run before the event hookups.
            InitializePageBase(this);
            InitializeComponent();

            txtParmCodeContent.TextChanged += new EventHandler(txtParmCodeContent_TextChanged);
            // Fires when a row is picked from the meaning prompt. The handler presets the type
            // editors from that row's ConstValue.
            txtParmCodeContent.PromptReturn += new PromptReturnEventHandler(txtParmCodeContent_PromptReturn);
            // Only this radio's CheckedChanged is hooked. Because the two radios exclude each
            // other, checking either one also changes this one, so the single handler covers both.
            rbDefaultFormula.CheckedChanged += new EventHandler(Param_CheckedChanged);

            // Passes the toolbar and code 10033 to PerformVerifyPermission. The instance is not
            // kept.
            new PerformVerifyPermission(this.toolStrip1, 10033);

            TSStyleChanged();
            this.DialogSizeAuto = true;

            // These images replace the ones the designer loaded from resources.
            btnClose.Image = Sheet.GetButtonImage("btnClose");
            btnSave.Image = Sheet.GetButtonImage("btnSave");

            _IsChangeParm = false;
            BOMDoorParmID_Local = lBOMDoorParmID;
            BOMDoorHeaderID_Local = lBOMDoorHeaderID;

            // A non-zero record ID opens the page in Edit mode. For example, (0, 5) adds a new
            // parameter under header 5, while (12, 5) edits record 12 of that header.
            if (lBOMDoorParmID != 0)
            {
                editStatus = ParamEditStatus.Edit;
            }
            else
            {
                editStatus = ParamEditStatus.Add;
            }

            // Must come before SetRecord: SelectRowByValue returns early when an editor has no
            // DataSource, so without the lists nothing could be selected.
            ShowUIData();

            if (editStatus == ParamEditStatus.Edit)
            {
                // If no record matches, drRec is null. The page stays in Edit status with default
                // editor values and _DrParam null, so Save would send only editor values to the
                // update procedure.
                DataRow drRec = GetRecord();
                if (drRec != null)
                {
                    this._DrParam = drRec;
                    SetRecord(drRec);
                }
            }

            // Added after the designer items, so it sits after Close and Save on the toolbar.
            AddHelpButton();

            if (ApplicationPermission.App_WebOrder)
            {
                cbIsForbiddenToNetOrder.Visible = true;
            }
        }
        #endregion

        #region 方法事件
        public override void TSStyleChanged()
        {
            // Applies the application background colour to the toolbar and the page after the base
            // restyle, and again each time the style changes.
            base.TSStyleChanged();
            Color backColor = CustomStyle.ColorAppBack;
            toolStrip1.BackColor = backColor;
            this.BackColor = backColor;
        }

        public override void PreShowPage()
        {
            // After the base preparation, raises the page-ready event with default arguments.
            base.PreShowPage();
            UIReadyEventArgs args = new UIReadyEventArgs();
            this.OnPageReady(args);
        }

        /// <summary>
        /// 送入公式变更状态处理
        /// </summary>
        void Param_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps exactly one of the two formula editors editable, matching the checked
                // radio.
                txtParamFormula.ReadOnly = !rbProduceFormula.Checked;
                txtDefaultFormula.ReadOnly = rbProduceFormula.Checked;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void txtParmCodeContent_TextChanged(object sender, EventArgs e)
        {
        }

        void txtParmCodeContent_PromptReturn(object sender, PromptReturnArgs e)
        {
            try
            {
                // Convert.ToInt32 throws when ConstValue is DBNull; the catch below reports that
                // error.
                int intStatus = Convert.ToInt32(e.SelectedDataRow["ConstValue"]);

                // Meaning 78 and meanings 100 to 104 share one preset: data type 0, control type
                // 4, digits 0, use type 1 and code class 3. Meanings 105 to 109 get the same
                // preset except data type 2 and code class 2062.
                if (intStatus == 78 || (intStatus >= 100 && intStatus <= 104))
                {
                    txtDoorParmDBType.Value4DB = 0;
                    txtControlType.Value4DB = 4;
                    txtParmDigitsType.Value4DB = 0;
                    txtDoorParmUseType.SelectedID = 1;
                    txtNCodeRefMember.SelectedID = 3;
                }
                else if (intStatus >= 105 && intStatus <= 109)
                {
                    txtDoorParmDBType.Value4DB = 2;
                    txtControlType.Value4DB = 4;
                    txtParmDigitsType.Value4DB = 0;
                    txtDoorParmUseType.SelectedID = 1;
                    txtNCodeRefMember.SelectedID = 2062;
                }

                // Meanings 75, 76 and 77 fix the code class and lock the type editors, and 78 only
                // locks them. Any other meaning unlocks them unless it falls in 100 to 104. For
                // example, 106 presets class 2062 and then reaches the default branch with the
                // editors enabled.
                switch (intStatus)
                {
                    case 75:
                        SetFixedNCodeClass(2067);
                        break;
                    case 76:
                        SetFixedNCodeClass(2061);
                        break;
                    case 77:
                        SetFixedNCodeClass(2068);
                        break;
                    case 78:
                        SetTypeEditorsEnabled(false);
                        break;
                    default:
                        SetTypeEditorsEnabled(!(intStatus >= 100 && intStatus <= 104));
                        break;
                }

                // Recomputes read-only states after the presets. For meanings 100 to 109 this
                // makes the six type editors read-only even where the switch left them enabled.
                SetControlState();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 固定编码项目的参数类型赋值
        /// </summary>
        void SetFixedNCodeClass(int nCodeClassID)
        {
            // Sets data type 0, control type 4, use type 1 and the given class, leaving the digits
            // editor untouched, and then disables the four type editors.
            txtDoorParmDBType.Value4DB = 0;
            txtControlType.Value4DB = 4;
            txtNCodeRefMember.SelectedID = nCodeClassID;
            txtDoorParmUseType.SelectedID = 1;
            SetTypeEditorsEnabled(false);
        }

        /// <summary>
        /// 设置类型相关编辑框是否可用
        /// </summary>
        void SetTypeEditorsEnabled(bool enabled)
        {
            // Enabled is set here, while SetControlState sets ReadOnly, and each restricts input
            // on its own. An editor disabled here stays disabled even when SetControlState clears
            // ReadOnly.
            txtDoorParmDBType.Enabled = enabled;
            txtControlType.Enabled = enabled;
            txtNCodeRefMember.Enabled = enabled;
            txtDoorParmUseType.Enabled = enabled;
        }

        /// <summary>
        /// 按参数代码设置编辑栏只读状态
        /// </summary>
        void SetControlValue(int selectedID)
        {
            bool isReadOnly = selectedID == 78 || (selectedID >= 100 && selectedID <= 109);
            txtControlType.ReadOnly = isReadOnly;
            txtDoorParmDBType.ReadOnly = isReadOnly;
            txtDefaultValue.ReadOnly = isReadOnly;
            txtParmDigitsType.ReadOnly = isReadOnly;
            txtDoorParmUseType.ReadOnly = isReadOnly;
            txtNCodeRefMember.ReadOnly = isReadOnly;
        }

        /// <summary>
        /// 界面显示
        /// </summary>
        private void ShowUIData()
        {
            // Each drop-down shows a single text column: ConstText for the constant lists and
            // NCodeClassName for the code classes.
            txtControlType.ListColumns.Clear();
            txtControlType.ListColumns.Add("ConstText");
            txtDoorParmDBType.ListColumns.Clear();
            txtDoorParmDBType.ListColumns.Add("ConstText");
            txtParmDigitsType.ListColumns.Clear();
            txtParmDigitsType.ListColumns.Add("ConstText");
            txtDoorParmUseType.ListColumns.Clear();
            txtDoorParmUseType.ListColumns.Add("ConstText");
            txtNCodeRefMember.ListColumns.Clear();
            txtNCodeRefMember.ListColumns.Add("NCodeClassName");
            txtParmCodeContent.ListColumns.Clear();
            txtParmCodeContent.ListColumns.Add("ConstText");

            // Each constant list is one FieldName slice of view 18700, and GetConstView may narrow
            // it further by permission.
            DataView dvControlType = GetConstView("ControlType");
            txtControlType.IDColumnName = "ConstValue";
            txtControlType.CodeColumnName = "ConstText";
            txtControlType.TextColumnName = "ConstText";
            // Only control types below 9 are offered.
            dvControlType.RowFilter = "ConstValue<9";
            txtControlType.DataSource = dvControlType;
            // Selecting the first row gives each list a default value. The selection handlers are
            // not attached yet, so none of them runs during this setup.
            txtControlType.SelectedIndex = 0;

            DataView dvDBType = GetConstView("DoorParmDBType");
            txtDoorParmDBType.IDColumnName = "ConstValue";
            txtDoorParmDBType.CodeColumnName = "ConstText";
            txtDoorParmDBType.TextColumnName = "ConstText";
            txtDoorParmDBType.DataSource = dvDBType;
            txtDoorParmDBType.SelectedIndex = 0;

            DataView dvDigitsType = GetConstView("ParmDigitsType");
            txtParmDigitsType.IDColumnName = "ConstValue";
            txtParmDigitsType.CodeColumnName = "ConstText";
            txtParmDigitsType.TextColumnName = "ConstText";
            txtParmDigitsType.DataSource = dvDigitsType;
            txtParmDigitsType.SelectedIndex = 0;

            DataView dvUseType = GetConstView("DoorParmUseType");
            txtDoorParmUseType.IDColumnName = "ConstValue";
            txtDoorParmUseType.CodeColumnName = "ConstText";
            txtDoorParmUseType.TextColumnName = "ConstText";
            txtDoorParmUseType.DataSource = dvUseType;
            txtDoorParmUseType.SelectedIndex = 0;

            DataView dvParmCode = GetConstView("ParmCodeContent");
            txtParmCodeContent.IDColumnName = "ConstValue";
            txtParmCodeContent.CodeColumnName = "ConstText";
            txtParmCodeContent.TextColumnName = "ConstText";
            txtParmCodeContent.DataSource = dvParmCode;
            txtParmCodeContent.SelectedIndex = 0;

            // A new row, with all columns null, is appended to the class table so the user can
            // choose no class.
            DataView dv_codeClass = GetNCodeClass();
            DataRow drEmpty = dv_codeClass.Table.NewRow();
            dv_codeClass.Table.Rows.Add(drEmpty);
            dv_codeClass.Sort = "NCodeClassName asc";
            txtNCodeRefMember.IDColumnName = "NCodeClassID";
            txtNCodeRefMember.CodeColumnName = "NCodeClassName";
            txtNCodeRefMember.TextColumnName = "NCodeClassName";
            txtNCodeRefMember.DataSource = dv_codeClass;
            // -1 leaves the code class unselected until SetRecord or the user picks one.
            txtNCodeRefMember.SelectedIndex = -1;

            // Computes the initial editor states from the default selections made above.
            SetControlState();

            // The handlers are attached only after the initial selections. The selections
            // SetRecord makes later therefore do fire them.
            txtDoorParmUseType.SelectedIndexChanged += new EventHandler(txtType_SelectedIndexChanged);
            txtDoorParmDBType.SelectedIndexChanged += new EventHandler(txtType_SelectedIndexChanged);
            txtNCodeRefMember.SelectedIndexChanged += new EventHandler(txtNCodeRefMember_SelectedIndexChanged);
            txtParmCodeContent.SelectedIndexChanged += new EventHandler(txtParmCodeContent_SelectedIndexChanged);
        }

        /// <summary>
        /// 参数含义为包套类型时，编码项目不能选择型材系列、玻璃系列、配件系列
        /// </summary>
        void txtParmCodeContent_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A DBNull meaning counts as 0.
                long paramCode = 0;
                if (this.txtParmCodeContent.SelectedID != DBNull.Value)
                {
                    paramCode = Convert.ToInt64(this.txtParmCodeContent.SelectedID);
                }
                // The rule below applies only to meaning 155.
                if (paramCode != 155)
                    return;

                long nCodeClassID = 0;
                if (this.txtNCodeRefMember.SelectedID != DBNull.Value)
                {
                    nCodeClassID = Convert.ToInt64(this.txtNCodeRefMember.SelectedID);
                }
                // Class IDs 2061, 2067 and 2068 are the three classes the message rejects for this
                // meaning. The meaning is reset to 0, so if this handler runs again it returns at
                // the 155 check.
                if (nCodeClassID == 2061 || nCodeClassID == 2067 || nCodeClassID == 2068)
                {
                    WinFunction.ShowErrorMessage("参数含义选择包套类型时编码项目不能选择型材系列、玻璃系列、配件系列");
                    this.txtParmCodeContent.SelectedID = 0;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 引用参数编码变更后重新取限制值
        /// </summary>
        void txtNCodeRefMember_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Applies the same meaning-155 rule from the code-class side: here the class is
                // reset instead of the meaning.
                long paramCode = 0;
                if (this.txtParmCodeContent.SelectedID != DBNull.Value)
                {
                    paramCode = Convert.ToInt64(this.txtParmCodeContent.SelectedID);
                }
                if (paramCode == 155)
                {
                    long nCodeClassID = 0;
                    if (this.txtNCodeRefMember.SelectedID != DBNull.Value)
                    {
                        nCodeClassID = Convert.ToInt64(this.txtNCodeRefMember.SelectedID);
                    }
                    if (nCodeClassID == 2061 || nCodeClassID == 2067 || nCodeClassID == 2068)
                    {
                        WinFunction.ShowErrorMessage("参数含义选择包套类型时编码项目不能选择型材系列、玻璃系列、配件系列");
                        this.txtNCodeRefMember.SelectedID = 0;
                    }
                }
                // The limit control is dropped on every class change, not only in the 155 case.
                // Values picked for the old class are not saved, and the next link click builds a
                // fresh control.
                ctlValueLimit = null;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        void txtType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Use type and data type both change which editors are open, so either change
                // recomputes the whole state.
                SetControlState();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 获取参数档案行
        /// </summary>
        private DataRow GetRecord()
        {
            DataRow drRec = null;
            // The filter reads, for example, "BOMDoorParmID=12 and BOMDoorHeaderID=5". The first
            // matching row is returned, or null when there is none.
            DataView dv = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49804, string.Concat(new object[] { "BOMDoorParmID=", BOMDoorParmID_Local, " and BOMDoorHeaderID=", BOMDoorHeaderID_Local }));
            if (dv.Count > 0)
            {
                drRec = dv[0].Row;
            }
            return drRec;
        }

        /// <summary>
        /// 把参数档案行显示到界面
        /// </summary>
        void SetRecord(DataRow drParam)
        {
            if (drParam["ParmCodeContent"].ToString().TrimEnd() != "")
            {
                Convert.ToInt32(drParam["ParmCodeContent"]);
            }
            drParam["NCodeRefMember"].ToString();
            string dbType = drParam["DoorParmDBType"].ToString();
            drParam["ItemAttribRefType"].ToString();
            // Values are kept as strings because SelectRowByValue compares each candidate list
            // value as trimmed text.
            string controlType = drParam["ControlType"].ToString();
            string digitsType = drParam["ParmDigitsType"].ToString();
            string defaultValue = drParam["DefaultValue"].ToString();
            string useType = drParam["DoorParmUseType"].ToString();
            string nCodeClassID = drParam["NCodeClassID"].ToString();
            string paramFormula = drParam["ParamFormula"].ToString();
            string defaultFormula = drParam["BOMDoorParmFormula"].ToString();
            string paramName = drParam["BOMParmName"].ToString();
            string description = drParam["Description"].ToString();
            string paramCode = drParam["BOMParmCode"].ToString();
            string parmCodeContent = drParam["ParmCodeContent"].ToString().TrimEnd();

            // UseSpecialParmFormula and CaculateCanEdit are converted directly. The three flags
            // further down instead treat DBNull as false.
            rbProduceFormula.Checked = Convert.ToBoolean(drParam["UseSpecialParmFormula"]);

            // Use types "0" and "2" clear the code class whatever the record holds.
            if (useType.Equals("0") || useType.Equals("2"))
            {
                txtNCodeRefMember.Value4DB = DBNull.Value;
            }
            else
            {
                SelectRowByValue(txtNCodeRefMember, "NCodeClassID", nCodeClassID);
            }

            // Each selection can raise the handlers attached in ShowUIData, so SetControlState
            // runs several times while the record loads. The meaning is selected last, after the
            // class, so the meaning-155 check sees the loaded class.
            SelectRowByValue(txtControlType, "ConstValue", controlType);
            SelectRowByValue(txtDoorParmUseType, "ConstValue", useType);
            SelectRowByValue(txtDoorParmDBType, "ConstValue", dbType);
            SelectRowByValue(txtParmDigitsType, "ConstValue", digitsType);
            SelectRowByValue(txtParmCodeContent, "ConstValue", parmCodeContent);

            // Plain text editors take their values directly, without a list lookup.
            txtParamCode.Value4DB = paramCode;
            txtDefaultFormula.Value4DB = defaultFormula;
            txtDefaultValue.Value4DB = defaultValue;
            txtParamFormula.Value4DB = paramFormula;
            txtParamName.Value4DB = paramName;
            txtDescription.Value4DB = description;

            txtCaculateEdit.Checked = Convert.ToBoolean(drParam["CaculateCanEdit"]);
            cbShowImage.Checked = drParam["DoorParmShowImage"] != DBNull.Value && Convert.ToBoolean(drParam["DoorParmShowImage"]);
            cbIsForbiddenToNetOrder.Checked = drParam["ForbiddenToNetOrder"] != DBNull.Value && Convert.ToBoolean(drParam["ForbiddenToNetOrder"]);
            txtIsDisplayInFutureHome.Checked = drParam["IsDisplayInFutureHome"] != DBNull.Value && Convert.ToBoolean(drParam["IsDisplayInFutureHome"]);

            // For use type 2 the checkbox is not loaded, because SetControlState then unchecks and
            // disables it for use types 2 and 3.
            if (useType != "2")
            {
                txtCanNoBeEmpty.Checked = !Convert.ToBoolean(drParam["CanBeEmpty"]);
            }

            // A final pass, so the editor states match the whole record once every value is in
            // place.
            SetControlState();
        }

        /// <summary>
        /// 取常量档案
        /// </summary>
        private DataView GetConstView(string fieldName)
        {
            // With App_GTCalculate on, the whole FieldName slice is returned.
            string filter = "";
            if (ApplicationPermission.App_GTCalculate)
            {
                filter = "FieldName='" + fieldName + "'";
            }
            else
            {
                // Without App_GTCalculate, constants 50, 51 and 100 to 120 are removed from every
                // list. The meaning list then offers none of 100 to 109, which PromptReturn and
                // SetControlState treat specially.
                filter = "ConstValue not in (50,51) and ConstValue not between 100 and 120 and FieldName='" + fieldName + "'";
            }
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(18700, filter);
        }

        /// <summary>
        /// 取编码项目
        /// </summary>
        private DataView GetNCodeClass()
        {
            string filter = "";
            if (ApplicationPermission.App_GTCalculate)
            {
                // With App_GTCalculate on, classes 3 and 2062 are also offered; these are the
                // classes PromptReturn presets for meanings 78 and 100 to 109.
                filter = "((Forbidden=0 and ShowType=90) or NCodeClassID in (3,2062,2061,2067,2068) )";
            }
            else
            {
                filter = "(Forbidden=0 and ShowType=90) or NCodeClassID in (2061,2067,2068) ";
            }

            // Query 1025400 supplies the class IDs to leave out of the list.
            DataView dvExclude = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1025400, "");
            string excludeIDs = "";
            foreach (DataRowView drv in dvExclude)
            {
                if (excludeIDs != "")
                {
                    excludeIDs = excludeIDs + "";
                }
                excludeIDs = excludeIDs + drv["NCodeClassID"].ToString();
            }

            if (excludeIDs != "")
            {
                // With no IDs to exclude, the filter stays as chosen above.
                filter = filter + " and NCodeClassID not in (" + excludeIDs + ")";
            }
            return ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34800, filter);
        }

        /// <summary>
        /// 按参数代码与参数用途设置界面编辑状态
        /// </summary>
        private void SetControlState()
        {
            // A null meaning counts as 0, so none of the special ranges applies.
            int paramCode = txtParmCodeContent.SelectedID == null ? 0 : Convert.ToInt32(txtParmCodeContent.SelectedID);

            // Meanings 100 to 109 lock all six type editors and return at once. The formula,
            // limit-link and checkbox states stay as they were.
            if (paramCode >= 100 && paramCode <= 109)
            {
                txtControlType.ReadOnly = true;
                txtDoorParmDBType.ReadOnly = true;
                txtDefaultValue.ReadOnly = true;
                txtParmDigitsType.ReadOnly = true;
                txtDoorParmUseType.ReadOnly = true;
                txtNCodeRefMember.ReadOnly = true;
                return;
            }

            // Otherwise all six editors are unlocked first, and then narrowed by use type and data
            // type below.
            txtControlType.ReadOnly = false;
            txtDoorParmDBType.ReadOnly = false;
            txtDefaultValue.ReadOnly = false;
            txtParmDigitsType.ReadOnly = false;
            txtDoorParmUseType.ReadOnly = false;
            txtNCodeRefMember.ReadOnly = false;

            if (txtDoorParmUseType.SelectedID != null)
            {
                int useType = Convert.ToInt32(txtDoorParmUseType.SelectedID);
                // Use types 0, 2 and 3 lock the code class. The limit link stays enabled only for
                // meaning 155, which the link handler serves with class 0.
                if (useType == 0 || useType == 2 || useType == 3)
                {
                    txtNCodeRefMember.ReadOnly = true;
                    lblParamLimit.Enabled = paramCode == 155;

                    if (useType == 2 || useType == 3)
                    {
                        // Use types 2 and 3 enable the formula radios and open the formula editor
                        // the radios select. They also force "cannot be empty" off and disable it.
                        rbProduceFormula.Enabled = true;
                        rbDefaultFormula.Enabled = true;
                        txtParamFormula.ReadOnly = !rbProduceFormula.Checked;
                        txtDefaultFormula.ReadOnly = rbProduceFormula.Checked;
                        txtCanNoBeEmpty.Checked = false;
                        txtCanNoBeEmpty.Enabled = false;
                    }
                    else
                    {
                        // Use type 0 locks both formulas and disables the radios, but leaves
                        // "cannot be empty" usable.
                        rbProduceFormula.Enabled = false;
                        rbDefaultFormula.Enabled = false;
                        txtParamFormula.ReadOnly = true;
                        txtDefaultFormula.ReadOnly = true;
                        txtCanNoBeEmpty.Enabled = true;
                    }
                }
                else
                {
                    // Any other use type reopens the code class and enables the limit link for
                    // every meaning.
                    txtParamFormula.ReadOnly = true;
                    txtDefaultFormula.ReadOnly = true;
                    txtNCodeRefMember.ReadOnly = false;
                    lblParamLimit.Enabled = true;
                    txtCanNoBeEmpty.Enabled = true;
                }
            }

            if (txtDoorParmDBType.SelectedID != null)
            {
                // Runs after the use-type block: the digits editor is editable only for data type
                // 3. For example, data type 2 makes it read-only again even though it was unlocked
                // above.
                txtParmDigitsType.ReadOnly = Convert.ToInt32(txtDoorParmDBType.SelectedID) != 3;
            }
        }

        /// <summary>
        /// 按列值选中下拉行
        /// </summary>
        private void SelectRowByValue(TSEditor editor, string columnName, string value)
        {
            // An editor without a bound list keeps its current value.
            if (editor.DataSource == null)
            {
                return;
            }
            DataView dv = (DataView)editor.DataSource;
            int count = dv.Count;
            for (int i = 0; i < count; i++)
            {
                // Compares trimmed text and stops at the first match. When nothing matches, the
                // current selection stays unchanged, which may be the default first row set in
                // ShowUIData.
                if (dv[i][columnName].ToString().TrimEnd() == value)
                {
                    editor.SelectedIndex = i;
                    return;
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Errors during closing go to the shared error handler instead of escaping the
                // click.
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 校验界面录入
        /// </summary>
        private void VerifyEditors(out bool isValid)
        {
            // isValid stays false when no editor is checked.
            string strErrMsg = null;
            isValid = false;
            // Only direct children of the page are visited. Read-only editors are skipped, while
            // disabled ones are still validated.
            foreach (Control ctl in this.Controls)
            {
                if (!(ctl is TSEditor))
                {
                    continue;
                }
                TSEditor editor = (TSEditor)ctl;
                if (editor.ReadOnly)
                {
                    continue;
                }
                // An empty message lets the loop continue, and isValid then holds the latest
                // editor's result. A non-empty message is shown, and the check ends with isValid
                // false.
                isValid = editor.Validation(out strErrMsg);
                if (strErrMsg == "")
                {
                    continue;
                }
                WinFunction.ShowNormalMessage(strErrMsg);
                isValid = false;
                return;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                bool isValid = false;
                // Validation runs first; if it fails, nothing is sent or logged.
                VerifyEditors(out isValid);

                string logModule = "订单_编辑明细_下单参数";
                string logAction = "操作";
                string logTitle = "订单_编辑明细_下单参数_";
                string logDesc = "";

                if (!isValid)
                {
                    return;
                }

                // Stays an empty table when the limit popup was never opened.
                DataTable dtValueLimit = new DataTable();
                if (ctlValueLimit != null)
                {
                    dtValueLimit = (DataTable)ctlValueLimit.GetParamValue();
                }

                // Column layout of the row passed to both the insert procedure 1001204 and the
                // update procedure 1001201.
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
                dtParam.Columns.Add("DoorParmShowImage", typeof(bool));
                dtParam.Columns.Add("ForbiddenToNetOrder", typeof(bool));
                dtParam.Columns.Add("IsDisplayInFutureHome", typeof(bool));

                DataRow dataRow = dtParam.NewRow();
                // In edit mode the loaded record is the base. Its InputType column feeds
                // DoorParmUseType, and columns not overwritten below, such as IsDisplay or the
                // editor position columns, keep their stored values.
                if (_DrParam != null)
                {
                    dataRow["BOMDoorHeaderID"] = _DrParam["BOMDoorHeaderID"];
                    dataRow["BOMDoorParmID"] = _DrParam["BOMDoorParmID"];
                    dataRow["BOMParmCode"] = _DrParam["BOMParmCode"];
                    dataRow["BOMParmName"] = _DrParam["BOMParmName"];
                    dataRow["DoorParmIsNCode"] = _DrParam["DoorParmIsNCode"];
                    dataRow["NCodeClassID"] = _DrParam["NCodeClassID"];
                    dataRow["NCodeRefMember"] = _DrParam["NCodeRefMember"];
                    dataRow["DoorParmDBType"] = _DrParam["DoorParmDBType"];
                    dataRow["ItemAttribRefType"] = _DrParam["ItemAttribRefType"];
                    dataRow["ControlType"] = _DrParam["ControlType"];
                    dataRow["ParmCodeContent"] = _DrParam["ParmCodeContent"];
                    dataRow["ParmDigitsType"] = _DrParam["ParmDigitsType"];
                    dataRow["DefaultValue"] = _DrParam["DefaultValue"];
                    dataRow["IsDisplay"] = _DrParam["IsDisplay"];
                    dataRow["EditorRow"] = _DrParam["EditorRow"];
                    dataRow["EditorColumn"] = _DrParam["EditorColumn"];
                    dataRow["EditorWidth"] = _DrParam["EditorWidth"];
                    dataRow["ParamType"] = _DrParam["ParamType"];
                    dataRow["DoorParmUseType"] = _DrParam["InputType"];
                    dataRow["BOMDoorParmFormula"] = _DrParam["BOMDoorParmFormula"];
                    dataRow["ParamFormula"] = _DrParam["ParamFormula"];
                    dataRow["CaculateCanEdit"] = _DrParam["CaculateCanEdit"];
                    dataRow["IsConcernHistoryPrice"] = _DrParam["IsConcernHistoryPrice"];
                    dataRow["UseSpecialParmFormula"] = _DrParam["UseSpecialParmFormula"];
                    dataRow["ForbiddenToNetOrder"] = _DrParam["ForbiddenToNetOrder"];
                }
                else
                {
                    // In add mode the copied columns stay DBNull, except NCodeRefMember, which is
                    // 0.
                    dataRow["NCodeRefMember"] = 0;
                }

                if (dtValueLimit != null)
                {
                    dataRow["DTNCodeItemID"] = dtValueLimit;
                }
                // Editor values override whatever the record supplied, so the user's edits win
                // over the stored values.
                dataRow["BOMDoorHeaderID"] = BOMDoorHeaderID_Local;
                dataRow["BOMParmCode"] = this.txtParamCode.Value4DB;
                dataRow["ParamFormula"] = this.txtParamFormula.Value4DB;
                dataRow["BOMDoorParmFormula"] = this.txtDefaultFormula.Value4DB;
                dataRow["DoorParmUseType"] = this.txtDoorParmUseType.SelectedID;
                dataRow["DefaultValue"] = this.txtDefaultValue.Value4DB;
                dataRow["ControlType"] = this.txtControlType.SelectedID;
                dataRow["BOMParmName"] = this.txtParamName.Value4DB;
                // A null class becomes 0.
                dataRow["NCodeClassID"] = this.txtNCodeRefMember.SelectedID == null ? 0 : this.txtNCodeRefMember.SelectedID;
                dataRow["DoorParmDBType"] = this.txtDoorParmDBType.SelectedID;
                dataRow["ParmDigitsType"] = this.txtParmDigitsType.SelectedID;
                dataRow["Description"] = this.txtDescription.Value4DB;
                // The checkbox means "cannot be empty", so it is stored inverted.
                dataRow["CanBeEmpty"] = !this.txtCanNoBeEmpty.Checked;
                dataRow["CaculateCanEdit"] = this.txtCaculateEdit.Checked;
                dataRow["ParmCodeContent"] = this.txtParmCodeContent.SelectedID;
                dataRow["UseSpecialParmFormula"] = this.rbProduceFormula.Checked;
                dataRow["DoorParmShowImage"] = this.cbShowImage.Checked;
                dataRow["ForbiddenToNetOrder"] = this.cbIsForbiddenToNetOrder.Checked;
                dataRow["IsDisplayInFutureHome"] = this.txtIsDisplayInFutureHome.Checked;
                dtParam.Rows.Add(dataRow);

                // The log text records the code, name, class, data type, meaning, default value,
                // control type, digits and default formula exactly as they are being sent.
                logDesc = string.Concat(new string[]
                {
                    "参数[",
                    dataRow["BOMParmCode"].ToString().Trim(),
                    "][",
                    dataRow["BOMParmName"].ToString().Trim(),
                    "]项目类型[",
                    dataRow["NCodeClassID"].ToString().Trim(),
                    "]数据类型[",
                    dataRow["DoorParmDBType"].ToString(),
                    "]参数含义[",
                    dataRow["ParmCodeContent"].ToString(),
                    "]默认值[",
                    dataRow["DefaultValue"].ToString().Trim(),
                    "]控件类型[",
                    dataRow["ControlType"].ToString(),
                    "]小数位[",
                    dataRow["ParmDigitsType"].ToString(),
                    "]默认值公式[",
                    dataRow["BOMDoorParmFormula"].ToString(),
                    "]"
                });

                string returnMsg = "";
                DataView dvResult = null;
                DataSet dsResult = null;

                // Add goes straight to the insert procedure; Edit first asks CheckParamChange.
                if (this.editStatus == ParamEditStatus.Add)
                {
                    logTitle = logTitle + "新增";
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001204, dtParam, ref dvResult, ref dsResult, ref returnMsg);
                    if (returnMsg.Trim() != "")
                    {
                        logAction = logAction + "";
                        logDesc = logDesc + "" + returnMsg;
                    }
                    else
                    {
                        logAction = logAction + "";
                    }

                    // The new ID comes from the "@BOMDoorParmID" column of the first result row.
                    // Switching to Edit makes the next Save update this record instead of
                    // inserting another.
                    if (dsResult.Tables.Count > 0
                        && dsResult.Tables[0].Rows.Count > 0
                        && dsResult.Tables[0].Rows[0]["@BOMDoorParmID"] != DBNull.Value)
                    {
                        BOMDoorParmID_Local = Convert.ToInt64(dsResult.Tables[0].Rows[0]["@BOMDoorParmID"]);
                        editStatus = ParamEditStatus.Edit;
                    }
                }
                else
                {
                    logTitle = logTitle + "修改";
                    // A DBNull digits type or control type is sent to the check as 0.
                    int iParamDigitsType = 0;
                    if (txtParmDigitsType.SelectedID != DBNull.Value)
                    {
                        iParamDigitsType = Convert.ToInt32(txtParmDigitsType.SelectedID);
                    }
                    int iControlType = 0;
                    if (txtControlType.SelectedID != DBNull.Value)
                    {
                        iControlType = Convert.ToInt32(txtControlType.SelectedID);
                    }

                    bool canSave;
                    string checkMsg;
                    // If the user declines the server's warning, Save returns without updating or
                    // logging.
                    CheckParamChange(BOMDoorParmID_Local, txtParamName.Value4DB.ToString(), iParamDigitsType, iControlType, out canSave, out checkMsg);
                    if (!canSave)
                    {
                        return;
                    }

                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001201, dtParam, ref dvResult, ref dsResult, ref returnMsg);
                    if (returnMsg.Trim() != "")
                    {
                        logAction = logAction + "";
                        logDesc = logDesc + "" + returnMsg;
                    }
                    else
                    {
                        logAction = logAction + "";
                    }
                }

                // The call is logged whether or not the server returned a message.
                CommonHelper.SysLog(logModule, logAction, logTitle, logDesc);

                // A non-empty message is thrown and then shown by the catch below. The re-read and
                // the IsChangeParm flag are skipped in that case.
                if (returnMsg.Trim() != "")
                {
                    throw new Exception(returnMsg);
                }

                // Reads the record again with the possibly new ID, so DRParam reflects what the
                // server stored.
                DataView view = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(49804, string.Concat(new object[] { "BOMDoorParmID=", BOMDoorParmID_Local, " and BOMDoorHeaderID = ", BOMDoorHeaderID_Local }));
                if (view.Count > 0)
                {
                    _DrParam = view[0].Row;
                }
                // Marks the page as changed for the opener before the success notice is shown.
                _IsChangeParm = true;
                new frmSuccess(this.Parent).Show();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 服务端校验参数变更，有提示时由用户确认
        /// </summary>
        private void CheckParamChange(long bomDoorParmID, string paramName, int paramDigitsType, int controlType, out bool canSave, out string returnMsg)
        {
            // Defaults allow saving, so an empty or missing server answer lets the update go
            // ahead.
            canSave = true;
            returnMsg = "";

            // The four checked fields go into an inner one-row table, which is nested as a
            // DataTable value in the argument table for procedure 34906.
            DataTable dtParm = new DataTable();
            dtParm.Columns.Add("BOMDoorParmID", typeof(long));
            dtParm.Columns.Add("BOMParmName", typeof(string));
            dtParm.Columns.Add("ParmDigitsType", typeof(int));
            dtParm.Columns.Add("ControlType", typeof(int));
            DataRow drParm = dtParm.NewRow();
            drParm["BOMDoorParmID"] = bomDoorParmID;
            drParm["BOMParmName"] = paramName;
            drParm["ParmDigitsType"] = paramDigitsType;
            drParm["ControlType"] = controlType;
            dtParm.Rows.Add(drParm);
            dtParm.AcceptChanges();

            DataTable dtArgs = new DataTable();
            dtArgs.Columns.Add("DTParm", typeof(DataTable));
            dtArgs.Columns.Add("ReturnMsg", typeof(string));
            DataRow drArgs = dtArgs.NewRow();
            drArgs["DTParm"] = dtParm;
            dtArgs.Rows.Add(drArgs);
            dtArgs.AcceptChanges();

            DataView dvResult = null;
            DataSet dsResult = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(34906, dtArgs, ref dvResult, ref dsResult);

            // A result with no tables or no rows allows the save.
            if (dsResult.Tables.Count <= 0)
            {
                return;
            }
            if (dsResult.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            // An empty "@ReturnMsg" allows the save. Any text is shown as a confirmation, and only
            // Yes allows it.
            returnMsg = dsResult.Tables[0].Rows[0]["@ReturnMsg"].ToString().TrimEnd();
            if (returnMsg == "")
            {
                return;
            }
            canSave = WinFunction.ShowConfirmMessage(returnMsg) == DialogResult.Yes;
        }

        /// <summary>
        /// 设置参数限制值
        /// </summary>
        private void lblParamLimit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // A null meaning counts as 0.
                int paramCode = txtParmCodeContent.SelectedID == null ? 0 : Convert.ToInt32(txtParmCodeContent.SelectedID);

                // Nothing opens when no class is selected, unless the meaning is 155.
                if (txtNCodeRefMember.SelectedID == null && paramCode != 155)
                {
                    return;
                }

                string nCodeClassID;
                if (paramCode == 155)
                {
                    // Meaning 155 always uses class 0, whatever class is selected.
                    nCodeClassID = "0";
                }
                else
                {
                    // The selected class as text. A DBNull value gives empty text and returns
                    // below.
                    nCodeClassID = txtNCodeRefMember.SelectedID.ToString();
                }

                if (nCodeClassID == "")
                {
                    return;
                }

                // The control is built once for the current header, record ID (0 in add mode),
                // class and meaning, and is then reused until the code class changes.
                if (ctlValueLimit == null)
                {
                    ctlValueLimit = new ctlParmValueLimit(BOMDoorHeaderID_Local, BOMDoorParmID_Local, Convert.ToInt64(nCodeClassID), paramCode);
                }

                // The popup is anchored to the link and shown at the current mouse position.
                TSPopupContainer popup = new TSPopupContainer(lblParamLimit, ctlValueLimit);
                lblParamLimit.PointToScreen(lblParamLimit.Location);
                popup.Show(new Point(Control.MousePosition.X, Control.MousePosition.Y));
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 添加帮助按钮
        /// </summary>
        private void AddHelpButton()
        {
            // Fetches the help button for key 130302. The cast throws if the returned object is
            // not an ERPToolStripDropDownButton.
            ERPToolStripDropDownButton helpButton = (ERPToolStripDropDownButton)ZalveZa.PageCommon.HelperCenter.VideoHelper.GetHelperButton(130302);
            toolStrip1.Items.Add(helpButton);
        }
        #endregion

        #region 界面生成代码
        protected override void Dispose(bool disposing)
        {
            // The container is never assigned, so only the base dispose does any work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 界面布局显示
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMItemParam_d));
            this.label1 = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSave = new ZalveZa.Controls.ERPToolButtonPerm();
            this.txtParamName = new ZalveZa.Controls.TSEditor();
            this.txtDefaultValue = new ZalveZa.Controls.TSEditor();
            this.txtControlType = new ZalveZa.Controls.TSEditor();
            this.txtDoorParmDBType = new ZalveZa.Controls.TSEditor();
            this.txtParmDigitsType = new ZalveZa.Controls.TSEditor();
            this.txtDoorParmUseType = new ZalveZa.Controls.TSEditor();
            this.txtNCodeRefMember = new ZalveZa.Controls.TSEditor();
            this.lblParamLimit = new System.Windows.Forms.LinkLabel();
            this.txtDefaultFormula = new ZalveZa.Controls.TSEditor();
            this.txtParamFormula = new ZalveZa.Controls.TSEditor();
            this.txtDescription = new ZalveZa.Controls.TSEditor();
            this.txtParamCode = new ZalveZa.Controls.TSEditor();
            this.txtCanNoBeEmpty = new System.Windows.Forms.CheckBox();
            this.txtCaculateEdit = new System.Windows.Forms.CheckBox();
            this.txtIsDisplayInFutureHome = new System.Windows.Forms.CheckBox();
            this.txtParmCodeContent = new ZalveZa.Controls.TSEditor();
            this.rbDefaultFormula = new System.Windows.Forms.RadioButton();
            this.rbProduceFormula = new System.Windows.Forms.RadioButton();
            this.cbShowImage = new System.Windows.Forms.CheckBox();
            this.cbIsForbiddenToNetOrder = new System.Windows.Forms.CheckBox();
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
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "关闭";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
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
            this.txtParamName.AlwaysPromptItemModel = false;
            this.txtParamName.Caption = "参数含义";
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
            this.txtParamName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.DBValue;
            this.txtParamName.WordWrap = true;
            // 
            // txtDefaultValue
            // 
            this.txtDefaultValue.AlwaysPromptItemModel = false;
            this.txtDefaultValue.CanBeEmpty = true;
            this.txtDefaultValue.Caption = "默认值";
            this.txtDefaultValue.IncludeNCodeForbidden = false;
            this.txtDefaultValue.Location = new System.Drawing.Point(471, 119);
            this.txtDefaultValue.Name = "txtDefaultValue";
            this.txtDefaultValue.NCodeClassID = 0;
            this.txtDefaultValue.PromptBizObjID = 0;
            this.txtDefaultValue.ResetInputPromptDataNextTime = false;
            this.txtDefaultValue.SelectionStart = 0;
            this.txtDefaultValue.ShowImageBox = false;
            this.txtDefaultValue.Size = new System.Drawing.Size(233, 25);
            this.txtDefaultValue.TabIndex = 25;
            this.txtDefaultValue.Text = "txtDefaultValue";
            this.txtDefaultValue.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.DBValue;
            this.txtDefaultValue.WordWrap = true;
            // 
            // txtControlType
            // 
            this.txtControlType.AlwaysPromptItemModel = false;
            this.txtControlType.Caption = "控件类型";
            this.txtControlType.IncludeNCodeForbidden = false;
            this.txtControlType.Location = new System.Drawing.Point(24, 120);
            this.txtControlType.Name = "txtControlType";
            this.txtControlType.NCodeClassID = 0;
            this.txtControlType.PromptBizObjID = 0;
            this.txtControlType.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDownList;
            this.txtControlType.ResetInputPromptDataNextTime = false;
            this.txtControlType.SelectionStart = 0;
            this.txtControlType.ShowImageBox = false;
            this.txtControlType.Size = new System.Drawing.Size(217, 25);
            this.txtControlType.TabIndex = 23;
            this.txtControlType.Text = "";
            this.txtControlType.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Int;
            this.txtControlType.WordWrap = true;
            // 
            // txtDoorParmDBType
            // 
            this.txtDoorParmDBType.AlwaysPromptItemModel = false;
            this.txtDoorParmDBType.Caption = "数据类型";
            this.txtDoorParmDBType.IncludeNCodeForbidden = false;
            this.txtDoorParmDBType.Location = new System.Drawing.Point(252, 120);
            this.txtDoorParmDBType.Name = "txtDoorParmDBType";
            this.txtDoorParmDBType.NCodeClassID = 0;
            this.txtDoorParmDBType.PromptBizObjID = 0;
            this.txtDoorParmDBType.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDownList;
            this.txtDoorParmDBType.ResetInputPromptDataNextTime = false;
            this.txtDoorParmDBType.SelectionStart = 0;
            this.txtDoorParmDBType.ShowImageBox = false;
            this.txtDoorParmDBType.Size = new System.Drawing.Size(208, 25);
            this.txtDoorParmDBType.TabIndex = 24;
            this.txtDoorParmDBType.Text = "txtDoorParmDBType";
            this.txtDoorParmDBType.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Int;
            this.txtDoorParmDBType.WordWrap = true;
            // 
            // txtParmDigitsType
            // 
            this.txtParmDigitsType.AlwaysPromptItemModel = false;
            this.txtParmDigitsType.CanBeEmpty = true;
            this.txtParmDigitsType.Caption = "小数位";
            this.txtParmDigitsType.IncludeNCodeForbidden = false;
            this.txtParmDigitsType.Location = new System.Drawing.Point(24, 151);
            this.txtParmDigitsType.Name = "txtFormatString";
            this.txtParmDigitsType.NCodeClassID = 0;
            this.txtParmDigitsType.PromptBizObjID = 0;
            this.txtParmDigitsType.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDownList;
            this.txtParmDigitsType.ResetInputPromptDataNextTime = false;
            this.txtParmDigitsType.SelectionStart = 0;
            this.txtParmDigitsType.ShowImageBox = false;
            this.txtParmDigitsType.Size = new System.Drawing.Size(215, 25);
            this.txtParmDigitsType.TabIndex = 26;
            this.txtParmDigitsType.Text = "txtParmDigitsType";
            this.txtParmDigitsType.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.DBValue;
            this.txtParmDigitsType.WordWrap = true;
            // 
            // txtDoorParmUseType
            // 
            this.txtDoorParmUseType.AlwaysPromptItemModel = false;
            this.txtDoorParmUseType.Caption = "参数用途";
            this.txtDoorParmUseType.IncludeNCodeForbidden = false;
            this.txtDoorParmUseType.Location = new System.Drawing.Point(252, 151);
            this.txtDoorParmUseType.Name = "txtDoorParmUseType";
            this.txtDoorParmUseType.NCodeClassID = 0;
            this.txtDoorParmUseType.PromptBizObjID = 0;
            this.txtDoorParmUseType.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDownList;
            this.txtDoorParmUseType.ResetInputPromptDataNextTime = false;
            this.txtDoorParmUseType.SelectionStart = 0;
            this.txtDoorParmUseType.ShowImageBox = false;
            this.txtDoorParmUseType.Size = new System.Drawing.Size(208, 25);
            this.txtDoorParmUseType.TabIndex = 27;
            this.txtDoorParmUseType.Text = "txtDoorParmUseType";
            this.txtDoorParmUseType.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.DBValue;
            this.txtDoorParmUseType.WordWrap = true;
            // 
            // txtNCodeRefMember
            // 
            this.txtNCodeRefMember.AlwaysPromptItemModel = false;
            this.txtNCodeRefMember.Caption = "引用参数编码";
            this.txtNCodeRefMember.IncludeNCodeForbidden = false;
            this.txtNCodeRefMember.Location = new System.Drawing.Point(471, 151);
            this.txtNCodeRefMember.Name = "txtNCodeRefMember";
            this.txtNCodeRefMember.NCodeClassID = 0;
            this.txtNCodeRefMember.PromptBizObjID = 0;
            this.txtNCodeRefMember.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDownList;
            this.txtNCodeRefMember.ResetInputPromptDataNextTime = false;
            this.txtNCodeRefMember.SelectionStart = 0;
            this.txtNCodeRefMember.ShowImageBox = false;
            this.txtNCodeRefMember.Size = new System.Drawing.Size(233, 25);
            this.txtNCodeRefMember.TabIndex = 28;
            this.txtNCodeRefMember.Text = "";
            this.txtNCodeRefMember.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.DBValue;
            this.txtNCodeRefMember.WordWrap = true;
            // 
            // lblParamLimit
            // 
            this.lblParamLimit.Location = new System.Drawing.Point(610, 179);
            this.lblParamLimit.Name = "lblParamLimit";
            this.lblParamLimit.Size = new System.Drawing.Size(94, 13);
            this.lblParamLimit.TabIndex = 31;
            this.lblParamLimit.TabStop = true;
            this.lblParamLimit.Text = "设置参数限制值";
            this.lblParamLimit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblParamLimit_LinkClicked);
            // 
            // txtDefaultFormula
            // 
            this.txtDefaultFormula.AlwaysPromptItemModel = false;
            this.txtDefaultFormula.CanBeEmpty = true;
            this.txtDefaultFormula.Caption = "";
            this.txtDefaultFormula.IncludeNCodeForbidden = false;
            this.txtDefaultFormula.Location = new System.Drawing.Point(44, 205);
            this.txtDefaultFormula.Name = "txtDefaultFormula";
            this.txtDefaultFormula.NCodeClassID = 0;
            this.txtDefaultFormula.PromptBizObjID = 0;
            this.txtDefaultFormula.ResetInputPromptDataNextTime = false;
            this.txtDefaultFormula.SelectionStart = 0;
            this.txtDefaultFormula.ShowImageBox = false;
            this.txtDefaultFormula.Size = new System.Drawing.Size(660, 25);
            this.txtDefaultFormula.TabIndex = 33;
            this.txtDefaultFormula.Text = "";
            this.txtDefaultFormula.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.DBValue;
            this.txtDefaultFormula.WordWrap = true;
            // 
            // txtParamFormula
            // 
            this.txtParamFormula.AlwaysPromptItemModel = false;
            this.txtParamFormula.CanBeEmpty = true;
            this.txtParamFormula.Caption = "送入公式";
            this.txtParamFormula.IncludeNCodeForbidden = false;
            this.txtParamFormula.Location = new System.Drawing.Point(44, 235);
            this.txtParamFormula.Name = "txtBOMFormula";
            this.txtParamFormula.NCodeClassID = 0;
            this.txtParamFormula.PromptBizObjID = 0;
            this.txtParamFormula.ResetInputPromptDataNextTime = false;
            this.txtParamFormula.SelectionStart = 0;
            this.txtParamFormula.ShowImageBox = false;
            this.txtParamFormula.Size = new System.Drawing.Size(660, 25);
            this.txtParamFormula.TabIndex = 35;
            this.txtParamFormula.Text = "txtParamFormula";
            this.txtParamFormula.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.DBValue;
            this.txtParamFormula.WordWrap = true;
            // 
            // txtDescription
            // 
            this.txtDescription.AlwaysPromptItemModel = false;
            this.txtDescription.CanBeEmpty = true;
            this.txtDescription.Caption = "描述";
            this.txtDescription.IncludeNCodeForbidden = false;
            this.txtDescription.Location = new System.Drawing.Point(24, 266);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.NCodeClassID = 0;
            this.txtDescription.PromptBizObjID = 0;
            this.txtDescription.ResetInputPromptDataNextTime = false;
            this.txtDescription.SelectionStart = 0;
            this.txtDescription.ShowImageBox = false;
            this.txtDescription.Size = new System.Drawing.Size(680, 56);
            this.txtDescription.TabIndex = 36;
            this.txtDescription.Text = "txtParamCode";
            this.txtDescription.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.DBValue;
            this.txtDescription.WordWrap = false;
            // 
            // txtParamCode
            // 
            this.txtParamCode.AlwaysPromptItemModel = false;
            this.txtParamCode.Caption = "参数代码";
            this.txtParamCode.IncludeNCodeForbidden = false;
            this.txtParamCode.Location = new System.Drawing.Point(252, 88);
            this.txtParamCode.Name = "txtParamCode";
            this.txtParamCode.NCodeClassID = 0;
            this.txtParamCode.PromptBizObjID = 0;
            this.txtParamCode.ResetInputPromptDataNextTime = false;
            this.txtParamCode.SelectionStart = 0;
            this.txtParamCode.ShowImageBox = false;
            this.txtParamCode.Size = new System.Drawing.Size(208, 25);
            this.txtParamCode.TabIndex = 21;
            this.txtParamCode.Text = "txtParamCode";
            this.txtParamCode.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.DBValue;
            this.txtParamCode.WordWrap = true;
            // 
            // txtCanNoBeEmpty
            // 
            this.txtCanNoBeEmpty.AutoSize = true;
            this.txtCanNoBeEmpty.Location = new System.Drawing.Point(450, 53);
            this.txtCanNoBeEmpty.Name = "txtCanNoBeEmpty";
            this.txtCanNoBeEmpty.Size = new System.Drawing.Size(48, 16);
            this.txtCanNoBeEmpty.TabIndex = 37;
            this.txtCanNoBeEmpty.Text = "能否是空值";
            this.txtCanNoBeEmpty.UseVisualStyleBackColor = true;
            // 
            // txtCaculateEdit
            // 
            this.txtCaculateEdit.AutoSize = true;
            this.txtCaculateEdit.Location = new System.Drawing.Point(506, 53);
            this.txtCaculateEdit.Name = "txtCaculateEdit";
            this.txtCaculateEdit.Size = new System.Drawing.Size(96, 16);
            this.txtCaculateEdit.TabIndex = 38;
            this.txtCaculateEdit.Text = "";
            this.txtCaculateEdit.UseVisualStyleBackColor = true;
            // 
            // txtIsDisplayInFutureHome
            // 
            this.txtIsDisplayInFutureHome.AutoSize = true;
            this.txtIsDisplayInFutureHome.Location = new System.Drawing.Point(610, 53);
            this.txtIsDisplayInFutureHome.Name = "txtIsDisplayInFutureHome";
            this.txtIsDisplayInFutureHome.Size = new System.Drawing.Size(96, 16);
            this.txtIsDisplayInFutureHome.TabIndex = 39;
            this.txtIsDisplayInFutureHome.Text = "";
            this.txtIsDisplayInFutureHome.UseVisualStyleBackColor = true;
            // 
            // txtParmCodeContent
            // 
            this.txtParmCodeContent.AlwaysPromptItemModel = false;
            this.txtParmCodeContent.Caption = "参数含义";
            this.txtParmCodeContent.CodeColumnName = "ConstText";
            this.txtParmCodeContent.IDColumnName = "ConstValue";
            this.txtParmCodeContent.IncludeNCodeForbidden = false;
            this.txtParmCodeContent.Location = new System.Drawing.Point(471, 88);
            this.txtParmCodeContent.Name = "txtParmCodeContent";
            this.txtParmCodeContent.NCodeClassID = 0;
            this.txtParmCodeContent.PromptBizObjID = 187;
            this.txtParmCodeContent.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.DropDownList;
            this.txtParmCodeContent.ResetInputPromptDataNextTime = false;
            this.txtParmCodeContent.SelectionStart = 0;
            this.txtParmCodeContent.ShowImageBox = false;
            this.txtParmCodeContent.Size = new System.Drawing.Size(233, 25);
            this.txtParmCodeContent.TabIndex = 22;
            this.txtParmCodeContent.Text = "txtParmCodeContent";
            this.txtParmCodeContent.TextColumnName = "ConstText";
            this.txtParmCodeContent.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.DBValue;
            this.txtParmCodeContent.WordWrap = true;
            // 
            // rbDefaultFormula
            // 
            this.rbDefaultFormula.AutoSize = true;
            this.rbDefaultFormula.Checked = true;
            this.rbDefaultFormula.Location = new System.Drawing.Point(24, 209);
            this.rbDefaultFormula.Name = "rbDefaultFormula";
            this.rbDefaultFormula.Size = new System.Drawing.Size(14, 13);
            this.rbDefaultFormula.TabIndex = 32;
            this.rbDefaultFormula.TabStop = true;
            this.rbDefaultFormula.UseVisualStyleBackColor = true;
            // 
            // rbProduceFormula
            // 
            this.rbProduceFormula.AutoSize = true;
            this.rbProduceFormula.Location = new System.Drawing.Point(24, 238);
            this.rbProduceFormula.Name = "rbProduceFormula";
            this.rbProduceFormula.Size = new System.Drawing.Size(14, 13);
            this.rbProduceFormula.TabIndex = 34;
            this.rbProduceFormula.TabStop = true;
            this.rbProduceFormula.UseVisualStyleBackColor = true;
            // 
            // cbShowImage
            // 
            this.cbShowImage.AutoSize = true;
            this.cbShowImage.Location = new System.Drawing.Point(24, 183);
            this.cbShowImage.Name = "txtDoorParmShowImage";
            this.cbShowImage.Size = new System.Drawing.Size(384, 16);
            this.cbShowImage.TabIndex = 29;
            this.cbShowImage.Text = "";
            this.cbShowImage.UseVisualStyleBackColor = true;
            // 
            // cbIsForbiddenToNetOrder
            // 
            this.cbIsForbiddenToNetOrder.AutoSize = true;
            this.cbIsForbiddenToNetOrder.Location = new System.Drawing.Point(428, 183);
            this.cbIsForbiddenToNetOrder.Name = "cbIsForbiddenToNetOrder";
            this.cbIsForbiddenToNetOrder.Size = new System.Drawing.Size(132, 16);
            this.cbIsForbiddenToNetOrder.TabIndex = 30;
            this.cbIsForbiddenToNetOrder.Text = "是否禁止上传网单";
            this.cbIsForbiddenToNetOrder.UseVisualStyleBackColor = true;
            this.cbIsForbiddenToNetOrder.Visible = false;
            // 
            // SMItemParam_d
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbIsForbiddenToNetOrder);
            this.Controls.Add(this.cbShowImage);
            this.Controls.Add(this.rbProduceFormula);
            this.Controls.Add(this.rbDefaultFormula);
            this.Controls.Add(this.txtParmCodeContent);
            this.Controls.Add(this.txtCaculateEdit);
            this.Controls.Add(this.txtIsDisplayInFutureHome);
            this.Controls.Add(this.txtCanNoBeEmpty);
            this.Controls.Add(this.txtParamCode);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtParamFormula);
            this.Controls.Add(this.txtDefaultFormula);
            this.Controls.Add(this.lblParamLimit);
            this.Controls.Add(this.txtNCodeRefMember);
            this.Controls.Add(this.txtDoorParmUseType);
            this.Controls.Add(this.txtParmDigitsType);
            this.Controls.Add(this.txtDoorParmDBType);
            this.Controls.Add(this.txtControlType);
            this.Controls.Add(this.txtDefaultValue);
            this.Controls.Add(this.txtParamName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "SMItemParam_d";
            this.PageTitle = "";
            this.Size = new System.Drawing.Size(723, 332);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
