/*
 * Edits a single parameter record, keyed by BOMDoorParmID, on a Windows Forms page, either
 * creating a new one or changing an existing one. The constructor fills every lookup editor first,
 * then loads the stored row into the controls when it is given a non-zero ID. The
 * selection-changed and prompt handlers call SetControlEnable to keep the read-only and enabled
 * states consistent with the chosen parameter meaning, use type and data type. btnSave_Click
 * builds a one-row DataTable that merges the loaded row with the form values and sends it to an
 * insert or update stored procedure. It writes a system log entry, then reloads the row so that
 * DRParam and BOMDoorParmID reflect what was saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;
using ZalveZa.BaseType;
using ZalveZa.Helper;

namespace ZalveZa.SM
{
    /// <summary>
    /// The page keeps its mode, the current record ID and the last loaded row in fields that
    /// btnSave_Click reads and updates, so a second save after an insert goes to the update
    /// procedure.
    /// </summary>
    public class SMParamDetail_d : UIPageBase
    {
        /// <summary>
        /// Mode of the page, chosen once in the constructor from the ID and switched from Insert to
        /// Modify after an insert succeeds.
        /// </summary>
        private enum enFormStatus
        {
            Insert = 0,
            Modify = 1
        }

        #region 业务属性
        /// <summary>
        /// Zero means no stored record yet. After an insert it holds the ID returned by the insert
        /// procedure.
        /// </summary>
        long lBOMDoorParmID = 0;
        enFormStatus eFormStatus;

        /// <summary>
        /// Last row read from query 34900. btnSave_Click copies the columns that have no control on
        /// the form (IsDisplay, EditorRow and the like) from this row, so they survive an update.
        /// </summary>
        DataRow drParam = null;
        
        /// <summary>
        /// False from construction. It becomes true only after btnSave_Click gets past the error
        /// check and reloads the row.
        /// </summary>
        private bool _IsChangeParm = false;
        /// <summary>
        /// Assigned only null in the code shown, which happens whenever the NCode class selection
        /// changes.
        /// </summary>
        private ctlParmValueLimit ctlValueLimit = null;

        /// <summary>
        /// Lets the caller tell, after the page is shown, whether at least one save finished
        /// without an error text.
        /// </summary>
        public bool IsChangeParm
        {
            get
            {
                return this._IsChangeParm;
            }
        }

        /// <summary>
        /// After an insert this differs from the constructor argument, because it holds the new ID
        /// read from the procedure output.
        /// </summary>
        public long BOMDoorParmID
        {
            get
            {
                return lBOMDoorParmID;
            }
        }

        /// <summary>
        /// Null for a new record until the first successful save, and also when GetOneRecord found
        /// no row.
        /// </summary>
        public DataRow DRParam
        {
            get
            {
                return this.drParam;
            }
        }
        #endregion

        /// <summary>
        /// The order matters here. PrepareData must bind every editor's DataSource before
        /// CopyDataToForm runs, because SetSelectedByValue returns without selecting anything when
        /// DataSource is null. For example, 0 leads to Insert mode with only default selections,
        /// while a stored ID such as 57 leads to Modify mode and loads that row.
        /// </summary>
        public SMParamDetail_d(long lBOMDoorParmID)
        {
            this.InitializeComponent();
            // This handler is attached before PrepareData, so it is already active when the lists
            // are bound.
            this.txtParmCodeContent.PromptReturn += new PromptReturnEventHandler(txtParmCodeContent_PromptReturn);
            // Permission code 10033 is applied to the toolbar buttons. The object is not kept
            // after construction.
            new ZalveZa.UIBase_Perm.PerformVerifyPermission(this.tsTop, 10033);
            this.TSStyleChanged();
            this.DialogSizeAuto = true;
            // These style-sheet images replace the images that InitializeComponent loaded from
            // resources.
            this.btnClose.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnClose");
            this.btnSave.Image = ZalveZa.Styles.Sheet.GetButtonImage("btnSave");
            this._IsChangeParm = false;
            this.lBOMDoorParmID = lBOMDoorParmID;
            if (lBOMDoorParmID != 0)
            {
                this.eFormStatus = enFormStatus.Modify;
            }
            else
            {
                this.eFormStatus = enFormStatus.Insert;
            }
            // If GetOneRecord returns null, the page stays in Modify mode with drParam still null,
            // so a later save uses the update procedure without any base row to copy from.
            this.PrepareData();
            if (this.eFormStatus == enFormStatus.Modify)
            {
                DataRow dr = this.GetOneRecord();
                if (dr != null)
                {
                    this.drParam = dr;
                    this.CopyDataToForm(dr);
                }
            }
            // The help button is appended after the designer's Close and Save buttons, so it
            // appears last on the toolbar.
            this.AddHelpButton();
        }

        /// <summary>
        /// The base style is applied first, and then the toolbar and the page both take the
        /// application back colour.
        /// </summary>
        public override void TSStyleChanged()
        {
            base.TSStyleChanged();
            Color backColor = ZalveZa.Styles.CustomStyle.ColorAppBack;
            this.tsTop.BackColor = backColor;
            this.BackColor = backColor;
        }

        #region 自定义函数

        /// <summary>
        /// Each list editor is bound to a DataView and set to index 0, then the enable state is
        /// computed once. The change handlers are subscribed last, so the index-0 assignments above
        /// do not fire them, but later selections, including those made by CopyDataToForm, do.
        /// </summary>
        private void PrepareData()
        {
            // Only the text column is listed in each dropdown. The ID column stays hidden and is
            // read through SelectedID.
            this.txtControlType.ListColumns.Clear();
            this.txtControlType.ListColumns.Add("ConstText");
            this.txtDoorParmDBType.ListColumns.Clear();
            this.txtDoorParmDBType.ListColumns.Add("ConstText");
            this.txtFormatString.ListColumns.Clear();
            this.txtFormatString.ListColumns.Add("ConstText");
            this.txtDoorParmUseType.ListColumns.Clear();
            this.txtDoorParmUseType.ListColumns.Add("ConstText");
            this.txtParmCodeContent.ListColumns.Clear();
            this.txtParmCodeContent.ListColumns.Add("ConstText");
            this.txtNCodeRefMember.ListColumns.Clear();
            this.txtNCodeRefMember.ListColumns.Add("NCodeClassName");

            DataView dv_ControlType = GetConstView("ControlType");
            this.txtControlType.IDColumnName = "ConstValue";
            this.txtControlType.CodeColumnName = "ConstText";
            this.txtControlType.TextColumnName = "ConstText";
            // The filter keeps only control types whose value is below 9. For example, 4, which
            // the prompt handler assigns, stays in the list, while 9 and above are removed.
            dv_ControlType.RowFilter = "ConstValue<9";
            this.txtControlType.DataSource = dv_ControlType;
            this.txtControlType.SelectedIndex = 0;

            DataView dv_DoorParmDBType = GetConstView("DoorParmDBType");
            this.txtDoorParmDBType.IDColumnName = "ConstValue";
            this.txtDoorParmDBType.CodeColumnName = "ConstText";
            this.txtDoorParmDBType.TextColumnName = "ConstText";
            this.txtDoorParmDBType.DataSource = dv_DoorParmDBType;
            this.txtDoorParmDBType.SelectedIndex = 0;

            // The constant list named ParmDigitsType feeds txtFormatString, and btnSave_Click
            // stores its SelectedID in the ParmDigitsType column.
            DataView dv_ParamDigitsType = GetConstView("ParmDigitsType");
            this.txtFormatString.IDColumnName = "ConstValue";
            this.txtFormatString.CodeColumnName = "ConstText";
            this.txtFormatString.TextColumnName = "ConstText";
            this.txtFormatString.DataSource = dv_ParamDigitsType;
            this.txtFormatString.SelectedIndex = 0;

            DataView dv_DoorParmUseType = GetConstView("DoorParmUseType");
            this.txtDoorParmUseType.IDColumnName = "ConstValue";
            this.txtDoorParmUseType.CodeColumnName = "ConstText";
            this.txtDoorParmUseType.TextColumnName = "ConstText";
            this.txtDoorParmUseType.DataSource = dv_DoorParmUseType;
            this.txtDoorParmUseType.SelectedIndex = 0;

            DataView dv_ParmCodeContent = GetConstView("ParmCodeContent");
            this.txtParmCodeContent.IDColumnName = "ConstValue";
            this.txtParmCodeContent.CodeColumnName = "ConstText";
            this.txtParmCodeContent.TextColumnName = "ConstText";
            this.txtParmCodeContent.DataSource = dv_ParmCodeContent;
            this.txtParmCodeContent.SelectedIndex = 0;

            #region 编码类型

            // A blank row is added to the returned table. Because DataView sorting places DBNull
            // before every value, the ascending sort puts that blank row at index 0, so
            // SelectedIndex 0 means that no class is chosen.
            DataView dv_NCodeClass = GetNCodeClassView();
            DataRow drEmpty = dv_NCodeClass.Table.NewRow();
            dv_NCodeClass.Table.Rows.Add(drEmpty);
            dv_NCodeClass.Sort = "NCodeClassName asc";

            this.txtNCodeRefMember.IDColumnName = "NCodeClassID";
            this.txtNCodeRefMember.CodeColumnName = "NCodeClassName";
            this.txtNCodeRefMember.TextColumnName = "NCodeClassName";
            this.txtNCodeRefMember.DataSource = dv_NCodeClass;
            this.txtNCodeRefMember.SelectedIndex = 0;

            #endregion

            this.SetControlEnable();

            this.txtDoorParmUseType.SelectedIndexChanged += new EventHandler(txtRefresh_SelectedIndexChanged);
            this.txtDoorParmDBType.SelectedIndexChanged += new EventHandler(txtRefresh_SelectedIndexChanged);
            this.txtNCodeRefMember.SelectedIndexChanged += new EventHandler(txtNCodeRefMember_SelectedIndexChanged);
            this.txtParmCodeContent.SelectedIndexChanged += new EventHandler(txtParmCodeContent_SelectedIndexChanged);
        }

        /// <summary>
        /// Callers pass fixed literals as fieldName. With the App_GTCalculate permission every
        /// constant for the field is returned. Without it, values 50 and 51 and the range 100 to
        /// 120 (both ends included, as BETWEEN defines) are removed. So, with the permission off,
        /// ParmCodeContent choices 100–109, which SetControlEnable and the prompt handler treat
        /// specially, never appear in the dropdown.
        /// </summary>
        private DataView GetConstView(string fieldName)
        {
            string fltr = "";
            if (ZalveZa.AppShop.ApplicationPermission.App_GTCalculate)
            {
                fltr = "FieldName='" + fieldName + "'";
            }
            else
            {
                fltr = "ConstValue not in (50,51) and ConstValue not between 100 and 120 and FieldName='" + fieldName + "'";
            }
            return (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(18700, fltr);
        }

        /// <summary>
        /// The base filter admits classes with Forbidden=0 and ShowType=90 plus a fixed ID list.
        /// IDs 3 and 2062, which the prompt handler assigns, are in that list only with the
        /// App_GTCalculate permission.
        /// </summary>
        private DataView GetNCodeClassView()
        {
            string fltr = "";
            if (ZalveZa.AppShop.ApplicationPermission.App_GTCalculate)
            {
                fltr = "((Forbidden=0 and ShowType=90) or NCodeClassID in (3,2062,2061,2067,2068,2085) )";
            }
            else
            {
                fltr = "(Forbidden=0 and ShowType=90)  or NCodeClassID in (2061,2067,2068,2085) ";
            }

            // Every NCodeClassID returned by query 1025400 is joined with commas. For example,
            // rows 5 and 7 give "5,7", which is then appended as " and NCodeClassID not in (5,7)".
            // When no rows come back, no clause is added, so that an empty IN list is avoided.
            DataView dv_Forbidden = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1025400, "");
            string forbiddenNCodeClass = "";
            foreach (DataRowView drv in dv_Forbidden)
            {
                if (forbiddenNCodeClass != "")
                {
                    forbiddenNCodeClass = forbiddenNCodeClass + ",";
                }
                forbiddenNCodeClass = forbiddenNCodeClass + drv["NCodeClassID"].ToString();
            }
            if (forbiddenNCodeClass != "")
            {
                fltr = fltr + " and NCodeClassID not in (" + forbiddenNCodeClass + ")";
            }
            return (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34800, fltr);
        }

        /// <summary>
        /// Read-only state is derived from three selections. A null SelectedID counts as 0. For
        /// example, ParmCodeContent 105 falls within 100–109 and locks the main editors. Otherwise,
        /// use type 0 locks both NCode and formula, use type 2 locks NCode and opens the formula,
        /// and any other use type, such as 1, opens NCode and locks the formula. The formula editor
        /// is not touched in the 100–109 branch, so it keeps its previous state.
        /// </summary>
        private void SetControlEnable()
        {
            int iParmCodeContent;
            if (this.txtParmCodeContent.SelectedID == null)
            {
                iParmCodeContent = 0;
            }
            else
            {
                iParmCodeContent = Convert.ToInt32(this.txtParmCodeContent.SelectedID);
            }

            // Any value outside the closed range 100–109, including the 0 that stands for null,
            // takes the editable branch.
            if (iParmCodeContent < 100 || iParmCodeContent > 109)
            {
                this.txtControlType.ReadOnly = false;
                this.txtDoorParmDBType.ReadOnly = false;
                this.txtDefaultValue.ReadOnly = false;
                this.txtFormatString.ReadOnly = false;
                this.txtDoorParmUseType.ReadOnly = false;
                this.txtNCodeRefMember.ReadOnly = false;

                if (this.txtDoorParmUseType.SelectedID != null)
                {
                    switch (Convert.ToInt32(this.txtDoorParmUseType.SelectedID))
                    {
                        case 0:
                            this.txtNCodeRefMember.ReadOnly = true;
                            this.txtDefaultFormula.ReadOnly = true;
                            break;
                        case 2:
                            this.txtNCodeRefMember.ReadOnly = true;
                            this.txtDefaultFormula.ReadOnly = false;
                            break;
                        default:
                            this.txtDefaultFormula.ReadOnly = true;
                            this.txtNCodeRefMember.ReadOnly = false;
                            break;
                    }
                }

                // Only data type 3 unlocks the format string. When SelectedID is null, the
                // ReadOnly = false set above remains in effect.
                if (this.txtDoorParmDBType.SelectedID != null)
                {
                    switch (Convert.ToInt32(this.txtDoorParmDBType.SelectedID))
                    {
                        case 3:
                            this.txtFormatString.ReadOnly = false;
                            break;
                        default:
                            this.txtFormatString.ReadOnly = true;
                            break;
                    }
                }
            }
            else
            {
                this.txtControlType.ReadOnly = true;
                this.txtDoorParmDBType.ReadOnly = true;
                this.txtDefaultValue.ReadOnly = true;
                this.txtFormatString.ReadOnly = true;
                this.txtDoorParmUseType.ReadOnly = true;
                this.txtNCodeRefMember.ReadOnly = true;
            }

            short iDoorParmUseType;
            if (this.txtDoorParmUseType.SelectedID == null)
            {
                iDoorParmUseType = 0;
            }
            else
            {
                iDoorParmUseType = Convert.ToInt16(this.txtDoorParmUseType.SelectedID);
            }
            // The show-image checkbox can be used only with use type 1. For every other type it is
            // disabled and also unchecked, so a stored true value cannot be saved alongside
            // another use type.
            if (iDoorParmUseType == 1)
            {
                this.chkDoorParmShowImage.Enabled = true;
            }
            else
            {
                this.chkDoorParmShowImage.Enabled = false;
                this.chkDoorParmShowImage.Checked = false;
            }
        }

        /// <summary>
        /// The rows are scanned in view order and the first match wins. With an empty array,
        /// TrimEnd removes trailing white space from the cell text, so a stored "3 " matches "3".
        /// When nothing matches, the selection is left as it was, which is usually index 0 from
        /// PrepareData.
        /// </summary>
        private void SetSelectedByValue(ZalveZa.Controls.TSEditor editor, string columnName, string value)
        {
            if (editor.DataSource == null) return;
            int count = ((DataView)editor.DataSource).Count;
            for (int i = 0; i < count; i++)
            {
                if (((DataView)editor.DataSource)[i][columnName].ToString().TrimEnd(new char[] { }) == value)
                {
                    editor.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Code 130302 selects which help button is returned. The result is cast to the toolbar
        /// dropdown type before it is added.
        /// </summary>
        private void AddHelpButton()
        {
            ZalveZa.Controls.ERPToolStripDropDownButton btnHelp = (ZalveZa.Controls.ERPToolStripDropDownButton)ZalveZa.PageCommon.HelperCenter.VideoHelper.GetHelperButton(130302);
            this.tsTop.Items.Add(btnHelp);
        }
        #endregion

        #region sql 数据处理


        /// <summary>
        /// The page is reported ready right after the base preparation, because all data loading
        /// already happened in the constructor.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            this.OnPageReady(new UIReadyEventArgs());
        }

        /// <summary>
        /// Only the first row of the view is used. When the ID matches no row, the method returns
        /// null and the caller leaves the form at its defaults.
        /// </summary>
        private DataRow GetOneRecord()
        {
            DataRow dr = null;
            DataView dv_param = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34900, "BOMDoorParmID=" + this.lBOMDoorParmID);
            if (dv_param.Count > 0)
            {
                dr = (DataRow)dv_param[0].Row;
            }
            return dr;
        }


        /// <summary>
        /// The selections are applied through SetSelectedByValue, and each one can fire the change
        /// handlers attached in PrepareData. The final SetControlEnable call runs after the
        /// checkboxes are set, so a stored DoorParmShowImage of true is cleared again when the
        /// loaded use type is not 1.
        /// </summary>
        private void CopyDataToForm(DataRow dr)
        {
            string sDoorParmDBType = dr["DoorParmDBType"].ToString();
            string sControlType = dr["ControlType"].ToString();
            string sParmDigitsType = dr["ParmDigitsType"].ToString();
            string sDefaultValue = dr["DefaultValue"].ToString();
            string sDoorParmUseType = dr["DoorParmUseType"].ToString();
            string sNCodeClassID = dr["NCodeClassID"].ToString();
            string sFormula = dr["BOMDoorParmFormula"].ToString();
            string sParmName = dr["BOMParmName"].ToString();
            string sDescription = dr["Description"].ToString();
            string sParmCode = dr["BOMParmCode"].ToString();
            // Only this value is trimmed on the caller side as well. The other keys are trimmed
            // only on the cell side, inside SetSelectedByValue.
            string sParmCodeContent = dr["ParmCodeContent"].ToString().TrimEnd(new char[] { });

            // Use types 0 and 2 clear the class selection to DBNull instead of looking it up,
            // which matches SetControlEnable locking the editor for those types.
            if (sDoorParmUseType.Equals("0") || sDoorParmUseType.Equals("2"))
            {
                this.txtNCodeRefMember.Value4DB = DBNull.Value;
            }
            else
            {
                this.SetSelectedByValue(this.txtNCodeRefMember, "NCodeClassID", sNCodeClassID);
            }
            this.SetSelectedByValue(this.txtControlType, "ConstValue", sControlType);
            this.SetSelectedByValue(this.txtDoorParmUseType, "ConstValue", sDoorParmUseType);
            this.SetSelectedByValue(this.txtDoorParmDBType, "ConstValue", sDoorParmDBType);
            this.SetSelectedByValue(this.txtFormatString, "ConstValue", sParmDigitsType);
            this.SetSelectedByValue(this.txtParmCodeContent, "ConstValue", sParmCodeContent);

            this.txtParamCode.Value4DB = sParmCode;
            this.txtDefaultFormula.Value4DB = sFormula;
            this.txtDefaultValue.Value4DB = sDefaultValue;
            this.txtParamName.Value4DB = sParmName;
            this.txtDescription.Value4DB = sDescription;

            // DBNull reads as false, so the short-circuit test keeps Convert.ToBoolean from ever
            // receiving DBNull.
            this.chkCaculateEdit.Checked = dr["CaculateCanEdit"] != DBNull.Value && Convert.ToBoolean(dr["CaculateCanEdit"]);
            this.chkDoorParmShowImage.Checked = dr["DoorParmShowImage"] != DBNull.Value && Convert.ToBoolean(dr["DoorParmShowImage"]);
            this.txtIsDisplayInFutureHome.Checked = dr["IsDisplayInFutureHome"] != DBNull.Value && Convert.ToBoolean(dr["IsDisplayInFutureHome"]);
            this.SetControlEnable();
        }
        
        /// <summary>
        /// The flow is: validate, build one parameter row, run the insert or update procedure,
        /// write the log, throw if an error text came back, then reload the row and show a success
        /// form. Every exception, including the thrown error text, ends in DealWithError, and
        /// _IsChangeParm stays false in that case.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                bool bCanSave = false;
                this.Validation(out bCanSave);
                string sLogModule = "系统管理_下单参数";
                string sLogOperation = "操作";
                string sLogFunction = "系统管理_下单参数_";
                string sLogContent = "";
                // When validation fails the method leaves before any table is built, and no log
                // entry is written.
                if (!bCanSave) return;

                // The columns make up the procedure's parameter schema. Columns never assigned
                // below stay DBNull; for example, SessionID, LoginName, DTNCodeItemID and
                // IsConcernHistoryPrice are never set here.
                DataTable dt = new DataTable();
                dt.Columns.Add("SessionID", typeof(long));
                dt.Columns.Add("LoginName", typeof(string));
                dt.Columns.Add("BOMDoorParmID", typeof(long));
                dt.Columns.Add("BOMParmCode", typeof(string));
                dt.Columns.Add("BOMParmName", typeof(string));
                dt.Columns.Add("DoorParmIsNCode", typeof(bool));
                dt.Columns.Add("NCodeClassID", typeof(int));
                dt.Columns.Add("NCodeRefMember", typeof(int));
                dt.Columns.Add("DoorParmDBType", typeof(int));
                dt.Columns.Add("ItemAttribRefType", typeof(int));
                dt.Columns.Add("ControlType", typeof(int));
                dt.Columns.Add("ParmCodeContent", typeof(string));
                dt.Columns.Add("ParmDigitsType", typeof(string));
                dt.Columns.Add("DefaultValue", typeof(string));
                dt.Columns.Add("IsDisplay", typeof(bool));
                dt.Columns.Add("EditorRow", typeof(int));
                dt.Columns.Add("EditorColumn", typeof(int));
                dt.Columns.Add("EditorWidth", typeof(int));
                dt.Columns.Add("ParamType", typeof(int));
                dt.Columns.Add("Description", typeof(string));
                dt.Columns.Add("DoorParmUseType", typeof(int));
                dt.Columns.Add("BOMDoorParmFormula", typeof(string));
                dt.Columns.Add("CaculateCanEdit", typeof(bool));
                dt.Columns.Add("DTNCodeItemID", typeof(DataTable));
                dt.Columns.Add("IsConcernHistoryPrice", typeof(bool));
                dt.Columns.Add("DoorParmShowImage", typeof(bool));
                dt.Columns.Add("IsDisplayInFutureHome", typeof(bool));

                DataRow drtemp = dt.NewRow();
                // Copying from the loaded row first keeps the columns that have no control on this
                // page. The form values written afterwards override the columns that the page does
                // edit.
                if (this.drParam != null)
                {
                    drtemp["BOMDoorParmID"] = this.drParam["BOMDoorParmID"];
                    drtemp["BOMParmCode"] = this.drParam["BOMParmCode"];
                    drtemp["BOMParmName"] = this.drParam["BOMParmName"];
                    drtemp["DoorParmIsNCode"] = this.drParam["DoorParmIsNCode"];
                    drtemp["NCodeClassID"] = this.drParam["NCodeClassID"];
                    drtemp["NCodeRefMember"] = this.drParam["NCodeRefMember"];
                    drtemp["DoorParmDBType"] = this.drParam["DoorParmDBType"];
                    drtemp["ItemAttribRefType"] = this.drParam["ItemAttribRefType"];
                    drtemp["ControlType"] = this.drParam["ControlType"];
                    drtemp["ParmCodeContent"] = this.drParam["ParmCodeContent"];
                    drtemp["ParmDigitsType"] = this.drParam["ParmDigitsType"];
                    drtemp["DefaultValue"] = this.drParam["DefaultValue"];
                    drtemp["IsDisplay"] = this.drParam["IsDisplay"];
                    drtemp["EditorRow"] = this.drParam["EditorRow"];
                    drtemp["EditorColumn"] = this.drParam["EditorColumn"];
                    drtemp["EditorWidth"] = this.drParam["EditorWidth"];
                    drtemp["ParamType"] = this.drParam["ParamType"];
                    drtemp["BOMDoorParmFormula"] = this.drParam["BOMDoorParmFormula"];
                }
                else
                {
                    // A new record starts with NCodeRefMember 0, because there is no loaded row to
                    // copy it from.
                    drtemp["NCodeRefMember"] = 0;
                }
                drtemp["BOMParmCode"] = this.txtParamCode.Value4DB;
                drtemp["BOMDoorParmFormula"] = this.txtDefaultFormula.Value4DB;
                drtemp["ParmCodeContent"] = this.txtParmCodeContent.SelectedID;
                drtemp["DoorParmUseType"] = this.txtDoorParmUseType.SelectedID;
                drtemp["DefaultValue"] = this.txtDefaultValue.Value4DB;
                drtemp["ControlType"] = this.txtControlType.SelectedID;
                drtemp["BOMParmName"] = this.txtParamName.Value4DB;
                // A null class selection is sent as 0 rather than left empty.
                drtemp["NCodeClassID"] = this.txtNCodeRefMember.SelectedID == null ? 0 : this.txtNCodeRefMember.SelectedID;
                drtemp["DoorParmDBType"] = this.txtDoorParmDBType.SelectedID;
                drtemp["ParmDigitsType"] = this.txtFormatString.SelectedID;
                drtemp["Description"] = this.txtDescription.Value4DB;
                drtemp["CaculateCanEdit"] = this.chkCaculateEdit.Checked;
                drtemp["IsDisplayInFutureHome"] = this.txtIsDisplayInFutureHome.Checked;
                drtemp["DoorParmShowImage"] = this.chkDoorParmShowImage.Checked;
                dt.Rows.Add(drtemp);

                // The log text is built from the row that will be saved, so it records the
                // submitted values rather than the values that were loaded.
                sLogContent = "参数[" + drtemp["BOMParmCode"].ToString().Trim()
                    + "][" + drtemp["BOMParmName"].ToString().Trim()
                    + "]项目类型[" + drtemp["NCodeClassID"].ToString().Trim()
                    + "]数据类型[" + drtemp["DoorParmDBType"].ToString()
                    + "]参数含义[" + drtemp["ParmCodeContent"].ToString()
                    + "]默认值[" + drtemp["DefaultValue"].ToString().Trim()
                    + "]控件类型[" + drtemp["ControlType"].ToString()
                    + "]小数位[" + drtemp["ParmDigitsType"].ToString()
                    + "]默认值公式[" + drtemp["BOMDoorParmFormula"].ToString()
                    + "]";

                DataView dv_Param = null;
                DataSet ds_Param = null;
                string ErrorText = "";

                if (this.eFormStatus == enFormStatus.Insert)
                {
                    sLogFunction = sLogFunction + "";
                    // The ref arguments receive the procedure's result view, its data set and any
                    // error text. These same variables are shared with the update branch below.
                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001204, dt, ref dv_Param, ref ds_Param, ref ErrorText);
                    if (ErrorText.Trim() != "")
                    {
                        sLogOperation = sLogOperation + "";
                        sLogContent = sLogContent + "" + ErrorText;
                    }
                    else
                    {
                        sLogOperation = sLogOperation + "";
                    }
                    // The new ID is read from the output column "@BOMDoorParmID" in the first
                    // returned table. Switching to Modify means a second click updates this record
                    // instead of inserting it again. If the output is missing, the ID stays at its
                    // previous value.
                    if (ds_Param.Tables.Count > 0
                        && ds_Param.Tables[0].Rows.Count > 0
                        && ds_Param.Tables[0].Rows[0]["@BOMDoorParmID"] != DBNull.Value)
                    {
                        this.lBOMDoorParmID = Convert.ToInt64(ds_Param.Tables[0].Rows[0]["@BOMDoorParmID"]);
                        this.eFormStatus = enFormStatus.Modify;
                    }
                }
                else
                {
                    sLogFunction = sLogFunction + "";
                    // A null format or control type selection is passed to the usage check as 0.
                    int iParmDigitsType;
                    if (this.txtFormatString.SelectedID == null)
                    {
                        iParmDigitsType = 0;
                    }
                    else
                    {
                        iParmDigitsType = Convert.ToInt32(this.txtFormatString.SelectedID);
                    }
                    int iControlType;
                    if (this.txtControlType.SelectedID == null)
                    {
                        iControlType = 0;
                    }
                    else
                    {
                        iControlType = Convert.ToInt32(this.txtControlType.SelectedID);
                    }
                    bool bContinue;
                    string sReturnMsg;
                    // The usage check runs before the update. If the user declines its
                    // confirmation, the method returns with nothing saved and no log written.
                    this.CheckNCodeUsed(this.lBOMDoorParmID, this.txtParamName.Value4DB.ToString(), iParmDigitsType, iControlType, out bContinue, out sReturnMsg);
                    if (!bContinue) return;

                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(34902, dt, ref dv_Param, ref ds_Param, ref ErrorText);
                    if (ErrorText.Trim() != "")
                    {
                        sLogOperation = sLogOperation + "";
                        sLogContent = sLogContent + "" + ErrorText;
                    }
                    else
                    {
                        sLogOperation = sLogOperation + "";
                    }
                }

                // The log is written before the error test, so failed saves are recorded too, with
                // the error text appended to the content.
                CommonHelper.SysLog(sLogModule, sLogOperation, sLogFunction, sLogContent);
                if (ErrorText.Trim() != "")
                {
                    throw new Exception(ErrorText);
                }

                // The row is reloaded under the current ID. After an insert this is the newly
                // returned ID, so DRParam now holds the inserted record.
                DataView dv_param = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(34900, "BOMDoorParmID=" + this.lBOMDoorParmID);
                if (dv_param.Count > 0)
                {
                    this.drParam = (DataRow)dv_param[0].Row;
                }
                this._IsChangeParm = true;
                // The success form is created with this page's Parent.
                ZalveZa.Controls.frmSuccess fs = new ZalveZa.Controls.frmSuccess(this.Parent);
                fs.Show();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }
         
        #endregion

        #region 控件事件

        private void CheckNCodeUsed(long lParamID, string sParamName, int iParmDigitsType, int iControlType, out bool bContinue, out string sReturnMsg)
        {
            bContinue = true;
            sReturnMsg = "";

            DataTable dtParam = new DataTable();
            dtParam.Columns.Add("BOMDoorParmID", typeof(long));
            dtParam.Columns.Add("BOMParmName", typeof(string));
            dtParam.Columns.Add("ParmDigitsType", typeof(int));
            dtParam.Columns.Add("ControlType", typeof(int));
            DataRow drParamRow = dtParam.NewRow();
            drParamRow["BOMDoorParmID"] = lParamID;
            drParamRow["BOMParmName"] = sParamName;
            drParamRow["ParmDigitsType"] = iParmDigitsType;
            drParamRow["ControlType"] = iControlType;
            dtParam.Rows.Add(drParamRow);
            dtParam.AcceptChanges();

            DataTable dt = new DataTable();
            dt.Columns.Add("DTParm", typeof(System.Data.DataTable));
            dt.Columns.Add("ReturnMsg", typeof(string));
            DataRow dr1 = dt.NewRow();
            dr1["DTParm"] = dtParam;
            dt.Rows.Add(dr1);
            dt.AcceptChanges();

            DataView dv = null;
            DataSet ds = null;
            ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(34906, dt, ref dv, ref ds);
            if (ds.Tables.Count <= 0)
            {
                return;
            }
            if (ds.Tables[0].Rows.Count <= 0)
            {
                return;
            }
            // TrimEnd with an empty array strips trailing white space, so a message made only of
            // spaces counts as empty and no confirmation is shown.
            sReturnMsg = ds.Tables[0].Rows[0]["@ReturnMsg"].ToString().TrimEnd(new char[] { });
            if (sReturnMsg != "")
            {
                if (WinFunction.ShowConfirmMessage(sReturnMsg) != DialogResult.Yes)
                {
                    bContinue = false;
                }
                else
                {
                    bContinue = true;
                }
            }
        }

        /// <summary>
        /// A choice made through the prompt presets the dependent fields. For example, 78 or
        /// 100–104 sets data type 0, control type 4, format 0, use type 1 and NCode class 3, while
        /// 105–109 sets data type 2 and NCode class 2062 with the same other values. Any other
        /// value presets nothing, but the enable state is still recomputed.
        /// </summary>
        private void txtParmCodeContent_PromptReturn(object sender, PromptReturnArgs e)
        {
            try
            {
                switch (Convert.ToInt32(e.SelectedDataRow["ConstValue"]))
                {
                    case 78:
                    case 100:
                    case 101:
                    case 102:
                    case 103:
                    case 104:
                        this.txtDoorParmDBType.Value4DB = 0;
                        this.txtControlType.Value4DB = 4;
                        this.txtFormatString.Value4DB = 0;
                        this.txtDoorParmUseType.SelectedID = 1;
                        this.txtNCodeRefMember.SelectedID = 3;
                        break;
                    case 105:
                    case 106:
                    case 107:
                    case 108:
                    case 109:
                        this.txtDoorParmDBType.Value4DB = 2;
                        this.txtControlType.Value4DB = 4;
                        this.txtFormatString.Value4DB = 0;
                        this.txtDoorParmUseType.SelectedID = 1;
                        this.txtNCodeRefMember.SelectedID = 2062;
                        break;
                }
                // For 100–109 this call then makes the main editors read-only. For 78 it leaves
                // them editable, and txtParmCodeContent_SelectedIndexChanged disables them through
                // Enabled instead.
                this.SetControlEnable();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Value 155 cannot be combined with NCode classes 2061, 2067 or 2068. When that
        /// combination occurs, an error message is shown and this selection is reset to 0. The ID
        /// is then compared as text. Values 75, 76 and 77 each preset data type 0, control type 4,
        /// use type 1 and a fixed class before disabling those editors. 78 and 100–104 only disable
        /// the editors, and any other value enables them again.
        /// </summary>
        private void txtParmCodeContent_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                long lParmCodeContent;
                // The null test here is against DBNull, whereas SetControlEnable tests for a null
                // reference. Convert.ToInt64 turns a null reference into 0.
                if (this.txtParmCodeContent.SelectedID != DBNull.Value)
                {
                    lParmCodeContent = Convert.ToInt64(this.txtParmCodeContent.SelectedID);
                }
                else
                {
                    lParmCodeContent = 0;
                }
                if (lParmCodeContent == 155)
                {
                    long lNCodeClassID;
                    if (this.txtNCodeRefMember.SelectedID != DBNull.Value)
                    {
                        lNCodeClassID = Convert.ToInt64(this.txtNCodeRefMember.SelectedID);
                    }
                    else
                    {
                        lNCodeClassID = 0;
                    }
                    if (lNCodeClassID == 2061 || lNCodeClassID == 2067 || lNCodeClassID == 2068)
                    {
                        WinFunction.ShowErrorMessage("参数含义选择包套类型时编码项目不能选择型材系列、玻璃系列、配件系列");
                        this.txtParmCodeContent.SelectedID = 0;
                    }
                }

                // The switch compares the ID as a string, so it depends on SelectedID.ToString()
                // producing, for example, "75".
                string str = this.txtParmCodeContent.SelectedID == null ? "" : this.txtParmCodeContent.SelectedID.ToString();
                switch (str)
                {
                    case "75":
                        this.txtDoorParmDBType.Value4DB = 0;
                        this.txtControlType.Value4DB = 4;
                        this.txtNCodeRefMember.SelectedID = 2067;
                        this.txtDoorParmUseType.SelectedID = 1;
                        this.txtDoorParmDBType.Enabled = false;
                        this.txtControlType.Enabled = false;
                        this.txtNCodeRefMember.Enabled = false;
                        this.txtDoorParmUseType.Enabled = false;
                        break;
                    case "76":
                        this.txtDoorParmDBType.Value4DB = 0;
                        this.txtControlType.Value4DB = 4;
                        this.txtNCodeRefMember.SelectedID = 2061;
                        this.txtDoorParmUseType.SelectedID = 1;
                        this.txtDoorParmDBType.Enabled = false;
                        this.txtControlType.Enabled = false;
                        this.txtNCodeRefMember.Enabled = false;
                        this.txtDoorParmUseType.Enabled = false;
                        break;
                    case "77":
                        this.txtDoorParmDBType.Value4DB = 0;
                        this.txtControlType.Value4DB = 4;
                        this.txtNCodeRefMember.SelectedID = 2068;
                        this.txtDoorParmUseType.SelectedID = 1;
                        this.txtDoorParmDBType.Enabled = false;
                        this.txtControlType.Enabled = false;
                        this.txtNCodeRefMember.Enabled = false;
                        this.txtDoorParmUseType.Enabled = false;
                        break;
                    case "78":
                    case "100":
                    case "101":
                    case "102":
                    case "103":
                    case "104":
                        this.txtDoorParmDBType.Enabled = false;
                        this.txtControlType.Enabled = false;
                        this.txtNCodeRefMember.Enabled = false;
                        this.txtDoorParmUseType.Enabled = false;
                        break;
                    default:
                        this.txtDoorParmDBType.Enabled = true;
                        this.txtControlType.Enabled = true;
                        this.txtNCodeRefMember.Enabled = true;
                        this.txtDoorParmUseType.Enabled = true;
                        break;
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// The same 155 rule is checked from the class side. Here the class selection, not the
        /// parameter meaning, is reset to 0, so whichever editor changed last is the one undone.
        /// </summary>
        private void txtNCodeRefMember_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                long lParmCodeContent;
                if (this.txtParmCodeContent.SelectedID != DBNull.Value)
                {
                    lParmCodeContent = Convert.ToInt64(this.txtParmCodeContent.SelectedID);
                }
                else
                {
                    lParmCodeContent = 0;
                }
                if (lParmCodeContent == 155)
                {
                    long lNCodeClassID;
                    if (this.txtNCodeRefMember.SelectedID != DBNull.Value)
                    {
                        lNCodeClassID = Convert.ToInt64(this.txtNCodeRefMember.SelectedID);
                    }
                    else
                    {
                        lNCodeClassID = 0;
                    }
                    if (lNCodeClassID == 2061 || lNCodeClassID == 2067 || lNCodeClassID == 2068)
                    {
                        WinFunction.ShowErrorMessage("参数含义选择包套类型时编码项目不能选择型材系列、玻璃系列、配件系列");
                        this.txtNCodeRefMember.SelectedID = 0;
                    }
                }
                // Any change of class drops the held value-limit control reference.
                this.ctlValueLimit = null;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// This handler is shared by the use-type and data-type editors, because both feed
        /// SetControlEnable.
        /// </summary>
        private void txtRefresh_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.SetControlEnable();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing does not check for unsaved edits.
                this.Close();
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Disposes the designer container before the base page cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMParamDetail_d));
            this.lblTitlemain = new System.Windows.Forms.Label();
            this.tsTop = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ZalveZa.Controls.ERPToolButtonPerm();
            this.btnSave = new ZalveZa.Controls.ERPToolButtonPerm();
            this.txtParamName = new ZalveZa.Controls.TSEditor();
            this.txtDefaultValue = new ZalveZa.Controls.TSEditor();
            this.txtControlType = new ZalveZa.Controls.TSEditor();
            this.txtDoorParmDBType = new ZalveZa.Controls.TSEditor();
            this.txtFormatString = new ZalveZa.Controls.TSEditor();
            this.txtDoorParmUseType = new ZalveZa.Controls.TSEditor();
            this.txtNCodeRefMember = new ZalveZa.Controls.TSEditor();
            this.txtDefaultFormula = new ZalveZa.Controls.TSEditor();
            this.txtDescription = new ZalveZa.Controls.TSEditor();
            this.txtParamCode = new ZalveZa.Controls.TSEditor();
            this.txtParmCodeContent = new ZalveZa.Controls.TSEditor();
            this.chkCaculateEdit = new System.Windows.Forms.CheckBox();
            this.txtIsDisplayInFutureHome = new System.Windows.Forms.CheckBox();
            this.chkDoorParmShowImage = new System.Windows.Forms.CheckBox();
            this.tsTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitlemain
            // 
            this.lblTitlemain.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitlemain.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitlemain.Location = new System.Drawing.Point(0, 35);
            this.lblTitlemain.Name = "label1";
            this.lblTitlemain.Size = new System.Drawing.Size(723, 38);
            this.lblTitlemain.TabIndex = 0;
            this.lblTitlemain.Text = "label1";
            this.lblTitlemain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tsTop
            // 
            this.tsTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnClose,
            this.btnSave});
            this.tsTop.Location = new System.Drawing.Point(0, 0);
            this.tsTop.Name = "toolStrip1";
            this.tsTop.Size = new System.Drawing.Size(723, 35);
            this.tsTop.TabIndex = 1;
            this.tsTop.Text = "toolStrip1";
            // 
            // btnClose
            // 
            this.btnClose.ButtonOperationCode = null;
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "btnOperation1";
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
            this.btnSave.Text = "btnSave";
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
            this.txtDefaultValue.TabIndex = 25;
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
            this.txtControlType.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Edit;
            this.txtControlType.ResetInputPromptDataNextTime = false;
            this.txtControlType.SelectionStart = 0;
            this.txtControlType.ShowImageBox = false;
            this.txtControlType.Size = new System.Drawing.Size(217, 25);
            this.txtControlType.TabIndex = 23;
            this.txtControlType.Text = "";
            this.txtControlType.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.ComboBox;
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
            this.txtDoorParmDBType.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Edit;
            this.txtDoorParmDBType.ResetInputPromptDataNextTime = false;
            this.txtDoorParmDBType.SelectionStart = 0;
            this.txtDoorParmDBType.ShowImageBox = false;
            this.txtDoorParmDBType.Size = new System.Drawing.Size(208, 25);
            this.txtDoorParmDBType.TabIndex = 24;
            this.txtDoorParmDBType.Text = "";
            this.txtDoorParmDBType.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.ComboBox;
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
            this.txtFormatString.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Edit;
            this.txtFormatString.ResetInputPromptDataNextTime = false;
            this.txtFormatString.SelectionStart = 0;
            this.txtFormatString.ShowImageBox = false;
            this.txtFormatString.Size = new System.Drawing.Size(215, 25);
            this.txtFormatString.TabIndex = 26;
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
            this.txtDoorParmUseType.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Edit;
            this.txtDoorParmUseType.ResetInputPromptDataNextTime = false;
            this.txtDoorParmUseType.SelectionStart = 0;
            this.txtDoorParmUseType.ShowImageBox = false;
            this.txtDoorParmUseType.Size = new System.Drawing.Size(208, 25);
            this.txtDoorParmUseType.TabIndex = 27;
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
            this.txtNCodeRefMember.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Edit;
            this.txtNCodeRefMember.ResetInputPromptDataNextTime = false;
            this.txtNCodeRefMember.SelectionStart = 0;
            this.txtNCodeRefMember.ShowImageBox = false;
            this.txtNCodeRefMember.Size = new System.Drawing.Size(233, 25);
            this.txtNCodeRefMember.TabIndex = 28;
            this.txtNCodeRefMember.Text = "";
            this.txtNCodeRefMember.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.txtNCodeRefMember.WordWrap = true;
            // 
            // txtDefaultFormula
            // 
            this.txtDefaultFormula.CanBeEmpty = true;
            this.txtDefaultFormula.Caption = "";
            this.txtDefaultFormula.IncludeNCodeForbidden = false;
            this.txtDefaultFormula.Location = new System.Drawing.Point(24, 182);
            this.txtDefaultFormula.Name = "txtDefaultFormula";
            this.txtDefaultFormula.NCodeClassID = 0;
            this.txtDefaultFormula.PromptBizObjID = 0;
            this.txtDefaultFormula.ResetInputPromptDataNextTime = false;
            this.txtDefaultFormula.SelectionStart = 0;
            this.txtDefaultFormula.ShowImageBox = false;
            this.txtDefaultFormula.Size = new System.Drawing.Size(436, 25);
            this.txtDefaultFormula.TabIndex = 29;
            this.txtDefaultFormula.Text = "";
            this.txtDefaultFormula.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.txtDefaultFormula.WordWrap = true;
            // 
            // txtDescription
            // 
            this.txtDescription.CanBeEmpty = true;
            this.txtDescription.Caption = "";
            this.txtDescription.IncludeNCodeForbidden = false;
            this.txtDescription.Location = new System.Drawing.Point(24, 239);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.NCodeClassID = 0;
            this.txtDescription.PromptBizObjID = 0;
            this.txtDescription.ResetInputPromptDataNextTime = false;
            this.txtDescription.SelectionStart = 0;
            this.txtDescription.ShowImageBox = false;
            this.txtDescription.Size = new System.Drawing.Size(680, 56);
            this.txtDescription.TabIndex = 32;
            this.txtDescription.Text = "";
            this.txtDescription.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.txtDescription.WordWrap = false;
            // 
            // txtParamCode
            // 
            this.txtParamCode.Caption = "";
            this.txtParamCode.IncludeNCodeForbidden = false;
            this.txtParamCode.Location = new System.Drawing.Point(252, 89);
            this.txtParamCode.Name = "txtParamCode";
            this.txtParamCode.NCodeClassID = 0;
            this.txtParamCode.PromptBizObjID = 0;
            this.txtParamCode.ResetInputPromptDataNextTime = false;
            this.txtParamCode.SelectionStart = 0;
            this.txtParamCode.ShowImageBox = false;
            this.txtParamCode.Size = new System.Drawing.Size(217, 25);
            this.txtParamCode.TabIndex = 21;
            this.txtParamCode.Text = "";
            this.txtParamCode.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.txtParamCode.WordWrap = true;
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
            this.txtParmCodeContent.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.Edit;
            this.txtParmCodeContent.ResetInputPromptDataNextTime = false;
            this.txtParmCodeContent.SelectionStart = 0;
            this.txtParmCodeContent.ShowImageBox = false;
            this.txtParmCodeContent.Size = new System.Drawing.Size(233, 25);
            this.txtParmCodeContent.TabIndex = 22;
            this.txtParmCodeContent.Text = "";
            this.txtParmCodeContent.TextColumnName = "ConstText";
            this.txtParmCodeContent.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.ID;
            this.txtParmCodeContent.WordWrap = true;
            // 
            // chkCaculateEdit
            // 
            this.chkCaculateEdit.AutoSize = true;
            this.chkCaculateEdit.Location = new System.Drawing.Point(471, 215);
            this.chkCaculateEdit.Name = "txtCaculateEdit";
            this.chkCaculateEdit.Size = new System.Drawing.Size(96, 16);
            this.chkCaculateEdit.TabIndex = 31;
            this.chkCaculateEdit.Text = "txtCaculateEdit";
            this.chkCaculateEdit.UseVisualStyleBackColor = true;
            // 
            // txtIsDisplayInFutureHome
            // 
            this.txtIsDisplayInFutureHome.AutoSize = true;
            this.txtIsDisplayInFutureHome.Location = new System.Drawing.Point(585, 215);
            this.txtIsDisplayInFutureHome.Name = "txtIsDisplayInFutureHome";
            this.txtIsDisplayInFutureHome.Size = new System.Drawing.Size(96, 16);
            this.txtIsDisplayInFutureHome.TabIndex = 32;
            this.txtIsDisplayInFutureHome.Text = "IsDisplayInFo";
            this.txtIsDisplayInFutureHome.UseVisualStyleBackColor = true;
            // 
            // chkDoorParmShowImage
            // 
            this.chkDoorParmShowImage.AutoSize = true;
            this.chkDoorParmShowImage.Location = new System.Drawing.Point(24, 215);
            this.chkDoorParmShowImage.Name = "txtDoorParmShowImage";
            this.chkDoorParmShowImage.Size = new System.Drawing.Size(372, 16);
            this.chkDoorParmShowImage.TabIndex = 30;
            this.chkDoorParmShowImage.Text = "txtDoorParmShowImage";
            this.chkDoorParmShowImage.UseVisualStyleBackColor = true;
            // 
            // SMParamDetail_d
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkDoorParmShowImage);
            this.Controls.Add(this.chkCaculateEdit);
            this.Controls.Add(this.txtIsDisplayInFutureHome);
            this.Controls.Add(this.txtParmCodeContent);
            this.Controls.Add(this.txtParamCode);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.txtDefaultFormula);
            this.Controls.Add(this.txtNCodeRefMember);
            this.Controls.Add(this.txtDoorParmUseType);
            this.Controls.Add(this.txtFormatString);
            this.Controls.Add(this.txtDoorParmDBType);
            this.Controls.Add(this.txtControlType);
            this.Controls.Add(this.txtDefaultValue);
            this.Controls.Add(this.txtParamName);
            this.Controls.Add(this.lblTitlemain);
            this.Controls.Add(this.tsTop);
            this.Name = "SMParamDetail_d";
            this.PageTitle = "参数";
            this.Size = new System.Drawing.Size(723, 305);
            this.tsTop.ResumeLayout(false);
            this.tsTop.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Only direct children of the page are checked, in the order of this.Controls. Non-editor
        /// controls and read-only editors are skipped, so fields locked by SetControlEnable are
        /// never validated. The first editor that returns a non-empty message shows that message
        /// and stops the loop with false. Otherwise the result is whatever the last checked editor
        /// returned, and it stays false when no editor is checked.
        /// </summary>
        private void Validation(out bool validation)
        {
            validation = false;
            string msg = null;
            foreach (Control ctl in this.Controls)
            {
                if (!(ctl is ZalveZa.Controls.TSEditor)) continue;
                if (((ZalveZa.Controls.TSEditor)ctl).ReadOnly) continue;
                validation = ((TSTextBox)ctl).Validation(out msg);
                if (msg != "")
                {
                    WinFunction.ShowNormalMessage(msg);
                    validation = false;
                    return;
                }
            }
        }
        #region

        /// <summary>
        /// This is the designer component container that Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblTitlemain;
        private System.Windows.Forms.ToolStrip tsTop;
        private ZalveZa.Controls.ERPToolButtonPerm btnClose;
        private ZalveZa.Controls.ERPToolButtonPerm btnSave;
        private ZalveZa.Controls.TSEditor txtParamName;
        private ZalveZa.Controls.TSEditor txtDefaultValue;
        private ZalveZa.Controls.TSEditor txtControlType;
        private ZalveZa.Controls.TSEditor txtDoorParmDBType;
        private ZalveZa.Controls.TSEditor txtFormatString;
        private ZalveZa.Controls.TSEditor txtDoorParmUseType;
        /// <summary>
        /// Its SelectedID is saved into the NCodeClassID column, not into NCodeRefMember, which
        /// comes from the loaded row or is set to 0.
        /// </summary>
        private ZalveZa.Controls.TSEditor txtNCodeRefMember;
        private ZalveZa.Controls.TSEditor txtDefaultFormula;
        private ZalveZa.Controls.TSEditor txtDescription;
        private ZalveZa.Controls.TSEditor txtParamCode;
        private ZalveZa.Controls.TSEditor txtParmCodeContent;
        private System.Windows.Forms.CheckBox chkCaculateEdit;
        /// <summary>
        /// Despite the txt prefix this is a CheckBox, and it is read and written through Checked.
        /// </summary>
        private System.Windows.Forms.CheckBox txtIsDisplayInFutureHome;
        /// <summary>
        /// SetControlEnable disables and unchecks this box whenever the use type is not 1.
        /// </summary>
        private System.Windows.Forms.CheckBox chkDoorParmShowImage;

        #endregion



        #endregion



    }
}
