/*
 * Builds the text message for an approved invoice. GetSMS loads the invoice rows, the door
 * parameters and a message template chosen from the invoice's dispatch and in-stock status. It
 * expands each {...} group of the template once per invoice row through GetSMSField, fills the
 * remaining [...] fields from the first row through ReplaceBillField, and wraps the result in the
 * template's start and end text. Both helpers scan brackets the same way: text outside brackets is
 * copied, and a [name] matching a column is replaced by that column's value.
 */
using System;
using System.Data;
using System.Text;
using System.Collections;
using ZalveZa.Helper;
using ZalveZa.Data;
using CYSAREX.Data.Contants;

namespace ZalveZa.BD
{
    /// <summary>
    /// 设置短信内容
    /// </summary>
    public class SetSMSContent
    {
        /// <summary>
        /// 获取短信内容
        /// </summary>
        /// <param name="lInvoiceNo"></param>
        public string GetSMS(long lInvoiceNo, out long lCustomerNCodeID)
        {
            int iReturnValue = 0;
            enDataProxyError enDataProxyErrorObj = 0;
            string sMsg = "";

            string sWhere = "";
            DataTable dtBOM = null;
            string sBOMContext;
            DataRow drBOM;
            int i;
            string sBOMText = "";
            DataTable dtSourceBOMParam, dtSMS;
            DataRow drSMS;
            string sBOMValue, sBOMPerfix, sBOMEnd;
            Stack stackBomText;
            string sTemp;
            int iInStockStatus, iDispatchStatus, iOrderType;
            char cTemp;
            string sBOMDoorHeaderID;
            string sSMSContent;

            lCustomerNCodeID = 0;
            // A zero invoice number returns an empty string and leaves the customer ID at 0.
            if (lInvoiceNo == 0)
                return string.Empty;

            iReturnValue = 0;
            enDataProxyErrorObj = 0;
            sMsg = "";
            // Only rows of this invoice with ApproveStatus 2 are read, so an unapproved invoice
            // yields no rows and an empty message.
            sWhere = "InvoiceNo = " + lInvoiceNo.ToString()+" and ApproveStatus = 2";

            // 获取订单确认单信息
            DataView dv = WSSynCaller.GetOnePage(false, 1000000, sWhere, ref iReturnValue, ref enDataProxyErrorObj, ref sMsg);
            WinFunction.ParseDBReturn(iReturnValue, enDataProxyErrorObj, sMsg);
            dtBOM = dv.ToTable();
            sSMSContent = "";
            if (dtBOM.Rows.Count <= 0)
                return sSMSContent;
            // Status and customer fields come from the first row only, while the brace groups
            // later use every row.
            drBOM = dtBOM.Rows[0];

            // 入库状态
            sTemp = drBOM["InvoiceInStockStatus"] == DBNull.Value ? "" : drBOM["InvoiceInStockStatus"].ToString().TrimEnd();
            // A null or blank status counts as 0; non-numeric text makes Convert.ToInt32 throw.
            iInStockStatus = Convert.ToInt32(sTemp == "" ? "0" : sTemp);

            // 发货状态
            sTemp = drBOM["InvoiceDispatchStatus"] == DBNull.Value ? "" : drBOM["InvoiceDispatchStatus"].ToString().TrimEnd();
            iDispatchStatus = Convert.ToInt32(sTemp == "" ? "0" : sTemp);

            sTemp = drBOM["CustomerNCodeID"] == DBNull.Value ? "" : drBOM["CustomerNCodeID"].ToString().TrimEnd();
            lCustomerNCodeID = Convert.ToInt64(sTemp == "" ? "0" : sTemp);

            iOrderType = 0;
            // Dispatch status wins over in-stock status. For example, dispatch 2 with in-stock 2
            // gives order type 2, dispatch 1 with in-stock 2 gives 1, and anything else gives 0.
            if (iDispatchStatus == 2)
                iOrderType = 2;
            else if (iInStockStatus == 2)
                iOrderType = 1;
            else
                iOrderType = 0;

            // 获取门参数
            sBOMDoorHeaderID = drBOM["BOMDoorHeaderID"].ToString().TrimEnd();
            iReturnValue = 0;
            enDataProxyErrorObj = 0;
            sMsg = "";
            sWhere = "";
            // Without a door header the filter "1=2" matches nothing, so the parameter table is
            // empty and every DoorParm_ field expands to an empty string.
            if (sBOMDoorHeaderID != "")
                sWhere = "BOMDoorHeaderID = " + sBOMDoorHeaderID;
            else
                sWhere = "1=2";
            DataView dv1 = WSSynCaller.GetOnePage(false, 34901, sWhere, ref iReturnValue, ref enDataProxyErrorObj, ref sMsg);
            WinFunction.ParseDBReturn(iReturnValue, enDataProxyErrorObj, sMsg);
            dtSourceBOMParam = dv1.ToTable();

            // 获取短信格式
            iReturnValue = 0;
            enDataProxyErrorObj = 0;
            sMsg = "";
            sWhere = "";
            sWhere = "OrderType = " + iOrderType.ToString();
            DataView dv2 = WSSynCaller.GetOnePage(false, 1009801, sWhere, ref iReturnValue, ref enDataProxyErrorObj, ref sMsg);
            WinFunction.ParseDBReturn(iReturnValue, enDataProxyErrorObj, sMsg);
            dtSMS = dv2.ToTable();
            // With no template for this order type the result is empty, but lCustomerNCodeID has
            // already been set from the invoice.
            if (dtSMS.Rows.Count <= 0)
                return sSMSContent;
            drSMS = dtSMS.Rows[0];

            // SMSFormulaField holds the body with {...} row groups and [...] fields; SMSStart and
            // SMSEnd are added unscanned around the finished body.
            sBOMContext = drSMS["SMSFormulaField"].ToString().TrimEnd();
            sBOMPerfix = drSMS["SMSStart"].ToString().TrimEnd();
            sBOMEnd = drSMS["SMSEnd"].ToString().TrimEnd();

            stackBomText = new Stack();
            sBOMText = "";
            //解析Formulafield
            for (i = 0; i < sBOMContext.Length; i++)
            {
                cTemp = sBOMContext[i];
                // 左大括号
                if (cTemp == '{')
                {
                    // The text built so far is saved, so a nested group's expansion lands inside
                    // its enclosing group. That enclosing group is then expanded again per row.
                    stackBomText.Push(sBOMText);
                    sBOMText = "{";
                    continue;
                }
                // 右大括号，按明细行展开
                if (cTemp == '}')
                {
                    // Drops the leading '{' marker; the closing '}' is never appended, so only the
                    // group's inner text is expanded.
                    sTemp = sBOMText.Substring(1, sBOMText.Length - 1);
                    sBOMValue = GetSMSField(dtBOM, dtSourceBOMParam, sTemp);
                    sBOMText = stackBomText.Pop().ToString() + sBOMValue;
                    continue;
                }
                // 非大括号
                sBOMText = sBOMText + cTemp;
            }

            // Fields left outside any brace group are filled from the first invoice row.
            sSMSContent = ReplaceBillField(dtBOM, sBOMText);
            sSMSContent = sBOMPerfix + sSMSContent + sBOMEnd;

            return sSMSContent;
        }

