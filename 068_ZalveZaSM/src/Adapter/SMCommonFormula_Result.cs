/*
 * Configures a result grid for formula rows. Once its appearance is ready, it hooks grid events
 * that lock child-item cells while a value mode is set, flag formula edits, clear the child item
 * when a value mode is chosen, and narrow lookup prompts using the page parameters. A
 * paste-from-Excel path turns structure names into ids, registering unknown names before a second
 * lookup. Before a save, multi-input rows are stamped with header ids and the formula type taken
 * from PageParms, which every handler reads as shared state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.ImportData;
using ZalveZa.UIBase;
namespace ZalveZa.SM.Adapter
{
    public partial class SMCommonFormula_Result : AdapterResultGrid
    {
        /// <summary>
        /// All event wiring is left to AppearanceReady, so the constructor only hands the grid to
        /// the base class.
        /// </summary>
        public SMCommonFormula_Result(global::ZalveZa.Controls.TSDataGridViewExt dataGrid)
            : base(dataGrid)
        {
        }
        protected override void AppearanceReady()
        {
            // The base setup runs before any handler is attached; each += adds one more
            // subscription to the grid event.
            base.AppearanceReady();
            this.grdMain.CellPromptClick += new ZalveZa.UIControl.CellPromptClickEventHandler(this.grdMain_CellPromptClick);
            this.grdMain.CellFormatting += new DataGridViewCellFormattingEventHandler(this.grdMain_CellFormatting);
            this.grdMain.CellMouseDown += new DataGridViewCellMouseEventHandler(this.gridResult_CellMouseDown);
            this.grdMain.CellValueChanged += new DataGridViewCellEventHandler(this.grdMain_CellValueChanged);
            this.grdMain.CellPromptBizObjCreated += new ZalveZa.Controls.CellPromptBizObjCreatedEventHandler(this.grdMain_CellPromptBizObjCreated);
            this.grdMain.CellPromptParmsNeed += new ZalveZa.Controls.CellPromptParmsNeedEventHandler(this.grdMain_CellPromptParmsNeed);
            this.grdMain.CellBeginEdit += new DataGridViewCellCancelEventHandler(this.grdMain_CellBeginEdit);
        }

        /// <summary>
        /// The ReadOnly state of the two child-item cells is worked out again each time they are
        /// formatted, so it always follows the current ChildItemValueMode value in the same row.
        /// </summary>
        private void grdMain_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Any exception in these checks is passed to WinFunction.DealWithError instead of
                // leaving the formatting handler.
                if (e.ColumnIndex >= 0)
                {
                    String name = (String)this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    if (!name.Equals("ChildItemNCode") && !name.Equals("ChildItemNCodeID"))
                    {
                        return;
                    }
                    // Without a ChildItemValueMode column, the indexer below would throw, so the
                    // cell keeps whatever ReadOnly state it already had.
                    if (!this.grdMain.Columns.Contains("ChildItemValueMode"))
                    {
                        return;
                    }
                    // Header cells come through with RowIndex -1, and there is no mode cell to
                    // read for them.
                    if (e.RowIndex < 0)
                    {
                        return;
                    }
                    // Only DBNull counts as "no mode": a mode cell of DBNull leaves the child code
                    // editable, and any other value, even an empty string, locks it.
                    if (this.grdMain["ChildItemValueMode", e.RowIndex].Value == System.DBNull.Value)
                    {
                        this.grdMain[e.ColumnIndex, e.RowIndex].ReadOnly = false;
                    }
                    else
                    {
                        this.grdMain[e.ColumnIndex, e.RowIndex].ReadOnly = true;
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_CellPromptClick(object sender, ZalveZa.UIControl.CellPromptClickEventArgs e)
        {
        }

        protected override void OnGridMultiSelectPromptReturn(AdapterResultPromptReturnArgs args)
        {
            base.OnGridMultiSelectPromptReturn(args);
        }

        /// <summary>
        /// Set to true by grdMain_CellValueChanged when a formula-related column changes; nothing
        /// in this class sets it back to false.
        /// </summary>
        public bool FormulaIsChanged
        {
            get;
            set;
        }

        /// <summary>
        /// Handles two kinds of edits: formula-related columns raise FormulaIsChanged, and a new
        /// non-null ChildItemValueMode clears the row's child item id.
        /// </summary>
        private void grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex >= 0)
                {
                    if (e.RowIndex < 0)
                    {
                        return;
                    }
                    String name = (String)this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    // EndsWith matches every column whose property name ends in "Formula", plus
                    // the two named columns; the return skips the value-mode logic below.
                    if (name.EndsWith("Formula") || name.Equals("BOMDoorStructNCodeName") || name.Equals("DoorIncisionQty"))
                    {
                        FormulaIsChanged = true;
                        return;
                    }
                    else
                    {
                        if (!name.Equals("ChildItemValueMode"))
                        {
                            return;
                        }
                        // Clearing the mode back to DBNull leaves ChildItemNCodeID as it is.
                        if (this.grdMain[e.ColumnIndex, e.RowIndex].Value == System.DBNull.Value)
                        {
                            return;
                        }
                        // Writing this cell raises CellValueChanged again for ChildItemNCodeID,
                        // which fails every name test above and returns, so the handler does not
                        // loop.
                        this.grdMain["ChildItemNCodeID", e.RowIndex].Value = System.DBNull.Value;
                    }
                }
               
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Sets the lookup filter (CriteriaCustomer) used by the prompt of the clicked column.
        /// Columns not named here keep whatever criteria the caller supplied.
        /// </summary>
        private void grdMain_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            System.Data.DataSet ds = null;
            System.Data.DataView outView = null;

            try
            {
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    System.Windows.Forms.DataGridViewColumn column = this.grdMain.Columns[e.ColumnIndex];
                    String name = (String)column.DataPropertyName;
                    if (name.Equals("BOMDoorStructNCodeName"))
                    {
                        // The return keeps the child-item branches below from replacing this
                        // filter.
                        e.CriteriaCustomer = "NCodeClassID=1025";
                        return;
                    }

                    if (name.Equals("ChildItemNCodeID") || name.Equals("ChildItemNCode"))
                    {
                        string strNCode = "";
                        // If BOMDoorFormulaType is missing or is not "0", "1" or "2", no criteria
                        // are set for the child-item columns.
                        if (this.PageParms.ContainsKey("BOMDoorFormulaType"))
                        {
                            String strTYpe = this.PageParms["BOMDoorFormulaType"];
                            if (strTYpe.Equals("0"))
                            {
                                // The three formula types map to ItemType 1, 2 and 3 in order; for
                                // example, type "1" yields "ItemType = 2".
                                e.CriteriaCustomer = "ItemType = 1" + (strNCode == "" ? "" : " and " + strNCode);
                            }
                            else if (strTYpe.Equals("1"))
                            {
                                e.CriteriaCustomer = "ItemType = 2" + (strNCode == "" ? "" : " and " + strNCode);
                            }
                            else if (strTYpe.Equals("2"))
                            {
                                e.CriteriaCustomer = "ItemType = 3" + (strNCode == "" ? "" : " and " + strNCode);
                            }
                        }
                    }

                    else if (name.Equals("ChildItemValueMode"))
                    {
                        // This branch indexes BOMDoorFormulaType directly, without the ContainsKey
                        // check used for the child-item columns.
                        String strTYpe = this.PageParms["BOMDoorFormulaType"];
                        DataTable dtPara = new DataTable();
                        dtPara.Columns.Add("BOMHeaderID", typeof(Int64));
                        dtPara.Columns.Add("BOMDoorHeaderID", typeof(Int64));
                        DataRow row = dtPara.NewRow();
                        // An empty string or "0" is treated as absent, so that column stays DBNull
                        // in the single parameter row.
                        if (this.PageParms.ContainsKey("BOMHeaderID") && this.PageParms["BOMHeaderID"]!="" && this.PageParms["BOMHeaderID"] != "0")
                        {
                            row["BOMHeaderID"] = this.PageParms["BOMHeaderID"];
                        }

                        if (this.PageParms.ContainsKey("BOMDoorHeaderID") && this.PageParms["BOMDoorHeaderID"] != "" && this.PageParms["BOMDoorHeaderID"] != "0")
                        {
                            row["BOMDoorHeaderID"] = this.PageParms["BOMDoorHeaderID"];
                        }
                        dtPara.Rows.Add(row);
                        // The row is committed before the call, so the procedure receives it in
                        // the Unchanged state.
                        dtPara.AcceptChanges();
                        // outView is filled by reference; the loop below reads its table rows.
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(34904, dtPara, ref outView, ref ds);
                        string parmID = "";
                        // The returned ids are joined with commas; for example, rows 5, 9 and 12
                        // give "5,9,12", which becomes "and BOMDoorParmID in (5,9,12)". With no
                        // rows the parm clause is left out and only the class filter applies.
                        foreach (DataRow drParm in outView.Table.Rows)
                        {
                            if (parmID != "")
                            {
                                parmID += ",";
                            }
                            parmID += drParm["BOMDoorParmID"].ToString();
                        }

                        //0：高度表达式   1：宽度表达式  2：数量表达式
                        if (strTYpe.Equals("0"))
                        {
                            // Each formula type pairs its own class id with 2085, which is shared
                            // by all three types.
                            e.CriteriaCustomer = "NCodeClassID in (2061,2085) " + (parmID==""?"":("and BOMDoorParmID in (" + parmID + ")"));
                        }
                        else if (strTYpe.Equals("1"))
                        {
                            e.CriteriaCustomer = "NCodeClassID in (2068,2085) " + (parmID == "" ? "" : ("and BOMDoorParmID in (" + parmID + ")"));
                        }
                        else if (strTYpe.Equals("2"))
                        {
                            e.CriteriaCustomer = "NCodeClassID in (2067,2085) " + (parmID == "" ? "" : ("and BOMDoorParmID in (" + parmID + ")"));
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Puts NCodeClassID, and for some columns TreeType, into the prompt's parameters. Each key
        /// is overwritten if present and added if not, so a value left from an earlier prompt is
        /// replaced.
        /// </summary>
        private void grdMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            String name;

            try
            {
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    name = (String)this.grdMain.Columns[e.ColumnIndex].DataPropertyName;
                    // Uses the same class id as the filter set for this column in
                    // grdMain_CellPromptBizObjCreated.
                    if (name == "BOMDoorStructNCodeName")
                    {
                        if (e.PageParms.ContainsKey("NCodeClassID"))
                        {
                            e.PageParms["NCodeClassID"] = "1025";
                        }
                        else
                        {
                            e.PageParms.Add("NCodeClassID", "1025");
                        }
                        if (e.PageParms.ContainsKey("TreeType"))
                        {
                            e.PageParms["TreeType"] = "2";
                        }
                        else
                        {
                            e.PageParms.Add("TreeType", "2");
                        }
                    }
                    else if (name == "Description")
                    {
                        if (e.PageParms.ContainsKey("NCodeClassID"))
                        {
                            e.PageParms["NCodeClassID"] = "1019";
                        }
                        else
                        {
                            e.PageParms.Add("NCodeClassID", "1019");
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
                    else if (name == "GTFittingValue")
                    {
                        if (e.PageParms.ContainsKey("NCodeClassID"))
                        {
                            e.PageParms["NCodeClassID"] = "2062";
                        }
                        else
                        {
                            e.PageParms.Add("NCodeClassID", "2062");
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
                    else if (name == "ChildItemValueMode")
                    {
                        // 2061 is the default, so a formula type outside 0–2 gets the same class
                        // as type "0"; TreeType is not touched in this branch.
                        String strTYpe = this.PageParms["BOMDoorFormulaType"];
                        String strClassID = "2061";

                        //0：高度表达式   1：宽度表达式  2：数量表达式
                        if (strTYpe.Equals("0"))
                        {
                            strClassID = "2061";
                        }
                        else if (strTYpe.Equals("1"))
                        {
                            strClassID = "2068";
                        }
                        else if (strTYpe.Equals("2"))
                        {
                            strClassID = "2067";
                        }

                        if (e.PageParms.ContainsKey("NCodeClassID"))
                        {
                            e.PageParms["NCodeClassID"] = strClassID;
                        }
                        else
                        {
                            e.PageParms.Add("NCodeClassID", strClassID);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        private void grdMain_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
        }


        /// <summary>
        /// Opens the batch paste dialog. A selected row is required as the starting point;
        /// otherwise a message asking for a start row is shown and nothing opens.
        /// </summary>
        private void PasteFromExt(object sender, EventArgs e)
        {
            try
            {
                if (this.grdMain.SelectedRows.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请选择起始行！");
                    return;
                }

                ZalveZa.PageCommon.ImportData.BDBatchPasteExcelData pe = new ZalveZa.PageCommon.ImportData.BDBatchPasteExcelData(this.grdMain,
                ZalveZa.PageCommon.ImportData.PasteExcelObject.TechRouteType_GX);
                // The handler converts pasted structure names to ids before the data reaches the
                // grid.
                pe.BeforePasteExcelData += pe_BeforePasteExcelData;
                ZalveZa.BaseType.RequestPage.ShowDialogPage(pe);
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// Resolves BOMDoorStructNCodeName to BOMDoorStructID in two passes: match against existing
        /// class-1025 entries, register the names that did not match through a stored procedure,
        /// then re-query and fill in the rest.
        /// </summary>
        private void pe_BeforePasteExcelData(object sender, PasteExcelDataArgs e)
        {
            DataView dvNCode = null;
            DataView dvOut = null;
            DataSet ds = null;
            try
            {

                // All class-1025 entries are loaded once, and the view is reused by changing its
                // RowFilter for each row.
                dvNCode = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30300, "NCodeClassID = 1025") as DataView;
                System.Data.DataTable dt = e.DTResult as System.Data.DataTable;

                System.Data.DataTable outTable = new DataTable();
                outTable.Columns.Add("NCodeItemID", typeof(Int64));
                outTable.Columns.Add("NCodeClassID", typeof(Int32));
                outTable.Columns.Add("NCode", typeof(String));
                outTable.Columns.Add("NCodeName", typeof(String));
                outTable.Columns.Add("Description", typeof(String));
                outTable.Columns.Add("ParentNCodeItemID", typeof(Int64));
                outTable.Columns.Add("NCodeIsLeaf", typeof(Boolean));
                outTable.Columns.Add("IsFromDirect", typeof(Boolean));
                // The pasted table must not already have this column, because
                // DataColumnCollection.Add throws on a duplicate name.
                dt.Columns.Add("BOMDoorStructID", typeof(Int64));

                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    // Trailing spaces are trimmed before matching; blank names are skipped and
                    // keep BOMDoorStructID as DBNull.
                    String structName = dr["BOMDoorStructNCodeName"].ToString().TrimEnd();
                    if (structName.Equals(""))
                    {
                        continue;
                    }

                    // Doubling single quotes escapes them inside the RowFilter string literal; for
                    // example, a'b becomes 'a''b'. If several entries match, the first one is
                    // used.
                    dvNCode.RowFilter = "NCodeName='" + structName.Replace("'", "''") + "'";
                    // A name with no class 1025 entry is queued in outTable for registration, and
                    // its row keeps BOMDoorStructID as DBNull until the lookup after registration.
                    if (dvNCode.Count == 0)
                    {
                        System.Data.DataRow drAdd = outTable.NewRow();
                        drAdd["NCodeClassID"] = 1025;
                        // The untrimmed original name is stored; a name repeated across several
                        // pasted rows is queued once per row.
                        drAdd["NCodeName"] = dr["BOMDoorStructNCodeName"];
                        drAdd["NCodeIsLeaf"] = 1;
                        drAdd["IsFromDirect"] = 1;
                        outTable.Rows.Add(drAdd);
                        continue;
                    }

                    dr["BOMDoorStructID"] = dvNCode[0]["NCodeItemID"];
                }

                outTable.AcceptChanges();
                // The procedure is called even when outTable has no rows.
                ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001711, outTable, ref dvOut, ref ds);
                // The query is run again so that names registered by the procedure can be found.
                dvNCode = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30300, "NCodeClassID = 1025") as DataView;
                foreach (System.Data.DataRow dr in dt.Rows)
                {
                    String structName = dr["BOMDoorStructNCodeName"].ToString().TrimEnd();
                    // Rows resolved in the first pass already hold a non-DBNull id and are
                    // skipped.
                    if (structName.Equals("") || dr["BOMDoorStructID"] != System.DBNull.Value)
                    {
                        continue;
                    }
                    dvNCode.RowFilter = "NCodeName='" + structName.Replace("'", "''") + "'";
                    // A name that is still not found keeps BOMDoorStructID as DBNull.
                    if (dvNCode.Count > 0)
                    {
                        dr["BOMDoorStructID"] = dvNCode[0]["NCodeItemID"];
                    }
                }
                // The table handed back is the same instance that was read, now carrying
                // BOMDoorStructID for every name that was found or registered.
                e.DTResult = dt;
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        /// <summary>
        /// On a right-click, for the listed _BizObjID values only, the paste menu item is added
        /// while the grid is editable and removed while it is read-only. For any other id the menu
        /// is left as it is.
        /// </summary>
        private void gridResult_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                String strNowClass = this.PageParms["_BizObjID"];
                if (e.Button == MouseButtons.Right)
                {
                    if (strNowClass.Equals("10022") || strNowClass.Equals("10023") || strNowClass.Equals("10024") || strNowClass.Equals("10111") || strNowClass.Equals("10067")
                        || strNowClass.Equals("10068") || strNowClass.Equals("10069") || strNowClass.Equals("10112"))
                    {
                        if (!this.grdMain.ReadOnly)
                        {
                            // The Contains check keeps repeated right-clicks from adding the item
                            // more than once.
                            if (!this.grdMain.ContextMenuStrip.Items.Contains(this.PasteFromExtMenu))
                            {
                                this.grdMain.ContextMenuStrip.Items.Add(this.PasteFromExtMenu);
                            }
                            this.PasteFromExtMenu.Tag = null;
                        }
                        else
                        {
                            if (this.grdMain.ContextMenuStrip.Items.Contains(this.PasteFromExtMenu))
                            {
                                this.grdMain.ContextMenuStrip.Items.Remove(this.PasteFromExtMenu);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                WinFunction.DealWithError(ex);
            }
        }

        protected override void OnGridSetDataSource(System.Data.DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // After binding, the structure-name column's popup manage button is hidden; the cast
            // assumes that column is a TSDataGridViewTextBoxColumn.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            if (this.grdMain.Columns.Contains("BOMDoorStructNCodeName"))
            {
                ZalveZa.UIControl.TSDataGridViewTextBoxColumn column = (ZalveZa.UIControl.TSDataGridViewTextBoxColumn)(object)this.grdMain.Columns["BOMDoorStructNCodeName"];
                column.PopupManageButtonVisible = false;
            }
        }

        //特殊有关多选
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            // The base class reads the input first, and then the rows are stamped with values from
            // PageParms.
            base.OnReadMultiInput(args);

            // Any of the three tables may be missing from DSMultiInput; each one is handled only
            // if present.
            String InsertName = (String)args.InsertTableName;
            String UpdateName = (String)args.UpdateTableName;
            String DeleteName = (String)args.DeleteTableName;

            // Each of the insert, update and delete tables found in the data set is stamped.
            if (args.DSMultiInput.Tables.Contains(InsertName))
            {
                // BOMHeaderID is written only when the table has that column, while
                // BOMDoorHeaderID and BOMDoorFormulaType are always written.
                bool hasHeaderID = args.DSMultiInput.Tables[InsertName].Columns.Contains("BOMHeaderID");
                foreach (System.Data.DataRow dr in args.DSMultiInput.Tables[InsertName].Rows)
                {
                    dr["BOMDoorHeaderID"] = this.PageParms["BOMDoorHeaderID"];
                    if (hasHeaderID)
                    {
                        dr["BOMHeaderID"] = this.PageParms["BOMHeaderID"];
                    }
                    dr["BOMDoorFormulaType"] = this.PageParms["BOMDoorFormulaType"];
                }
            }
            if (args.DSMultiInput.Tables.Contains(UpdateName))
            {
                bool hasHeaderID = args.DSMultiInput.Tables[UpdateName].Columns.Contains("BOMHeaderID");
                foreach (System.Data.DataRow dr in args.DSMultiInput.Tables[UpdateName].Rows)
                {
                    dr["BOMDoorHeaderID"] = this.PageParms["BOMDoorHeaderID"];
                    if (hasHeaderID)
                    {
                        dr["BOMHeaderID"] = this.PageParms["BOMHeaderID"];
                    }
                    dr["BOMDoorFormulaType"] = this.PageParms["BOMDoorFormulaType"];
                }
            }
            if (args.DSMultiInput.Tables.Contains(DeleteName))
            {
                // Deleted rows receive only BOMDoorHeaderID, without BOMHeaderID or the formula
                // type.
                foreach (System.Data.DataRow dr in args.DSMultiInput.Tables[DeleteName].Rows)
                {
                    dr["BOMDoorHeaderID"] = this.PageParms["BOMDoorHeaderID"];
                }
            }
        }
    }
}
