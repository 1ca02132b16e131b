/*
 * Customizes a result grid that edits formula rows under a header held in PageParms, and keeps
 * FormulaIsChanged up to date. Edits to formula-related columns set FormulaIsChanged. Lookup
 * prompts get filter criteria and prompt-page parameters based on the edited column and the
 * BOMDoorFormulaType page parameter. For listed _BizObjID values, a right-click menu item opens a
 * paste dialog whose data is checked before use: names are resolved to code IDs, and codes that
 * don't exist yet are created first. Before saving, rows of the multi-input tables are stamped
 * with header IDs and the formula type from PageParms.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using ZalveZa.Helper;
using ZalveZa.Controls;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using ZalveZa.PageCommon;
using ZalveZa.PageCommon.ImportData;
using ZalveZa.UIControl;
using ZalveZa.AppShop;
using ZalveZa.BaseType;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.CM.Adapter
{
    /// <summary>
    /// 回答。
    /// </summary>
    public partial class CMCommonFormula_Result : AdapterResultGrid
    {
        #region AdapterResultGrid接口

        /// <summary>
        /// The body is empty, so a prompt click on a cell does nothing in this class.
        /// </summary>
        private void _grdMain_CellPromptClick(object sender, CellPromptClickEventArgs e)
        {
        }

        /// <summary>
        /// 网格多选提示返回。
        /// </summary>
        protected override void OnGridMultiSelectPromptReturn(AdapterResultPromptReturnArgs args)
        {
            // Only passes the call to the base class; this page adds no handling of multi-select
            // prompt results.
            base.OnGridMultiSelectPromptReturn(args);
        }


        /// <summary>
        /// Set to true by _grdMain_CellValueChanged when a formula-related column is edited.
        /// Nothing in this class sets it back to false.
        /// </summary>
        public bool FormulaIsChanged { get; set; }

        /// <summary>
        /// 处理DataGridView的单元格值改变事件。
        /// </summary>
        private void _grdMain_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The bound field name of the edited column decides whether the edit counts, not
                // the header text.
                string _strBizObjFieldName = ((string)(this.grdMain.Columns[e.ColumnIndex].DataPropertyName));
                // Any field whose name ends with "Formula" counts. For example, an edit in a
                // column bound to "LengthFormula" sets the flag. The match is case-sensitive.
                if (_strBizObjFieldName.EndsWith("Formula"))
                {
                    FormulaIsChanged = true;
                }
                else
                {
                    // Two more fields also count as formula edits. An edit in any other column
                    // leaves the flag as it was.
                    switch (_strBizObjFieldName)
                    {
                        case "BOMDoorStructNCodeName":
                            FormulaIsChanged = true;

                            break;
                        case "DoorIncisionQty":
                            FormulaIsChanged = true;

                            break;
                    }
                }
            }
            catch (Exception _objError)
            {
                // The exception goes to WinFunction.DealWithError and is not rethrown. The other
                // handlers below end the same way.
                WinFunction.DealWithError(_objError);
            }
        }
        private void _grdMain_CellPromptBizObjCreated(object sender, CellPromptBizObjCreatedArgs e)
        {
            try
            {
                #region  增加过滤条件，创建提示业务对象实例之前主动填写InitValue值

                // Header cells report an index of -1. This check skips them so that the Columns
                // and Rows lookups below stay in range.
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    string _strBizObjFieldName = ((string)(this.grdMain.Columns[e.ColumnIndex].DataPropertyName));
                    //辅具类型
                    if (_strBizObjFieldName.Equals("BOMDoorStructNCodeName"))
                    {
                        // Prompts for this column only offer codes of class 1025.
                        e.CriteriaCustomer = "NCodeClassID=1025";
                    }
                    else if (_strBizObjFieldName.Equals("ChildItemNCodeID"))
                    {
                        // A DBNull series becomes 0, and so does a null Value, because
                        // Convert.ToInt64(null) returns 0. A value of 0 adds no series clause.
                        long _lngSeriesNcodeID = this.grdMain.Rows[e.RowIndex].Cells["MeterialSeriesNCodeID"].Value == DBNull.Value ? 0 : Convert.ToInt64(this.grdMain.Rows[e.RowIndex].Cells["MeterialSeriesNCodeID"].Value);
                        string _strExtFilter = "";
                        // Only a positive series ID adds a clause. For example, 57 gives
                        // "MeterialSeriesNCodeID = 57".
                        if (_lngSeriesNcodeID > 0)
                        {
                            _strExtFilter = "MeterialSeriesNCodeID = " + _lngSeriesNcodeID;
                        }
                        // Formula types "0", "1" and "2" map to ItemType 1, 2 and 3. For example,
                        // type "1" with series 57 gives "ItemType = 2 and MeterialSeriesNCodeID =
                        // 57". A missing key or any other value leaves CriteriaCustomer unchanged.
                        if (PageParms.ContainsKey("BOMDoorFormulaType"))
                        {
                            string _strBOMDoorFormulaType = PageParms["BOMDoorFormulaType"];
                            if (_strBOMDoorFormulaType.Equals("0"))
                            {
                                e.CriteriaCustomer = "ItemType = 1" + (_strExtFilter == "" ? "" : " and " + _strExtFilter);
                            }
                            else if (_strBOMDoorFormulaType.Equals("1"))
                            {
                                e.CriteriaCustomer = "ItemType = 2" + (_strExtFilter == "" ? "" : " and " + _strExtFilter);
                            }
                            else if (_strBOMDoorFormulaType.Equals("2"))
                            {
                                e.CriteriaCustomer = "ItemType = 3" + (_strExtFilter == "" ? "" : " and " + _strExtFilter);
                            }
                        }
                    }
                    else if (_strBizObjFieldName.Equals("ChildItemValueMode"))
                    {
                        string _strBOMDoorFormulaType = PageParms["BOMDoorFormulaType"];
                        // Builds a one-row parameter table for stored procedure 34904 that carries
                        // the two header IDs.
                        System.Data.DataTable _objTable = new DataTable();
                        _objTable.Columns.Add("BOMHeaderID", typeof(Int64));
                        _objTable.Columns.Add("BOMDoorHeaderID", typeof(Int64));
                        DataRow _objRow = _objTable.NewRow();
                        // An ID that is missing, empty or "0" stays DBNull in its column.
                        if (PageParms.ContainsKey("BOMHeaderID") && PageParms["BOMHeaderID"] != "" && PageParms["BOMHeaderID"] != "0")
                        {
                            // The string is converted to the Int64 column type when assigned, so a
                            // non-numeric value throws here and is caught below.
                            _objRow["BOMHeaderID"] = PageParms["BOMHeaderID"];
                        }
                        if (PageParms.ContainsKey("BOMDoorHeaderID") && PageParms["BOMDoorHeaderID"] != "" && PageParms["BOMDoorHeaderID"] != "0")
                        {
                            _objRow["BOMDoorHeaderID"] = PageParms["BOMDoorHeaderID"];
                        }
                        _objTable.Rows.Add(_objRow);
                        // Marks the parameter row as Unchanged before it is passed to ExecuteSP.
                        _objTable.AcceptChanges();
                        DataView _dvTemp = null;
                        DataSet _dsError = null;
                        // The result view comes back through _dvTemp. The loop below reads
                        // _dvTemp.Table, so it depends on this call filling it in. _dsError is not
                        // checked here.
                        PageCommonHelper.ClientExcuteSQL.ExecuteSP(34904, _objTable, ref _dvTemp, ref _dsError);

                        #region-----用辅具参数得出当前辅具的参数范围-----

                        // Joins the returned BOMDoorParmID values with commas. For example, rows
                        // 4, 9 and 12 give "4,9,12". No rows leaves "", and then the IN clause is
                        // left out.
                        string _strDoorParmID = "";
                        foreach (DataRow _objTempRow in _dvTemp.Table.Rows)
                        {
                            if (_strDoorParmID.Equals(""))
                            {
                                _strDoorParmID = _objTempRow["BOMDoorParmID"].ToString();
                            }
                            else
                            {
                                _strDoorParmID += ",";
                                _strDoorParmID += _objTempRow["BOMDoorParmID"].ToString();
                            }
                        }

                        #endregion

                        // Each formula type picks its own class and pairs it with 2085. For
                        // example, type "0" with the list "4,9" gives "NCodeClassID in (2061,2085)
                        // and BOMDoorParmID in (4,9)". Any other type leaves CriteriaCustomer
                        // unchanged.
                        if (_strBOMDoorFormulaType.Equals("0"))
                        {
                            e.CriteriaCustomer = "NCodeClassID in (2061,2085) " + (_strDoorParmID != "" ? "and BOMDoorParmID in (" + _strDoorParmID + ")" : "");
                        }
                        else if (_strBOMDoorFormulaType.Equals("1"))
                        {
                            e.CriteriaCustomer = "NCodeClassID in (2068,2085) " + (_strDoorParmID != "" ? "and BOMDoorParmID in (" + _strDoorParmID + ")" : "");
                        }
                        else if (_strBOMDoorFormulaType.Equals("2"))
                        {
                            e.CriteriaCustomer = "NCodeClassID in (2067,2085) " + (_strDoorParmID != "" ? "and BOMDoorParmID in (" + _strDoorParmID + ")" : "");
                        }
                    }
                }

                #endregion
            }
            catch (Exception _objError)
            {
                WinFunction.DealWithError(_objError);
            }
        }
        /// <summary>
        /// Fills e.PageParms for the prompt page according to the column. Each key is overwritten
        /// if present and added if not, so it ends with the value set here either way.
        /// </summary>
        private void _grdMain_CellPromptParmsNeed(object sender, CellPromptParmsNeedArgs e)
        {
            string _strBizObjFieldName = "";
            string _strModel = "";
            string _strClassID = "";

            try
            {
                if (e.ColumnIndex > -1 && e.RowIndex > -1)
                {
                    _strBizObjFieldName = ((string)(this.grdMain.Columns[e.ColumnIndex].DataPropertyName));
                    switch (_strBizObjFieldName)
                    {
                        #region ----辅具树选择(用于辅具参数)----

                        // This column opens the prompt on class 1025 with tree type "2".
                        case "BOMDoorStructNCodeName":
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
                            break;
                        // Description uses class 1019 with tree type "5".
                        case "Description":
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
                            break;

                        #endregion

                        case "ChildItemValueMode":
                            // Uses the same formula-type mapping as the criteria in
                            // _grdMain_CellPromptBizObjCreated, but without 2085.
                            _strModel = PageParms["BOMDoorFormulaType"];
                            // Default class: a type other than "0", "1" or "2" still ends with
                            // "2061".
                            _strClassID = "2061";
                            if (_strModel.Equals("0"))
                            {
                                _strClassID = "2061";
                            }
                            else if (_strModel.Equals("1"))
                            {
                                _strClassID = "2068";
                            }
                            else if (_strModel.Equals("2"))
                            {
                                _strClassID = "2067";
                            }
                            if (e.PageParms.ContainsKey("NCodeClassID"))
                            {
                                e.PageParms["NCodeClassID"] = _strClassID;
                            }
                            else
                            {
                                e.PageParms.Add("NCodeClassID", _strClassID);
                            }
                            break;
                        // GTFittingValue uses class 2062 with tree type "5".
                        case "GTFittingValue":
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
                            break;
                    }
                }
            }
            catch (Exception _objError)
            {
                WinFunction.DealWithError(_objError);
            }
        }
        /// <summary>
        /// The body is empty, so finishing a cell edit does nothing in this class.
        /// </summary>
        private void _grdMain_EndEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
        }
        private void _grdMain_ButtonClickPaste(object sender, EventArgs e)
        {
            try
            {
                // At least one row must be selected; the message asks the user to choose a start
                // row.
                if (this.grdMain.SelectedRows.Count == 0)
                {
                    WinFunction.ShowNormalMessage("请选择起始行！");
                    return;
                }
                // The handler is attached before the dialog is shown, so it is already in place
                // when the dialog raises BeforePasteExcelData. The handler can replace the pasted
                // table through e.DTResult.
                BDBatchPasteExcelData _objBDBatchPasteExcelData = new BDBatchPasteExcelData(this.grdMain, PasteExcelObject.None);
                _objBDBatchPasteExcelData.BeforePasteExcelData += new BeforePasteExcelDataHandler(_objBDBatchPasteExcelData_BeforePasteExcelData);
                RequestPage.ShowDialogPage(_objBDBatchPasteExcelData);
            }
            catch (Exception _objError)
            {
                WinFunction.DealWithError(_objError);
            }


        }
        /// <summary>
        /// 粘贴前修正数据中辅具类型与辅具类型ID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _objBDBatchPasteExcelData_BeforePasteExcelData(object sender, PasteExcelDataArgs e)
        {
            try
            {
                DataView _dvResult = null;
                DataSet _dsError = null;

                // Loads all codes of class 1025 once. The loop below narrows this view with
                // RowFilter for each row instead of querying again.
                DataView _dvParent = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30300, "NCodeClassID = 1025");
                DataTable _dtTable = e.DTResult;

                // Rows for new codes to create go here, in the shape passed to stored procedure
                // 1001711. NCodeItemID, ParentNCodeItemID, NCode and Description are left unset.
                DataTable _objInsertTable = new DataTable();
                _objInsertTable.Columns.Add("NCodeItemID", typeof(Int64));
                _objInsertTable.Columns.Add("NCodeClassID", typeof(Int32));
                _objInsertTable.Columns.Add("NCode", typeof(string));
                _objInsertTable.Columns.Add("NCodeName", typeof(string));
                _objInsertTable.Columns.Add("Description", typeof(string));
                _objInsertTable.Columns.Add("ParentNCodeItemID", typeof(Int64));
                _objInsertTable.Columns.Add("NCodeIsLeaf", typeof(bool));
                _objInsertTable.Columns.Add("IsFromDirect", typeof(bool));    //来源：终端
                // If the pasted table already has a BOMDoorStructID column, Add throws
                // DuplicateNameException and the whole handler falls through to the catch.
                _dtTable.Columns.Add("BOMDoorStructID", typeof(Int64));

                foreach (DataRow _objRow in _dtTable.Rows)
                {
                    // TrimEnd with an empty char array trims trailing white space. Rows whose name
                    // is blank after trimming are skipped in both passes.
                    if (_objRow["BOMDoorStructNCodeName"].ToString().TrimEnd(new char[] { }) != "")
                    {
                        // Single quotes are doubled so the name is a valid filter literal; for
                        // example, A'B becomes 'A''B'. The match is exact on the trimmed name, so
                        // leading spaces still count.
                        _dvParent.RowFilter = "NCodeName='" + _objRow["BOMDoorStructNCodeName"].ToString().TrimEnd(new char[] { }).Replace("'", "''") + "'";
                        // A name with no existing code is queued for creation, and that row's
                        // BOMDoorStructID stays DBNull until the lookup after the call below. A
                        // matched name takes the ID of the first code the filter returns.
                        if (_dvParent.Count == 0)
                        {
                            // If two rows carry the same unknown name, each one queues its own
                            // insert row, because the view is not updated until after the call
                            // below.
                            DataRow _objInsertRow = _objInsertTable.NewRow();
                            _objInsertRow["NCodeClassID"] = 1025;//辅具类型
                            _objInsertRow["NCodeName"] = _objRow["BOMDoorStructNCodeName"];
                            // The integer 1 is converted to true for these boolean columns.
                            _objInsertRow["NCodeIsLeaf"] = 1;
                            _objInsertRow["IsFromDirect"] = 1;
                            _objInsertTable.Rows.Add(_objInsertRow);
                        }
                        else
                        {
                            _objRow["BOMDoorStructID"] = _dvParent[0]["NCodeItemID"];
                        }
                    }
                }

                // The call is made even when no names were queued, in which case an empty table is
                // passed.
                _objInsertTable.AcceptChanges();
                PageCommonHelper.ClientExcuteSQL.ExecuteSP(1001711, _objInsertTable, ref _dvResult, ref _dsError);
                // Reloads the class after the insert so the second pass can see newly created
                // codes. Only rows still DBNull are filled, and a name that is still not found
                // stays DBNull.
                _dvParent = (DataView)PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(30300, "NCodeClassID = 1025");
                foreach (DataRow _objRow in _dtTable.Rows)
                {
                    if (_objRow["BOMDoorStructID"] == DBNull.Value && _objRow["BOMDoorStructNCodeName"].ToString().TrimEnd(new char[] { }) != "")
                    {
                        _dvParent.RowFilter = "NCodeName='" + _objRow["BOMDoorStructNCodeName"].ToString().TrimEnd(new char[] { }).Replace("'", "''") + "'";
                        if (_dvParent.Count > 0)
                        {
                            _objRow["BOMDoorStructID"] = _dvParent[0]["NCodeItemID"];
                        }
                    }
                }
                // Passes back the same table, which was changed in place and now includes the new
                // BOMDoorStructID column.
                e.DTResult = _dtTable;
            }
            catch (Exception _objError)
            {
                WinFunction.DealWithError(_objError);
            }
        }
        /// <summary>
        /// 处理DataGridView的鼠标按钮按下事件。
        /// </summary>
        private void _grdMain_MouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // _BizObjID is read before the button check, so it is read on every mouse-down.
                string _strCaseID = PageParms["_BizObjID"];
                if (e.Button != MouseButtons.Right)
                {
                    return;
                }
                // Only these page IDs manage the paste menu item. For any other ID the context
                // menu is left as it is.
                switch (_strCaseID)
                {
                    case "11111":
                    case "11113":
                    case "10069":
                    case "10111":
                    case "10112":
                    case "10067":
                    case "10068":
                    //通过右键GRID菜单中操作的单据。
                    case "11112":
                        {
                            //判断右键菜单是否显示在网格中
                            if (this.grdMain.ReadOnly)
                            {
                                if (this.grdMain.ContextMenuStrip.Items.Contains(_ctmButtonClickPaste))
                                {
                                    this.grdMain.ContextMenuStrip.Items.Remove(this._ctmButtonClickPaste);
                                }
                                break;
                            }
                            if (!this.grdMain.ContextMenuStrip.Items.Contains(_ctmButtonClickPaste))
                            {
                                this.grdMain.ContextMenuStrip.Items.Add(this._ctmButtonClickPaste);
                            }
                            // Clears the item's Tag each time the item is offered.
                            this._ctmButtonClickPaste.Tag = null;
                            break;
                        }
                }
            }
            catch (Exception _objError)
            {
                WinFunction.DealWithError(_objError);
            }
        }

        /// <summary>
        /// 网格设置数据源。
        /// </summary>
        protected override void OnGridSetDataSource(DataView dvResult, int iToPageIndex, int iPageTotalCount, List<DataColumn> lstAggregateAddColumns)
        {
            // Runs after the base class has bound the data. The cast requires the column to be a
            // TSDataGridViewTextBoxColumn; another column type would throw.
            base.OnGridSetDataSource(dvResult, iToPageIndex, iPageTotalCount, lstAggregateAddColumns);
            if (this.grdMain.Columns.Contains("BOMDoorStructNCodeName"))
            {
                ((TSDataGridViewTextBoxColumn)this.grdMain.Columns["BOMDoorStructNCodeName"]).PopupManageButtonVisible = false;
            }
        }

        /// <summary>
        /// 读取多输入数据源。
        /// </summary>
        protected override void OnReadMultiInput(ReadMultiInputArgs args)
        {
            // Base processing runs first, and then every row is stamped with header values from
            // PageParms.
            base.OnReadMultiInput(args);
            // Each of the insert, update and delete tables present is stamped in this call.
            if (args.DSMultiInput.Tables.Contains(args.InsertTableName))
            {
                foreach (DataRow _objRow in args.DSMultiInput.Tables[args.InsertTableName].Rows)
                {
                    // The BOMDoorHeaderID column must exist in the insert table. BOMHeaderID is
                    // only written when that column is present.
                    _objRow["BOMDoorHeaderID"] = this.PageParms["BOMDoorHeaderID"];
                    if (args.DSMultiInput.Tables[args.InsertTableName].Columns.Contains("BOMHeaderID"))
                    {
                        _objRow["BOMHeaderID"] = PageParms["BOMHeaderID"];
                    }
                    // The formula type is saved with each row so that it matches the type used to
                    // filter the prompts.
                    _objRow["BOMDoorFormulaType"] = this.PageParms["BOMDoorFormulaType"];
                }
            }
            if (args.DSMultiInput.Tables.Contains(args.UpdateTableName))
            {
                foreach (DataRow _objRow in args.DSMultiInput.Tables[args.UpdateTableName].Rows)
                {
                    _objRow["BOMDoorHeaderID"] = this.PageParms["BOMDoorHeaderID"];
                    if (args.DSMultiInput.Tables[args.UpdateTableName].Columns.Contains("BOMHeaderID"))
                    {
                        _objRow["BOMHeaderID"] = this.PageParms["BOMHeaderID"];
                    }
                    _objRow["BOMDoorFormulaType"] = this.PageParms["BOMDoorFormulaType"];
                }
            }
            if (args.DSMultiInput.Tables.Contains(args.DeleteTableName))
            {
                foreach (DataRow _objRow in args.DSMultiInput.Tables[args.DeleteTableName].Rows)
                {
                    // Delete rows only receive BOMDoorHeaderID, not BOMHeaderID or the formula
                    // type.
                    _objRow["BOMDoorHeaderID"] = this.PageParms["BOMDoorHeaderID"];
                }
            }
        }
        /// <summary>
        /// 网格建立完成。
        /// </summary>
        protected override void OnGridColumnBuilt()
        {
            // The price columns exist only after the base class has built the columns. Each one is
            // shown only when ApplicationPermission.App_SOLRELIACostBudget is true.
            base.OnGridColumnBuilt();
            if (this.grdMain.Columns.Contains("ChildItemEvaluatePrice"))
            {
                this.grdMain.Columns["ChildItemEvaluatePrice"].Visible = ApplicationPermission.App_SOLRELIACostBudget;
            }
            if (this.grdMain.Columns.Contains("ChildItemEvaluateAmount"))
            {
                this.grdMain.Columns["ChildItemEvaluateAmount"].Visible = ApplicationPermission.App_SOLRELIACostBudget;
            }
        }
        #endregion
    }
}
