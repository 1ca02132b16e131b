/*
 * Edits one door parameter that belongs to a door-structure header, in add mode when the parameter
 * ID passed in is zero and in edit mode otherwise. The constructor binds every drop-down editor to
 * its list data before any stored row is loaded, because loading finds a list item by searching
 * the editor's data source. ChangeCtlStyle is rerun after loading, after a prompt pick and on
 * selection changes, and decides which editors are read-only and whether the required-checkbox can
 * be used. Saving checks the editable editors, builds a one-row table from the loaded row overlaid
 * with the form values, and then either inserts and links the parameter to the header or, after a
 * confirmation query, updates it. The caller reads IsChangeParm, SLBOMDoorParmID and DRParam
 * afterwards.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.PageCommon.PageCommonHelper;
using ZalveZa.SLDBAction.DBAction;
using ZalveZa.SLDBAction.IDBAction;
using ZalveZa.Styles;
using ZalveZa.UIBase;
using ZalveZa.Controls;
using ZalveZa.UIControl;


namespace ZalveZa.BD.SLDoorGlass.SLParam
{
    public partial class frmItemParam_d : UIPageBase
    {
        /// <summary>
        /// Chosen in the constructor from whether the parameter ID is zero, and switched to Edit
        /// after an insert returns a new ID so that a second save runs the update path instead of
        /// inserting again.
        /// </summary>
        private enum EditType
        {
            Add = 0,
            Edit = 1
        }

        #region 页面变量

        private long mSLBOMDoorParmID;

        /// <summary>
        /// Header ID used both to load the parameter row and to link a newly inserted parameter to
        /// its header.
        /// </summary>
        private long mBOMDoorStructHeaderID;

        private EditType mEditType = EditType.Add;

        /// <summary>
        /// Row loaded in edit mode; it stays null in add mode, and save uses that to decide whether
        /// to seed the outgoing row from stored values.
        /// </summary>
        private DataRow mDRParam = null;

        /// <summary>
        /// Set to true only when a save runs to its end without an early return.
        /// </summary>
        private bool mIsChangeParm = false;

        private IDBBOMDoorStruct mDBBOMDoorStruct = null;

        /// <summary>
        /// Cleared when the code-class selection changes; when set, save asks it for its values
        /// before building the parameter row.
        /// </summary>
        private frmParmValueMaster mParamValueMaster = null;

        #endregion

        /// <summary>
        /// The order below matters: InitializeComponent creates the editors, InitUIField gives them
        /// data sources, and only then can PutDataToField select stored values in those lists.
        /// </summary>
        public frmItemParam_d(long lSLBOMDoorParmID ,long lBOMDoorStructHeaderID)
        {
            InitializeComponent();

            DialogSizeAuto = true;

            mDBBOMDoorStruct = new DBBOMDoorStruct();

            // The prompt handler presets the dependent editors whenever a parameter-content value
            // is picked.
            txtParmCodeContent.PromptReturn += new PromptReturnEventHandler(txtParmCodeContent_PromptReturn);

            TSStyleChanged();

            DialogSizeAuto = true;

            // Replaces the designer images with ones taken from the current style sheet.
            btnClose.Image = (Image)Sheet.GetButtonImage("btnClose");
            btnSave.Image = (Image)Sheet.GetButtonImage("btnSave");

            mIsChangeParm = false;

            mSLBOMDoorParmID = lSLBOMDoorParmID;
            mBOMDoorStructHeaderID = lBOMDoorStructHeaderID;

            // A zero ID opens the page for a new parameter; any other value loads that parameter.
            if (lSLBOMDoorParmID != 0)
            {
                mEditType = EditType.Edit;
            }
            else
            {
                mEditType = EditType.Add;
            }

            InitUIField();

            if (mEditType == EditType.Edit)
            {
                // If no row is found, the page stays in Edit mode with the default first-item
                // selections and mDRParam left null.
                DataRow drItemXY = GetItemXYRow();
                if (drItemXY != null)
                {
                    mDRParam = drItemXY;
                    PutDataToField(drItemXY);
                }
            }
        }

        /// <summary>
        /// Read by the caller after the page closes to know whether a save completed.
        /// </summary>
        public bool IsChangeParm
        {
            get { return mIsChangeParm; }
        }

        /// <summary>
        /// Holds the new ID after an insert, so the caller can read back the parameter it just
        /// created.
        /// </summary>
        public long SLBOMDoorParmID
        {
            get { return mSLBOMDoorParmID; }
        }

        public DataRow DRParam
        {
            get { return mDRParam; }
        }

        /// <summary>
        /// Raises the page-ready event after the base class has prepared the page for display.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();

            UIReadyEventArgs oUIReady = new UIReadyEventArgs();
            OnPageReady(oUIReady);
        }

        /// <summary>
        /// A pick in 100 to 104 or in 105 to 109 sets the same fixed values on four editors and
        /// differs only in the reference ID (3 or 2062); any other pick changes nothing here.
        /// ChangeCtlStyle then reapplies the read-only rules.
        /// </summary>
        private void txtParmCodeContent_PromptReturn(object sender, PromptReturnArgs e)
        {
            try
            {
                DataRow drSelected = (DataRow)e.SelectedDataRow;
                // Convert.ToInt32 throws on a DBNull or non-numeric value; the catch below reports
                // it and no preset is applied.
                int lConstValue = Convert.ToInt32(drSelected["ConstValue"]);

                if (lConstValue >= 100 && lConstValue <= 104)
                {
                    txtDoorParmDBType.Value4DB = 2;
                    txtControlType.Value4DB = 4;
                    txtFormatString.Value4DB = 0;
                    txtDoorParmUseType.SelectedID = 1;
                    txtNCodeRefMember.SelectedID = 3;
                }
                else if (lConstValue >= 105 && lConstValue <= 109)
                {
                    txtDoorParmDBType.Value4DB = 2;
                    txtControlType.Value4DB = 4;
                    txtFormatString.Value4DB = 0;
                    txtDoorParmUseType.SelectedID = 1;
                    txtNCodeRefMember.SelectedID = 2062;
                }
                ChangeCtlStyle();
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 参数代码内容在100至109之间时，参数编辑控件只读
        /// </summary>
        /// <param name="lParamCode"></param>
        private void SetParamEditorsReadOnly(int lParamCode)
        {
            bool bReadOnly = false;

            if (lParamCode >= 100 && lParamCode <= 109)
            {
                bReadOnly = true;
            }

            // Applies one flag to all six editors and, unlike ChangeCtlStyle, leaves the checkbox
            // untouched.
            txtControlType.ReadOnly = bReadOnly;
            txtDoorParmDBType.ReadOnly = bReadOnly;
            txtDefaultValue.ReadOnly = bReadOnly;
            txtFormatString.ReadOnly = bReadOnly;
            txtDoorParmUseType.ReadOnly = bReadOnly;
            txtNCodeRefMember.ReadOnly = bReadOnly;
        }

        /// <summary>
        /// Recomputes editor locks from the current selections. A null parameter-content ID counts
        /// as 0, so it never falls in the locked range.
        /// </summary>
        void ChangeCtlStyle()
        {
            int lParamCode = txtParmCodeContent.SelectedID == null ? 0 : Convert.ToInt32(txtParmCodeContent.SelectedID);

            // Inclusive range, so 100 and 109 lock while 110 does not; the early return keeps the
            // use-type and data-type rules below from unlocking any of the six editors.
            if (lParamCode >= 100 && lParamCode <= 109)
            {
                txtControlType.ReadOnly = true;
                txtDoorParmDBType.ReadOnly = true;
                txtDefaultValue.ReadOnly = true;
                txtFormatString.ReadOnly = true;
                txtDoorParmUseType.ReadOnly = true;
                txtNCodeRefMember.ReadOnly = true;
                return;
            }

            // Outside that range every editor is first made editable, and the rules below then
            // narrow this down.
            txtControlType.ReadOnly = false;
            txtDoorParmDBType.ReadOnly = false;
            txtDefaultValue.ReadOnly = false;
            txtFormatString.ReadOnly = false;
            txtDoorParmUseType.ReadOnly = false;
            txtNCodeRefMember.ReadOnly = false;

            if (txtDoorParmUseType.SelectedID != null)
            {
                int lUseType = Convert.ToInt32(txtDoorParmUseType.SelectedID);

                // Use type 0 or 2 locks the reference editor. Type 2 also unchecks and disables
                // the checkbox, while types 0, 1 and others keep it enabled. For example, use type
                // 2 gives a read-only reference editor and an unchecked, disabled checkbox.
                if (lUseType == 0 || lUseType == 2)
                {
                    txtNCodeRefMember.ReadOnly = true;
                    if (lUseType != 2)
                    {
                        txtCanNoBeEmpty.Enabled = true;
                    }
                    else
                    {
                        txtCanNoBeEmpty.Checked = false;
                        txtCanNoBeEmpty.Enabled = false;
                    }
                }
                else
                {
                    txtNCodeRefMember.ReadOnly = false;
                    txtCanNoBeEmpty.Enabled = true;
                }
            }

            // The format editor is editable only when data type 3 is selected; for example, data
            // type 2 makes it read-only. A null data type skips this step and keeps the format
            // editor editable from the reset above.
            if (txtDoorParmDBType.SelectedID != null)
            {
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

        #region 业务功能

        /// <summary>
        /// Returns the first row the header/parameter query yields, or null when the query gives no
        /// rows.
        /// </summary>
        private DataRow GetItemXYRow()
        {
            DataRow drItemXY = null;

            DataView dvItemXYInfo = (DataView)mDBBOMDoorStruct.SLBOMDoorStructHeaderParam_Get(mBOMDoorStructHeaderID, mSLBOMDoorParmID);
            if (dvItemXYInfo.Count > 0)
            {
                drItemXY = dvItemXYInfo[0].Row;
            }

            return drItemXY;
        }

        /// <summary>
        /// 将内容转移到字段上
        /// </summary>
        /// <param name="drItemXY">参数数据行</param>
        private void PutDataToField(DataRow drItemXY)
        {
            if (drItemXY["ParmCodeContent"].ToString().TrimEnd() != "")
            {
                Convert.ToInt32(drItemXY["ParmCodeContent"]);
            }

            // Values are read as strings because SelectEditorByValue compares them with the text
            // form of the list columns.
            string sDoorParmDBType = drItemXY["DoorParmDBType"].ToString();
            string sControlType = drItemXY["ControlType"].ToString();
            string sParmDigitsType = drItemXY["ParmDigitsType"].ToString();
            string sDefaultValue = drItemXY["DefaultValue"].ToString();
            string sDoorParmUseType = drItemXY["DoorParmUseType"].ToString();
            string sNCodeClassID = drItemXY["NCodeClassID"].ToString();
            string sBOMParmName = drItemXY["BOMParmName"].ToString();
            string sBOMParmCode = drItemXY["BOMParmCode"].ToString();
            string sParmCodeContent = drItemXY["ParmCodeContent"].ToString().TrimEnd();

            // Use types 0 and 2 clear the reference editor instead of matching the stored class
            // ID, in line with the rule in ChangeCtlStyle that locks it for those types.
            if (sDoorParmUseType.Equals("0") || sDoorParmUseType.Equals("2"))
            {
                txtNCodeRefMember.Value4DB = DBNull.Value;
            }
            else
            {
                SelectEditorByValue(txtNCodeRefMember, "NCodeClassID", sNCodeClassID);
            }

            SelectEditorByValue(txtControlType, "ConstValue", sControlType);
            SelectEditorByValue(txtDoorParmUseType, "ConstValue", sDoorParmUseType);
            SelectEditorByValue(txtDoorParmDBType, "ConstValue", sDoorParmDBType);
            SelectEditorByValue(txtFormatString, "ConstValue", sParmDigitsType);
            // Only this value is trimmed before matching; the others are passed exactly as stored.
            SelectEditorByValue(txtParmCodeContent, "ConstValue", sParmCodeContent);

            txtParamCode.Value4DB = sBOMParmCode;
            txtDefaultValue.Value4DB = sDefaultValue;
            txtParamName.Value4DB = sBOMParmName;

            if (sDoorParmUseType == "2")
            {
                txtCanNoBeEmpty.Checked = !Convert.ToBoolean(drItemXY["CanBeEmpty"]);
            }

            // Reapplies the lock rules now that stored values have replaced the defaults.
            ChangeCtlStyle();
        }

        /// <summary>
        /// 在下拉数据中查找指定列的值，并选中该行
        /// </summary>
        private void SelectEditorByValue(TSEditor oEditor, string sColumnName, string sValue)
        {
            // An editor with no data source keeps its current selection.
            if (oEditor.DataSource == null)
            {
                return;
            }

            DataView dvSource = (DataView)oEditor.DataSource;
            int lCount = dvSource.Count;
            // The first row whose trimmed column text equals sValue is selected. If no row
            // matches, the existing selection stays, which after InitUIField is index 0. For
            // example, a stored "3" matches a row whose ConstValue text is "3 " after trimming.
            for (int i = 0; i < lCount; i++)
            {
                if (dvSource[i][sColumnName].ToString().TrimEnd() == sValue)
                {
                    oEditor.SelectedIndex = i;
                    return;
                }
            }
        }

        private DataView GetNCodeClassInfo()
        {
            string sCondition = "";
            // Only code classes with Forbidden=0 and ShowType=90 are listed in the reference
            // drop-down.
            sCondition = "Forbidden=0 and ShowType=90";
            return (DataView)ClientExcuteSQL.ExecuteViewQuery(34800, sCondition);
        }

        /// <summary>
        /// 初始化用户界面上的元素
        /// </summary>
        private void InitUIField()
        {
            // Each drop-down list displays a single column: the constant text, or the class name
            // for the reference editor.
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

            var dataView = GetConstValueDataSource("ControlType");
            txtControlType.IDColumnName = "ConstValue";
            txtControlType.CodeColumnName = "ConstText";
            txtControlType.TextColumnName = "ConstText";
            // The control-type list is filtered to ConstValue below 9 before it is bound.
            dataView.RowFilter = "ConstValue<9";
            txtControlType.DataSource = dataView;
            // Preselecting the first row gives each editor a selection before any stored value is
            // matched.
            txtControlType.SelectedIndex = 0;

            dataView = GetConstValueDataSource("DoorParmDBType");
            txtDoorParmDBType.IDColumnName = "ConstValue";
            txtDoorParmDBType.CodeColumnName = "ConstText";
            txtDoorParmDBType.TextColumnName = "ConstText";
            txtDoorParmDBType.DataSource = dataView;
            txtDoorParmDBType.SelectedIndex = 0;

            dataView = GetConstValueDataSource("ParmDigitsType");
            txtFormatString.IDColumnName = "ConstValue";
            txtFormatString.CodeColumnName = "ConstText";
            txtFormatString.TextColumnName = "ConstText";
            txtFormatString.DataSource = dataView;
            txtFormatString.SelectedIndex = 0;

            dataView = GetConstValueDataSource("DoorParmUseType");
            txtDoorParmUseType.IDColumnName = "ConstValue";
            txtDoorParmUseType.CodeColumnName = "ConstText";
            txtDoorParmUseType.TextColumnName = "ConstText";
            txtDoorParmUseType.DataSource = dataView;
            txtDoorParmUseType.SelectedIndex = 0;

            dataView = GetConstValueDataSource("ParmCodeContent");
            txtParmCodeContent.IDColumnName = "ConstValue";
            txtParmCodeContent.CodeColumnName = "ConstText";
            txtParmCodeContent.TextColumnName = "ConstText";
            txtParmCodeContent.DataSource = dataView;
            txtParmCodeContent.SelectedIndex = 0;

            DataView dvNCodeClass = GetNCodeClassInfo();
            // A blank row is added so that no class can be chosen. In an ascending DataView sort
            // null names come first, so index 0 selects that blank row.
            DataRow drEmpty = dvNCodeClass.Table.NewRow();
            dvNCodeClass.Table.Rows.Add(drEmpty);
            dvNCodeClass.Sort = "NCodeClassName asc";
            txtNCodeRefMember.IDColumnName = "NCodeClassID";
            txtNCodeRefMember.CodeColumnName = "NCodeClassName";
            txtNCodeRefMember.TextColumnName = "NCodeClassName";
            txtNCodeRefMember.DataSource = dvNCodeClass;
            txtNCodeRefMember.SelectedIndex = 0;

            // Applies the lock rules to the default selections before any stored row is loaded.
            ChangeCtlStyle();

            // The handlers are attached after the SelectedIndex assignments above, so those
            // assignments run before the handlers exist.
            txtDoorParmUseType.SelectedIndexChanged += new EventHandler(txtParamEditor_SelectedIndexChanged);
            txtDoorParmDBType.SelectedIndexChanged += new EventHandler(txtParamEditor_SelectedIndexChanged);
            txtNCodeRefMember.SelectedIndexChanged += new EventHandler(txtNCodeRefMember_SelectedIndexChanged);
        }

        private DataView GetConstValueDataSource(string lFieldName)
        {
            string sCondition = "";
            // Excludes ConstValue 50 and 51 and the 100 to 120 range, and filters by field name.
            // Single quotes are doubled so the name stays a literal (O'K becomes 'O''K'), and a
            // null name becomes an empty string.
            sCondition = "ConstValue not in (50,51) and ConstValue not between 100 and 120 and FieldName='" + (lFieldName ?? "").Replace("'", "''") + "'";

            return (DataView)ClientExcuteSQL.ExecuteViewQuery(18700, sCondition);
        }

        #endregion

        private void CheckInputValid(out bool bInputValid)
        {
            string sMessage = null;
            bInputValid = false;

            // Only direct child controls are checked; checkboxes, labels and read-only editors are
            // skipped.
            foreach (Control oControl in Controls)
            {
                if (!(oControl is TSEditor))
                {
                    continue;
                }
                if (((TSEditor)oControl).ReadOnly)
                {
                    continue;
                }

                // The first editor that returns a non-empty message shows that message and stops
                // the check with false. When every editor passes, the result is the last checked
                // editor's own value.
                bInputValid = ((TSEditor)oControl).Validation(out sMessage);
                if (sMessage != "")
                {
                    WinFunction.ShowNormalMessage(sMessage);
                    bInputValid = false;
                    return;
                }
            }
        }

        //保存明细数据
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Flow: validate, collect value-master values, build a one-row parameter table, and
            // then run the add or edit stored procedures. Every exception goes to DealWithError,
            // which leaves IsChangeParm unchanged.
            try
            {
                bool bInputValid = false;
                CheckInputValid(out bInputValid);
                if (!bInputValid)
                {
                    return;
                }

                // Values held by the value-master page are collected before the outgoing row is
                // built.
                if (mParamValueMaster != null)
                {
                    mParamValueMaster.GetParamValue();
                }

                // The column set is the shape the save procedures receive; columns not assigned
                // below, such as SessionID, LoginName and the formulas, are sent as DBNull.
                DataTable dtParm = new DataTable();
                dtParm.Columns.Add("SessionID", typeof(Int64));
                dtParm.Columns.Add("LoginName", typeof(string));
                dtParm.Columns.Add("DoorStructHeaderParamID", typeof(Int64));
                dtParm.Columns.Add("BOMDoorHeaderID", typeof(Int64));
                dtParm.Columns.Add("SLBOMDoorParmID", typeof(Int64));
                dtParm.Columns.Add("BOMDoorParmID", typeof(Int64));
                dtParm.Columns.Add("BOMParmCode", typeof(string));
                dtParm.Columns.Add("BOMParmName", typeof(string));
                dtParm.Columns.Add("DoorParmIsNCode", typeof(Boolean));
                dtParm.Columns.Add("NCodeClassID", typeof(Int32));
                dtParm.Columns.Add("NCodeRefMember", typeof(Int32));
                dtParm.Columns.Add("DoorParmDBType", typeof(Int32));
                dtParm.Columns.Add("ItemAttribRefType", typeof(Int32));
                dtParm.Columns.Add("ControlType", typeof(Int32));
                dtParm.Columns.Add("ParmCodeContent", typeof(string));
                dtParm.Columns.Add("ParmDigitsType", typeof(string));
                dtParm.Columns.Add("DefaultValue", typeof(string));
                dtParm.Columns.Add("IsDisplay", typeof(Boolean));
                dtParm.Columns.Add("EditorRow", typeof(Int32));
                dtParm.Columns.Add("EditorColumn", typeof(Int32));
                dtParm.Columns.Add("EditorWidth", typeof(Int32));
                dtParm.Columns.Add("ParamType",typeof(Int32));
                dtParm.Columns.Add("Description",typeof(string));
                dtParm.Columns.Add("DoorParmUseType", typeof(Int32));
                dtParm.Columns.Add("BOMDoorParmFormula", typeof(string));
                dtParm.Columns.Add("ParamFormula", typeof(string));
                dtParm.Columns.Add("CanBeEmpty", typeof(Boolean));
                dtParm.Columns.Add("CaculateCanEdit",typeof(bool));
                dtParm.Columns.Add("DTNCodeItemID", typeof(DataTable));
                dtParm.Columns.Add("IsConcernHistoryPrice", typeof(bool));

                DataRow drDBParam;

                drDBParam = dtParm.NewRow();

                // In edit mode stored values are copied first so that fields this page does not
                // show keep their values; in add mode only NCodeRefMember gets a default of 0.
                if (mDRParam != null)
                {
                    drDBParam["DoorStructHeaderParamID"] = mDRParam["DoorStructHeaderParamID"];
                    drDBParam["SLBOMDoorParmID"] = mDRParam["SLBOMDoorParmID"];
                    drDBParam["BOMDoorParmID"] = mDRParam["BOMDoorParmID"];
                    drDBParam["BOMParmCode"] = mDRParam["BOMParmCode"];
                    drDBParam["BOMParmName"] = mDRParam["BOMParmName"];
                    drDBParam["DoorParmIsNCode"] = mDRParam["DoorParmIsNCode"];
                    drDBParam["NCodeClassID"] = mDRParam["NCodeClassID"];
                    drDBParam["NCodeRefMember"] = mDRParam["NCodeRefMember"];
                    drDBParam["DoorParmDBType"] = mDRParam["DoorParmDBType"];
                    drDBParam["ItemAttribRefType"] = mDRParam["ItemAttribRefType"];
                    drDBParam["ControlType"] = mDRParam["ControlType"];
                    drDBParam["ParmCodeContent"] = mDRParam["ParmCodeContent"];
                    drDBParam["ParmDigitsType"] = mDRParam["ParmDigitsType"];
                    drDBParam["DefaultValue"] = mDRParam["DefaultValue"];
                    drDBParam["IsDisplay"] = mDRParam["IsDisplay"];
                    drDBParam["EditorRow"] = mDRParam["EditorRow"];
                    drDBParam["EditorColumn"] = mDRParam["EditorColumn"];
                    drDBParam["EditorWidth"] = mDRParam["EditorWidth"];
                    drDBParam["ParamType"] = mDRParam["ParamType"];
                    drDBParam["DoorParmUseType"] = mDRParam["InputType"];
                    drDBParam["CaculateCanEdit"] = mDRParam["CaculateCanEdit"];
                    drDBParam["IsConcernHistoryPrice"] = mDRParam["IsConcernHistoryPrice"];
                }
                else
                {
                    drDBParam["NCodeRefMember"] = 0;
                }

                // Values from the form overwrite any copied ones for the fields the page shows.
                drDBParam["BOMParmCode"] = txtParamCode.Value4DB;
                drDBParam["DoorParmUseType"] = txtDoorParmUseType.SelectedID;
                drDBParam["DefaultValue"] = txtDefaultValue.Value4DB;
                drDBParam["ControlType"] = txtControlType.SelectedID;
                drDBParam["BOMParmName"] = txtParamName.Value4DB;
                // A null reference selection is saved as class 0.
                drDBParam["NCodeClassID"] = txtNCodeRefMember.SelectedID == null ? 0 : txtNCodeRefMember.SelectedID;
                drDBParam["DoorParmDBType"] = txtDoorParmDBType.SelectedID;
                drDBParam["ParmDigitsType"] = txtFormatString.SelectedID;
                // The checkbox means "cannot be empty", so its inverse is stored: checked saves
                // false.
                drDBParam["CanBeEmpty"] = !txtCanNoBeEmpty.Checked;
                drDBParam["ParmCodeContent"] = txtParmCodeContent.SelectedID;

                dtParm.Rows.Add(drDBParam);

                DataView dvReturn = null;
                DataSet dsReturn = null;

                if (mEditType == EditType.Add)
                {
                    // After the insert, the new ID is taken from the first returned row's
                    // @SLBOMDoorParmID output; when it is missing or DBNull, the ID and the mode
                    // stay unchanged.
                    ClientExcuteSQL.ExecuteSP(1101905, dtParm, ref dvReturn, ref dsReturn);
                    if (dsReturn.Tables.Count > 0
                        && dsReturn.Tables[0].Rows.Count > 0
                        && dsReturn.Tables[0].Rows[0]["@SLBOMDoorParmID"] != DBNull.Value)
                    {
                        mSLBOMDoorParmID = Convert.ToInt64(dsReturn.Tables[0].Rows[0]["@SLBOMDoorParmID"]);
                        mEditType = EditType.Edit;
                    }

                    // Links the parameter to the header. DoorStructHeaderParamID is left DBNull on
                    // this link row.
                    DataTable dtStructParam = new DataTable();
                    dtStructParam.Columns.Add("DoorStructHeaderParamID", typeof(Int64));
                    dtStructParam.Columns.Add("BOMDoorStructHeaderID", typeof(Int64));
                    dtStructParam.Columns.Add("SLBOMDoorParmID", typeof(Int64));

                    DataRow drStructParam = dtStructParam.NewRow();
                    drStructParam["BOMDoorStructHeaderID"] = mBOMDoorStructHeaderID;
                    drStructParam["SLBOMDoorParmID"] = mSLBOMDoorParmID;
                    dtStructParam.Rows.Add(drStructParam);

                    ClientExcuteSQL.ExecuteSP(1101902, dtStructParam, ref dvReturn, ref dsReturn);
                }
                else
                {
                    // Null format or control selections are sent to the check as 0.
                    int lParmDigitsType = txtFormatString.SelectedID == null ? 0 : Convert.ToInt32(txtFormatString.SelectedID);
                    int lControlType = txtControlType.SelectedID == null ? 0 : Convert.ToInt32(txtControlType.SelectedID);

                    bool bContinue;
                    string sReturnMsg;
                    GetParamIDAndReturnMsg(mSLBOMDoorParmID, txtParamName.Value4DB.ToString(),
                        lParmDigitsType, lControlType, out bContinue, out sReturnMsg);

                    // When the user declines the confirmation, the page returns before updating
                    // and IsChangeParm keeps its value.
                    if (!bContinue)
                    {
                        return;
                    }

                    ClientExcuteSQL.ExecuteSP(1101904, dtParm, ref dvReturn, ref dsReturn);
                }

                // Reached only when the add or update path finished without returning early.
                mIsChangeParm = true;
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }

        }

        private void GetParamIDAndReturnMsg(long lBOMDoorParmID,
                                            string strBOMParmName,
                                            int ParmDigitsType,
                                            int lControlType,
                                            out bool lbContinue,
                                            out string ReturnMsg)
        {
            lbContinue = true;
            ReturnMsg = "";

            DataTable dtGoodsParam;
            DataRow drGoodsParam;

            dtGoodsParam = new DataTable();
            dtGoodsParam.Columns.Add("BOMDoorParmID", typeof(Int64));
            dtGoodsParam.Columns.Add("BOMParmName", typeof(string));
            dtGoodsParam.Columns.Add("ParmDigitsType", typeof(Int32));
            dtGoodsParam.Columns.Add("ControlType", typeof(Int32));

            drGoodsParam = dtGoodsParam.NewRow();
            drGoodsParam["BOMDoorParmID"] = lBOMDoorParmID;
            drGoodsParam["BOMParmName"] = strBOMParmName;
            drGoodsParam["ParmDigitsType"] = ParmDigitsType;
            drGoodsParam["ControlType"] = lControlType;
            dtGoodsParam.Rows.Add(drGoodsParam);
            dtGoodsParam.AcceptChanges();

            DataTable dtParmValue;
            DataRow drParmValue;
            dtParmValue = new DataTable();
            dtParmValue.Columns.Add("DTParm", typeof(DataTable));
            dtParmValue.Columns.Add("ReturnMsg", typeof(string));
            drParmValue = dtParmValue.NewRow();
            drParmValue["DTParm"] = dtGoodsParam;
            dtParmValue.Rows.Add(drParmValue);
            dtParmValue.AcceptChanges();

            DataView dvReturn = null;
            DataSet dsReturn = null;
            ClientExcuteSQL.ExecuteSP(34906, dtParmValue, ref dvReturn, ref dsReturn);

            // With no returned rows, the defaults stand: continue is true and the message is
            // empty.
            if (dsReturn.Tables.Count > 0 && dsReturn.Tables[0].Rows.Count > 0)
            {
                ReturnMsg = dsReturn.Tables[0].Rows[0]["@ReturnMsg"].ToString().TrimEnd();
                if (ReturnMsg != "")
                {
                    if (WinFunction.ShowConfirmMessage(ReturnMsg) == DialogResult.Yes)
                    {
                        lbContinue = true;
                    }
                    else
                    {
                        lbContinue = false;
                    }
                }
            }
        }

        /// <summary>
        /// A new code class discards the value-master page, so values gathered for the old class
        /// are not saved with the new one.
        /// </summary>
        private void txtNCodeRefMember_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                mParamValueMaster = null;
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// Shared by the use-type and data-type editors, since both feed the lock rules in
        /// ChangeCtlStyle.
        /// </summary>
        private void txtParamEditor_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ChangeCtlStyle();
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 事件处理 - 关闭页面
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception err)
            {
                WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// Paints the tool strip and the page with the application back color; the constructor also
        /// runs it once during setup.
        /// </summary>
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();

            Color oBackColor = CustomStyle.ColorAppBack;
            toolStrip1.BackColor = oBackColor;
            BackColor = oBackColor;
        }
    }
}