        /// <summary>
        /// 用单据第一行的字段值替换[]中的字段名
        /// </summary>
        private string ReplaceBillField(DataTable dtBill, string sText)
        {
            string sReturn = "";
            DataRow drBill;
            StringBuilder sbReturn, sbField;
            bool bFlag;//[ 后的状态
            int i, iLength;
            char cTemp;
            string sValue, sField, sLast;
            DateTime dtValue;
            decimal decimalValue;

            // An empty table leaves sReturn empty, so the whole text is discarded rather than
            // returned unfilled.
            if (dtBill.Rows.Count > 0)
            {
                drBill = dtBill.Rows[0];
                sbReturn = new StringBuilder();
                sbField = new StringBuilder();
                bFlag = false;
                iLength = sText.Length;
                for (i = 0; i < iLength; i++)
                {
                    cTemp = sText[i];
                    // 左中括号
                    if (cTemp == '[')
                    {
                        // Reaching '[' flushes any buffered literal text to the output and starts
                        // collecting a field name.
                        bFlag = true;
                        sbReturn.Append(sbField.ToString());
                        sbField.Remove(0, sbField.Length);
                        continue;
                    }
                    // 非中括号
                    if (cTemp != ']')
                    {
                        sbField.Append(cTemp);
                        continue;
                    }
                    // 右中括号
                    sField = sbField.ToString();
                    // If the name is not a column, or ']' came without a preceding '[', the buffer
                    // is kept. The name text is later emitted as plain text without its brackets,
                    // e.g. "[Foo]" becomes "Foo".
                    if (bFlag && dtBill.Columns.Contains(sField))
                    {
                        sValue = drBill[sField].ToString().TrimEnd();
                        // Dates are reformatted with ToShortDateString, so their appearance
                        // follows the current culture.
                        if ((sField == "BillDate" || sField == "CustomerRequireDate") && sValue != "")
                        {
                            dtValue = Convert.ToDateTime(sValue);
                            sValue = dtValue.ToShortDateString();
                        }
                        if ((sField == "OriginalGenReceivedAmount" || sField == "OriginalInvoiceAmount") && sValue != "")
                        {
                            // Amounts that round to a whole number print without decimals,
                            // otherwise with two. For example, 12.004 gives 1200 after ×100 and
                            // rounding, so it prints "12", while 12.5 prints "12.50".
                            if (decimal.Round(Convert.ToDecimal(sValue) * 100) % 100 == 0)
                            {
                                decimalValue = Convert.ToDecimal(sValue);
                                sValue = decimalValue.ToString("0");
                            }
                            else
                            {
                                decimalValue = Convert.ToDecimal(sValue);
                                sValue = decimalValue.ToString("0.00");
                            }
                        }
                        sbReturn.Append(sValue);
                        sbField.Remove(0, sbField.Length);
                    }
                    // Resetting the flag makes a later ']' without a new '[' leave the buffer as
                    // literal text.
                    bFlag = false;
                }
                // Flushes text after the last bracket, including any unmatched field name.
                sbReturn.Append(sbField.ToString());
                sReturn = sbReturn.ToString();
            }

            if (sReturn.Length <= 0)
                return sReturn;

            // A trailing comma, semicolon or period, ASCII or full-width, becomes the full-width
            // full stop. Text ending in the "，\n" that GetSMSField appends ends with a newline and
            // is left unchanged.
            sLast = sReturn.Substring(sReturn.Length - 1);
            if (sLast == "," || sLast == "，" || sLast == ";" || sLast == "；" || sLast == ".")
            {
                sReturn = sReturn.Substring(0, sReturn.Length - 1) + "。";
            }
            return sReturn;
        }

