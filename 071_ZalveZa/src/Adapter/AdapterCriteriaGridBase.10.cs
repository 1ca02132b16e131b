/*
 * Turns the current criteria screen into the data needed to save a named criteria project. The
 * method fills three new input tables, one project header row, the criteria items and the
 * list-column settings, and hands each to the event args. It then appends matching rows to the
 * caller's ProjectData, CriteriaData and ColumnData tables. Criteria items come first from the
 * editors in pnlFields, then from the rows of jgo. The same MenuID and DevMenuFlag handling is
 * repeated for every table: DevMenuFlag is always written, while MenuID is written only when
 * MenuType is 2 and otherwise stays DBNull.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ZalveZa.Helper;
using ZalveZa.IAdapter;
using ZalveZa.Presentation;
using ZalveZa.UIControl;

namespace ZalveZa.Adapter
{
    public abstract partial class AdapterCriteriaGridBase : AdapterCriteriaProject, IAdapterCriteria
    {
        /// <summary>
        /// 覆盖这个方法,实现保存功能
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGetCriteriaProjectData4Save(GetCriteriaProjectData4SaveEventArgs e)
        {
            // Properties are read once into locals, so every row built below gets the same menu
            // values even if those properties change while the tables are being filled.
            string strCriteriaName = e.CriteriaProjectName;
            DataTable dtableProject = e.ProjectData;
            DataTable dtableCriteria = e.CriteriaData;
            DataTable dtableColumns = e.ColumnData;
            int intMenu = MenuID;
            int iMenuType = MenuType;
            int iDevMenuFlag = DevMenuFlag;

            // The caller's criteria table may lack these display and menu columns, and the copy
            // loop below writes to them, so they are added on demand. Columns such as ControlType,
            // DataType and the TS… names are written later without such a check, so the caller's
            // table must already have them.
            if (!dtableCriteria.Columns.Contains("FieldLogicText")) dtableCriteria.Columns.Add("FieldLogicText", typeof (string));
            if (!dtableCriteria.Columns.Contains("FieldBracketLeftText")) dtableCriteria.Columns.Add("FieldBracketLeftText", typeof (string));
            if (!dtableCriteria.Columns.Contains("FieldBracketRightText")) dtableCriteria.Columns.Add("FieldBracketRightText", typeof (string));
            if (!dtableCriteria.Columns.Contains("DevMenuFlag")) dtableCriteria.Columns.Add("DevMenuFlag", typeof (Int32));
            if (!dtableCriteria.Columns.Contains("MenuID")) dtableCriteria.Columns.Add("MenuID", typeof (Int32));

            #region 拼装DataSet数据
            // The header table is assigned to e.ProjectInput before it has any rows. Because the
            // args hold a reference to it, the row added below is visible through the args as
            // well.
            DataTable dtableCriteriaProject = new DataTable("IN");
            e.ProjectInput = dtableCriteriaProject;

            dtableCriteriaProject.Columns.Add("SessionID", typeof (long));
            dtableCriteriaProject.Columns.Add("LoginName", typeof (string));
            dtableCriteriaProject.Columns.Add("BizObjID", typeof (Int32));
            dtableCriteriaProject.Columns.Add("CriteriaProject", typeof (string));
            dtableCriteriaProject.Columns.Add("OrderBy", typeof (string));
            dtableCriteriaProject.Columns.Add("FrozenColCount", typeof (Int32));
            dtableCriteriaProject.Columns.Add("ListUseDefault", typeof (byte));
            dtableCriteriaProject.Columns.Add("OrderUseDefault", typeof (byte));
            dtableCriteriaProject.Columns.Add("AutoClearQuickFilter", typeof (byte));
            dtableCriteriaProject.Columns.Add("DisableQuickFilter", typeof (byte));

            dtableCriteriaProject.Columns.Add("MenuID", typeof (Int32));
            dtableCriteriaProject.Columns.Add("DevMenuFlag", typeof (Int32));

            DataRow rowCriteriaProject;
            rowCriteriaProject = null;
            // Only one header row is ever built. Any field whose control is missing keeps DBNull
            // instead of a default.
            rowCriteriaProject = dtableCriteriaProject.NewRow();
            rowCriteriaProject["BizObjID"] = adapterCriteriaInitArgs.BizObjID;
            rowCriteriaProject["CriteriaProject"] = strCriteriaName;
            rowCriteriaProject["OrderBy"] = GetOrderByString();
            // MenuID is set only for menu type 2. For any other type the column stays DBNull, and
            // the same rule is applied to every row in this method.
            if (iMenuType == 2)
            {
                rowCriteriaProject["MenuID"] = intMenu;
            }
            rowCriteriaProject["DevMenuFlag"] = iDevMenuFlag;
            // Each optional control is checked for null. A checked box is stored as 1 and an
            // unchecked one as 0, so the byte columns hold only 0, 1 or DBNull.
            if (grdList != null) rowCriteriaProject["FrozenColCount"] = grdList.FrozenColumnPosition;
            if (chkListUseDefault != null) rowCriteriaProject["ListUseDefault"] = (chkListUseDefault.Checked == true) ? 1 : 0;
            if (chkOrderUseDefault != null) rowCriteriaProject["OrderUseDefault"] = (chkOrderUseDefault.Checked == true) ? 1 : 0;
            if (chkAutoClearQuickFilter != null) rowCriteriaProject["AutoClearQuickFilter"] = (chkAutoClearQuickFilter.Checked == true) ? 1 : 0;
            if (chkDisableQuickFilter != null) rowCriteriaProject["DisableQuickFilter"] = (chkDisableQuickFilter.Checked == true) ? 1 : 0;

            dtableCriteriaProject.Rows.Add(rowCriteriaProject);
            // AcceptChanges sets the header row's RowState to Unchanged rather than Added before
            // the table goes out through the args.
            dtableCriteriaProject.AcceptChanges();
            #endregion

            #region 拼装过滤的数据
            // The item table's name is built by WinFunction.GetMultiInputName from the business
            // object ID and CriteriaProjectInsertSPType. The column table uses the same helper
            // with a fixed type code instead.
            DataTable dtableCriteriaItems = new DataTable(WinFunction.GetMultiInputName(adapterCriteriaInitArgs.BizObjID, CriteriaProjectInsertSPType, 0, "", WinFunction.enMultiInputType.Insert));
            e.CriteriaInput = dtableCriteriaItems;

            dtableCriteriaItems.Columns.Add("BizObjID", typeof (Int32));
            dtableCriteriaItems.Columns.Add("CriteriaProject", typeof (string));
            dtableCriteriaItems.Columns.Add("FieldLocation", typeof (byte));
            dtableCriteriaItems.Columns.Add("FieldLogic", typeof (string));
            dtableCriteriaItems.Columns.Add("FieldLogicText", typeof (string));
            dtableCriteriaItems.Columns.Add("FieldBracketLeft", typeof (string));
            dtableCriteriaItems.Columns.Add("FieldBracketLeftText", typeof (string));
            dtableCriteriaItems.Columns.Add("FieldName", typeof (string));
            dtableCriteriaItems.Columns.Add("FieldCompare", typeof (string));
            dtableCriteriaItems.Columns.Add("FieldValue", typeof (string));
            dtableCriteriaItems.Columns.Add("FieldBracketRight", typeof (string));
            dtableCriteriaItems.Columns.Add("FieldBracketRightText", typeof (string));
            dtableCriteriaItems.Columns.Add("MenuID", typeof (Int32));
            dtableCriteriaItems.Columns.Add("DevMenuFlag", typeof (Int32));
            dtableCriteriaItems.Columns.Add("CriteriaRelation", typeof (byte));
            dtableCriteriaItems.Columns.Add("FieldMultiLogic", typeof (byte));
            dtableCriteriaItems.Columns.Add("FieldMultiValue", typeof (string));

            DataTable dtableCriteriaColumns = new DataTable(WinFunction.GetMultiInputName(adapterCriteriaInitArgs.BizObjID, 18505, 0, "", WinFunction.enMultiInputType.Insert));
            e.ColumnInput = dtableCriteriaColumns;

            dtableCriteriaColumns.Columns.Add("BizObjID", typeof (Int32));
            dtableCriteriaColumns.Columns.Add("CriteriaProject", typeof (string));
            dtableCriteriaColumns.Columns.Add("MappingName", typeof (string));
            dtableCriteriaColumns.Columns.Add("Visible", typeof (byte));
            dtableCriteriaColumns.Columns.Add("PrintDisplay", typeof (byte));
            dtableCriteriaColumns.Columns.Add("ColumnNeedSum", typeof (byte));
            dtableCriteriaColumns.Columns.Add("Width_rpt", typeof (float));
            dtableCriteriaColumns.Columns.Add("ShowSeq", typeof (Int32));
            dtableCriteriaColumns.Columns.Add("Alignment", typeof (byte));
            dtableCriteriaColumns.Columns.Add("MenuID", typeof (Int32));
            dtableCriteriaColumns.Columns.Add("DevMenuFlag", typeof (Int32));

            // Editor rows are added first, in the order pnlFields.Controls lists them, and any
            // control that does not implement ITSEditor is skipped. These rows carry FieldLocation
            // 0 and only a field name and a value, so their logic, compare and bracket columns
            // stay DBNull.
            foreach (Control ctrl in pnlFields.Controls)
            {
                ITSEditor editor = ctrl as ITSEditor;
                if (editor == null) continue;

                DataRow rowEditor = dtableCriteriaItems.NewRow();
                rowEditor["BizObjID"] = BizObjID;
                rowEditor["CriteriaProject"] = strCriteriaName;
                rowEditor["FieldLocation"] = 0;
                rowEditor["FieldName"] = editor.JFieldName;
                // The value stored is the editor's database form converted to a string, so the
                // FieldValue column always holds text whatever the editor's type.
                rowEditor["FieldValue"] = editor.Value4DB.ToString();
                if (iMenuType == 2)
                {
                    rowEditor["MenuID"] = intMenu;
                }
                rowEditor["DevMenuFlag"] = iDevMenuFlag;
                dtableCriteriaItems.Rows.Add(rowEditor);
            }

            // Rows from the jgo table follow with FieldLocation 1. A row whose FieldName is empty
            // after trimming is skipped, so a name of "  " adds nothing.
            for (int i = 0; i < jgo.Rows.Count; i++)
            {
                DataRow rowSrc = jgo.Rows[i];
                string strFieldName = rowSrc["FieldName"].ToString().Trim();
                if (strFieldName == "") continue;

                DataRow rowCriteriaCol = dtableCriteriaItems.NewRow();
                rowCriteriaCol["BizObjID"] = BizObjID;
                rowCriteriaCol["CriteriaProject"] = strCriteriaName;
                rowCriteriaCol["FieldLocation"] = 1;
                rowCriteriaCol["FieldLogic"] = rowSrc["FieldLogic"];
                rowCriteriaCol["FieldLogicText"] = rowSrc["FieldLogicText"];
                rowCriteriaCol["FieldBracketLeft"] = rowSrc["FieldBracketLeft"];
                rowCriteriaCol["FieldBracketLeftText"] = rowSrc["FieldBracketLeftText"];
                rowCriteriaCol["FieldName"] = strFieldName;
                rowCriteriaCol["FieldCompare"] = rowSrc["FieldCompare"];
                rowCriteriaCol["FieldValue"] = rowSrc["FieldValue"];
                rowCriteriaCol["FieldBracketRight"] = rowSrc["FieldBracketRight"];
                rowCriteriaCol["FieldBracketRightText"] = rowSrc["FieldBracketRightText"];
                if (iMenuType == 2)
                {
                    rowCriteriaCol["MenuID"] = intMenu;
                }
                rowCriteriaCol["DevMenuFlag"] = iDevMenuFlag;
                // CriteriaRelation, FieldMultiLogic and FieldMultiValue are read from the source
                // row only after the criteria have been initialized. Otherwise those three columns
                // stay DBNull.
                if (isCriteriaInitialized)
                {
                    rowCriteriaCol["CriteriaRelation"] = rowSrc["CriteriaRelation"];
                    rowCriteriaCol["FieldMultiLogic"] = rowSrc["FieldMultiLogic"];
                    rowCriteriaCol["FieldMultiValue"] = rowSrc["FieldMultiValue"];
                }
                dtableCriteriaItems.Rows.Add(rowCriteriaCol);
            }
            #endregion

            #region 拼装列的信息
            // Column settings are gathered only when the list grid exists. Without it the column
            // table is sent with its schema but no rows.
            if (grdList != null)
            {
                // ResetShowSeq runs before the loop so that it comes ahead of the ShowSeq values
                // this loop reads from listFieldTable.
                ResetShowSeq();

                for (int i = 0; i < listFieldTable.Rows.Count; i++)
                {
                    DataRow rowMap = listFieldTable.Rows[i];
                    // A deleted row is skipped because reading fields from a DataRow in the
                    // Deleted state throws.
                    if (rowMap.RowState == DataRowState.Deleted) continue;

                    string strMappingName = "";
                    // Any failure while reading MappingName leaves the name empty, and the check
                    // below then drops that row instead of stopping the save.
                    try
                    {
                        strMappingName = rowMap["MappingName"].ToString().Trim();
                    }
                    catch
                    {
                    }
                    if (strMappingName == "") continue;

                    // A column is kept if it is visible or printed, and dropped only when both
                    // flags are false. Convert.ToBoolean throws on DBNull, so both values must be
                    // set in every remaining row.
                    if (!Convert.ToBoolean(rowMap["Visible"]) && !Convert.ToBoolean(rowMap["PrintDisplay"])) continue;

                    DataRow row = dtableCriteriaColumns.NewRow();
                    row["BizObjID"] = BizObjID;
                    row["CriteriaProject"] = strCriteriaName;
                    row["MappingName"] = strMappingName;
                    row["Visible"] = rowMap["Visible"];
                    row["PrintDisplay"] = rowMap["PrintDisplay"];
                    row["ColumnNeedSum"] = rowMap["ColumnNeedSum"];
                    row["Width_rpt"] = rowMap["Width_rpt"];
                    row["ShowSeq"] = rowMap["ShowSeq"];
                    row["Alignment"] = rowMap["Alignment"];
                    if (iMenuType == 2)
                    {
                        row["MenuID"] = intMenu;
                    }
                    row["DevMenuFlag"] = iDevMenuFlag;
                    dtableCriteriaColumns.Rows.Add(row);
                }
            }
            #endregion

            // The caller's project table is optional. When it is given, its row copies its values
            // from the header row built above, so the two stay the same.
            if (dtableProject != null)
            {
                // The row is added to its table before its fields are filled. DataTable accepts
                // this order, and the values written afterwards land in the added row.
                DataRow rowProject = dtableProject.NewRow();
                dtableProject.Rows.Add(rowProject);
                rowProject["BizObjID"] = rowCriteriaProject["BizObjID"];
                rowProject["CriteriaProject"] = rowCriteriaProject["CriteriaProject"];
                rowProject["OrderBy"] = rowCriteriaProject["OrderBy"];
                rowProject["FrozenColCount"] = rowCriteriaProject["FrozenColCount"];
                rowProject["ListUseDefault"] = rowCriteriaProject["ListUseDefault"];
                rowProject["OrderUseDefault"] = rowCriteriaProject["OrderUseDefault"];
                rowProject["AutoClearQuickFilter"] = rowCriteriaProject["AutoClearQuickFilter"];
                rowProject["DisableQuickFilter"] = rowCriteriaProject["DisableQuickFilter"];
                if (iMenuType == 2)
                {
                    rowProject["MenuID"] = intMenu;
                }
                rowProject["DevMenuFlag"] = iDevMenuFlag;
            }

            // The DataView over the criteria configuration is reused to look up each item's field.
            // The using block disposes it once every item has been copied.
            using (DataView dvConfig = new DataView(adapterCriteriaInitArgs.CriteriaConfig))
            {
                // The item count is taken once. That is enough because this loop only reads
                // dtableCriteriaItems and adds its rows to a different table.
                int intItemCount = dtableCriteriaItems.Rows.Count;
                for (int i = 0; i < intItemCount; i++)
                {
                    DataRow rowItem = dtableCriteriaItems.Rows[i];
                    DataRow rowCriteria = dtableCriteria.NewRow();
                    string strFieldName = rowItem["FieldName"].ToString().Trim();

                    // BizObjID comes from adapterCriteriaInitArgs here, while the input tables
                    // above used the BizObjID property.
                    rowCriteria["BizObjID"] = adapterCriteriaInitArgs.BizObjID;
                    rowCriteria["CriteriaProject"] = strCriteriaName;
                    rowCriteria["FieldLocation"] = rowItem["FieldLocation"];
                    rowCriteria["FieldLogic"] = rowItem["FieldLogic"];
                    rowCriteria["FieldLogicText"] = rowItem["FieldLogicText"];
                    rowCriteria["FieldBracketLeft"] = rowItem["FieldBracketLeft"];
                    rowCriteria["FieldBracketLeftText"] = rowItem["FieldBracketLeftText"];
                    rowCriteria["FieldName"] = strFieldName;
                    rowCriteria["FieldCompare"] = rowItem["FieldCompare"];
                    rowCriteria["FieldValue"] = rowItem["FieldValue"];
                    rowCriteria["FieldBracketRight"] = rowItem["FieldBracketRight"];
                    rowCriteria["FieldBracketRightText"] = rowItem["FieldBracketRightText"];
                    if (iMenuType == 2)
                    {
                        rowCriteria["MenuID"] = intMenu;
                    }
                    rowCriteria["DevMenuFlag"] = iDevMenuFlag;
                    if (isCriteriaInitialized)
                    {
                        rowCriteria["CriteriaRelation"] = rowItem["CriteriaRelation"];
                        rowCriteria["FieldMultiLogic"] = rowItem["FieldMultiLogic"];
                        rowCriteria["FieldMultiValue"] = rowItem["FieldMultiValue"];
                    }

                    // Single quotes in the field name are doubled so that the filter expression
                    // stays valid. For example, a'b becomes FieldName='a''b'.
                    dvConfig.RowFilter = "FieldName='" + strFieldName.Replace("'", "''") + "'";
                    // Display metadata is copied only when exactly one configuration row matches.
                    // When none or several match, those columns keep the table's default values.
                    if (dvConfig.Count == 1)
                    {
                        DataRow rowConfig = dvConfig[0].Row;
                        rowCriteria["ControlType"] = rowConfig["ControlType"];
                        rowCriteria["DataType"] = rowConfig["DataType"];
                        rowCriteria["FieldCaption"] = rowConfig["FieldCaption"];
                        rowCriteria["FormatString"] = rowConfig["FormatString"];
                        rowCriteria["HasPrompt"] = rowConfig["HasPrompt"];
                        rowCriteria["PromptBizObjID"] = rowConfig["PromptBizObjID"];
                        rowCriteria["MaxLength"] = rowConfig["MaxLength"];
                        rowCriteria["MaxValue"] = rowConfig["MaxValue"];
                        rowCriteria["MinValue"] = rowConfig["MinValue"];
                        rowCriteria["TextAlign"] = rowConfig["TextAlign"];
                        rowCriteria["NCodeClassID"] = rowConfig["NCodeClassID"];
                        rowCriteria["TSLostFocusMember"] = rowConfig["TSLostFocusMember"];
                        rowCriteria["TSGetFocusMember"] = rowConfig["TSGetFocusMember"];
                        rowCriteria["TSValueMember"] = rowConfig["TSValueMember"];
                        rowCriteria["TSTextColumnName"] = rowConfig["TSTextColumnName"];
                        rowCriteria["TSCodeColumnName"] = rowConfig["TSCodeColumnName"];
                        rowCriteria["TSIDColumnName"] = rowConfig["TSIDColumnName"];
                        rowCriteria["TSListColumns"] = rowConfig["TSListColumns"];
                    }
                    dtableCriteria.Rows.Add(rowCriteria);
                }
            }

            // The same column rows are copied into the caller's column table, in the same order as
            // the column input table.
            for (int i = 0; i < dtableCriteriaColumns.Rows.Count; i++)
            {
                DataRow rowCol = dtableCriteriaColumns.Rows[i];
                DataRow rowTarget = dtableColumns.NewRow();
                rowTarget["BizObjID"] = adapterCriteriaInitArgs.BizObjID;
                rowTarget["CriteriaProject"] = strCriteriaName;
                rowTarget["MappingName"] = rowCol["MappingName"];
                rowTarget["Visible"] = rowCol["Visible"];
                rowTarget["PrintDisplay"] = rowCol["PrintDisplay"];
                rowTarget["ColumnNeedSum"] = rowCol["ColumnNeedSum"];
                rowTarget["Width_rpt"] = rowCol["Width_rpt"];
                rowTarget["ShowSeq"] = rowCol["ShowSeq"];
                rowTarget["Alignment"] = rowCol["Alignment"];
                if (iMenuType == 2)
                {
                    rowTarget["MenuID"] = intMenu;
                }
                rowTarget["DevMenuFlag"] = iDevMenuFlag;
                dtableColumns.Rows.Add(rowTarget);
            }
        }
    }
}
