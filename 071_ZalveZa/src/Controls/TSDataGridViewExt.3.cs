/*
 * Extends the grid with server lookups for prompt cells, clipboard paste, error-row parsing and
 * default values for new rows. TSPageByServer and OnInputPromptGetData follow the same path: build
 * a base filter from the cell's NCode class, raise OnCellPromptBizObjCreated so handlers can
 * change it, join it with the handler's customer filter, then call GetPage and pass the error
 * values to ParseDBReturn. OnInputPromptGetData also stores the typed text in promptText, and
 * OnCurrentCellChanged clears it when the current cell moves. Form_KeyDown pastes the table built
 * by GetClipBoardData into the grid, starting at the current cell.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using CYSAREX.Data;
using CYSAREX.Data.Contants;

using ZalveZa.UIControl;
using ZalveZa.Helper;
using ZalveZa.BizObj;
using ZalveZa.StyleResource;

namespace ZalveZa.Controls
{
    public partial class TSDataGridViewExt : TSDataGridView
    {
        /// <summary>
        /// Loads the full list for a prompt cell. It starts from the business object's
        /// "_BizCriteria" config rows, with the default values copied in. It then filters by the
        /// NCode class or the ItemMergerCode rule, lets event handlers adjust the filter, and
        /// returns the server page.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private System.Data.DataView TSPageByServer(int columnIndex, int rowIndex, int bizFunctionID, int ncodeClassID)
        {
            ZalveZa.BizObj.ERPBizObjBase bizObj = new ERPBizObjBase(bizFunctionID);
            System.Data.DataTable dt = bizObj.GetConfigTable("_BizCriteria");
            string cellCriteria = "";
            string promptCriteria = "";

            // Adding a column whose name already exists would throw, so each List column is added
            // only when it is absent.
            if (dt.Columns.Contains("ListText") == false)
            {
                dt.Columns.Add((string)"ListText", typeof(string));
            }
            if (dt.Columns.Contains("ListTextTo") == false)
            {
                dt.Columns.Add((string)"ListTextTo", typeof(string));
            }
            if (dt.Columns.Contains("ListNCode") == false)
            {
                dt.Columns.Add((string)"ListNCode", typeof(string));
            }
            if (dt.Columns.Contains("ListNCodeTo") == false)
            {
                dt.Columns.Add((string)"ListNCodeTo", typeof(string));
            }

            int rowCount = dt.Rows.Count;

            for (int i = 0; i < rowCount; i++)
            {
                DataRow dr = dt.Rows[i];

                bool visible = Convert.ToBoolean(dr["Visible"]);
                bool visibility = Convert.ToBoolean(dr["Visibility"]);

                // A row's DefaultValue is copied into Value and ListText when either flag is true.
                // A DBNull default leaves the row as it is.
                if (visible | visibility)
                {
                    object dcValue = dr["DefaultValue"];

                    if (dcValue != System.DBNull.Value)
                    {
                        dr["Value"] = dcValue;
                        dr["ListText"] = dcValue.ToString();
                    }
                }
            }

            bool itemMerger = this.Columns[columnIndex].Name == "ItemMergerCode";

            // Example: with ncodeClassID 5 and IncludeNCodeForbidden false, three pieces are
            // appended: "NCodeClassID=5", "NCodeIsLeaf<>0" and "NCodeForbidden=0". An
            // ItemMergerCode column with no class gets only the forbidden piece, and any other
            // column gets no base filter.
            if (ncodeClassID > 0)
            {
                StringBuilder sb = new StringBuilder();

                BizObjHelper.AddServerCriteria(ref sb, "NCodeClassID=", ncodeClassID.ToString(), false, false);
                BizObjHelper.AddServerCriteria(ref sb, "", "NCodeIsLeaf<>0", false, false);
                if (IncludeNCodeForbidden == false)
                {
                    BizObjHelper.AddServerCriteria(ref sb, "", "NCodeForbidden=0", false, false);
                }

                cellCriteria = sb.ToString();
            }
            else if (itemMerger == true)
            {
                StringBuilder sb = new StringBuilder();

                if (IncludeNCodeForbidden == false)
                {
                    BizObjHelper.AddServerCriteria(ref sb, "", "NCodeForbidden=0", false, false);
                }

                cellCriteria = sb.ToString();
            }

            // Handlers receive the business object and the base filter. They may rewrite
            // CriteriaBase, supply CriteriaCustomer, or set UseCriteriaCustomerOnly.
            CellPromptBizObjCreatedArgs evt = new CellPromptBizObjCreatedArgs(columnIndex, rowIndex, bizObj, enPromptBizObjCreatedAction.GetListData, cellCriteria);

            OnCellPromptBizObjCreated(evt);

            // Both filters are read back from the event because handlers may have replaced either
            // one.
            promptCriteria = (string)evt.CriteriaCustomer;
            cellCriteria = (string)evt.CriteriaBase;

            // Each non-blank part is wrapped in parentheses, and AND is placed between them only
            // when both exist. Example: customer "A=1" and base "B=2" give "(A=1) AND (B=2)". An
            // empty customer part gives just "(B=2)". When UseCriteriaCustomerOnly is set, the
            // customer filter is used unchanged and the base filter is dropped.
            if (!evt.UseCriteriaCustomerOnly)
            {
                if (!String.IsNullOrWhiteSpace(promptCriteria))
                {
                    promptCriteria = "(" + promptCriteria + ")";
                }
                if (!String.IsNullOrWhiteSpace(cellCriteria))
                {
                    cellCriteria = "(" + cellCriteria + ")";
                }
                if (!String.IsNullOrWhiteSpace(promptCriteria) && !String.IsNullOrWhiteSpace(cellCriteria))
                {
                    promptCriteria = promptCriteria + " AND ";
                }
                promptCriteria = promptCriteria + cellCriteria;
            }

            int dbErrorCode = 0;
            enDataProxyError dbMethodError = enDataProxyError.None;
            string dbErrText = "";
            int effectRow;
            string errText;
            List<DataColumn> primaryKeys;

            // The combined filter is the only criteria text passed in. Error details come back
            // through the ref arguments.
            System.Data.DataView returnDV = bizObj.GetPage(0, true, bizObj.TryCache, -1, -1, 0, true, false, "", "", promptCriteria, false, "", null, out effectRow, out errText, out primaryKeys, ref dbErrorCode, ref dbMethodError, ref dbErrText);
            // The view is returned after the error values are passed to ParseDBReturn.
            ParseDBReturn(dbErrorCode, dbMethodError, dbErrText);

            return returnDV;
        }

        #region Public Event
        /// <summary>
        /// Reads the error columns of the row being parsed. It builds a message only when the
        /// database code is nonzero or the proxy error is not None. Handled is set whether or not
        /// an error was found. If reading the row throws, Handled is not set and the exception goes
        /// to OnUIException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TSDataGridViewExt_TSParse(object sender, TSParseErrorEventArgs e)
        {
            try
            {
                System.Data.DataRow errInfo = e.CurrentDataRow;

                enDataProxyError errCode = (enDataProxyError)Convert.ToInt32(errInfo["_ErrorDataProxy"]);
                int dbErrorCode = Convert.ToInt32(errInfo["_ErrorDataBase"]);
                string dbErrText = errInfo["_ErrorDescription"].ToString().Trim();
                int errorRowIndex = Convert.ToInt32(errInfo["_ErrorRowIndex"]);

                if (dbErrorCode != 0 || errCode != enDataProxyError.None)
                {
                    string errText = "";
                    int returnErrCode;

                    // WinFunction turns the codes, text and row index into the message shown by
                    // the grid.
                    WinFunction.ParseDBReturn(dbErrorCode, errCode, dbErrText, errorRowIndex, ref errText, out returnErrCode);

                    e.ErrorMessage = errText;
                    e.ExistsError = true;
                }

                //设置此属性为真,表示该错误已经处理，防止用户继续捕捉。
                e.Handled = true;
            }
            catch (Exception ex)
            {
                OnUIException(ex);
            }
        }

        /// <summary>
        /// Pastes on Ctrl+V only. Because Modifiers must equal Control exactly, Ctrl+Shift+V is
        /// ignored. Values fill cells to the right for each clipboard column and downward for each
        /// clipboard row. An exception from any assignment stops the paste and is passed to
        /// OnUIException, and cells already written keep their new values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Form_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.Modifiers == Keys.Control && e.KeyCode == Keys.V && this.CurrentCell != null)
                {
                    DataTable dt = GetClipBoardData();

                    int tempColIndex = this.CurrentCell.ColumnIndex;
                    int tempRowIndex = this.CurrentCell.RowIndex;

                    foreach (DataRow dr in dt.Rows)
                    {
                        // The column resets to the starting column for each pasted row, so the
                        // block keeps its rectangular shape.
                        int tempOnColIndex = tempColIndex;

                        foreach (System.Data.DataColumn dc in dt.Columns)
                        {
                            // Every table column is written, including ones a shorter clipboard
                            // line left empty. Example: "a\tb\r\nc" writes "a","b" on the first
                            // row and "c", DBNull on the second.
                            this.Rows[tempRowIndex].Cells[tempOnColIndex].Value = dr[dc];
                            tempOnColIndex++;
                        }
                        tempRowIndex++;
                    }
                }
            }
            catch (Exception ex)
            {
                OnUIException(ex);
            }
        }
        #endregion

        #region Protect Event
        /// <summary>
        /// Turns clipboard text into a table of strings. Lines are split on "\r\n" and cells on
        /// tabs. The table gets as many columns as the widest line, named ExcelData1, ExcelData2
        /// and so on. Empty clipboard text gives one column and one row holding "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DataTable GetClipBoardData()
        {
            string s = Clipboard.GetText(); // 複製上一次的剪貼簿資料

            // One trailing "\r\n" is removed before splitting, so clipboard text that ends with a
            // line break does not give the table an extra empty row.
            string[] stringSplit1 = (s.EndsWith("\r\n") ? s.Substring(0, s.Length - 2) : s).Split(new[] { "\r\n" }, StringSplitOptions.None); // 用 "\r\n" 分成陣列

            // lastColumns ends as the widest line's cell count. Example: lines of 2 and 3 cells
            // give 3 columns.
            int lastColumns = 0;
            List<string[]> stringSplit2 = new List<string[]>();

            string[] temp = stringSplit1;

            for (int i = 0; i < temp.Length; i++)
            {
                string[] tempSplit = temp[i].Split(new[] { "\t" }, StringSplitOptions.None); // 用 "\t" 為分隔

                if (lastColumns < tempSplit.Length)
                {
                    lastColumns = tempSplit.Length;
                }

                stringSplit2.Add(tempSplit);
            }

            System.Data.DataTable dt = new System.Data.DataTable();

            // Column names are numbered from 1, while cell positions in each row start at 0.
            for (int i = 1; i <= lastColumns; i++)
            {
                dt.Columns.Add((string)"ExcelData" + i, typeof(string));
            }

            foreach (string[] strArr in stringSplit2)
            {
                if (strArr.Length == 0)
                {
                    continue;
                }

                int arrayLength = strArr.Length;

                DataRow dr = dt.NewRow();

                // Only as many cells as the line has are set. The rest keep the DBNull that NewRow
                // gives them.
                for (int i = 0; i < arrayLength; i++)
                {
                    dr[i] = strArr[i];
                }
                dt.Rows.Add(dr);
            }

            return dt;
        }

        /// <summary>
        /// promptText holds the input text from the last prompt lookup. Clearing it here ties that
        /// text to the cell where it was typed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);

            this.promptText = null;
        }

        /// <summary>
        /// Fills empty, editable text cells of a new row: 0 for Number value types, and "" for
        /// string-typed columns. Other cells are left unchanged. This runs only when the grid is
        /// bound to a source with a table. The base method runs afterwards even if filling threw,
        /// so DefaultValuesNeeded handlers see these defaults and can override them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDefaultValuesNeeded(DataGridViewRowEventArgs e)
        {
            try
            {
                if (DataSource != null)
                {
                    if (DataSource.Table != null)
                    {
                        TSDataGridViewTextBoxCell textCell;

                        int columnCount = this.Columns.Count;

                        for (int i = 0; i < columnCount; i++)
                        {
                            textCell = e.Row.Cells[i] as TSDataGridViewTextBoxCell;

                            if ((object)textCell == null)
                            {
                                continue;
                            }
                            if (textCell.ReadOnly)
                            {
                                continue;
                            }
                            // Cells that already hold a non-null value are kept as they are.
                            if (textCell.Value != System.DBNull.Value && textCell.Value != null)
                            {
                                continue;
                            }

                            if (textCell.TSValueType == enTSTextBoxValueType.Number)
                            {
                                textCell.Value = 0;
                            }
                            else if (textCell.OwningColumn.ValueType == typeof(string))
                            {
                                textCell.Value = "";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OnUIException(ex);
            }

            base.OnDefaultValuesNeeded(e);
        }

        /// <summary>
        /// Supplies rows for the input prompt of the current text cell. A base handler that sets
        /// Handled stops it. Cell-level settings win over column-level ones, and nothing is loaded
        /// unless a prompt business object ID above 0 is set. The search uses the typed text on the
        /// text and code columns, is limited to InputPromptPageSize rows, and fetches only the
        /// column's list columns plus its parent, child and image columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInputPromptGetData(TSEditorInputPromptGetDataEventArgs e)
        {
            TSDataGridViewTextBoxCell textBox;
            TSDataGridViewTextBoxColumn column;
            int itemClassID;
            int ncodeClassID;
            TSDataGridViewColumnInfoExt CellInfo;
            bool itemMerger;
            ERPBizObjBase bizObj;

            base.OnInputPromptGetData(e);

            if (e.Handled)
            {
                return;
            }

            textBox = this.CurrentCell as TSDataGridViewTextBoxCell;

            if ((object)textBox == null)
            {
                return;
            }

            column = (TSDataGridViewTextBoxColumn)textBox.OwningColumn;
            itemClassID = 0;
            ncodeClassID = 0;
            CellInfo = null;

            // A cell-specific entry takes precedence, and the column entry is used only when the
            // cell has none.
            if (cellInfoExt.ContainsKey(textBox))
            {
                CellInfo = cellInfoExt[textBox];
            }
            else if (columnInfoExt.ContainsKey(column))
            {
                CellInfo = columnInfoExt[column];
            }

            if (CellInfo != null)
            {
                itemClassID = CellInfo.PromptBizObjID;
                ncodeClassID = CellInfo.NCodeClassID;
            }

            itemMerger = this.Columns[textBox.ColumnIndex].Name == "ItemMergerCode";

            if (itemClassID <= 0)
            {
                return;
            }

            bizObj = new ERPBizObjBase(itemClassID);

            try
            {
                string strSql = "";
                StringBuilder sb = new StringBuilder();
                // Null input becomes "", and single quotes are doubled so the text stays inside
                // the SQL string literal. Example: O'Neil becomes O''Neil.
                string promptText = ("" + e.InputText).Replace("'", "''");

                if (ncodeClassID > 0)
                {
                    BizObjHelper.AddServerCriteria(ref sb, "NCodeClassID=", ncodeClassID.ToString(), false, false);
                    BizObjHelper.AddServerCriteria(ref sb, "", "NCodeIsLeaf<>0", false, false);
                    if (IncludeNCodeForbidden == false)
                    {
                        BizObjHelper.AddServerCriteria(ref sb, "", "NCodeForbidden=0", false, false);
                    }
                }
                else if (itemMerger == true && IncludeNCodeForbidden == false)
                {
                    BizObjHelper.AddServerCriteria(ref sb, "", "NCodeForbidden=0", false, false);
                }

                // The first four branches add a third name to the search, taken from a WinFunction
                // field. The last branch searches only the two columns. Example: TextColumnName
                // Name, CodeColumnName Code and text ab give "(cast(Name as nvarchar(100)) like
                // '%ab%' or cast(Code as nvarchar(100)) like '%ab%')".
                if (WinFunction.TSPromptItemModel == true && ncodeClassID == WinFunction.etz)
                {
                    BizObjHelper.AddServerCriteria(ref sb, "", string.Format("(cast({0} as nvarchar(100)) like '%{2}%' or cast({1} as nvarchar(100)) like '%{2}%' or {3} like '%{2}%')", textBox.TextColumnName, textBox.CodeColumnName, promptText, WinFunction.ety), false, false);
                }
                else if (WinFunction.TSPromptCustomerShortName == true && ncodeClassID == WinFunction.eub)
                {
                    BizObjHelper.AddServerCriteria(ref sb, "", string.Format("(cast({0} as nvarchar(100)) like '%{2}%' or cast({1} as nvarchar(100)) like '%{2}%' or {3} like '%{2}%')", textBox.TextColumnName, textBox.CodeColumnName, promptText, WinFunction.eua), false, false);
                }
                else if (WinFunction.TSPromptSupplierShortName == true && ncodeClassID == WinFunction.euc)
                {
                    BizObjHelper.AddServerCriteria(ref sb, "", string.Format("(cast({0} as nvarchar(100)) like '%{2}%' or cast({1} as nvarchar(100)) like '%{2}%' or {3} like '%{2}%')", textBox.TextColumnName, textBox.CodeColumnName, promptText, WinFunction.eua), false, false);
                }
                else if (column.Name == "ItemMergerCode")
                {
                    BizObjHelper.AddServerCriteria(ref sb, "", string.Format("(cast({0} as nvarchar(100)) like '%{2}%' or cast({1} as nvarchar(100)) like '%{2}%' or {3} like '%{2}%')", textBox.TextColumnName, textBox.CodeColumnName, promptText, WinFunction.ety), false, false);
                }
                else
                {
                    BizObjHelper.AddServerCriteria(ref sb, "", string.Format("(cast({0} as nvarchar(100)) like '%{2}%' or cast({1} as nvarchar(100)) like '%{2}%')", textBox.TextColumnName, textBox.CodeColumnName, promptText), false, false);
                }

                strSql = sb.ToString();

                string s = "";

                // The same event as in TSPageByServer is raised, marked with the InputPromptStep
                // action, so handlers can tell a typed search from a full list load.
                CellPromptBizObjCreatedArgs evt = new CellPromptBizObjCreatedArgs(textBox.ColumnIndex, textBox.RowIndex, bizObj, enPromptBizObjCreatedAction.InputPromptStep, strSql);

                OnCellPromptBizObjCreated(evt);

                s = (string)evt.CriteriaCustomer;
                bool handled = evt.UseCriteriaCustomerOnly;
                strSql = (string)evt.CriteriaBase;

                // The filters are combined exactly as in TSPageByServer: each part is
                // parenthesised and joined with AND when both are present.
                if (!handled)
                {
                    if (!String.IsNullOrWhiteSpace(s))
                    {
                        s = "(" + s + ")";
                    }
                    if (!String.IsNullOrWhiteSpace(strSql))
                    {
                        strSql = "(" + strSql + ")";
                    }
                    if (!String.IsNullOrWhiteSpace(s) && !String.IsNullOrWhiteSpace(strSql))
                    {
                        s = s + " AND ";
                    }
                    s = s + strSql;
                }

                string dbErrText;
                int dbErrorCode = 0;
                enDataProxyError errCode = enDataProxyError.None;
                string errMsg = "";
                int eRowCount;
                List<DataColumn> pKs;
                string columns = "";

                // Builds a comma-separated column list. Example: ListColumns Code and Name give
                // "Code,Name".
                foreach (string tempCol in column.ListColumns)
                {
                    columns = columns + (columns == "" ? "" : ",") + tempCol;
                }

                List<string> tempColList = new List<string>();
                tempColList.AddRange(column.ListColumns);

                // The parent, child and image columns are each appended once, and only if set.
                // tempColList stops a name already in the list from being added twice.
                if (!String.IsNullOrWhiteSpace(column.TSParentColumn) && WinFunction.arrayIndexOf(tempColList, column.TSParentColumn) < 0)
                {
                    columns = columns + (columns == "" ? "" : ",") + column.TSParentColumn;
                    tempColList.Add(column.TSParentColumn);
                }
                if (!String.IsNullOrWhiteSpace(column.TSChildColumn) && WinFunction.arrayIndexOf(tempColList, column.TSChildColumn) < 0)
                {
                    columns = columns + (columns == "" ? "" : ",") + column.TSChildColumn;
                    tempColList.Add(column.TSChildColumn);
                }
                if (!String.IsNullOrWhiteSpace(column.TSImageFileColumn) && WinFunction.arrayIndexOf(tempColList, column.TSImageFileColumn) < 0)
                {
                    columns = columns + (columns == "" ? "" : ",") + column.TSImageFileColumn;
                    tempColList.Add(column.TSImageFileColumn);
                }

                // Unlike TSPageByServer, this call passes the NCode class and the prompt page
                // size, and requests only the selected columns.
                DataView dv = bizObj.GetPage(ncodeClassID, false, false, WinFunction.InputPromptPageSize, -1, 0, true, false, "", columns, s, false, "", null, out eRowCount, out dbErrText, out pKs, ref dbErrorCode, ref errCode, ref errMsg);

                ParseDBReturn(dbErrorCode, errCode, errMsg);

                e.PromptData = dv;

                // The typed text is kept until the current cell changes.
                this.promptText = (string)e.InputText;
            }
            finally
            {
                // The business object is disposed whether the query succeeded or threw. Exceptions
                // are not caught here and reach the caller.
                if (bizObj != null)
                {
                    bizObj.Dispose();
                }
            }
        }
        #endregion
    }
}
