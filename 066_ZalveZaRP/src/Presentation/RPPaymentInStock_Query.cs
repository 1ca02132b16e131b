/*
 * Runs the query page for paying purchase stock-in bills, on top of a permission-aware query base.
 * OnPerformQuery adds the filter control's quick condition and an externally set custom condition
 * to the criteria the base query receives. CustomAction handles toolbar actions. For adding a
 * payment or generating an advance payment, it reads the checked result rows, validates them, and
 * joins their bill numbers into comma lists. It then opens a dialog page with those values or,
 * when generateDirectly is set, runs a stored procedure directly, and re-queries when data may
 * have changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ZalveZa.Adapter;
using ZalveZa.RP.Adapter;
using ZalveZa.BaseType;
using ZalveZa.Helper;
using ZalveZa.Presentation;
using ZalveZa.AppConfig;
using ZalveZa.IUI;
using ZalveZa.PageCommon.PageCommonHelper;

namespace ZalveZa.RP.Presentation
{
    /// <summary>
    /// 功能描述：采购入库单付款查询
    /// </summary>
    public class RPPaymentInStock_Query : ZalveZa.Presentation.PresentationQueryPerm
    {
        public RPPaymentInStock_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        #region 字段

        /// <summary>
        /// Extra condition added to the grid criteria on every query; an empty string means no
        /// extra condition.
        /// </summary>
        private string customCriteria = "";//自定义查询条件
        /// <summary>
        /// Supplies QuickCriteria to each query and is read without a null check, so it must be
        /// assigned before the first query runs.
        /// </summary>
        private ZalveZa.RP.Controls.RPPaymentManagerFilter paymentManagerFilter;//付款管理过滤
        /// <summary>
        /// Resolved lazily on the first CustomAction call by casting AdapterResult; it is used to
        /// read the checked rows.
        /// </summary>
        private RPPaymentInStock_Result resultAdapter;//查询结果适配器
        /// <summary>
        /// When true, btnGenAdvancePayment creates the advance payment through a stored procedure
        /// instead of opening the add page.
        /// </summary>
        internal bool generateDirectly;//直接生成预付款
        /// <summary>
        /// When true, btnAddPayment skips all selection checks and opens the add page with empty
        /// bill lists and supplier ID 0.
        /// </summary>
        internal bool skipSelectionCheck;//不检查所选单据

        #endregion

        #region 属性

        /// <summary>
        /// 自定义查询条件
        /// </summary>
        internal string CustomCriteria
        {
            // Write-only: callers set the condition and only OnPerformQuery reads the field.
            set
            {
                customCriteria = value;
            }
        }

        /// <summary>
        /// 付款管理过滤
        /// </summary>
        public ZalveZa.RP.Controls.RPPaymentManagerFilter PaymentManagerFilter
        {
            // Write-only; callers must set it before any query, because OnPerformQuery
            // dereferences the field.
            set
            {
                paymentManagerFilter = value;
            }
        }

        #endregion

        #region Query方法
        /// <summary>
        /// 重写执行查询的方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPerformQuery(ZalveZa.Presentation.PerformQueryEventArgs e)
        {
            string fieldsCriteria = e.FieldsCriteria;//界面的条件
            string gridCriteria = e.GridCriteria;//页面组合的查询条件
            int pageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;

            // The quick condition is wrapped in parentheses and joined with "and", so its own "or"
            // clauses cannot widen the page conditions. For example, "A=1" plus quick "B=2 or C=3"
            // gives "A=1 and (B=2 or C=3) ".
            string tempCriteria = paymentManagerFilter.QuickCriteria;
            if (tempCriteria != "")
            {
                if (fieldsCriteria != "")
                {
                    fieldsCriteria += " and";
                }
                fieldsCriteria += " (" + tempCriteria + ") ";
            }

            // The custom condition goes into the grid criteria, not the field criteria, using the
            // same parenthesised "and" join.
            if (customCriteria != "")
            {
                if (gridCriteria != "")
                {
                    gridCriteria += " and";
                }
                gridCriteria += " (" + customCriteria + ") ";
            }

            // A new argument object carries the combined criteria; the paging values pass through
            // unchanged.
            base.OnPerformQuery(new ZalveZa.Presentation.PerformQueryEventArgs(fieldsCriteria, gridCriteria, pageIndex, toFirstPage, toLastPage));
        }

        #endregion

        #region 自定义Action方法

        /// <summary>
        /// 自定义Action方法
        /// </summary>
        /// <param name="strAction"></param>
        protected override void CustomAction(string strAction)
        {
            // If AdapterResult is not an RPPaymentInStock_Result, the cast yields null and reading
            // the selection below throws.
            if (resultAdapter == null)
            {
                resultAdapter = AdapterResult as RPPaymentInStock_Result;
            }
            // The base class handles the action first. The selection is then read for every
            // action, even those that ignore it.
            base.CustomAction(strAction);

            #region 生成付款通用操作

            System.Collections.Generic.List<DataRow> datas = resultAdapter.ReadSelectedCheckBox();

            //模块日志
            string moduleLog;
            // A "_ModuleLog" page parameter overrides the default module log label, and the result
            // is passed to every page opened here.
            if (PageParms.ContainsKey("_ModuleLog"))
            {
                moduleLog = PageParms["_ModuleLog"];
            }
            else
            {
                moduleLog = "供应链_应付管理";
            }

            #region 添加付款单

            if (strAction == "btnAddPayment")
            {
                long supplierNCodeID = 0;   //供应商ID
                string stockBillNoStr = ""; //采购入库单号 
                string otherPaymentNoStr = ""; //其它付款单号

                if (!skipSelectionCheck)
                {
                    #region 检查供应商及金额正负

                    // signAmount keeps the first nonzero amount, and a negative product means
                    // opposite signs. For example, 100 then -50 gives -5000, which is rejected.
                    // Zero amounts never fail, and signAmount stays 0 until a nonzero amount
                    // appears.
                    decimal signAmount = 0m;
                    foreach (DataRow row in datas)
                    {
                        //供应商
                        if (row["SupplierNCodeID"] != DBNull.Value)
                        {
                            // Zero means no supplier has been seen yet. Rows with a null supplier
                            // are not compared, so they pass alongside any supplier.
                            if (supplierNCodeID == 0)
                            {
                                supplierNCodeID = Convert.ToInt64(row["SupplierNCodeID"]);
                            }
                            else if (supplierNCodeID != Convert.ToInt64(row["SupplierNCodeID"]))
                            {
                                WinFunction.ShowNormalMessage("请选择同一个供应商的采购入库单进行付款！");
                                return;
                            }
                        }

                        //应付金额
                        decimal tempAmount = row["HeaderTotalAmount"] != DBNull.Value ? Convert.ToDecimal(row["HeaderTotalAmount"]) : 0;
                        if (signAmount * tempAmount < 0)
                        {
                            WinFunction.ShowNormalMessage("所选单据金额正负必须一致！");
                            return;
                        }
                        if (signAmount == 0)
                        {
                            signAmount = tempAmount;
                        }
                    }

                    #endregion

                    #region 已付款及未审价单据

                    // These lists hold bill numbers to leave out of the payment: fully paid bills
                    // and bills with IsApprovePrice 0. A bill may be added twice, which only
                    // matters for Contains.
                    List<long> stockBillNoList = new List<long>();
                    List<long> otherPaymentNoList = new List<long>();
                    string paidBillNames = "";
                    string unapprovedBillNames = "";

                    foreach (DataRow row in datas)
                    {
                        // Rows carrying neither a stock bill number nor an other-payment number
                        // play no part in the checks or the number lists.
                        if (row["StockBillNo"] == DBNull.Value && row["OtherPaymentNo"] == DBNull.Value)
                        {
                            continue;
                        }

                        long tempStockBillNo = row["StockBillNo"] != DBNull.Value ? Convert.ToInt64(row["StockBillNo"]) : 0;//单行采购入库单No
                        long tempOtherPaymentNoID = row["OtherPaymentNo"] != DBNull.Value ? Convert.ToInt64(row["OtherPaymentNo"]) : 0;//单行其它付款单No
                        // Convert.ToInt16 throws on DBNull, so every selected row must have a
                        // non-null IsApprovePrice.
                        short tempIsApprovePrice = Convert.ToInt16(row["IsApprovePrice"]);//单行是否保留差价
                        string tempBillName = row["BillName"].ToString().TrimEnd();

                        decimal tempTheStockAmount = row["HeaderTotalAmount"] != DBNull.Value ? Convert.ToDecimal(row["HeaderTotalAmount"]) : 0;//单行应付金额
                        decimal tempGenAmount = row["GenPaymentTotalAmount"] != DBNull.Value ? Convert.ToDecimal(row["GenPaymentTotalAmount"]) : 0;

                        //已全部付款
                        if (tempTheStockAmount == tempGenAmount)
                        {
                            // The stock bill number takes precedence; the other-payment number is
                            // recorded only when the row has no stock bill number.
                            if (tempStockBillNo != 0)
                            {
                                stockBillNoList.Add(tempStockBillNo);
                            }
                            else if (tempOtherPaymentNoID != 0)
                            {
                                otherPaymentNoList.Add(tempOtherPaymentNoID);
                            }
                            if (tempBillName != "")
                            {
                                if (paidBillNames != "")
                                {
                                    paidBillNames += "";
                                }
                                paidBillNames += "[" + tempBillName + "]";
                            }
                        }

                        //未保留差价
                        if (tempIsApprovePrice == 0)
                        {
                            if (tempStockBillNo != 0)
                            {
                                stockBillNoList.Add(tempStockBillNo);
                            }
                            else if (tempOtherPaymentNoID != 0)
                            {
                                otherPaymentNoList.Add(tempOtherPaymentNoID);
                            }
                            if (tempBillName != "")
                            {
                                if (unapprovedBillNames != "")
                                {
                                    unapprovedBillNames += "";
                                }
                                unapprovedBillNames += "[" + tempBillName + "]";
                            }
                        }

                        //已生成预付款
                        if (row["AdvancePaymentNo"] != DBNull.Value)
                        {
                            WinFunction.ShowNormalMessage(String.Format("", tempBillName));
                            return;
                        }
                    }

                    #endregion

                    #region 验证提示语

                    // Each group gets its own confirmation, and declining either one cancels.
                    // Accepting continues, but those bills stay excluded from the number lists.
                    if (paidBillNames != "")
                    {
                        if (WinFunction.ShowConfirmMessage("" + paidBillNames) != DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    if (unapprovedBillNames != "")
                    {
                        if (WinFunction.ShowConfirmMessage("" + unapprovedBillNames) != DialogResult.Yes)
                        {
                            return;
                        }
                    }

                    #endregion

                    #region 采购入库单编号、其它付款单号

                    // Joins the numbers of rows not in the exclusion lists. For example, stock
                    // bills 11, 12 and 13 with 12 fully paid give "11,13".
                    foreach (DataRow row in datas)
                    {
                        //采购入库单编号
                        if (row["StockBillNo"] != DBNull.Value && !stockBillNoList.Contains(Convert.ToInt64(row["StockBillNo"])))
                        {
                            if (stockBillNoStr != "")
                            {
                                stockBillNoStr += ",";
                            }
                            stockBillNoStr += row["StockBillNo"].ToString();
                        }
                        //其它付款单号
                        if (row["OtherPaymentNo"] != DBNull.Value && !otherPaymentNoList.Contains(Convert.ToInt64(row["OtherPaymentNo"])))
                        {
                            if (otherPaymentNoStr != "")
                            {
                                otherPaymentNoStr += ",";
                            }
                            otherPaymentNoStr += row["OtherPaymentNo"].ToString();
                        }
                    }

                    #endregion
                }

                //构造页面传递参数
                string[] parms = new string[] { "41001", "_PageStatus", "_Add", "_BizObjID", "10202", "_ModuleLog", moduleLog + "",
                    "StockBillNoStr", stockBillNoStr, "OtherPaymentNoStr", otherPaymentNoStr, "DefaultSupplierNCodeID", supplierNCodeID.ToString() };
                // The first array entry selects the page and the remaining entries alternate name
                // and value. The add page receives the supplier and both number lists.
                IPageApp page = RequestPage.GetPageByURLParams(parms);
                RequestPage.ShowDialogPage(page);
                // The page is checked after the dialog closes, and the grid re-queries only if the
                // page reports changed data.
                if (page.IsDataDirty)//打开详细页面，如果数据有变化，刷新表格
                {
                    this.PerformQuery();
                }
                return;
            }
            #endregion

            #region 付款单列表

            if (strAction == "btnPaymentList")
            {
                // The payment list opens limited to payments that have a supplier.
                string[] parms = new string[] { "41003", "_BizObjID", "10202", "_ModuleLog", moduleLog + "",
                    "CustomCriteria", " SupplierNCodeID is not null " };
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(parms));
                return;
            }
            #endregion

            #region 添加其它付款

            // The other-payment and advance-payment pages below open empty and use no selected
            // rows.
            if (strAction == "btnOtherPayment")
            {
                string[] parms = new string[] { "41008", "_PageStatus", "_Add", "_BizObjID", "11097", "_ModuleLog", moduleLog + "" };
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(parms));
                return;
            }
            #endregion

            #region 其它付款列表

            if (strAction == "btnOtherPaymentList")
            {
                string[] parms = new string[] { "41009", "_BizObjID", "11097", "_ModuleLog", moduleLog + "" };
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(parms));
                return;
            }
            #endregion

            #region 添加预付款
            if (strAction == "btnAddAdvancePayment")
            {
                string[] parms = new string[] { "41010", "_PageStatus", "_Add", "_BizObjID", "11099", "_ModuleLog", moduleLog + "" };
                RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(parms));
                return;
            }
            #endregion

            #region 生成预付款（由采购入库单中选择）
            if (strAction == "btnGenAdvancePayment")
            {
                string stockBillNoStr = ""; //采购入库单号 
                decimal totalAmount = 0m; //应付金额合计
                string billNames = string.Empty; //单据名称
                long supplierNCodeID = 0;   //供应商ID

                #region 检查所选单据

                // Each check stops the action at the first failing row with a message, so later
                // rows are not examined.
                foreach (DataRow row in datas)
                {
                    if (row["StockBillNo"] == DBNull.Value && row["OtherPaymentNo"] == DBNull.Value)
                    {
                        continue;
                    }

                    //只能是采购入库单
                    if (row["BDBillClassID"] != DBNull.Value)
                    {
                        if (row["BDBillClassID"].ToString().Trim() != "102")
                        {
                            WinFunction.ShowNormalMessage("只能将采购入库单转为预付款！");
                            return;
                        }
                    }

                    string tempBillName = row["BillName"] != DBNull.Value ? row["BillName"].ToString().TrimEnd() : "";
                    if (!string.IsNullOrWhiteSpace(tempBillName))
                    {
                        billNames += String.Format("", tempBillName);
                    }

                    //同一供应商
                    if (row["SupplierNCodeID"] != DBNull.Value)
                    {
                        // Same supplier rule as in btnAddPayment: zero means unset, and rows with
                        // a null supplier are not compared.
                        if (supplierNCodeID == 0)
                        {
                            supplierNCodeID = Convert.ToInt64(row["SupplierNCodeID"]);
                        }
                        else if (supplierNCodeID != Convert.ToInt64(row["SupplierNCodeID"]))
                        {
                            WinFunction.ShowNormalMessage("请选择同一个供应商的采购入库单进行付款！");
                            return;
                        }
                    }

                    //已付款或已生成预付款
                    decimal tempGenAmount = row["GenPaymentTotalAmount"] != DBNull.Value ? Convert.ToDecimal(row["GenPaymentTotalAmount"]) : 0;
                    // Any nonzero generated payment amount or an existing advance payment rejects
                    // the row, so only untouched bills can be converted.
                    if (tempGenAmount != 0 || row["AdvancePaymentNo"] != DBNull.Value)
                    {
                        WinFunction.ShowNormalMessage(String.Format("", tempBillName));
                        return;
                    }

                    //应付金额必须为负
                    decimal tempTheStockAmount = row["HeaderTotalAmount"] != DBNull.Value ? Convert.ToDecimal(row["HeaderTotalAmount"]) : 0;
                    // Only negative totals are accepted, so totalAmount is negative and is negated
                    // later. For example, -30 and -20 sum to -50, giving a payment amount of 50.
                    if (tempTheStockAmount >= 0)
                    {
                        WinFunction.ShowNormalMessage("所选单据金额必须为负！");
                        return;
                    }
                    totalAmount += tempTheStockAmount;

                    //采购入库单编号
                    if (row["StockBillNo"] != DBNull.Value)
                    {
                        if (stockBillNoStr != "")
                        {
                            stockBillNoStr += ",";
                        }
                        stockBillNoStr += row["StockBillNo"].ToString();
                    }
                }

                // Stops when no selected row supplied a stock bill number, including when nothing
                // was selected.
                if (stockBillNoStr == "")
                {
                    WinFunction.ShowNormalMessage("请选择需要转成预付款单的单据！");
                    return;
                }

                #endregion

                string description = String.Format("", billNames);

                if (generateDirectly)
                {
                    #region 表结构
                    // Builds the one-row parameter table for the stored procedure; columns left
                    // unassigned hold DBNull.
                    DataTable dataTable = new DataTable();
                    dataTable.Columns.Add("SessionID", typeof(long));//会话ID
                    dataTable.Columns.Add("PaymentNo", typeof(long));//付款单ID
                    dataTable.Columns.Add("PaymentName", typeof(string));//付款单名称
                    dataTable.Columns.Add("PaymentType", typeof(byte));//付款类型
                    dataTable.Columns.Add("SupplierNCodeID", typeof(long));//供应商ID
                    dataTable.Columns.Add("DepartmentNCodeID", typeof(long));//部门ID
                    dataTable.Columns.Add("AccountNCodeID", typeof(long));//银行账户ID
                    dataTable.Columns.Add("RPBalInitUnPaymentedAmount", typeof(decimal));//初始化应付预付余额表未付款金额
                    dataTable.Columns.Add("OriginalPaymentAmount", typeof(decimal));//原币付款金额
                    dataTable.Columns.Add("PaymentAmount", typeof(decimal));//本币付款金额
                    dataTable.Columns.Add("OriginalDiscountAmount", typeof(decimal));//折扣金额原币
                    dataTable.Columns.Add("DiscountAmount", typeof(decimal));//折扣金额本币
                    dataTable.Columns.Add("DiscountRate", typeof(float));//折扣率
                    dataTable.Columns.Add("DiscountSubjectID", typeof(int));//折扣科目ID
                    dataTable.Columns.Add("Description", typeof(string));//摘要
                    dataTable.Columns.Add("IsAutoGen", typeof(byte));//是否是单据生成的付款
                    dataTable.Columns.Add("MarkUser", typeof(string));
                    dataTable.Columns.Add("MarkUserNCodeID", typeof(long));
                    dataTable.Columns.Add("BillDate", typeof(DateTime));//单据日期
                    dataTable.Columns.Add("PurchaseOrderNo", typeof(long));//采购订单NO
                    dataTable.Columns.Add("FundBookID", typeof(long));//帐套ID
                    dataTable.Columns.Add("SettlementNCodeID", typeof(long));
                    dataTable.Columns.Add("CustomDescription", typeof(string));//客商描述
                    dataTable.Columns.Add("CurrentAdvancePayment", typeof(decimal));//当前预付款
                    dataTable.Columns.Add("CurrentShouldPayAmount", typeof(decimal));//当前应付金额
                    dataTable.Columns.Add("CustomerNCodeID", typeof(long));//客户ID
                    dataTable.Columns.Add("StockBillNoStr", typeof(string));//要付款的采购入库单号
                    #endregion

                    #region 表头赋值
                    DataRow dr = dataTable.NewRow();
                    // The session ID is passed to the stored procedure with the row.
                    dr["SessionID"] = ZalveZa.AppConfig.Settings.SessionID;
                    dr["PaymentType"] = (byte)2;//现金
                    // Values are assigned as strings and rely on the DataColumn type conversion to
                    // long, decimal and DateTime.
                    dr["SupplierNCodeID"] = supplierNCodeID.ToString();//供应商
                    // All four amount columns get the negated total, so the payment amount is
                    // positive.
                    dr["OriginalPaymentAmount"] = (-totalAmount).ToString();
                    dr["PaymentAmount"] = (-totalAmount).ToString();
                    dr["OriginalDiscountAmount"] = (-totalAmount).ToString();
                    dr["DiscountAmount"] = (-totalAmount).ToString();
                    dr["StockBillNoStr"] = stockBillNoStr;
                    dr["Description"] = description;//摘要
                    dr["DiscountRate"] = 100f;
                    dr["BillDate"] = DateTime.Now.ToString("yyyy-MM-dd");
                    dataTable.Rows.Add(dr);
                    dataTable.AcceptChanges();
                    #endregion

                    DataView dv = null;
                    DataSet ds = null;
                    string returnValue = string.Empty;
                    // ExecuteSP fills ds and returnValue; a non-empty returnValue ends the action
                    // without further messages or a re-query.
                    ClientExcuteSQL.ExecuteSP(1020211, dataTable, ref dv, ref ds, ref returnValue);
                    if (!string.IsNullOrWhiteSpace(returnValue))
                    {
                        return;
                    }

                    // Reads the generated payment name from the first row of the first returned
                    // table, so the procedure must return that column.
                    string paymentName = ds.Tables[0].Rows[0]["@PaymentName"].ToString();
                    WinFunction.ShowNormalMessage(String.Format("", paymentName));
                    // Re-queries so the converted bills show their new advance payment and drop
                    // out of later conversions.
                    this.PerformQuery();
                    return;
                }

                //构造页面传递参数
                string[] parms = new string[] { "41010", "_PageStatus", "_Add", "_BizObjID", "11099", "_ModuleLog", moduleLog + "",
                    "SupplierNCodeID", supplierNCodeID.ToString(), "OriginalPaymentAmount", (-totalAmount).ToString(),
                    "StockBillNoStr", stockBillNoStr, "Description", "此单据由采购入库单转成" };
                // Without direct generation, the advance payment add page opens pre-filled with
                // the supplier, the positive amount and the stock bill list.
                IPageApp page = RequestPage.GetPageByURLParams(parms);
                RequestPage.ShowDialogPage(page);
                // As with adding a payment, the grid re-queries only when the dialog reports
                // changed data.
                if (page.IsDataDirty)//打开详细页面，如果数据有变化，刷新表格
                {
                    this.PerformQuery();
                }
            }
            #endregion

            #endregion

        }
        #endregion

    }
}
