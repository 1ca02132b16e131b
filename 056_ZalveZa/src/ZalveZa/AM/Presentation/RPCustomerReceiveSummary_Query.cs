/*
 * Reshapes a customer receivable query result into one summary row per customer, and adds
 * parameter columns to the result grid's column configuration. OnHandleQueryResult walks the raw
 * rows, starts a summary row whenever CustomerNCodeID changes, and places each row's amounts into
 * opening, period, discount or closing columns according to AccountBillType. The new view is then
 * handed to the base class. OnGetResultConfigData, for four business object IDs, loads a parameter
 * list once through GetResult, which caches it in resultTable. It then either appends "DoorParm_"
 * column definitions after the highest visible ShowSeq, or, if those columns exist with a blank
 * DataType, fills in their caption, type and format. CustomAction sets isPreview, and
 * GetBOMCatetoryDetail merges one service result per ID into a single view.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using CYSAREX.Data.Contants;
using ZalveZa.Data;
using ZalveZa.Presentation;
using ZalveZa.Helper;
using ZalveZa.PE;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZalveZa.AppShop;
using System.Data.SqlTypes;

#endregion Using

namespace ZalveZa.AM.Presentation
{
    /// <summary>
    /// RPCustomerReceiveSummary_Query 类定义客户结账单默认查询的查询界面类
    /// 当列表显示结果时调用该类中的HandleQueryResult函数，进行自定义的客户化工作。
    /// 在这个类中也可以进行列表配置项的客户化操作。
    /// </summary>
    public partial class RPCustomerReceiveSummary_Query : PresentationQuery
    {
        #region 字段
        //预览标志
        private int isPreview;
        //查询结果
        private DataView resultTable;
        #endregion 字段

        #region Override PresentationQuery
        /// <summary>
        /// Rebuilds the result as one row per customer before the base class processes it.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            // Rows are read through the view's underlying Table, so any filter or sort on the
            // incoming view is bypassed and rows are taken in table order.
            DataView queryResultData = (DataView)args.ResultData;

            // Each summary column belongs to one section of the statement: opening balance, period
            // activity, closing balance, or the accumulated discount.
            DataTable customerResult = new DataTable();
            customerResult.Columns.Add("CustomerRegionNCodeName", typeof(string));
            customerResult.Columns.Add("CustomerNCodeID", typeof(long));
            customerResult.Columns.Add("CustomerNCode", typeof(string));
            customerResult.Columns.Add("CustomerNCodeName", typeof(string));
            customerResult.Columns.Add("BalInitShouldReceiveRemainder", typeof(decimal));
            customerResult.Columns.Add("BalInitAdvanceReceive", typeof(decimal));
            customerResult.Columns.Add("BalInitRemainder", typeof(decimal));
            customerResult.Columns.Add("ShouldReceiveAmount", typeof(decimal));
            customerResult.Columns.Add("AdvanceRecieveAmount", typeof(decimal));
            customerResult.Columns.Add("ReceiveAmount", typeof(decimal));
            customerResult.Columns.Add("TerminalShouldReceiveRemainder", typeof(decimal));
            customerResult.Columns.Add("TerminalAdvanceReceive", typeof(decimal));
            customerResult.Columns.Add("TerminalRemainder", typeof(decimal));
            customerResult.Columns.Add("OriginalDiscountAmount", typeof(decimal));

            // newRow, currentCustomerNCodeID and discountAmount carry state from one raw row to
            // the next. Rows of one customer must be adjacent: IDs 5,5,7,5 yield three summary
            // rows, not two.
            DataRow newRow = null;
            long currentCustomerNCodeID = 0;
            decimal discountAmount = 0;
            foreach (DataRow oneRow in queryResultData.Table.Rows)
            {
                long customerNCodeID = Convert.ToInt64(oneRow["CustomerNCodeID"]);
                // A new customer ID adds a summary row, copies the customer's identity columns
                // into it and resets the running discount.
                if (currentCustomerNCodeID != customerNCodeID)
                {
                    newRow = customerResult.NewRow();
                    customerResult.Rows.Add(newRow);
                    currentCustomerNCodeID = customerNCodeID;
                    discountAmount = 0;
                    newRow["CustomerRegionNCodeName"] = oneRow["CustomerRegionNCodeName"];
                    newRow["CustomerNCodeID"] = oneRow["CustomerNCodeID"];
                    newRow["CustomerNCode"] = oneRow["CustomerNCode"];
                    newRow["CustomerNCodeName"] = oneRow["CustomerNCodeName"];
                }

                // The bill type decides which columns a raw row fills. Types other than 0, 30, 99
                // and 100 are ignored. A second row of the same type overwrites the earlier
                // values, except for discounts, which add up.
                int accountBillType = Convert.ToInt32(oneRow["AccountBillType"]);
                switch (accountBillType)
                {
                    case 0:
                        newRow["BalInitShouldReceiveRemainder"] = oneRow["OriginalEndDateShouldReceiveBal"];
                        newRow["BalInitAdvanceReceive"] = oneRow["AdvanceAmount"];
                        // The net opening balance is the receivable minus the advance, so 1000
                        // receivable with 200 advance gives 800.
                        newRow["BalInitRemainder"] = Convert.ToDecimal(oneRow["OriginalEndDateShouldReceiveBal"]) - Convert.ToDecimal(oneRow["AdvanceAmount"]);
                        break;
                    case 30:
                        // DBNull converts to an empty string, so a null discount adds nothing, but
                        // the column still receives the running total. For example, 50, then null,
                        // then 30 leaves 80.
                        if (oneRow["DiscountAmount"].ToString() != "")
                        {
                            discountAmount = discountAmount + Convert.ToDecimal(oneRow["DiscountAmount"]);
                        }
                        newRow["OriginalDiscountAmount"] = discountAmount;
                        break;
                    case 99:
                        newRow["ShouldReceiveAmount"] = oneRow["OriginalShouldReceiveBal"];
                        newRow["AdvanceRecieveAmount"] = oneRow["AdvanceAmount"];
                        newRow["ReceiveAmount"] = oneRow["OriginalActualReceivedAmount"];
                        break;
                    case 100:
                        newRow["TerminalShouldReceiveRemainder"] = oneRow["OriginalEndDateShouldReceiveBal"];
                        newRow["TerminalAdvanceReceive"] = oneRow["AdvanceAmount"];
                        // The closing balance is computed the same way as the opening one, from
                        // the type-100 row's end-date balance and advance.
                        newRow["TerminalRemainder"] = Convert.ToDecimal(oneRow["OriginalEndDateShouldReceiveBal"]) - Convert.ToDecimal(oneRow["AdvanceAmount"]);
                        break;
                }
            }
            // Downstream display and the base handler see only the per-customer summary view, not
            // the raw rows.
            args.ResultData = customerResult.DefaultView;

            base.OnHandleQueryResult(args);
        }
        #endregion Override PresentationQuery

        #region 自定义函数

        #region 自定义函数-取得配置方案的属性明细

        /// <summary>
        /// 根据入参的多个配置方案主键，
        /// 取得配置方案使用的属性、单据分类属性
        /// </summary>
        /// <param name="bomHeaderIDstr"></param>
        /// <returns></returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private DataView GetBOMCatetoryDetail(List<string> bomHeaderIDstr)
        {
            // allTable stays null if the list is empty, and the method then returns null.
            DataTable allTable = null;
            for (int i = 0, iUpper = bomHeaderIDstr.Count; i < iUpper; i++)
            {
                #region 创建多个配置方案的属性字段
                #region 变量-历史遗留
                //返回值
                int returnValue = 0;
                //状态代码
                enDataProxyError enProxyStates = default(enDataProxyError);
                //返回错误消息
                string errorMessage = "";
                //代理返回日志ID
                int enProxylogID = 0;
                // 代理返回结果集
                DataTable inWallTable = null;
                // out
                DataView outDataView = null;
                DataSet outDataSet = null;
                //DataRow逐行操作
                DataRow inNewRow = null;
                #endregion 变量-历史遗留

                #region 配置函数主键
                // Every iteration calls the same fixed service function, sending it a one-row IN
                // table.
                int functionPK = 85201;
                #endregion 配置函数主键

                #region IN表
                inWallTable = new DataTable("IN");
                // The SessionID and LoginName columns are declared but not filled here; only
                // BOMHeaderIDstr gets the current list entry.
                inWallTable.Columns.Add("SessionID", typeof(Int64));
                inWallTable.Columns.Add("LoginName", typeof(string));
                inWallTable.Columns.Add("BOMHeaderIDstr", typeof(string));
                inNewRow = inWallTable.NewRow();
                inNewRow["BOMHeaderIDstr"] = bomHeaderIDstr[i];

                #region WSSynCaller用的方法调用
                inWallTable.Rows.Add(inNewRow);
                // AcceptChanges marks the added row as unchanged before the table is passed to the
                // service call.
                inWallTable.AcceptChanges();
                #endregion WSSynCaller用的方法调用
                #endregion IN表

                //WSSynCaller调用的方法
                DataView returnTable = WSSynCaller.Execute(functionPK, inWallTable, "", ref outDataView, ref outDataSet, ref returnValue, ref enProxyStates, ref errorMessage, ref enProxylogID);
                // Each call's return code, state and message go to ParseDBReturn before the
                // returned view is used.
                WinFunction.ParseDBReturn(returnValue, enProxyStates, errorMessage);
                if (allTable == null)
                {
                    allTable = returnTable.ToTable();
                }
                else
                {
                    // Later results are merged into the table copied from the first call, so the
                    // returned view combines the rows for every requested ID.
                    allTable.Merge(returnTable.ToTable());
                }
                #endregion 创建多个配置方案的属性字段
            }
            if (allTable != null)
                return allTable.DefaultView;
            else
                return null;
        }
        #endregion

        #region 预览报表
        /// <summary>
        /// RPCustomerReceiveSummary_Query.CustomAction
        /// </summary>
        /// <param name="strAction">分成各种类型进行处理</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void CustomAction(string strAction)
        {
            //一般处理
            base.CustomAction(strAction);

            #region 动作的具体处理
            // Base handling has already run for every action. Only these two action names change
            // the flag, and any other action leaves isPreview as it was.
            switch (strAction)
            {
                case "btnPreViewAccount":           //预览借方账户
                    {
                        // The account-preview button sets the flag to 1, and the plain preview
                        // sets it to 0.
                        isPreview = 1;
                        break;
                    }
                case "Preview": // 预览
                    {
                        isPreview = 0;
                        break;
                    }
            }
            #endregion
        }
        #endregion
        #endregion 自定义函数

        /// <summary>
        /// RPCustomerReceiveSummary_Query.PresentationQuery.OnRequestReportArgsReady
        /// </summary>
        /// <param name="args">OnRequestReportArgsReady参数</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void OnRequestReportArgsReady(RequestReportArgs args)
        {
            //一般处理
            base.OnRequestReportArgsReady(args);
        }

        #region 属性字段组
        #region 取得查询结果和配置方案字段明细的合集
        /// <summary>
        /// RPCustomerReceiveSummary_Query.GetResult
        /// </summary>
        /// <returns>查询结果</returns>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private DataView GetResult()
        {
            #region 逻辑-第一次加载-未加载查询结果
            //在不为空的情况下，则不重复加载
            if (resultTable == null)
            {
                //返回值
                int returnValue = 0;
                //状态代码
                enDataProxyError enProxyStates = default(enDataProxyError);
                //返回错误消息
                string errorMessage = "";

                // The parameter list is fetched only on the first call and then reused from
                // resultTable, so later calls return the same view without querying again.
                resultTable = WSSynCaller.GetOnePage(false, 34900, "", ref returnValue, ref enProxyStates, ref errorMessage);
                // The return values from GetOnePage are checked straight away, before the cached
                // view is returned.
                WinFunction.ParseDBReturn(returnValue, enProxyStates, errorMessage);
            }
            #endregion 逻辑-第一次加载-未加载查询结果
            return resultTable;
        }
        #endregion 取得查询结果和配置方案字段明细的合集
        #endregion 属性字段组

        #region 激活查询结果客户化配置项
        /// <summary>
        /// RPCustomerReceiveSummary_Query.PresentationQuery.OnGetResultConfigData
        /// </summary>
        /// <param name="args">OnGetResultConfigData参数</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void OnGetResultConfigData(GetResultConfigDataArgs args)
        {
            //一般处理
            base.OnGetResultConfigData(args);

            //只有指定的业务对象才追加属性字段
            if (BizObjID != 839 && BizObjID != 840 && BizObjID != 868 && BizObjID != 876)
            {
                // Configuration for any other business object is left exactly as the base class
                // produced it.
                return;
            }
            // Without adapter criteria, no parameter columns are added or updated.
            if (AdapterCriteria == null)
            {
                return;
            }

            //获得查询结果
            DataView result = GetResult();
            // An empty parameter list leaves the configuration untouched.
            if (result.Count <= 0)
            {
                return;
            }

            //当前Result属性字段
            int bomDoorParmID = Convert.ToInt32(result[0]["BOMDoorParmID"]);
            //Result字段名
            string FieldName = "DoorParm_" + bomDoorParmID.ToString();
            //获得等配置的结果集
            DataTable resultConfigTable = (DataTable)args.ResultConfigData;
            //取得DataTable中的DataRow group
            DataRow[] rowsBOM = resultConfigTable.Select("FieldName='" + FieldName + "'");

            // Whether the first parameter's column exists decides the branch. For a BOMDoorParmID
            // of 12, a missing "DoorParm_12" row means every parameter column is appended. An
            // existing row with a blank DataType means the existing columns are updated instead.
            if (rowsBOM.Length == 0)
            {
                #region 绑定查询结果和配置方案的配置
                //取得最大展示排列序号
                int varSeqNo = 0;
                // The temporary view only looks up the largest ShowSeq among visible columns, so
                // new columns are ordered after them. A maximum of 15 gives new columns 16, 17 and
                // so on.
                using (DataView visibleConfig = new DataView(resultConfigTable))
                {
                    //先移除未激活和隐藏的行
                    visibleConfig.RowFilter = "Visible<>0";
                    visibleConfig.Sort = "ShowSeq desc";
                    // The filter drops rows with Visible = 0, and the descending sort puts the
                    // largest ShowSeq at index 0.
                    varSeqNo = Convert.ToInt32(visibleConfig[0]["ShowSeq"]);
                }

                // One configuration row is appended per parameter, in the order of the cached
                // result.
                for (int targetRow = 0, iUpper = result.Count; targetRow < iUpper; targetRow++)
                {
                    DataRowView oneConfig = result[targetRow];
                    bomDoorParmID = Convert.ToInt32(oneConfig["BOMDoorParmID"]);
                    // The column caption is the parameter name with trailing spaces trimmed.
                    string CustomerName = oneConfig["BOMParmName"].ToString().TrimEnd();
                    FieldName = "DoorParm_" + bomDoorParmID.ToString();
                    // Sequence numbers are incremented before use, so no new column reuses the
                    // current maximum.
                    varSeqNo++;

                    DataRow newConfigRow = resultConfigTable.NewRow();
                    newConfigRow["FieldName"] = FieldName;
                    newConfigRow["FieldCaption"] = CustomerName;
                    #region 展示序号
                    newConfigRow["ShowSeq"] = varSeqNo;
                    #endregion 展示序号
                    // New columns are shown and not summed.
                    newConfigRow["Visible"] = 1;
                    newConfigRow["Visibility"] = 1;
                    newConfigRow["ColumnNeedSum"] = 0;
                    #region 是否冻结
                    //固定不冻结
                    newConfigRow["Frozen"] = 0;
                    #endregion 是否冻结
                    #region 是否为空-默认允许为空
                    // The remaining flags make the column read-only in every document state, not
                    // frozen, not printed, not a total or group field, and without a search
                    // prompt.
                    newConfigRow["CanBeEmpty"] = 1;
                    #endregion 是否为空-默认允许为空
                    newConfigRow["ReadOnly"] = 1;
                    newConfigRow["ReadOnly_VersionDone"] = 1;
                    newConfigRow["ReadOnly_Approved"] = 1;
                    newConfigRow["ReadOnly_Completed"] = 1;
                    newConfigRow["ReadOnly_Canceled"] = 1;
                    //默认不可编辑
                    newConfigRow["TextBoxReadOnly"] = 1;
                    newConfigRow["IsAlternatingColumn"] = 0;
                    #region 是否隐藏相同
                    newConfigRow["AlternatingSameHide"] = 0;
                    #endregion 是否隐藏相同
                    #region 是否支持打印
                    newConfigRow["PrintDisplay"] = 0;
                    #endregion 是否支持打印
                    #region 是否统计列
                    newConfigRow["IsTotalTextField"] = 0;
                    #endregion 是否统计列
                    #region 是否分组项
                    newConfigRow["IsGroupField"] = 0;
                    #endregion 是否分组项
                    #region 有无搜索条件
                    newConfigRow["HasPrompt"] = 0;
                    #endregion 有无搜索条件
                    // The configuration table is changed in place, so rows added here appear in
                    // the grid configuration held by args.
                    resultConfigTable.Rows.Add(newConfigRow);
                }
                #endregion 绑定查询结果和配置方案的配置
            }
            else if (rowsBOM[0]["DataType"].ToString().TrimEnd() == "")
            {
                #region 列表客户化配置
                // This branch iterates the full underlying table of the parameter result,
                // bypassing any filter on the cached view.
                using (DataView allResult = new DataView(result.Table))
                {
                    foreach (DataRowView oneConfig in allResult)
                    {
                        bomDoorParmID = Convert.ToInt32(oneConfig["BOMDoorParmID"]);
                        string CustomerName = oneConfig["BOMParmName"].ToString().TrimEnd();
                        string formatString = oneConfig["FormatString"].ToString().TrimEnd();
                        //当前Result字段类别
                        int queryDoorParm = 0;
                        // A DBNull type leaves queryDoorParm at 0, which falls to the default type
                        // below.
                        if (oneConfig["DoorParmDBType"] != System.DBNull.Value)
                        {
                            queryDoorParm = Convert.ToInt32(oneConfig["DoorParmDBType"]);
                        }
                        FieldName = "DoorParm_" + bomDoorParmID.ToString();

                        //数据类型
                        string DataType;
                        // Codes 1 to 4 map to boolean, ID, quantity and small date types. Any
                        // other code, including 0, is treated as a description column.
                        switch (queryDoorParm)
                        {
                            case 1:
                                DataType = "t_Bool";
                                break;
                            case 2:
                                DataType = "t_BigID";
                                break;
                            case 3:
                                DataType = "t_Qty";
                                break;
                            case 4:
                                DataType = "t_DTSmall";
                                break;
                            default:
                                DataType = "t_nDesc";
                                break;
                        }

                        // Each parameter's own column row is looked up again. Parameters that have
                        // no column in the configuration are skipped.
                        rowsBOM = resultConfigTable.Select("FieldName='" + FieldName + "'");
                        if (rowsBOM.Length == 0)
                        {
                            continue;
                        }
                        // The caption, data type and format are written into the existing
                        // configuration row. Because DataType is then no longer blank, a later
                        // pass takes neither branch and leaves the configuration unchanged.
                        rowsBOM[0]["FieldCaption"] = CustomerName;
                        rowsBOM[0]["DataType"] = DataType;
                        rowsBOM[0]["FormatString"] = formatString;
                    }
                }
                #endregion 列表客户化配置
            }
        }
        #endregion 激活查询结果客户化配置项
    }
}