        /// <summary>
        /// 按单据每一行替换[]中的字段名，逐行拼接
        /// </summary>
        private string GetSMSField(DataTable dtBill, DataTable dtSourceBOMParam, string strField)
        {
            string strReturn = "";
            int iRow, iRowCount;
            DataRow drBill;
            StringBuilder sbLine, sbField;
            bool bFlag;//[ 后的状态
            int l, iLength;
            char cTemp;
            string sBOMValue, sFieldName;
            decimal decimalInvoice;
            DataTable dtSourceBOMParam1;

            // Each invoice row produces one line from the same group text; a table with no rows
            // returns an empty string.
            iRowCount = dtBill.Rows.Count;
            for (iRow = 0; iRow < iRowCount; iRow++)
            {
                drBill = dtBill.Rows[iRow];
                sbLine = new StringBuilder();
                sbField = new StringBuilder();
                bFlag = false;
                iLength = strField.Length;
                for (l = 0; l < iLength; l++)
                {
                    cTemp = strField[l];
                    // 左中括号
                    if (cTemp == '[')
                    {
                        bFlag = true;
                        sbLine.Append(sbField.ToString());
                        sbField.Remove(0, sbField.Length);
                        continue;
                    }
                    // 非中括号
                    if (cTemp != ']')
                    {
                        sbField.Append(cTemp);
                        continue;
                    }
                    // 右中括号
                    sFieldName = sbField.ToString();
                    if (bFlag)
                    {
                        // A real column is checked first, so a column whose name starts with
                        // "DoorParm_" is never looked up as a door parameter.
                        if (dtBill.Columns.Contains(sFieldName))
                        {
                            sBOMValue = drBill[sFieldName].ToString().TrimEnd();
                            switch (sFieldName)
                            {
                                // These numeric columns use the same whole-number-or-two-decimals
                                // rule as the invoice amounts.
                                case "OriginalBillPrice":
                                case "OriginalTotalAmount":
                                case "DiscountRate":
                                case "OriginalDiscountAmount":
                                case "InvoiceQty":
                                    if (sBOMValue != "")
                                    {
                                        if (decimal.Round(Convert.ToDecimal(sBOMValue) * 100) % 100 == 0)
                                        {
                                            decimalInvoice = Convert.ToDecimal(sBOMValue);
                                            sBOMValue = decimalInvoice.ToString("0");
                                        }
                                        else
                                        {
                                            decimalInvoice = Convert.ToDecimal(sBOMValue);
                                            sBOMValue = decimalInvoice.ToString("0.00");
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                            sbLine.Append(sBOMValue);
                            sbField.Remove(0, sbField.Length);
                        }
                        else if (sFieldName.StartsWith("DoorParm_"))
                        {
                            // Filtering a copy leaves the RowFilter of the passed table's own
                            // default view untouched across rows and fields.
                            DataView dv = dtSourceBOMParam.Copy().DefaultView;
                            // Single quotes are doubled so the code stays one string literal
                            // inside the RowFilter expression.
                            dv.RowFilter = "BOMParmCode = '" + sFieldName.Substring(9).Replace("'", "''") + "'";
                            dtSourceBOMParam1 = (DataTable)(dv.ToTable());
                            // When the parameter code is not found, the field expands to an empty
                            // string.
                            if (dtSourceBOMParam1.Rows.Count <= 0)
                                sBOMValue = "";
                            else
                                sBOMValue = dtSourceBOMParam1.Rows[0]["BOMDoorParmValue"].ToString().TrimEnd();
                            sbLine.Append(sBOMValue);
                            sbField.Remove(0, sbField.Length);
                        }
                    }
                    // An unrecognised name stays in the buffer and is emitted as plain text
                    // without brackets, as in ReplaceBillField.
                    bFlag = false;
                }
                sbLine.Append(sbField.ToString());
                // Every row's line, including the last, ends with a full-width comma and a
                // newline.
                strReturn = strReturn + sbLine.ToString() + "，\n";
            }

            return strReturn;
        }
    }
}
