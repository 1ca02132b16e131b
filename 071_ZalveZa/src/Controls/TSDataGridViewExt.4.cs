/*
 * Resolves the text typed into a prompt-enabled text cell of this grid into matching records. If
 * the base handler leaves the event unhandled, the method reads the prompt settings of the current
 * cell, falling back to those of its column. It then builds a server criteria string from the
 * typed text and the global WinFunction switches, and lets OnCellPromptBizObjCreated subscribers
 * adjust or replace it. Rows are fetched through ERPBizObjBase.GetPage and failures are reported
 * on the event args. When several rows come back they are narrowed by exact matches, and the
 * resulting view is returned as PromptData while the typed text is kept in promptText.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using ZalveZa.UIControl;
using ZalveZa.BizObj;
using ZalveZa.Helper;
using CYSAREX.Data.Contants;
using System.Runtime.CompilerServices;

namespace ZalveZa.Controls
{
    /// <summary>
    /// 表体网格扩展类
    /// </summary>
    public partial class TSDataGridViewExt : TSDataGridView
    {
        /// <summary>
        /// 获得编辑框扩展列信息
        /// </summary>
        /// <param name="e"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInputPromptValidating(TSEditorInputPromptGetDataEventArgs e)
        {
            TSDataGridViewTextBoxColumn nColumn;
            int nCodeClassID;
            int nNCodeClassID;
            TSDataGridViewColumnInfoExt nColumnInfoExt;

            TSDataGridViewTextBoxCell nCell;

            // The base handler runs first, and if it marks the event Handled this override does
            // nothing, so its result is not overwritten.
            base.OnInputPromptValidating(e);
            if (e.Handled)
            {
                return;
            }

            // Only text box cells supply the code, text and ID column names used below; any other
            // current cell, or none, leaves the event untouched.
            nCell = this.CurrentCell as TSDataGridViewTextBoxCell;
            if (nCell == null)
            {
                return;
            }
            nColumn = (TSDataGridViewTextBoxColumn)nCell.OwningColumn;

            nCodeClassID = 0;
            nNCodeClassID = 0;
            nColumnInfoExt = null;

            // Settings registered for the cell win over those of its column; with neither, both
            // IDs stay 0 and the method returns at the next check.
            if (this.cellInfoExt.ContainsKey(nCell))
            {
                nColumnInfoExt = this.cellInfoExt[nCell];
            }
            else if (this.columnInfoExt.ContainsKey(nColumn))
            {
                nColumnInfoExt = this.columnInfoExt[nColumn];
            }

            if (nColumnInfoExt != null)
            {
                nCodeClassID = nColumnInfoExt.PromptBizObjID;
                nNCodeClassID = nColumnInfoExt.NCodeClassID;
            }

            // A PromptBizObjID of zero or less means the cell has no prompt object, so no query is
            // made.
            if (nCodeClassID <= 0)
            {
                return;
            }

            // The business object is created before the try block so the finally block disposes it
            // on every exit, including the error return.
            ERPBizObjBase nBizObj = new ERPBizObjBase(nCodeClassID);
            try
            {
                // Convert.ToString turns a null InputText into an empty string, and doubling
                // single quotes lets the value sit inside the '...' literals of the server
                // criteria and the RowFilter expressions; for example O'Neil becomes O''Neil.
                string nInputValue = Convert.ToString(e.InputText).Replace("'", "''");

                #region 编辑框为档案类时，附加档案类以及是否叶子节点的条件

                string nFilterCriteria = "";
                StringBuilder nFiltersBuilder = new StringBuilder();
                // The class condition and the NCodeIsLeaf<>0 condition are added only when a class
                // ID is set, limiting results to leaf records of that class.
                if (nNCodeClassID > 0)
                {
                    BizObjHelper.AddServerCriteria(ref nFiltersBuilder, "NCodeClassID=", nNCodeClassID.ToString(), false, false);
                    BizObjHelper.AddServerCriteria(ref nFiltersBuilder, "", "NCodeIsLeaf<>0", false, false);
                }

                #endregion

                #region 输入值的检索条件

                // With barcode parsing on and a class known, the criteria also accept a row whose
                // ID column equals the NCodeItemID found in dbo.BDBarcode for the same class and
                // the typed barcode; the branches differ only in the extra column compared.
                if (WinFunction.TSInputParseBarcode && (nNCodeClassID > 0))
                {
                    if (WinFunction.TSPromptItemModel && (nNCodeClassID == WinFunction.etz))
                    {
                        // Placeholders: {0} code column, {1} text column, {2} escaped input, {3}
                        // ID column, {4} class ID, {5} extra column; casting to nvarchar(100) lets
                        // non-text code and text columns be compared with the typed string.
                        BizObjHelper.AddServerCriteria(ref nFiltersBuilder, "", string.Format("(cast({0} as nvarchar(100)) = '{2}' or cast({1} as nvarchar(100)) = '{2}'  or {5} = '{2}' or {3}=(select NCodeItemID from dbo.BDBarcode where NCodeClassID={4} and Barcode='{2}'))", new object[] { nCell.CodeColumnName, nCell.TextColumnName, nInputValue, nCell.IDColumnName, nNCodeClassID, WinFunction.ety }), false, false);
                    }
                    else if (WinFunction.TSPromptCustomerShortName && (nNCodeClassID == WinFunction.eub))
                    {
                        BizObjHelper.AddServerCriteria(ref nFiltersBuilder, "", string.Format("(cast({0} as nvarchar(100)) = '{2}' or cast({1} as nvarchar(100)) = '{2}'  or {5} = '{2}' or {3}=(select NCodeItemID from dbo.BDBarcode where NCodeClassID={4} and Barcode='{2}'))", new object[] { nCell.CodeColumnName, nCell.TextColumnName, nInputValue, nCell.IDColumnName, nNCodeClassID, WinFunction.eua }), false, false);
                    }
                    else if (WinFunction.TSPromptSupplierShortName && (nNCodeClassID == WinFunction.euc))
                    {
                        BizObjHelper.AddServerCriteria(ref nFiltersBuilder, "", string.Format("(cast({0} as nvarchar(100)) = '{2}' or cast({1} as nvarchar(100)) = '{2}'  or {5} = '{2}' or {3}=(select NCodeItemID from dbo.BDBarcode where NCodeClassID={4} and Barcode='{2}'))", new object[] { nCell.CodeColumnName, nCell.TextColumnName, nInputValue, nCell.IDColumnName, nNCodeClassID, WinFunction.eua }), false, false);
                    }
                    else
                    {
                        BizObjHelper.AddServerCriteria(ref nFiltersBuilder, "", string.Format("(cast({0} as nvarchar(100)) = '{2}' or cast({1} as nvarchar(100)) = '{2}' or {3}=(select NCodeItemID from dbo.BDBarcode where NCodeClassID={4} and Barcode='{2}'))", new object[] { nCell.CodeColumnName, nCell.TextColumnName, nInputValue, nCell.IDColumnName, nNCodeClassID }), false, false);
                    }
                }
                else
                {
                    // Without barcode parsing the same switch and class checks decide whether a
                    // third column, here in placeholder {3}, is compared for equality.
                    if (WinFunction.TSPromptItemModel && (nNCodeClassID == WinFunction.etz))
                    {
                        BizObjHelper.AddServerCriteria(ref nFiltersBuilder, "", string.Format("(cast({0} as nvarchar(100)) = '{2}' or cast({1} as nvarchar(100)) = '{2}' or {3} = '{2}')", new object[] { nCell.CodeColumnName, nCell.TextColumnName, nInputValue, WinFunction.ety }), false, false);
                    }
                    else if (WinFunction.TSPromptCustomerShortName && (nNCodeClassID == WinFunction.eub))
                    {
                        BizObjHelper.AddServerCriteria(ref nFiltersBuilder, "", string.Format("(cast({0} as nvarchar(100)) = '{2}' or cast({1} as nvarchar(100)) = '{2}' or {3} = '{2}')", new object[] { nCell.CodeColumnName, nCell.TextColumnName, nInputValue, WinFunction.eua }), false, false);
                    }
                    else if (WinFunction.TSPromptSupplierShortName && (nNCodeClassID == WinFunction.euc))
                    {
                        BizObjHelper.AddServerCriteria(ref nFiltersBuilder, "", string.Format("(cast({0} as nvarchar(100)) = '{2}' or cast({1} as nvarchar(100)) = '{2}' or {3} = '{2}')", new object[] { nCell.CodeColumnName, nCell.TextColumnName, nInputValue, WinFunction.eua }), false, false);
                    }
                    else if (nColumn.DataPropertyName.EndsWith("ItemMergerCode"))
                    {
                        BizObjHelper.AddServerCriteria(ref nFiltersBuilder, "", string.Format("(cast({0} as nvarchar(100)) = '{2}' or cast({1} as nvarchar(100)) = '{2}' or {3} = '{2}')", new object[] { nCell.CodeColumnName, nCell.TextColumnName, nInputValue, WinFunction.ety }), false, false);
                    }
                    else
                    {
                        // Default case: only the code and text columns are compared.
                        BizObjHelper.AddServerCriteria(ref nFiltersBuilder, "", string.Format("(cast({0} as nvarchar(100)) = '{2}' or cast({1} as nvarchar(100)) = '{2}')", nCell.CodeColumnName, nCell.TextColumnName, nInputValue), false, false);
                    }
                }

                nFilterCriteria = nFiltersBuilder.ToString();

                #endregion

                #region 供客户化代码修改检索条件

                string nSQLCriteria = "";
                // Handlers receive the row, column, business object, action and built criteria,
                // and may rewrite CriteriaBase, supply CriteriaCustomer or set
                // UseCriteriaCustomerOnly.
                CellPromptBizObjCreatedArgs nCreatedArgs = new CellPromptBizObjCreatedArgs(nCell.RowIndex, nCell.ColumnIndex, nBizObj, enPromptBizObjCreatedAction.InputPromptValidating, nFilterCriteria);
                this.OnCellPromptBizObjCreated(nCreatedArgs);
                nSQLCriteria = nCreatedArgs.CriteriaCustomer;

                // When UseCriteriaCustomerOnly is true the customer criteria is used alone, even
                // if empty, and CriteriaBase is dropped.
                bool nReplaceCriteria = nCreatedArgs.UseCriteriaCustomerOnly;
                nFilterCriteria = nCreatedArgs.CriteriaBase;
                // Otherwise each non-empty part is wrapped in parentheses and joined with AND;
                // customer "A=1" and base "B=2" give "(A=1) AND (B=2)", and a single non-empty
                // part is used alone.
                if (!nReplaceCriteria)
                {
                    if (!string.IsNullOrEmpty(nSQLCriteria))
                    {
                        nSQLCriteria = "(" + nSQLCriteria + ")";
                    }
                    if (!string.IsNullOrEmpty(nFilterCriteria))
                    {
                        nFilterCriteria = "(" + nFilterCriteria + ")";
                    }
                    if (!string.IsNullOrEmpty(nSQLCriteria) && !string.IsNullOrEmpty(nFilterCriteria))
                    {
                        nSQLCriteria = nSQLCriteria + " AND ";
                    }
                    nSQLCriteria = nSQLCriteria + nFilterCriteria;
                }

                #endregion

                DataView nView = null;
                int nFilteredCount;
                string nInnerErrMsg;
                List<DataColumn> nReturnedPrimaryKey;
                int nErrCode;
                enDataProxyError nFormErrCode;
                string nErrMsg;
                string nCaption;
                int nOriginalErrCode;

                nErrCode = 0;
                nFormErrCode = enDataProxyError.None;
                nErrMsg = "";
                // The combined criteria is the only caller-specific filter passed; the remaining
                // arguments are fixed for this lookup.
                nView = nBizObj.GetPage(nNCodeClassID
                       , false
                       , false
                       , -1
                       , -1
                       , 0
                       , true
                       , false
                       , ""
                       , ""
                       , nSQLCriteria
                       , false
                       , ""
                       , null
                       , out nFilteredCount, out nInnerErrMsg, out nReturnedPrimaryKey
                       , ref nErrCode
                       , ref nFormErrCode
                       , ref nErrMsg);

                nCaption = "";
                // ParseDBReturn fills nCaption, which becomes the error text shown through
                // SetError below.
                WinFunction.ParseDBReturn(nErrCode, nFormErrCode, nErrMsg, 0, ref nCaption, out nOriginalErrCode);

                #region 发生错误时

                // A nonzero nErrCode or any nFormErrCode other than None counts as failure:
                // PromptData is cleared, the error is set and promptText keeps its old value.
                if ((nErrCode != 0) || (nFormErrCode != enDataProxyError.None))
                {
                    e.PromptData = null;
                    e.SetError(true, nCaption);
                    return;
                }

                #endregion

                #region 检索结果不唯一时，按编码、名称、型号或简称再过滤

                // Because the server criteria match on any of several columns, several rows may
                // come back; exact filters are tried in order code, text, then the switch-selected
                // extra column, each later one only when the earlier left no rows.
                if (nView.Count > 1)
                {
                    nView.RowFilter = nCell.CodeColumnName + "='" + nInputValue + "'";
                    if (nView.Count == 0)
                    {
                        nView.RowFilter = nCell.TextColumnName + "='" + nInputValue + "'";
                        if (nView.Count == 0)
                        {
                            if (WinFunction.TSPromptItemModel && (nNCodeClassID == WinFunction.etz))
                            {
                                nView.RowFilter = WinFunction.ety + "='" + nInputValue + "'";
                            }
                            else if (WinFunction.TSPromptCustomerShortName && (nNCodeClassID == WinFunction.eub))
                            {
                                nView.RowFilter = WinFunction.eua + "='" + nInputValue + "'";
                            }
                            else if (WinFunction.TSPromptSupplierShortName && (nNCodeClassID == WinFunction.euc))
                            {
                                nView.RowFilter = WinFunction.eua + "='" + nInputValue + "'";
                            }
                        }
                    }

                    // If the last filter tried leaves no rows, the filter is cleared so the view
                    // again shows every fetched row rather than none.
                    if ((nView.Count == 0) && (nView.RowFilter != ""))
                    {
                        nView.RowFilter = "";
                    }
                }

                #endregion

                // No count check is made here: zero, one or several rows are all passed on, and
                // promptText records the input that produced them.
                e.PromptData = nView;
                this.promptText = e.InputText;
            }
            finally
            {
                if (nBizObj != null)
                {
                    nBizObj.Dispose();
                }
            }
        }
    }
}
