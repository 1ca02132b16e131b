/*
 * Edits one parameter record on a WinForms page: list editors are filled with constant lists, and
 * an existing row can be shown in the editors. Saving writes the editors back to the server,
 * either appending a new record or updating the current one. SetCustomParms must run before
 * DisplayData, because SetSelectedByValue does nothing for an editor without a DataSource.
 * SetControlPage sets which editors are read-only, and it runs again whenever the use-type or
 * data-type selection changes. A save posts a one-row DataTable, re-reads the saved record by its
 * ID into _drParam and sets the changed flag that callers read through IsChangeParm.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Collections.Generic;

namespace ZalveZa.Controls
{
    public partial class SMParamDetail_d : UIBase.UIPageBase
    {
        /// <summary>
        /// Stays 0 until an append save returns a new ID. That ID is then used to re-read the
        /// record and to run the name check on later saves.
        /// </summary>
        private long _BOMDoorParmID = 0; //BOM参数表关键字
        /// <summary>
        /// Chooses the save path: append posts with 1001204, and any other value runs the name
        /// check and then posts with 34902. A successful append switches it to edit, so the next
        /// save updates the same record.
        /// </summary>
        private ap action;
        /// <summary>
        /// Holds the record as last read from the server. btnSave_Click copies its columns as a
        /// base before applying the editor values, and replaces it after each save.
        /// </summary>
        DataRow _drParam;
        /// <summary>
        /// Set only after a save reaches the re-read step. A cancelled name check or an exception
        /// leaves it unchanged.
        /// </summary>
        private bool _isChanged;
        /// <summary>
        /// The shown code only ever clears this field, in frmParmValueMaster_Closed.
        /// </summary>
        private frmParmValueMaster promptForm;
        /// <summary>
        /// Lets the caller ask whether any save succeeded while the page was open.
        /// </summary>
        public bool IsChangeParm
        {
            get { return this._isChanged; }
        }
        /// <summary>
        /// Reads the record ID, which is updated after an append save.
        /// </summary>
        public long BOMDoorParmID
        {
            get { return this._BOMDoorParmID; }
        }
        /// <summary>
        /// Returns the row re-read after the last save, or the row held before any save.
        /// </summary>
        public DataRow DRParam
        {
            get { return this._drParam; }
        }

        /// <summary>
        /// 框体设置
        /// </summary>
        private void SetCustomParms()
        {
            // Each list editor shows one column; the NCode editor shows the class name instead of
            // ConstText.
            ctlControlType.ListColumns.Clear();
            ctlControlType.ListColumns.Add("ConstText");
            ctlDoorParmDBType.ListColumns.Clear();
            ctlDoorParmDBType.ListColumns.Add("ConstText");
            ctlParmDigitsType.ListColumns.Clear();
            ctlParmDigitsType.ListColumns.Add("ConstText");
            ctlDoorParmUseType.ListColumns.Clear();
            ctlDoorParmUseType.ListColumns.Add("ConstText");
            ctlParmCodeContent.ListColumns.Clear();
            ctlParmCodeContent.ListColumns.Add("ConstText");
            ctlNCodeRefMember.ListColumns.Clear();
            ctlNCodeRefMember.ListColumns.Add("NCodeClassName");

            // The five constant lists share one source, filtered by FieldName. For each,
            // ConstValue is the ID and ConstText is both code and text. Setting SelectedIndex to 0
            // picks the first row as a default.
            DataView dvControlType = GetParamData("ControlType");
            ctlControlType.IDColumnName = "ConstValue";
            ctlControlType.CodeColumnName = "ConstText";
            ctlControlType.TextColumnName = "ConstText";
            // Only ConstValue rows below 9 are offered as control types.
            dvControlType.RowFilter = "ConstValue<9";
            ctlControlType.DataSource = dvControlType;
            ctlControlType.SelectedIndex = 0;

            DataView dvDoorParmDBType = GetParamData("DoorParmDBType");
            ctlDoorParmDBType.IDColumnName = "ConstValue";
            ctlDoorParmDBType.CodeColumnName = "ConstText";
            ctlDoorParmDBType.TextColumnName = "ConstText";
            ctlDoorParmDBType.DataSource = dvDoorParmDBType;
            ctlDoorParmDBType.SelectedIndex = 0;

            DataView dvParmDigitsType = GetParamData("ParmDigitsType");
            ctlParmDigitsType.IDColumnName = "ConstValue";
            ctlParmDigitsType.CodeColumnName = "ConstText";
            ctlParmDigitsType.TextColumnName = "ConstText";
            ctlParmDigitsType.DataSource = dvParmDigitsType;
            ctlParmDigitsType.SelectedIndex = 0;

            DataView dvDoorParmUseType = GetParamData("DoorParmUseType");
            ctlDoorParmUseType.IDColumnName = "ConstValue";
            ctlDoorParmUseType.CodeColumnName = "ConstText";
            ctlDoorParmUseType.TextColumnName = "ConstText";
            ctlDoorParmUseType.DataSource = dvDoorParmUseType;
            ctlDoorParmUseType.SelectedIndex = 0;

            DataView dvParmCodeContent = GetParamData("ParmCodeContent");
            this.ctlParmCodeContent.IDColumnName = "ConstValue";
            this.ctlParmCodeContent.CodeColumnName = "ConstText";
            this.ctlParmCodeContent.TextColumnName = "ConstText";
            this.ctlParmCodeContent.DataSource = dvParmCodeContent;
            this.ctlParmCodeContent.SelectedIndex = 0;

            // A blank row is added to the NCode class table before sorting. In an ascending
            // DataView sort a DBNull name sorts ahead of any text, so index 0 selects the blank
            // row and no class is chosen by default.
            DataView dvNCodeClass = GetEnumPromptData();
            DataRow drEmpty = dvNCodeClass.Table.NewRow();
            dvNCodeClass.Table.Rows.Add(drEmpty);
            dvNCodeClass.Sort = "NCodeClassName asc";
            ctlNCodeRefMember.IDColumnName = "NCodeClassID";
            ctlNCodeRefMember.CodeColumnName = "NCodeClassName";
            ctlNCodeRefMember.TextColumnName = "NCodeClassName";
            ctlNCodeRefMember.DataSource = dvNCodeClass;
            ctlNCodeRefMember.SelectedIndex = 0;

            // Runs once by hand because the SelectedIndex assignments above happen before the
            // handlers are attached and so do not trigger it.
            SetControlPage();
            // Only the use-type and data-type editors re-run SetControlPage on change. A change of
            // code content does not re-run it on its own.
            ctlDoorParmUseType.SelectedIndexChanged += new EventHandler(ctlControlType_SelectedIndexChanged);
            ctlDoorParmDBType.SelectedIndexChanged += new EventHandler(ctlControlType_SelectedIndexChanged);
            // Every selection change in the NCode editor clears promptForm through this handler.
            ctlNCodeRefMember.SelectedIndexChanged += new EventHandler(frmParmValueMaster_Closed);
        }

        /// <summary>
        /// 样式改变时，设置工具栏和页面的背景色
        /// </summary>
        public override void TSStyleChanged()
        {
            // Both the toolbar and the page take the application background colour after the base
            // style update.
            base.TSStyleChanged();
            Color colorBack = ZalveZa.Styles.CustomStyle.ColorAppBack;
            this.toolStrip1.BackColor = colorBack;
            this.BackColor = colorBack;
        }

        /// <summary>
        /// Returns the constant rows of source 18700 for one field name. SetCustomParms binds one
        /// list for each field name it passes.
        /// </summary>
        private DataView GetParamData(string strFieldName)
        {
            string strFilter = "";
            strFilter = "FieldName='" + strFieldName + "'";
            return ZalveZa.Helper.ClientFunction.GetDataView(18700, strFilter);
        }

        /// <summary>
        /// Returns the NCode classes from source 34800 that pass the filter, which keeps Forbidden
        /// 0 and ShowType 90.
        /// </summary>
        private DataView GetEnumPromptData()
        {
            string strFilter = "";
            strFilter = "Forbidden=0 and ShowType=90";
            return ZalveZa.Helper.ClientFunction.GetDataView(34800, strFilter);
        }


        /// <summary>
        /// Reads the record for the current _BOMDoorParmID from source 34900. It returns the first
        /// match, or null when none is found.
        /// </summary>
        private DataRow GetBOMParm()
        {
            DataRow drRow = null;
            DataView dvRows;
            dvRows = (DataView)ZalveZa.Helper.ClientFunction.GetDataView(34900, "BOMDoorParmID=" + _BOMDoorParmID);
            if (dvRows.Count > 0)
            {
                drRow = (DataRow)dvRows[0].Row;
            }
            return drRow;
        }

        /// <summary>
        /// Fills the editors from a record row. Each value is read as text so that
        /// SetSelectedByValue can compare it with the list columns.
        /// </summary>
        private void DisplayData(DataRow dr)
        {
            dr["NCodeRefMember"].ToString();
            string txtDoorParmDBType = dr["DoorParmDBType"].ToString();
            dr["ItemAttribRefType"].ToString();
            string txtControlType = dr["ControlType"].ToString();
            string txtParmDigitsType = dr["ParmDigitsType"].ToString();
            string txtDefaultValue = dr["DefaultValue"].ToString();
            string txtDoorParmUseType = dr["DoorParmUseType"].ToString();
            string txtControlClassID = dr["NCodeClassID"].ToString();
            string txtDefaultFormula = dr["BOMDoorParmFormula"].ToString();
            string txtParmName = dr["BOMParmName"].ToString();
            string txtDescription = dr["Description"].ToString();
            string txtParamCode = dr["BOMParmCode"].ToString();
            // TrimEnd with an empty char array trims trailing whitespace, which matches the
            // trimming done inside SetSelectedByValue.
            string txtParmCodeContent = dr["ParmCodeContent"].ToString().TrimEnd(new char[] { });

            // Use types 0 and 2 carry no NCode class, so the NCode editor is cleared instead of
            // looked up. Any other use type selects the row whose NCodeClassID matches.
            if (txtDoorParmUseType == "0" || txtDoorParmUseType == "2")
            {
                this.ctlNCodeRefMember.Value4DB = System.DBNull.Value;
            }
            else
            {
                SetSelectedByValue(ctlNCodeRefMember, "NCodeClassID", txtControlClassID);
            }

            // Changing the use-type and data-type selections here also fires
            // ctlControlType_SelectedIndexChanged.
            SetSelectedByValue(ctlControlType, "ConstValue", txtControlType);
            SetSelectedByValue(ctlDoorParmUseType, "ConstValue", txtDoorParmUseType);
            SetSelectedByValue(ctlDoorParmDBType, "ConstValue", txtDoorParmDBType);
            SetSelectedByValue(ctlParmDigitsType, "ConstValue", txtParmDigitsType);
            SetSelectedByValue(ctlParmCodeContent, "ConstValue", txtParmCodeContent);

            ctlParamCode.Value4DB = txtParamCode;
            ctlDefaultFormula.Value4DB = txtDefaultFormula;
            ctlDefaultValue.Value4DB = txtDefaultValue;
            ctlParmName.Value4DB = txtParmName;
            ctlDescription.Value4DB = txtDescription;

            // A DBNull CaculateCanEdit counts as unchecked. Otherwise the stored value is
            // converted to bool.
            bool caculateEdit = (dr["CaculateCanEdit"] != System.DBNull.Value && Convert.ToBoolean(dr["CaculateCanEdit"]) == true);
            this.ctlCaculateEdit.Checked = caculateEdit;

            // Runs last so that the read-only rules reflect the code content just selected, which
            // has no change handler of its own.
            SetControlPage();
        }

        /// <summary>
        /// 按列值在检索列表中定位选中行
        /// </summary>
        private void SetSelectedByValue(TSEditor editor, string strColumnName, string strValue)
        {
            // An editor that has not been bound yet keeps its current selection.
            if (editor.DataSource == null)
            {
                return;
            }
            // A linear scan where the first match wins. If no row matches, SelectedIndex is left
            // as it was. For example, strValue "3" selects the first row whose column reads "3"
            // after trailing whitespace is trimmed.
            DataView dvSource = (DataView)editor.DataSource;
            int intCount = dvSource.Count;
            for (int i = 0; i < intCount; i++)
            {
                if (dvSource[i][strColumnName].ToString().TrimEnd(new char[] { }) == strValue)
                {
                    editor.SelectedIndex = i;
                    return;
                }
            }
        }

        /// <summary>
        /// Shared by the use-type and data-type editors. Errors are handed to DealWithError instead
        /// of escaping the event.
        /// </summary>
        private void ctlControlType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                SetControlPage();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// 根据参数编码内容、使用类型和数据类型，设置各编辑框是否只读
        /// </summary>
        private void SetControlPage()
        {
            // A null code-content selection counts as 0, which falls through to the normal rules
            // below.
            int intParmCodeContent = this.ctlParmCodeContent.SelectedID == null ? 0 : Convert.ToInt32(this.ctlParmCodeContent.SelectedID);
            // Code contents 100 to 109 lock the six type and value editors and return at once. The
            // formula editor keeps whatever state it had.
            if (intParmCodeContent >= 100 && intParmCodeContent <= 109)
            {
                ctlControlType.ReadOnly = true;
                ctlDoorParmDBType.ReadOnly = true;
                ctlDefaultValue.ReadOnly = true;
                ctlParmDigitsType.ReadOnly = true;
                ctlDoorParmUseType.ReadOnly = true;
                ctlNCodeRefMember.ReadOnly = true;
                return;
            }

            // Every other code content unlocks the six editors first, then the use type and data
            // type narrow that down.
            ctlControlType.ReadOnly = false;
            ctlDoorParmDBType.ReadOnly = false;
            ctlDefaultValue.ReadOnly = false;
            ctlParmDigitsType.ReadOnly = false;
            ctlDoorParmUseType.ReadOnly = false;
            ctlNCodeRefMember.ReadOnly = false;

            if (this.ctlDoorParmUseType.SelectedID != null)
            {
                int intDoorParmUseType = Convert.ToInt32(this.ctlDoorParmUseType.SelectedID);
                // Use type 0 locks both the NCode and formula editors. Use type 2 locks NCode but
                // leaves the formula editable. Any other use type does the opposite, for example 1
                // gives an editable NCode and a locked formula.
                if (intDoorParmUseType == 0 || intDoorParmUseType == 2)
                {
                    ctlNCodeRefMember.ReadOnly = true;
                    ctlDefaultFormula.ReadOnly = intDoorParmUseType != 2;
                }
                else
                {
                    ctlDefaultFormula.ReadOnly = true;
                    ctlNCodeRefMember.ReadOnly = false;
                }
            }

            // Digits type can be edited only when data type 3 is selected. For example, data type
            // 2 makes it read-only.
            if (this.ctlDoorParmDBType.SelectedID != null)
            {
                ctlParmDigitsType.ReadOnly = Convert.ToInt32(this.ctlDoorParmDBType.SelectedID) != 3;
            }
        }

        /// <summary>
        /// Raises the page-ready event with fresh arguments once the base preparation has run.
        /// </summary>
        public override void PreShowPage()
        {
            base.PreShowPage();
            ZalveZa.BaseType.UIReadyEventArgs args = new ZalveZa.BaseType.UIReadyEventArgs();
            this.OnPageReady(args);
        }

        #region 门信息-BOM参数表增加页面所用方法
        /// <summary>
        /// 存数据
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                bool flag = false;
                // flag is true only when Validation let every editable editor pass.
                this.Validation(out flag);

                if (flag)
                {
                    DataTable dtTable = new DataTable();
                    #region 把页面上的数据塞进datatable
                    // Every column is declared, but SessionID, LoginName, DTNCodeItemID and
                    // IsConcernHistoryPrice are not filled by the shown code, so they stay null.
                    dtTable.Columns.Add("SessionID", typeof(long));
                    dtTable.Columns.Add("LoginName", typeof(string));
                    dtTable.Columns.Add("BOMDoorParmID", typeof(long));
                    dtTable.Columns.Add("BOMParmCode", typeof(string));
                    dtTable.Columns.Add("BOMParmName", typeof(string));
                    dtTable.Columns.Add("DoorParmIsNCode", typeof(bool));
                    dtTable.Columns.Add("NCodeClassID", typeof(int));
                    dtTable.Columns.Add("NCodeRefMember", typeof(int));
                    dtTable.Columns.Add("DoorParmDBType", typeof(int));
                    dtTable.Columns.Add("ItemAttribRefType", typeof(int));
                    dtTable.Columns.Add("ControlType", typeof(int));
                    dtTable.Columns.Add("ParmCodeContent", typeof(string));
                    dtTable.Columns.Add("ParmDigitsType", typeof(string));
                    dtTable.Columns.Add("DefaultValue", typeof(string));
                    dtTable.Columns.Add("IsDisplay", typeof(bool));
                    dtTable.Columns.Add("EditorRow", typeof(int));
                    dtTable.Columns.Add("EditorColumn", typeof(int));
                    dtTable.Columns.Add("EditorWidth", typeof(int));
                    dtTable.Columns.Add("ParamType", typeof(int));
                    dtTable.Columns.Add("Description", typeof(string));
                    dtTable.Columns.Add("DoorParmUseType", typeof(int));
                    dtTable.Columns.Add("BOMDoorParmFormula", typeof(string));
                    dtTable.Columns.Add("CaculateCanEdit", typeof(bool));
                    dtTable.Columns.Add("DTNCodeItemID", typeof(DataTable));
                    dtTable.Columns.Add("IsConcernHistoryPrice", typeof(bool));

                    DataRow drTable = dtTable.NewRow();

                    // An existing record supplies the base values, including columns that have no
                    // editor on the page. The editor values below then overwrite the columns the
                    // page shows.
                    if (_drParam != null)
                    {
                        drTable["BOMDoorParmID"] = _drParam["BOMDoorParmID"];
                        drTable["BOMParmCode"] = _drParam["BOMParmCode"];
                        drTable["BOMParmName"] = _drParam["BOMParmName"];
                        drTable["DoorParmIsNCode"] = _drParam["DoorParmIsNCode"];
                        drTable["NCodeClassID"] = _drParam["NCodeClassID"];
                        drTable["NCodeRefMember"] = _drParam["NCodeRefMember"];
                        drTable["DoorParmDBType"] = _drParam["DoorParmDBType"];
                        drTable["ItemAttribRefType"] = _drParam["ItemAttribRefType"];
                        drTable["ControlType"] = _drParam["ControlType"];
                        drTable["ParmCodeContent"] = _drParam["ParmCodeContent"];
                        drTable["ParmDigitsType"] = _drParam["ParmDigitsType"];
                        drTable["DefaultValue"] = _drParam["DefaultValue"];
                        drTable["IsDisplay"] = _drParam["IsDisplay"];
                        drTable["EditorRow"] = _drParam["EditorRow"];
                        drTable["EditorColumn"] = _drParam["EditorColumn"];
                        drTable["EditorWidth"] = _drParam["EditorWidth"];
                        drTable["ParamType"] = _drParam["ParamType"];
                        drTable["BOMDoorParmFormula"] = _drParam["BOMDoorParmFormula"];
                    }
                    else
                    {
                        // A new record gets NCodeRefMember 0, because there is no stored row to
                        // copy it from.
                        drTable["NCodeRefMember"] = 0;
                    }

                    drTable["BOMParmCode"] = this.ctlParamCode.Value4DB;
                    drTable["BOMDoorParmFormula"] = this.ctlDefaultFormula.Value4DB;
                    drTable["ParmCodeContent"] = this.ctlParmCodeContent.SelectedID;
                    drTable["DoorParmUseType"] = this.ctlDoorParmUseType.SelectedID;
                    drTable["DefaultValue"] = ctlDefaultValue.Value4DB;
                    drTable["ControlType"] = this.ctlControlType.SelectedID;
                    drTable["BOMParmName"] = ctlParmName.Value4DB;
                    // No NCode selection is saved as 0 instead of null.
                    drTable["NCodeClassID"] = ctlNCodeRefMember.SelectedID == null ? 0 : ctlNCodeRefMember.SelectedID;
                    drTable["DoorParmDBType"] = this.ctlDoorParmDBType.SelectedID;
                    drTable["ParmDigitsType"] = this.ctlParmDigitsType.SelectedID;
                    drTable["Description"] = this.ctlDescription.Value4DB;
                    drTable["CaculateCanEdit"] = this.ctlCaculateEdit.Checked;
                    dtTable.Rows.Add(drTable);
                    #endregion

                    DataView dv2;
                    DataSet ds2;
                    if (action == ap.append)
                    {
                        #region 新增时取记录id
                        // The append result carries the new ID in @BOMDoorParmID. If it is missing
                        // or DBNull, action stays append and the old ID is used to re-read the
                        // record.
                        ZalveZa.Helper.ClientFunction.GetDataView(1001204, dtTable, out dv2, out ds2);
                        if (ds2.Tables.Count > 0 && ds2.Tables[0].Rows.Count > 0
                            && ds2.Tables[0].Rows[0]["@BOMDoorParmID"] != System.DBNull.Value)
                        {
                            _BOMDoorParmID = Convert.ToInt64(ds2.Tables[0].Rows[0]["@BOMDoorParmID"]);
                            action = ap.edit;
                        }
                        #endregion
                    }
                    else
                    {
                        #region 判断参数名是否存在
                        // Null selections are passed as 0 to the name check.
                        int intParmDigitsType = this.ctlParmDigitsType.SelectedID == null ? 0 : Convert.ToInt32(this.ctlParmDigitsType.SelectedID);
                        int intControlType = this.ctlControlType.SelectedID == null ? 0 : Convert.ToInt32(this.ctlControlType.SelectedID);
                        bool flag2;
                        string tip;
                        QueryBOMDoorParmPramName(_BOMDoorParmID, this.ctlParmName.Value4DB.ToString(), intParmDigitsType, intControlType, out flag2, out tip);
                        #endregion
                        // A No answer to the server's warning ends the save before posting, so
                        // _drParam and _isChanged stay unchanged.
                        if (!flag2)
                        {
                            return;
                        }
                        ZalveZa.Helper.ClientFunction.GetDataView(34902, dtTable, out dv2, out ds2);
                    }

                    // Re-reads the saved record so that DRParam shows the server's values. If the
                    // record is not found, the previous row is kept.
                    DataView dv = (DataView)ZalveZa.Helper.ClientFunction.GetDataView(34900, "BOMDoorParmID=" + _BOMDoorParmID);
                    if (dv.Count > 0)
                    {
                        _drParam = (DataRow)dv[0].Row;
                    }
                    _isChanged = true;
                    new frmSuccess(this.Parent).Show();
                }
            }
            catch (Exception err)
            {
                ZalveZa.Helper.WinFunction.DealWithError(err);
            }
        }

        /// <summary>
        /// 验证值
        /// </summary>
        /// <param name="errMsg"></param>
        private void Validation(out bool errMsg)
        {
            // Walks only the page's direct child controls and skips anything that is not an
            // editable TSEditor. The first editor that returns a message has that message shown,
            // and the result is forced to false. With no messages, the result is whatever the last
            // editable editor returned, and it stays false if none was checked.
            string s = null;
            errMsg = false;
            foreach (Control ctl in this.Controls)
            {
                if (!(ctl is TSEditor))
                {
                    continue;
                }
                if (((TSEditor)ctl).ReadOnly)
                {
                    continue;
                }

                errMsg = ((TSEditor)ctl).Validation(out s);
                if (s != "")
                {
                    ZalveZa.Helper.WinFunction.ShowNormalMessage(s);
                    errMsg = false;
                    return;
                }
            }
        }
        #endregion

        /// <summary>
        /// 取门参数
        /// </summary>
        /// <param name="intBOMDoorParmID"></param>
        /// <param name="strBOMParmName"></param>
        /// <param name="intParmDigitsType"></param>
        /// <param name="intControlType"></param>
        private void QueryBOMDoorParmPramName(long intBOMDoorParmID, string strBOMParmName, int intParmDigitsType, int intControlType, out bool blBOMParm, out string strMessage)
        {
            // The result starts true, so an empty reply or an empty @ReturnMsg lets the save
            // continue without asking.
            blBOMParm = true;
            strMessage = "";

            // The parameter row is nested as a DataTable value inside the outer row's DTParm
            // column. The outer ReturnMsg column is sent empty, and the reply comes back as
            // @ReturnMsg.
            DataTable dtParm = new DataTable();
            dtParm.Columns.Add("BOMDoorParmID", typeof(long));
            dtParm.Columns.Add("BOMParmName", typeof(string));
            dtParm.Columns.Add("ParmDigitsType", typeof(int));
            dtParm.Columns.Add("ControlType", typeof(int));

            DataRow drParm = dtParm.NewRow();
            drParm["BOMDoorParmID"] = intBOMDoorParmID;
            drParm["BOMParmName"] = strBOMParmName;
            drParm["ParmDigitsType"] = intParmDigitsType;
            drParm["ControlType"] = intControlType;
            dtParm.Rows.Add(drParm);
            dtParm.AcceptChanges();

            DataTable dt1 = new DataTable();
            DataRow dr;
            dt1.Columns.Add("DTParm", typeof(DataTable));
            dt1.Columns.Add("ReturnMsg", typeof(string));
            dr = dt1.NewRow();
            dr["DTParm"] = dtParm;
            dt1.Rows.Add(dr);
            dt1.AcceptChanges();

            DataView dv;
            DataSet ds;
            ZalveZa.Helper.ClientFunction.GetDataView(34906, dt1, out dv, out ds);

            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {
                // A non-empty message is shown as a confirmation. Only Yes keeps the result true.
                strMessage = ds.Tables[0].Rows[0]["@ReturnMsg"].ToString().TrimEnd(new char[] { });
                if (strMessage != "")
                {
                    if (ZalveZa.Helper.WinFunction.ShowConfirmMessage(strMessage) == DialogResult.Yes)
                    {
                        blBOMParm = true;
                    }
                    else
                    {
                        blBOMParm = false;
                    }
                }
            }
        }


        #region 页面显示控制
        /// <summary>
        /// Disposes the designer component container when one exists, then hands over to the base
        /// page.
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
        /// Creates and lays out the toolbar, caption and editors. Several Name strings differ from
        /// the field names, such as "label1" for lblCaption and "txtParamName" for ctlParmName, so
        /// any lookup by Name must use the strings set here. Every editor is added straight to this
        /// page's Controls, which is the collection Validation walks.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMParamDetail_d));
            this.lblCaption = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnClose = new ERPToolButton();
            this.btnSave = new ERPToolButton();
            this.ctlParmName = new TSEditor();
            this.ctlDefaultValue = new TSEditor();
            this.ctlControlType = new TSEditor();
            this.ctlDoorParmDBType = new TSEditor();
            this.ctlParmDigitsType = new TSEditor();
            this.ctlDoorParmUseType = new TSEditor();
            this.ctlNCodeRefMember = new TSEditor();
            this.ctlDefaultFormula = new TSEditor();
            this.ctlDescription = new TSEditor();
            this.ctlParamCode = new TSEditor();
            this.ctlParmCodeContent = new TSEditor();
            this.ctlCaculateEdit = new System.Windows.Forms.CheckBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();

            // 
            // label1
            // 
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCaption.Font = new System.Drawing.Font("SimSun", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.Location = new System.Drawing.Point(0, 35);
            this.lblCaption.Name = "label1";
            this.lblCaption.Size = new System.Drawing.Size(723, 38);
            this.lblCaption.TabIndex = 0;
            this.lblCaption.Text = "";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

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
            this.btnClose.Image = ((System.Drawing.Image)(resources.GetObject("btnClose.Image")));
            this.btnClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 32);
            this.btnClose.Text = "";
            this.btnClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

            // 
            // btnSave
            // 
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
            this.ctlParmName.Caption = "";
            this.ctlParmName.IncludeNCodeForbidden = false;
            this.ctlParmName.Location = new System.Drawing.Point(252, 88);
            this.ctlParmName.Name = "txtParamName";
            this.ctlParmName.NCodeClassID = 0;
            this.ctlParmName.PromptBizObjID = 0;
            this.ctlParmName.ResetInputPromptDataNextTime = false;
            this.ctlParmName.SelectionStart = 0;
            this.ctlParmName.Size = new System.Drawing.Size(208, 25);
            this.ctlParmName.TabIndex = 20;
            this.ctlParmName.Text = "";
            this.ctlParmName.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.NameDescription;

            // 
            // txtDefaultValue
            // 
            this.ctlDefaultValue.CanBeEmpty = true;
            this.ctlDefaultValue.Caption = "";
            this.ctlDefaultValue.IncludeNCodeForbidden = false;
            this.ctlDefaultValue.Location = new System.Drawing.Point(471, 119);
            this.ctlDefaultValue.Name = "txtDefaultValue";
            this.ctlDefaultValue.NCodeClassID = 0;
            this.ctlDefaultValue.PromptBizObjID = 0;
            this.ctlDefaultValue.ResetInputPromptDataNextTime = false;
            this.ctlDefaultValue.SelectionStart = 0;
            this.ctlDefaultValue.Size = new System.Drawing.Size(233, 25);
            this.ctlDefaultValue.TabIndex = 22;
            this.ctlDefaultValue.Text = "";
            this.ctlDefaultValue.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.NameDescription;

            // 
            // txtControlType
            // 
            this.ctlControlType.Caption = "";
            this.ctlControlType.IncludeNCodeForbidden = false;
            this.ctlControlType.Location = new System.Drawing.Point(24, 120);
            this.ctlControlType.Name = "txtControlType";
            this.ctlControlType.NCodeClassID = 0;
            this.ctlControlType.PromptBizObjID = 0;
            this.ctlControlType.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.List;
            this.ctlControlType.ResetInputPromptDataNextTime = false;
            this.ctlControlType.SelectionStart = 0;
            this.ctlControlType.Size = new System.Drawing.Size(217, 25);
            this.ctlControlType.TabIndex = 23;
            this.ctlControlType.Text = "";
            this.ctlControlType.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Int;

            // 
            // txtDoorParmDBType
            // 
            this.ctlDoorParmDBType.Caption = "";
            this.ctlDoorParmDBType.IncludeNCodeForbidden = false;
            this.ctlDoorParmDBType.Location = new System.Drawing.Point(252, 120);
            this.ctlDoorParmDBType.Name = "txtDoorParmDBType";
            this.ctlDoorParmDBType.NCodeClassID = 0;
            this.ctlDoorParmDBType.PromptBizObjID = 0;
            this.ctlDoorParmDBType.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.List;
            this.ctlDoorParmDBType.ResetInputPromptDataNextTime = false;
            this.ctlDoorParmDBType.SelectionStart = 0;
            this.ctlDoorParmDBType.Size = new System.Drawing.Size(208, 25);
            this.ctlDoorParmDBType.TabIndex = 24;
            this.ctlDoorParmDBType.Text = "";
            this.ctlDoorParmDBType.TSValueType = ZalveZa.UIControl.enTSTextBoxValueType.Int;

            // 
            // txtFormatString
            // 
            this.ctlParmDigitsType.CanBeEmpty = true;
            this.ctlParmDigitsType.Caption = "";
            this.ctlParmDigitsType.IncludeNCodeForbidden = false;
            this.ctlParmDigitsType.Location = new System.Drawing.Point(24, 151);
            this.ctlParmDigitsType.Name = "txtFormatString";
            this.ctlParmDigitsType.NCodeClassID = 0;
            this.ctlParmDigitsType.PromptBizObjID = 0;
            this.ctlParmDigitsType.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.List;
            this.ctlParmDigitsType.ResetInputPromptDataNextTime = false;
            this.ctlParmDigitsType.SelectionStart = 0;
            this.ctlParmDigitsType.Size = new System.Drawing.Size(215, 25);
            this.ctlParmDigitsType.TabIndex = 25;
            this.ctlParmDigitsType.Text = "";
            this.ctlParmDigitsType.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.NameDescription;

            // 
            // txtDoorParmUseType
            // 
            this.ctlDoorParmUseType.Caption = "";
            this.ctlDoorParmUseType.IncludeNCodeForbidden = false;
            this.ctlDoorParmUseType.Location = new System.Drawing.Point(252, 151);
            this.ctlDoorParmUseType.Name = "txtDoorParmUseType";
            this.ctlDoorParmUseType.NCodeClassID = 0;
            this.ctlDoorParmUseType.PromptBizObjID = 0;
            this.ctlDoorParmUseType.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.List;
            this.ctlDoorParmUseType.ResetInputPromptDataNextTime = false;
            this.ctlDoorParmUseType.SelectionStart = 0;
            this.ctlDoorParmUseType.Size = new System.Drawing.Size(208, 25);
            this.ctlDoorParmUseType.TabIndex = 26;
            this.ctlDoorParmUseType.Text = "";
            this.ctlDoorParmUseType.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.NameDescription;

            // 
            // txtNCodeRefMember
            // 
            this.ctlNCodeRefMember.Caption = "";
            this.ctlNCodeRefMember.IncludeNCodeForbidden = false;
            this.ctlNCodeRefMember.Location = new System.Drawing.Point(471, 151);
            this.ctlNCodeRefMember.Name = "txtNCodeRefMember";
            this.ctlNCodeRefMember.NCodeClassID = 0;
            this.ctlNCodeRefMember.PromptBizObjID = 0;
            this.ctlNCodeRefMember.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.List;
            this.ctlNCodeRefMember.ResetInputPromptDataNextTime = false;
            this.ctlNCodeRefMember.SelectionStart = 0;
            this.ctlNCodeRefMember.Size = new System.Drawing.Size(233, 25);
            this.ctlNCodeRefMember.TabIndex = 27;
            this.ctlNCodeRefMember.Text = "";
            this.ctlNCodeRefMember.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.NameDescription;

            // 
            // txtDefaultFormula
            // 
            this.ctlDefaultFormula.CanBeEmpty = true;
            this.ctlDefaultFormula.Caption = "";
            this.ctlDefaultFormula.IncludeNCodeForbidden = false;
            this.ctlDefaultFormula.Location = new System.Drawing.Point(24, 182);
            this.ctlDefaultFormula.Name = "txtDefaultFormula";
            this.ctlDefaultFormula.NCodeClassID = 0;
            this.ctlDefaultFormula.PromptBizObjID = 0;
            this.ctlDefaultFormula.ResetInputPromptDataNextTime = false;
            this.ctlDefaultFormula.SelectionStart = 0;
            this.ctlDefaultFormula.Size = new System.Drawing.Size(436, 25);
            this.ctlDefaultFormula.TabIndex = 29;
            this.ctlDefaultFormula.Text = "";
            this.ctlDefaultFormula.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.NameDescription;

            // 
            // txtDescription
            // 
            this.ctlDescription.CanBeEmpty = true;
            this.ctlDescription.Caption = "";
            this.ctlDescription.IncludeNCodeForbidden = false;
            this.ctlDescription.Location = new System.Drawing.Point(24, 213);
            this.ctlDescription.Multiline = true;
            this.ctlDescription.Name = "txtDescription";
            this.ctlDescription.NCodeClassID = 0;
            this.ctlDescription.PromptBizObjID = 0;
            this.ctlDescription.ResetInputPromptDataNextTime = false;
            this.ctlDescription.SelectionStart = 0;
            this.ctlDescription.Size = new System.Drawing.Size(680, 56);
            this.ctlDescription.TabIndex = 31;
            this.ctlDescription.Text = "";
            this.ctlDescription.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.NameDescription;

            // 
            // txtParamCode
            // 
            this.ctlParamCode.Caption = "";
            this.ctlParamCode.IncludeNCodeForbidden = false;
            this.ctlParamCode.Location = new System.Drawing.Point(24, 88);
            this.ctlParamCode.Name = "txtParamCode";
            this.ctlParamCode.NCodeClassID = 0;
            this.ctlParamCode.PromptBizObjID = 0;
            this.ctlParamCode.ResetInputPromptDataNextTime = false;
            this.ctlParamCode.SelectionStart = 0;
            this.ctlParamCode.Size = new System.Drawing.Size(217, 25);
            this.ctlParamCode.TabIndex = 32;
            this.ctlParamCode.Text = "";
            this.ctlParamCode.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.NameDescription;

            // 
            // txtParmCodeContent
            // 
            this.ctlParmCodeContent.Caption = "";
            this.ctlParmCodeContent.CodeColumnName = "ConstText";
            this.ctlParmCodeContent.IDColumnName = "ConstValue";
            this.ctlParmCodeContent.IncludeNCodeForbidden = false;
            this.ctlParmCodeContent.Location = new System.Drawing.Point(471, 88);
            this.ctlParmCodeContent.Name = "txtParmCodeContent";
            this.ctlParmCodeContent.NCodeClassID = 0;
            this.ctlParmCodeContent.PromptBizObjID = 187;
            this.ctlParmCodeContent.PromptButtonType = ZalveZa.UIControl.enPromptButtonType.List;
            this.ctlParmCodeContent.ResetInputPromptDataNextTime = false;
            this.ctlParmCodeContent.SelectionStart = 0;
            this.ctlParmCodeContent.Size = new System.Drawing.Size(233, 25);
            this.ctlParmCodeContent.TabIndex = 35;
            this.ctlParmCodeContent.Text = "";
            this.ctlParmCodeContent.TextColumnName = "ConstText";
            this.ctlParmCodeContent.ValueMember = ZalveZa.UIControl.enTSTextBoxMemberType.NameDescription;

            // 
            // txtCaculateEdit
            // 
            this.ctlCaculateEdit.AutoSize = true;
            this.ctlCaculateEdit.Location = new System.Drawing.Point(471, 191);
            this.ctlCaculateEdit.Name = "txtCaculateEdit";
            this.ctlCaculateEdit.Size = new System.Drawing.Size(96, 16);
            this.ctlCaculateEdit.TabIndex = 36;
            this.ctlCaculateEdit.Text = "";
            this.ctlCaculateEdit.UseVisualStyleBackColor = true;

            // 
            // SMParamDetail_d
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ctlCaculateEdit);
            this.Controls.Add(this.ctlParmCodeContent);
            this.Controls.Add(this.ctlParamCode);
            this.Controls.Add(this.ctlDescription);
            this.Controls.Add(this.ctlDefaultFormula);
            this.Controls.Add(this.ctlNCodeRefMember);
            this.Controls.Add(this.ctlDoorParmUseType);
            this.Controls.Add(this.ctlParmDigitsType);
            this.Controls.Add(this.ctlDoorParmDBType);
            this.Controls.Add(this.ctlControlType);
            this.Controls.Add(this.ctlDefaultValue);
            this.Controls.Add(this.ctlParmName);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.toolStrip1);
            this.Name = "SMParamDetail_d";
            this.PageTitle = "参数";
            this.Size = new System.Drawing.Size(723, 283);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Event Handler
        /// <summary>
        /// Closes the page. The shown code does not ask about unsaved edits first.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Clears the prompt-form reference. SetCustomParms attaches it to the NCode editor's
        /// selection change.
        /// </summary>
        private void frmParmValueMaster_Closed(object sender, EventArgs e)
        {
            try
            {
               this.promptForm = null;
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Maps a picked ConstValue to preset editor values. Values 100 to 104 and 105 to 109 set
        /// the same data type, control type, digits type and use type, and differ only in the NCode
        /// selection, 3 or 2062. Any other value changes nothing, and SetControlPage then
        /// re-applies the read-only rules.
        /// </summary>
        private void SetConstValue(object sender, ZalveZa.UIControl.PromptReturnArgs e)
        {
            try
            {
                int i = Convert.ToInt32((((DataRow)e.SelectedDataRow)["ConstValue"]));
                switch (i)
                {
                    case 100:
                    case 101:
                    case 102:
                    case 103:
                    case 104:
                        {
                            ctlDoorParmDBType.Value4DB = 2;
                            ctlControlType.Value4DB = 4;
                            ctlParmDigitsType.Value4DB = 0;
                            ctlDoorParmUseType.SelectedID = 1;
                            ctlNCodeRefMember.SelectedID = 3;
                            break;
                        }
                    case 105:
                    case 106:
                    case 107:
                    case 108:
                    case 109:
                        {
                            ctlDoorParmDBType.Value4DB = 2;
                            ctlControlType.Value4DB = 4;
                            ctlParmDigitsType.Value4DB = 0;
                            ctlDoorParmUseType.SelectedID = 1;
                            ctlNCodeRefMember.SelectedID = 2062;
                            break;
                        }
                    default:
                        break;
                }
                SetControlPage();
            }
            catch (Exception ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
        #endregion
        #region 窗体变量
        // 注意: 以下过程是属设计器所必需的
        // 可以使用设计器修改此过程
        // 不要使用代码编辑器修改。
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Controls created in InitializeComponent. The TSEditor fields are the ones that
        /// Validation checks and that btnSave_Click reads.
        /// </summary>
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private ERPToolButton btnClose;
        private ERPToolButton btnSave;
        private TSEditor ctlParmName;
        private TSEditor ctlDefaultValue;
        private TSEditor ctlControlType;
        private TSEditor ctlDoorParmDBType;
        private TSEditor ctlParmDigitsType;
        private TSEditor ctlDoorParmUseType;
        private TSEditor ctlNCodeRefMember;
        private TSEditor ctlDefaultFormula;
        private TSEditor ctlDescription;
        private TSEditor ctlParamCode;
        private TSEditor ctlParmCodeContent;
        /// <summary>
        /// Not a TSEditor, so Validation skips it. Its Checked state is saved as CaculateCanEdit.
        /// </summary>
        private System.Windows.Forms.CheckBox ctlCaculateEdit;

        #endregion
    }
}
