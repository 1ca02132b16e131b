/*
 * Builds the text of a customer SMS from an invoice and a stored template, then queues it for
 * sending. SendSMS splits and de-duplicates a comma-separated list of invoice numbers and calls
 * GetSMS for each one. GetSMS loads the approved invoice rows and the template that matches the
 * message type. It expands each {…} block once per invoice row with BuildDetailExpression, and
 * fills the remaining [Column] fields from the first row with ReplaceFieldExpression.
 * GetSafeIdList keeps only the numeric IDs before they go into a filter string. SendSMS then gets
 * the customer's name and phone from the caller's dictionary and submits one row per invoice to
 * proxy call 1009807.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace ZalveZa.SM
{
    public class SetSMSContent
    {
        /// <summary>
        /// Returns an empty string when the invoice number is 0, when no approved rows match, or
        /// when no template exists for the order type. lCustomerNCodeID is set from the first
        /// invoice row, and stays 0 if the method returns before that point.
        /// </summary>
        public string GetSMS(long lInvoiceNo, string InvoiceDetailIDstr, string strSendMsgType, out long lCustomerNCodeID)
        {
            int iReturn_Value;
            CYSAREX.Data.Contants.enDataProxyError enReturn_Status;
            string strReturn_Content;
            string strSql_Str;
            int iOrderType = 2;
            lCustomerNCodeID = 0;
            if (lInvoiceNo == 0)
            {
                return string.Empty;
            }
            iReturn_Value = 0;
            enReturn_Status = 0;
            strReturn_Content = "";
            // Maps the message type to a template OrderType: "OutStock" gives 2, "ReceiveAll"
            // gives 1, and any other value, including null, gives 0.
            if (strSendMsgType == "OutStock")
            {
                iOrderType = 2;
            }
            else if (strSendMsgType == "ReceiveAll")
            {
                iOrderType = 1;
            }
            else //ReceiveItemChange
            {
                iOrderType = 0;
            }

            // With detail IDs, the filter is narrowed to those lines. Non-numeric entries are
            // dropped first, so "12, x,7" becomes "InvoiceDetailID in (12,7)". Only rows with
            // ApproveStatus 2 are read.
            if (InvoiceDetailIDstr != "")
            {
                strSql_Str = "InvoiceNo = " + lInvoiceNo.ToString() + " and InvoiceDetailID in (" + GetSafeIdList(InvoiceDetailIDstr) + ") and ApproveStatus = 2";
            }
            else
            {
                strSql_Str = "InvoiceNo = " + lInvoiceNo.ToString() + " and ApproveStatus = 2";
            }

            //Invoice
            System.Data.DataView dataViewInvoice = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1000000, strSql_Str,
            ref iReturn_Value, ref enReturn_Status, ref strReturn_Content);

            // ParseDBReturn is given the status fields filled in by the proxy call, before the
            // returned view is used.
            ZalveZa.Helper.WinFunction.ParseDBReturn(iReturn_Value, enReturn_Status, strReturn_Content);
            DataTable invoiceDataTable = dataViewInvoice.ToTable();

            string returnExpress = "";
            if (invoiceDataTable.Rows.Count <= 0)
            {
                // 如果没有单据，同样返回一个空字符串
                return returnExpress;
            }

            DataRow rowInvoice = invoiceDataTable.Rows[0];

            // A DBNull or blank status is read as "0". Any other text must parse as an integer, or
            // Convert throws.
            int iInStockStatus = Convert.ToInt32(rowInvoice["InvoiceInStockStatus"] == DBNull.Value || rowInvoice["InvoiceInStockStatus"].ToString().TrimEnd(new char[] { }) == "" ? "0" : rowInvoice["InvoiceInStockStatus"].ToString().TrimEnd(new char[] { }));
            int iDispatchStatus = Convert.ToInt32(rowInvoice["InvoiceDispatchStatus"] == DBNull.Value || rowInvoice["InvoiceDispatchStatus"].ToString().TrimEnd(new char[] { }) == "" ? "0" : rowInvoice["InvoiceDispatchStatus"].ToString().TrimEnd(new char[] { }));

            // 取出customerID
            lCustomerNCodeID = Convert.ToInt64(rowInvoice["CustomerNCodeID"] == DBNull.Value || rowInvoice["CustomerNCodeID"].ToString().TrimEnd(new char[] { }) == "" ? "0" : rowInvoice["CustomerNCodeID"].ToString().TrimEnd(new char[] { }));

            // The ref status fields are reset so the result of the invoice query does not carry
            // over into the template query.
            iReturn_Value = 0;
            enReturn_Status = 0;
            strReturn_Content = "";
            strSql_Str = "OrderType = " + iOrderType.ToString();

            //SMS
            System.Data.DataView SMSdataview = ZalveZa.Data.WSSynCaller.GetOnePage(false, 1009801, strSql_Str,
            ref iReturn_Value, ref enReturn_Status, ref strReturn_Content);

            ZalveZa.Helper.WinFunction.ParseDBReturn(iReturn_Value, enReturn_Status, strReturn_Content);
            DataTable dataTableSms = SMSdataview.ToTable();

            //check
            if (dataTableSms.Rows.Count <= 0)
            {
                // 如果没有短信模板，同样返回一个空字符串
                return returnExpress;
            }

            DataRow rowSMS = dataTableSms.Rows[0];

            // A template has three parts. SMSFormulaField is the body that gets expanded, and
            // SMSStart and SMSEnd are added unchanged before and after it.
            string SMSContent = (rowSMS["SMSFormulaField"].ToString()).TrimEnd(new char[] { });
            string SDDstart = (rowSMS["SMSStart"].ToString()).TrimEnd(new char[] { });
            string SMSend = (rowSMS["SMSEnd"].ToString()).TrimEnd(new char[] { });

            // The stack holds the text gathered before each '{'. At the matching '}' that text is
            // popped, and the expanded detail block is appended to it.
            Stack stack = new Stack();

            string tempExpress = "";
            int SMScontentlen = SMSContent.Length;
            for (int SMSindex = 0; SMSindex < SMScontentlen; SMSindex++)          //从SMSExpress中解析SMS
            {
                char temp = SMSContent[SMSindex];
                if (temp == '{')  //找到了一个明细变量的左括号，进行入栈操作
                {
                    stack.Push(tempExpress);
                    tempExpress = "{";
                }
                else if (temp == '}')        //检测到明细变量的右括号, 按明细逐行生成内容
                {
                    // Drops the leading '{' that was stored in tempExpress when the block opened,
                    // which leaves only the inner pattern for BuildDetailExpression.
                    string strtemp = tempExpress.Substring(1, tempExpress.Length - 1);
                    string strDetail = BuildDetailExpression(invoiceDataTable, strtemp);
                    // With body "Items: {[ItemName] x[Qty]} end" and two rows, this step produces
                    // "Items: A x2，\nB x5，\n". The " end" part is then added character by
                    // character.
                    tempExpress = stack.Pop().ToString() + strDetail;
                }
                else
                {
                    tempExpress = tempExpress + temp.ToString();
                }
            }

            // Any [Column] left outside the braces is filled from the first invoice row only.
            returnExpress = ReplaceFieldExpression(invoiceDataTable, tempExpress);
            returnExpress = SDDstart + returnExpress + SMSend;
            return returnExpress;
        }

        #region ReplaceFieldExpression
        /// <summary>
        /// Copies plain text as it is. Each [Name] that matches a column is replaced with that
        /// column's value from row 0. OutStockFactQtySN is replaced with a count of serial numbers
        /// that have SNOuStockStatus 2, taken across every detail row of the table. Any other
        /// unknown name stays in the buffer and comes out without its brackets, so "[Foo]" becomes
        /// "Foo".
        /// </summary>
        private string ReplaceFieldExpression(DataTable dataTable, string strExpress)
        {
            string rtExpression = "";
            if (dataTable.Rows.Count <= 0)
            {
                return rtExpression;
            }

            DataRow row = dataTable.Rows[0];
            StringBuilder express = new StringBuilder();
            StringBuilder express_Item = new StringBuilder();
            bool special_filed_sw = false;
            decimal fDec;
            DateTime dateTime;

            int iExpressLen = strExpress.Length;
            for (int i = 0; i < iExpressLen; i++)
            {
                char temp = strExpress[i];
                // A '[' first flushes the plain text gathered so far to the output, so the buffer
                // then holds only the field name.
                if (temp == '[')
                {
                    special_filed_sw = true;
                    express.Append(express_Item.ToString());
                    express_Item.Remove(0, express_Item.Length);
                }
                else if (temp != ']')
                {
                    express_Item.Append(temp);
                }
                else
                {
                    string tempColumn = express_Item.ToString();
                    if (special_filed_sw && dataTable.Columns.Contains(tempColumn))
                    {
                        string tempSDDExpr = row[tempColumn].ToString().TrimEnd(new char[] { });
                        // These two columns are reformatted as yyyy-MM-dd. The date text then
                        // fails the decimal parse below and is kept as it is.
                        if (tempColumn == "BillDate" || tempColumn == "CustomerRequireDate")
                        {
                            if (!string.IsNullOrWhiteSpace(tempSDDExpr))
                            {
                                dateTime = Convert.ToDateTime(tempSDDExpr);
                                tempSDDExpr = dateTime.ToString("yyyy-MM-dd");
                            }
                        }
                        if (decimal.TryParse(tempSDDExpr, out fDec))
                        {
                            // Trailing zeros are removed by this format, so 12.500 becomes "12.5"
                            // and 3.000 becomes "3".
                            tempSDDExpr = fDec.ToString("0.##########");
                        }
                        express.Append(tempSDDExpr);
                        express_Item.Remove(0, express_Item.Length);
                    }
                    else if (tempColumn == "OutStockFactQtySN")
                    {
                        // 统计已出库的序列号数量
                        string strDetailIDs = "";
                        for (int k = 0; k < dataTable.Rows.Count; k++)
                        {
                            if (strDetailIDs != "")
                            {
                                strDetailIDs = strDetailIDs + ",";
                            }
                            strDetailIDs = strDetailIDs + dataTable.Rows[k]["InvoiceDetailID"].ToString();
                        }
                        // The detail IDs come from every row of the table. View 1013300 is
                        // filtered to serial numbers with SNOuStockStatus 2 on those IDs, and the
                        // number of rows it returns is what gets written.
                        int iSNCount = ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(1013300,
                            "SNOuStockStatus=2 and InvoiceDetailID in (" + GetSafeIdList(strDetailIDs) + ")").Count;
                        express.Append(iSNCount.ToString());
                        express_Item.Remove(0, express_Item.Length);
                    }
                    special_filed_sw = false;
                }
            }
            // Whatever text comes after the last field is appended, including an unmatched name
            // that was never cleared.
            express.Append(express_Item.ToString());
            rtExpression = express.ToString();
            return rtExpression;
        }
        #endregion

        #region BuildDetailExpression
        /// <summary>
        /// Renders the pattern once for each row of the table, using the same field rules as
        /// ReplaceFieldExpression but without the date or serial-number cases. Each rendered row
        /// ends with a full-width comma and a newline. A table with no rows gives an empty string.
        /// </summary>
        private string BuildDetailExpression(DataTable dataTable, string strExpress)
        {
            string rtExpression = "";
            decimal fDec;
            int iRowCount = dataTable.Rows.Count;
            for (int k = 0; k < iRowCount; k++)
            {
                DataRow row = dataTable.Rows[k];
                StringBuilder express_Item = new StringBuilder();
                StringBuilder tempColumn = new StringBuilder();
                bool special_filed_sw = false;

                int iExpressLen = strExpress.Length;
                for (int i = 0; i < iExpressLen; i++)
                {
                    char temp = strExpress[i];
                    if (temp == '[')
                    {
                        special_filed_sw = true;
                        express_Item.Append(tempColumn.ToString());
                        tempColumn.Remove(0, tempColumn.Length);
                    }
                    else if (temp != ']')
                    {
                        tempColumn.Append(temp);
                    }
                    else
                    {
                        string strColumn = tempColumn.ToString();
                        if (special_filed_sw && dataTable.Columns.Contains(strColumn))
                        {
                            string tempSDDExpr = row[strColumn].ToString().TrimEnd(new char[] { });
                            if (decimal.TryParse(tempSDDExpr, out fDec))
                            {
                                tempSDDExpr = fDec.ToString("0.##########");
                            }
                            express_Item.Append(tempSDDExpr);
                            tempColumn.Remove(0, tempColumn.Length);
                        }
                        special_filed_sw = false;
                    }
                }
                express_Item.Append(tempColumn.ToString());
                rtExpression = rtExpression + express_Item.ToString() + "，\n";
            }
            return rtExpression;
        }
        #endregion

        #region GetSafeIdList
        /// <summary>
        /// Splits the list on commas, trims each entry and keeps only those that parse as long. The
        /// kept numbers are joined back with commas. A null or empty input gives "".
        /// </summary>
        private string GetSafeIdList(string strIdList)
        {
            if (string.IsNullOrEmpty(strIdList))
            {
                return "";
            }
            List<string> lstId = new List<string>();
            foreach (string item in strIdList.Split(','))
            {
                long lId;
                if (long.TryParse(item.Trim(), out lId))
                {
                    lstId.Add(lId.ToString());
                }
            }
            return string.Join(",", lstId);
        }
        #endregion

        #region SendSMS
        /// <summary>
        /// Each distinct invoice number gets its own message. The same InvoiceDetailIDstr filter is
        /// used for every invoice. The final notice is shown once after the loop, even if the loop
        /// stopped early.
        /// </summary>
        public void SendSMS(string InvoiceNoStr, string InvoiceDetailIDstr, Dictionary<long, Dictionary<string, string>> dicCustomer, string strSendMsgType)
        {
            // 入库/出库单的客户ID
            long lCustomerNCodeID = 0;

            try
            {
                // 为入库短信发送，拆分订单号多个，若是多个逐个发送
                if (InvoiceNoStr == "" || InvoiceNoStr == ",")
                {
                    return;
                }
                string[] arStr = InvoiceNoStr.Split(',');

                // Removes repeated numbers but keeps the first-seen order, so "5,6,5" sends to
                // invoices 5 and 6 once each.
                List<string> arrlstStr = new  List<string>();
                foreach (var item in arStr)
                {
                    if (!arrlstStr.Contains(item))
                    {
                        arrlstStr.Add(item);
                    }
                }

                foreach (string strInvoiceNo in arrlstStr)
                {
                    // An empty entry stops the whole loop. With "5,,6", invoice 5 is sent, the
                    // error is shown, and 6 is never processed.
                    if (strInvoiceNo == "")
                    {
                        ZalveZa.Helper.WinFunction.ShowErrorMessage("存在错误的订单号，发送中止！");
                        break;
                    }

                    // A non-numeric entry makes Convert throw. The catch below handles it, and the
                    // remaining invoices are not sent.
                    long lInvoiceNo = Convert.ToInt64(strInvoiceNo);

                    // 存储空值
                    lCustomerNCodeID = 0;

                    // 根据短信模板&单据获得短信内容
                    string messageContent = this.GetSMS(lInvoiceNo, InvoiceDetailIDstr, strSendMsgType, out lCustomerNCodeID);

                    // The customer returned by GetSMS must be a key in dicCustomer. If it is not,
                    // including the 0 returned for an empty result, the lookup throws and goes to
                    // the catch.
                    Dictionary<string, string> dicOneCst = dicCustomer[lCustomerNCodeID];

                    string CustomerCode = dicOneCst["CustomerNCodeName"];
                    string MobilePhoneNo = dicOneCst["MobilePhoneNo"];

                    // Builds a one-row input table for proxy call 1009807. Only receiver type 2,
                    // name, phone and content are set. SessionID, LoginID, MobileMsgID and
                    // MsgBookTime stay DBNull.
                    DataTable tbInStock13004 = new DataTable("IN");
                    tbInStock13004.Columns.Add("SessionID", typeof(long));
                    tbInStock13004.Columns.Add("LoginID", typeof(string));
                    tbInStock13004.Columns.Add("MobileMsgID", typeof(long));
                    tbInStock13004.Columns.Add("MsgReceiverType", typeof(int));
                    tbInStock13004.Columns.Add("MsgReceiverName", typeof(string));
                    tbInStock13004.Columns.Add("MobilePhoneNo", typeof(string));
                    tbInStock13004.Columns.Add("MobileMsgContent", typeof(string));
                    tbInStock13004.Columns.Add("MsgBookTime", typeof(DateTime));

                    DataRow rowInStock13004 = tbInStock13004.NewRow();
                    rowInStock13004["MsgReceiverType"] = 2;
                    rowInStock13004["MsgReceiverName"] = CustomerCode;
                    rowInStock13004["MobilePhoneNo"] = MobilePhoneNo;
                    rowInStock13004["MobileMsgContent"] = messageContent;

                    tbInStock13004.Rows.Add(rowInStock13004);
                    // AcceptChanges marks the new row as Unchanged before the table is passed to
                    // Execute.
                    tbInStock13004.AcceptChanges();

                    int iReturn_Value = 0;
                    CYSAREX.Data.Contants.enDataProxyError enReturn_Status = 0;
                    string strReturn_Content = "";
                    System.Data.DataView dvMesssage = null;
                    System.Data.DataSet dsMessage = null;
                    int iQuery_Time_Stamp = 0;

                    ZalveZa.Data.WSSynCaller.Execute(1009807, tbInStock13004, "",
                        ref dvMesssage, ref dsMessage, ref iReturn_Value, ref enReturn_Status, ref strReturn_Content, ref iQuery_Time_Stamp);

                    // The result of each send is checked before moving on to the next invoice.
                    ZalveZa.Helper.WinFunction.ParseDBReturn(iReturn_Value, enReturn_Status, strReturn_Content);
                }

                ZalveZa.Helper.WinFunction.ShowNormalMessage("等待系统后台发送！");
             }
            catch (Exception ex)
            {
                // Any exception from parsing, lookup or a proxy call ends the loop here, and the
                // "等待系统后台发送！" notice is not shown.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
        }
       
        #endregion
    }
}
