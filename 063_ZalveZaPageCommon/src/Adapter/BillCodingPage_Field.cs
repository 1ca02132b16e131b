/*
 * Serves a bill-entry field panel in two ways: it connects the SupplierNCodeID selector editor to
 * a code-item picker and its add and manage dialogs, and it can build a bill code from per-level
 * coding rules. GetBillCodingConfigTable fetches a bill class's rule rows through service call
 * 39402, sorts them by CodingLevel and caches them in RAPIHelper's static dictionaries.
 * SetCategoryLevelFormat walks such rule rows in order, taking each level's text from a fixed
 * format, a visible editor's selected ID, code or name, a formatted date, or SerialCode. Each
 * level goes through FillInCodeFormat, which pads or truncates it to the rule's length, and the
 * joined code is written to the editor and PageParms entry named by ColumnNameBillClassID. The
 * SelectedID, SelectedCode and SelectedText that PromptReturn sets on an editor are the values the
 * code-item levels read back.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYSAREX.Data.Contants;
using ZalveZa.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.Data;
using ZalveZa.Helper;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.UIControl;
using ZalveZa.UIZone;

namespace ZalveZa.PageCommon.Adapter
{
    /// <summary>
    /// 单据编码页面字段面板
    /// </summary>
    public partial class BillCodingPage_Field : AdapterFieldPanel
    {
        /// <summary>
        /// 当字段状态发生改变时的处理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnChangeFieldsStatus(ChangeFieldsStatusEventArgs e)
        {
            // Only defers to AdapterFieldPanel; the panel adds no status handling of its own.
            base.OnChangeFieldsStatus(e);
        }

        /// <summary>
        /// 编辑器中的字段设置默认值后的处理动作
        /// </summary>
        protected override void OnEditorDefaultValueSet()
        {
            // Only defers to AdapterFieldPanel; no extra defaults are applied here.
            base.OnEditorDefaultValueSet();
        }

        /// <summary>
        /// 复制时需要清除字段值
        /// </summary>
        public override void ClearFieldsValue4Copy()
        {
            // Only defers to AdapterFieldPanel; no extra fields are cleared for copying.
            base.ClearFieldsValue4Copy();
        }

        /// <summary>
        /// 添加编辑器后，根据要求做进一步初始化
        /// </summary>
        /// <remarks>
        /// 可以在这里对编辑器做初始化操作。
        /// </remarks>
        protected override void OnEditorCreated()
        {
            base.OnEditorCreated();
            // The lookup is a soft cast, so when the field is missing or its editor is not a
            // TSEditor, none of the four handlers below are attached.
            TSEditor editor = this.GetEditor("SupplierNCodeID") as TSEditor;
            if (editor != null)
            {
                // Before the picker opens, NCodeClassID is forced to 7 and TreeType to 0; each key
                // is overwritten when present and added otherwise, so the picker sees these two
                // values whatever the page set earlier.
                editor.PromptParmsNeed += new PromptParmsNeedEventHandler((object sender, PromptParmsNeedArgs e) =>
                {
                    try
                    {
                        if (e.PageParms.ContainsKey("NCodeClassID"))
                        {
                            e.PageParms["NCodeClassID"] = "7";
                        }
                        else
                        {
                            e.PageParms.Add("NCodeClassID", "7");
                        }
                        if (e.PageParms.ContainsKey("TreeType"))
                        {
                            e.PageParms["TreeType"] = "0";
                        }
                        else
                        {
                            e.PageParms.Add("TreeType","0");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors in any of these handlers are passed to WinFunction.DealWithError
                        // instead of leaving the event handler.
                        WinFunction.DealWithError(ex);
                    }
                });
                editor.PopupAddClicked += new System.ComponentModel.HandledEventHandler((object sender, System.ComponentModel.HandledEventArgs e) =>
                {
                    try
                    {
                        // After the leading page number 31013 the array alternates key and value,
                        // so "_BizObjID" pairs with 10147 and "_InputedText" with the editor's
                        // current text, which is captured here before the value is reset.
                        string[] queryParams = { "31013", "_BizObjID", "10147", "NCodeClassID", "7", "_PageStatus", "_Add", "_ShowSeq", "0", "_OpenFromEditorPopupAdd", "1", "_InputedText", editor.Text };
                        // The stored value is cleared before the dialog opens; only the text
                        // captured above travels to the new page.
                        editor.Value4DB = DBNull.Value;
                        // The page is resolved from the parameter array and then shown through
                        // RequestPage.ShowDialogPage.
                        IPageApp page = RequestPage.GetPageByURLParams(queryParams);
                        RequestPage.ShowDialogPage(page);
                        
                    }
                    catch (Exception ex)
                    {
                        WinFunction.DealWithError(ex);
                    }
                });
                editor.PopupManageClicked += new System.ComponentModel.HandledEventHandler((object sender, System.ComponentModel.HandledEventArgs e) =>
                {
                    try
                    {
                        // As with the add button, the selection is cleared before the dialog
                        // opens.
                        editor.Value4DB = DBNull.Value;
                        // Opens the same page 31013 in query-string form with the same _BizObjID
                        // and NCodeClassID, plus TreeType=0 in place of the add-mode flags.
                        IPageApp page = RequestPage.GetPageByURL("31013?_BizObjID=10147&NCodeClassID=7&TreeType=0");
                        RequestPage.ShowDialogPage(page);
                        
                    }
                    catch (Exception ex)
                    {
                        WinFunction.DealWithError(ex);
                    }
                });
                editor.PromptReturn += new PromptReturnEventHandler((object sender, PromptReturnArgs e) =>
                {
                    try
                    {
                        // A null SelectedDataRow leaves the editor untouched.
                        if (e.SelectedDataRow != null)
                        {
                            // Text gets a trimmed NCodeName while SelectedText keeps it untrimmed;
                            // SetCategoryLevelFormat reads SelectedID, SelectedCode and
                            // SelectedText for coding formats 1, 2 or 3, and 4.
                            editor.Text = e.SelectedDataRow["NCodeName"].ToString().TrimEnd();
                            editor.SelectedID = e.SelectedDataRow["NCodeItemID"];
                            editor.SelectedCode = e.SelectedDataRow["NCode"];
                            editor.SelectedText = e.SelectedDataRow["NCodeName"].ToString();
                        }
                    }
                    catch (Exception ex)
                    {
                        WinFunction.DealWithError(ex);
                    }
                });
            }
        }

        /// <summary>
        /// 置入控件，并转换控件类型。
        /// </summary>
        /// <param name="ctrl">控件或编辑器。</param>
        /// <param name="fieldName">字段名。</param>
        /// <param name="isToEditor">是否变换到编辑器。</param>
        /// <param name="groupIndex">所属分组下标。</param>
        /// <param name="column">控件所在列。</param>
        /// <param name="row">控件所在行。</param>
        /// <param name="columnSpan">结束列。</param>
        /// <param name="rowSpan">结束行。</param>
        public override void PlaceControl(Control ctrl, string fieldName, bool isToEditor,
            int groupIndex, int column, int row, int columnSpan, int rowSpan)
        {
            base.PlaceControl(ctrl, fieldName, isToEditor, groupIndex, column, row, columnSpan, rowSpan);
        }

        #region 业务逻辑

        /// <summary>
        /// 获取当前单据配置信息表
        /// </summary>
        private DataTable GetBillCodingConfigTable()
        {
            // A BillClassID of 0 returns null without any cache lookup or service call.
            if (BillClassID == 0)
            {
                return null;
            }

            DataTable tableIN = new DataTable("IN");
            tableIN.Columns.Add("BDBillClassID", typeof(Int64));

            //在缓存中检查是否有这张单据的配置信息，如果没有则获取
            if (RAPIHelper.dictBillCodingConfig.ContainsKey(BillClassID))
            {
                return RAPIHelper.dictBillCodingConfig[BillClassID];
            }
            else
            {
                // The service input is a single row holding only the bill class ID.
                DataRow rowIN = tableIN.NewRow();
                rowIN["BDBillClassID"] = BillClassID;
                tableIN.Rows.Add(rowIN);
                tableIN.AcceptChanges();
                DataView dataView = null;
                DataView resultView = null;
                DataSet dataSet = null;
                int returnValues = 0;
                enDataProxyError proxyError = enDataProxyError.None;
                string strErrorMsg = "";
                int intErrLine = 0;
                // The filled view comes back both as the return value and through the ref
                // arguments, along with the error status checked below.
                dataView = WSSynCaller.Execute(39402, tableIN, "",
                                ref resultView, ref dataSet, ref returnValues, ref proxyError, ref strErrorMsg, ref intErrLine);
                // Sorting ascending puts the lowest CodingLevel first, so the two flags below are
                // read from that row and callers receive the levels in order.
                dataView.Sort = "CodingLevel asc";//按照顺序来排列
                if (proxyError == enDataProxyError.None && strErrorMsg == "" && dataView != null)
                {
                    if (dataView.Count > 0)
                    {
                        string[] strs = new string[2] { dataView[0]["UseBillCodingRule"].ToString().TrimEnd(), dataView[0]["AllowUserEditBillCoding"].ToString().TrimEnd() };//第二个字段是判断是否允许用户自由增加
                        // The UseBillCodingRule and AllowUserEditBillCoding pair is stored only
                        // the first time for a class; later calls never overwrite it.
                        if (!RAPIHelper.dictBillClassConfig.ContainsKey(BillClassID))
                        {
                            RAPIHelper.dictBillClassConfig.Add(BillClassID, strs);
                        }
                        // Only a class whose rule flag is "1" is cached and returned; for any
                        // other value null comes back and dictBillCodingConfig gets no entry, so
                        // the next call queries the service again.
                        if (dataView[0]["UseBillCodingRule"].ToString().TrimEnd() == "1")
                        {
                            // ToTable is called twice, so the cache and the caller each hold a
                            // separate DataTable copy of the view.
                            RAPIHelper.dictBillCodingConfig.Add(BillClassID, dataView.ToTable());
                            return dataView.ToTable();
                        }
                        else
                            return null;
                    }
                }
            }

            // Reached on a service error, an empty result or an error message, always yielding
            // null.
            return null;
        }

        /// <summary>
        /// 作用：获取最大编号
        /// </summary>
        /// <returns></returns>
        private string ReturnMaxCode()
        {
            int iCodeMax = 0;
            // Presentation must be a PresentationEdit, since the cast is direct.
            int billClassID = ((PresentationEdit)this.Presentation).BDBillClassID;

            DataRow RowIn;
            DataTable tableIN = new DataTable("IN");
            tableIN.Columns.Add("BDBillClassID", typeof(Int64));
            tableIN.Columns.Add("IsAutoAdd", typeof(int));
            RowIn = tableIN.NewRow();
            RowIn["BDBillClassID"] = billClassID;
            // IsAutoAdd is always sent as 1.
            RowIn["IsAutoAdd"] = 1;
            tableIN.Rows.Add(RowIn);
            tableIN.AcceptChanges();

            DataView dataView = null;
            DataSet dataSet = null;
            int returnValues = 0;
            enDataProxyError proxyError = enDataProxyError.None;
            string strErrorMsg = "";
            int intErrLine = 0;

            // Unlike the rule query, the result view here is taken only from the ref argument.
            WSSynCaller.Execute(39401, tableIN, "",
                    ref dataView, ref dataSet, ref returnValues, ref proxyError, ref strErrorMsg, ref intErrLine);

            if (proxyError == enDataProxyError.None && strErrorMsg == "")
            {
                if (dataView.Count > 0)
                {
                    // The value makes a round trip through int, so "0012" comes back as "12"; a
                    // non-numeric value makes Convert.ToInt32 throw out of this method.
                    iCodeMax = Convert.ToInt32(dataView[0]["@BillMaxID"].ToString().TrimEnd());
                    return iCodeMax.ToString();
                }
            }
            // An empty string signals a service error or an empty result.
            return "";
        }

        /// <summary>
        /// 按每级编码规则生成编码并拼接为单据编码
        /// </summary>
        /// <param name="dataTable"></param>
        private void SetCategoryLevelFormat(DataTable dataTable)
        {
            string controlName = "";
            string codingFormat = "";
            int fieldNameType = 0;
            int codingControlLength = 0;
            string strConstText = "";
            string strCodeText = "";
            string fieldName = "";
            string strCode = "";
            string strBillCode = "";
            string constText = "";
            object selectedCode = null;
            eFieldNameType type;
            TSEditor editor = null;
            DateTime time;

            if (dataTable == null)
            {
                // With no rule table nothing is written, so the target editor keeps its previous
                // value.
                return;
            }

            foreach (DataRow Row in dataTable.Rows)
            {
                // A null CodingLength becomes 0; FillInCodeFormat then cuts any non-empty level
                // text down to an empty string.
                if (Row["CodingLength"] != DBNull.Value)
                {
                    codingControlLength = Convert.ToInt32(Row["CodingLength"]);
                }
                else
                {
                    codingControlLength = 0;
                }
                strConstText = Row["FillInSymbol"].ToString().TrimEnd();
                strCodeText = Row["ReplaceSymbol"].ToString().TrimEnd();
                fieldName = Row["FieldName"].ToString().TrimEnd();
                codingFormat = Row["CodingFormat"].ToString().TrimEnd();
                // A null FieldNameType counts as 0, the fixed-format case.
                fieldNameType = Convert.ToInt32(Row["FieldNameType"] == DBNull.Value ? (object)0 : Row["FieldNameType"]);
                constText = Row["ConstText"].ToString().TrimEnd();
                type = (eFieldNameType)fieldNameType;

                //固定编码格式
                if (fieldNameType == 0)
                {
                    // For a fixed level the CodingFormat text is itself the code: "PO" with length
                    // 4 and fill symbol "0" becomes "00PO".
                    strCode = this.FillInCodeFormat(codingFormat, codingControlLength, strConstText, strCodeText);
                    strBillCode += strCode;
                    continue;
                }

                switch (type)
                {
                    //如果是物品的显示格式
                    //1---ID，2---编码，3---去掉小数点的编码，4---名称
                    case eFieldNameType.NCodeFormat:
                        editor = this.GetCodingEditor(fieldName, eFieldNameType.NCodeFormat);
                        strCode = "";
                        // Format 1 uses the selected ID, 2 the selected code, 3 the code with dots
                        // removed and 4 the selected name; every branch needs a visible editor
                        // from GetCodingEditor.
                        if (codingFormat == "1" && editor != null)
                        {
                            strCode = editor.SelectedID != null ? editor.SelectedID.ToString().TrimEnd() : "";
                            strCode = this.FillInCodeFormat(strCode, codingControlLength, strConstText, strCodeText);
                        }
                        else if (codingFormat == "2" && editor != null)
                        {
                            strCode = editor.SelectedCode != null ? editor.SelectedCode.ToString().TrimEnd() : "";
                            strCode = this.FillInCodeFormat(strCode, codingControlLength, strConstText, strCodeText);
                        }
                        else if (codingFormat == "3" && editor != null)
                        {
                            selectedCode = editor.SelectedCode;
                            if (selectedCode != null)
                            {
                                strCode = selectedCode.ToString().TrimEnd();
                                // Removing the dots turns "01.02.003" into "0102003" before
                                // padding.
                                strCode = strCode.Replace(".", "");
                            }
                            else
                            {
                                strCode = "";
                            }
                            strCode = this.FillInCodeFormat(strCode, codingControlLength, strConstText, strCodeText);
                        }
                        else if (codingFormat == "4" && editor != null)
                        {
                            strCode = editor.SelectedText != null ? editor.SelectedText.ToString().TrimEnd() : "";
                            strCode = this.FillInCodeFormat(strCode, codingControlLength, strConstText, strCodeText);
                        }
                        else
                        {
                            // With an unknown format or no visible editor, the replacement symbol
                            // is appended alone, with no padding or truncation.
                            strCode = strCode + strCodeText;
                        }
                        strBillCode += strCode;
                        break;

                    //如果是日期的显示格式
                    case eFieldNameType.DateFormat:
                        editor = this.GetCodingEditor(fieldName, eFieldNameType.DateFormat);
                        // The stored value is turned into text and parsed back to a DateTime, so
                        // an empty value skips formatting and falls through to padding or the
                        // replacement symbol.
                        strCode = (editor != null && editor.Value4DB != null) ? editor.Value4DB.ToString().TrimEnd() : "";
                        if (strCode != "")
                        {
                            time = Convert.ToDateTime(strCode);
                            // ConstText serves as the custom .NET date format for this level.
                            strCode = time.ToString(constText);
                            // In a .NET custom format "/" is the culture's date separator, so a
                            // culture using "-" prints dashes; swapping them back keeps the slash
                            // the rule asked for.
                            if (constText.Contains("/"))
                            {
                                strCode = strCode.Replace("-", "/");
                            }
                        }
                        strCode = this.FillInCodeFormat(strCode, codingControlLength, strConstText, strCodeText);
                        strBillCode += strCode;
                        break;

                    //如果是流水号
                    case eFieldNameType.CodingSeq:
                        // A SerialCode of "#" is padded with "#" whatever the rule's fill symbol,
                        // so length 5 gives "#####".
                        if (SerialCode == "#")
                        {
                            strCode = this.FillInCodeFormat(SerialCode, codingControlLength, "#", strCodeText);
                        }
                        else
                        {
                            strCode = this.FillInCodeFormat(SerialCode, codingControlLength, strConstText, strCodeText);
                        }
                        strBillCode += strCode;
                        break;
                    default:
                        break;
                }
            }

            // The target column comes from the panel's BillClassID; SetEditorValue is called even
            // when the name is empty.
            controlName = this.ColumnNameBillClassID(BillClassID);
            this.SetEditorValue(controlName, strBillCode);
            // PageParms receives the code only under a non-empty name, overwriting an existing
            // entry or adding a new one.
            if (this.PageParms.ContainsKey(controlName))
            {
                if (controlName != "")
                {
                    this.PageParms[controlName] = strBillCode;
                }
            }
            else if (controlName != "")
            {
                this.PageParms.Add(controlName, strBillCode);
            }
        }

        /// <summary>
        /// 判断当前单据类型是否启用单据编码规则
        /// </summary>
        /// <returns></returns>
        private bool ShowEditor()
        {
            // Without a _BizObjID page parameter, "0" is passed to the permission lookup.
            string bizObjID = "0";
            DataTable dt;
            if (this.PageParms.ContainsKey("_BizObjID"))
            {
                bizObjID = this.PageParms["_BizObjID"];
            }
            dt = CommonHelper.PermissionBDBillClassID(bizObjID);
            // The returned table's DefaultView is filtered to the panel's own bill class.
            dt.DefaultView.RowFilter = "BDBillClassID=" + BillClassID;
            if (dt.DefaultView.Count <= 0)
            {
                return false;
            }
            // A missing row or a null flag both mean the rule is not in use.
            if (dt.DefaultView[0]["UseBillCodingRule"] != DBNull.Value)
            {
               return Convert.ToBoolean(dt.DefaultView[0]["UseBillCodingRule"]);
            }
            return false;
        }

        /// <summary>
        /// 根据BillClassID的值确定单据名称的列名称
        /// </summary>
        /// <param name="BillClassID"></param>
        /// <returns></returns>
        private string ColumnNameBillClassID(int BillClassID)
        {
            // Fixed IDs map straight to a column name, and several IDs share one, such as the
            // stock bills mapping to StockBillName.
            switch (BillClassID)
            {
                case 2: return "BillCoding";
                case 3: return "PurchaseOrderCoding";
                case 7: return "InvoiceName";
                case 8: return "ReceiveName";
                case 9: return "PaymentName";
                case 11: return "InvoiceName";
                case 12: return "VerificationName";
                case 21: return "BillCoding";
                case 29: return "ChargeApplicationName";
                case 30: return "ARPBillName";
                case 33: return "MaterialName";
                case 101: return "StockBillName";
                case 102: return "StockBillName";
                case 103: return "StockBillName";
                case 104: return "StockBillName";
                case 107: return "StockBillName";
                case 108: return "StockBillName";
                case 109: return "StockBillName";
                case 121: return "StockBillName";
                case 122: return "StockBillName";
                case 123: return "StockBillName";
                case 124: return "StockBillName";
                case 127: return "StockBillName";
                case 128: return "StockBillName";
                case 129: return "StockBillName";
                case 133: return "StockBillName";
                case 201: return "InvoiceName";
                case 202: return "InvoiceName";
                case 210: return "ProductionTaskName";
                case 211: return "ProductionTaskName";
                case 212: return "ProductionTaskName";
                case 214: return "PutMeterialName";
                case 300: return "BillCoding";
            }

            // This test reads the panel's BillClassID property rather than the parameter and is
            // reached only for IDs outside the switch.
            if (this.BillClassID == 39)
            {
                return "DispatchInformName";
            }

            string columnName = "";
            int returnValues = 0;
            enDataProxyError proxyError = enDataProxyError.None;
            string strErrorMsg = "";
            int intErrLine = 0;
            DataView dataView = null;
            // Any other class takes its column name from BillCodingName in the BDBillClass table.
            dataView = WSSynCaller.DirectQuery("select BillCodingName from dbo.BDBillClass where BDBillClassID = " + BillClassID, "",
                ref returnValues, ref proxyError, ref strErrorMsg, ref intErrLine);
            // The call status is handed to WinFunction.ParseDBReturn before the view is read.
            WinFunction.ParseDBReturn(returnValues, proxyError, strErrorMsg, intErrLine);
            if (dataView.Count > 0)
            {
                columnName = dataView[0]["BillCodingName"].ToString().TrimEnd();
            }
            // An empty string comes back when the class has no BDBillClass row.
            return columnName;
        }
        #endregion

        #region 私有方法

        /// <summary>
        /// 根据字段名和字段类型获取页面上可见的编辑器
        /// </summary>
        /// <param name="fieldName">字段名</param>
        /// <param name="type">字段类型</param>
        /// <returns>编辑器，未找到时为null</returns>
        private TSEditor GetCodingEditor(string fieldName, eFieldNameType type)
        {
            DataTable configTable = this.FieldConfigTable;
            string editorName = "";
            TSEditor editor = null;
            // For field "Supplier" the candidates are "SupplierID", "Supplier" and "SupplierName"
            // in that order, and the first one that is visible in FieldConfigTable wins.
            if (type == eFieldNameType.NCodeFormat)
            {
                //依次查找ID字段、原字段、名称字段
                for (int i = 0; i < 3; i++)
                {
                    if (i == 0)
                    {
                        editorName = fieldName + "ID";
                    }
                    else if (i == 1)
                    {
                        editorName = fieldName;
                    }
                    else
                    {
                        editorName = fieldName + "Name";
                    }
                    // A field counts only when its config row has Visible = 1; a hidden field is
                    // skipped as if absent.
                    configTable.DefaultView.RowFilter = "FieldName='" + editorName + "' and Visible = 1";
                    if (configTable.DefaultView.Count > 0)
                    {
                        editor = (TSEditor)this.GetEditor(editorName);
                        return editor;
                    }
                }
            }
            else if (type == eFieldNameType.DateFormat)
            {
                // Date levels look up only the exact field name.
                editorName = fieldName;
                configTable.DefaultView.RowFilter = "FieldName='" + editorName + "' and Visible = 1";
                if (configTable.DefaultView.Count > 0)
                {
                    editor = (TSEditor)this.GetEditor(editorName);
                }
            }
            // Null means no visible editor matched, or the type is neither code-item nor date.
            return editor;
        }

        /// <summary>
        /// 按编码长度填充或截取编码
        /// </summary>
        /// <param name="code">编码内容</param>
        /// <param name="codingLength">编码长度</param>
        /// <param name="fillInSymbol">填充符</param>
        /// <param name="replaceSymbol">编码为空时的替代符</param>
        /// <returns></returns>
        private string FillInCodeFormat(string code, int codingLength, string fillInSymbol, string replaceSymbol)
        {
            int codeLength = code.Length;
            string fillText = "";
            int symbolLength = fillInSymbol.Length;
            int fillLength = 0;
            // Padding happens when a non-empty code is shorter than the length, or when the code
            // is empty but a fill symbol exists, which fills the whole length, for example "####"
            // for length 4 and "#".
            if ((codeLength < codingLength && codeLength != 0) || (codeLength == 0 && fillInSymbol != ""))
            {
                fillLength = codingLength - codeLength;
                // When the gap fits inside the symbol, only its first characters are used: gap 2
                // with symbol "abc" gives "ab".
                if (fillLength <= symbolLength)
                {
                    fillText = fillInSymbol.Substring(0, fillLength);
                }
                else
                {
                    // The symbol is repeated gap minus symbol length plus one times, which always
                    // reaches the gap, and is then cut to the gap: gap 4 with "ab" repeats three
                    // times to "ababab" and is cut to "abab".
                    for (int i = 0; i <= fillLength - symbolLength; i++)
                    {
                        fillText += fillInSymbol;
                    }
                    if (fillText.Length > fillLength - symbolLength)
                    {
                        fillText = fillText.Substring(0, fillLength);
                    }
                }
                // Fill text always goes on the left, so "12" with length 6 and symbol "0" becomes
                // "000012".
                return fillText + code;
            }
            if (codeLength == 0)
            {
                // An empty code with an empty fill symbol yields the replacement symbol unchanged.
                return replaceSymbol;
            }
            // Codes at or over the length are cut from the left: "ABCDEFG" with length 4 becomes
            // "ABCD".
            return code.Substring(0, codingLength);
        }

        #endregion
    }
}
