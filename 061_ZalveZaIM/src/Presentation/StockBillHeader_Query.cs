/*
 * Runs the stock bill header query page. It narrows the list query from page parameters and picks
 * the edit view for the selected bill. It also handles the custom add buttons and turns some
 * database action errors into a confirmation. After the grid binds, it computes a pricing quantity
 * for each row. Page parameters drive most branches, so one class serves several menu entries and
 * drill-down pages. OnUICreateEdit or CustomAction caches the result adapter in stockBillResult on
 * first use, and both share it afterwards.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ZalveZa.Presentation;
using CYSAREX.Data.Contants;
using ZalveZa.BaseType;
using ZalveZa.AppShop;
using ZalveZa.Data;
using ZalveZa.UIControls;
using ZalveZa.IM.Adapter;
using ZalveZa.Framework;
//using ZalveZa.Config; // unused, and no such namespace
using ZalveZa.IAdapter;
using ZalveZa.Helper;
//using ZalveZa.Utility; // unused; a ZalveZa.Utility namespace would hide the geometry Utility class from ZalveZa.* code
using ZalveZa.UIBase;
using ZalveZa.Adapter;
//using ZalveZa.Grid.Enum; // unused, and no such namespace
using ZalveZa.IM.Presentation.Common;

namespace ZalveZa.IM.Presentation
{
    /// <summary>
    /// 单据通用表示器
    /// </summary>
    public partial class StockBillHeader_Query : PresentationQuery
    {
        /// <summary>
        /// Passes the page parameters and the control collection straight to PresentationQuery; all
        /// behaviour lives in the overrides below.
        /// </summary>
        public StockBillHeader_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        //单据结果适配器
        private StockBillHeader_Result stockBillResult;
        //自定义操作的附加值
        private string strActionValue = "";
        //打印输出时间范围
        private DateTime dateFrom;
        /// <summary>
        /// dateFrom, dateTo and lessThanDate are filled together by GetPrintDateRange. That happens
        /// only when the service returns exactly one row with a non-empty fiscal period id.
        /// </summary>
        private DateTime dateTo;
        private DateTime lessThanDate;
        /// <summary>
        /// Set to true by GetPrintDateRange once the three dates above hold service values; until
        /// then they keep DateTime's default.
        /// </summary>
        private bool blnDateRangeLoaded;

        #region 重载父类的事件
        /// <summary>
        /// 查询事件
        /// </summary>
        /// <param name="e">查询参数</param>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            // Each filter below adds an " and " joiner only when the string already has text, so
            // the first condition never starts with "and".
            string strGridCriteria = e.FieldsCriteria;
            string strFieldsCriteria = e.GridCriteria;

            // The paging values are not changed; they are passed into the rebuilt event args at
            // the end.
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;

            //从下查视图过来的，清除原有条件
            if (this.PageParms.ContainsKey("FromViewDown"))
            {
                // Only the value "1" clears the incoming criteria. Any other value keeps them, and
                // the conditions added below apply in either case.
                if (this.PageParms["FromViewDown"] == "1")
                {
                    strFieldsCriteria = "";
                    strGridCriteria = "";
                }
            }

            if (this.PageParms.ContainsKey("ItemType"))
            {
                //表示是同一个单据中加载 零件和配件单据。
                if (strGridCriteria != "") strGridCriteria += " and ";
                // The parameter value is inserted as it stands, so it must already be a valid
                // literal for the ItemType column.
                strGridCriteria += "ItemType=" + this.PageParms["ItemType"];
            }

            if (this.PageParms.ContainsKey("StockInOutMode")) //有返销返利单该参数
            {
                if (strGridCriteria != "") strGridCriteria += " and ";
                // Bills of class 223 match whatever their StockInOutMode is. Example: ItemType=2
                // and StockInOutMode=1 with empty incoming grid criteria give "ItemType=2 and
                // (StockInOutMode=1 or BDBillClassID = 223 )".
                strGridCriteria += "(StockInOutMode=" + this.PageParms["StockInOutMode"] + " or BDBillClassID = 223 )";
            }

            //一起构造查询条件用于下查
            #region 下查关联条件
            if (this.PageParms.ContainsKey("FromAggregatePage") && this.PageParms["FromAggregatePage"] == "1")
            {
                // FiscalYear, FiscalPeriod and ItemNCodeID are each optional and independent. Each
                // value is trimmed at the end and inserted as-is, so it must already be a numeric
                // literal.
                if (this.PageParms.ContainsKey("FiscalYear") && this.PageParms["FiscalYear"] != null)
                {
                    if (strFieldsCriteria != "") strFieldsCriteria += " and ";
                    strFieldsCriteria += " FiscalYear = " + this.PageParms["FiscalYear"].ToString().TrimEnd();
                }
                if (this.PageParms.ContainsKey("FiscalPeriod") && this.PageParms["FiscalPeriod"] != null)
                {
                    if (strFieldsCriteria != "") strFieldsCriteria += " and ";
                    strFieldsCriteria += " FiscalPeriod = " + this.PageParms["FiscalPeriod"].ToString().TrimEnd();
                }
                if (this.PageParms.ContainsKey("ItemNCodeID") && this.PageParms["ItemNCodeID"] != null)
                {
                    if (strFieldsCriteria != "") strFieldsCriteria += " and ";
                    strFieldsCriteria += " ItemNCodeID = " + this.PageParms["ItemNCodeID"].ToString().TrimEnd();
                }
            }

            // This runs after the aggregate block, so reference mode throws away everything built
            // so far, including the ItemType, StockInOutMode and aggregate conditions. The filters
            // after this region are still appended on top of the reference filter.
            if (this.PageParms.ContainsKey("DownRefMode") && this.PageParms["DownRefMode"] == "1")
            {
                strFieldsCriteria = "";
                strGridCriteria = "";

                if (this.PageParms.ContainsKey("DownRefFilter"))
                {
                    // A null filter leaves both criteria empty, so only the StockBillType,
                    // NoAmountBill and ItemNCodeInfo filters below can narrow the query.
                    if (this.PageParms["DownRefFilter"] != null)
                    {
                        //这个条件是不允许修改的
                        strFieldsCriteria = this.PageParms["DownRefFilter"];
                    }
                }
            }
            #endregion

            if (this.PageParms.ContainsKey("StockBillType"))
            {
                // An empty StockBillType adds no condition.
                if (this.PageParms["StockBillType"] != "")
                {
                    if (strFieldsCriteria != "") strFieldsCriteria += " and ";
                    strFieldsCriteria += " StockBillType = " + this.PageParms["StockBillType"].ToString().TrimEnd();
                }
            }

            if (this.PageParms.ContainsKey("NoAmountBill") && this.PageParms["NoAmountBill"] == "1")
            {
                //只显示有明细总金额为零的单据
                if (strFieldsCriteria != "") strFieldsCriteria += " and ";
                // A bill qualifies if any of its detail lines has TotalAmount = 0.
                strFieldsCriteria += "StockBillNo in (select StockBillNo from dbo.IMStockBillDetail where TotalAmount = 0)";
            }

            // The value goes inside an IN list, so it is expected as comma-separated ids. A blank
            // or whitespace-only value is skipped.
            if (this.PageParms.ContainsKey("ItemNCodeInfo") && !string.IsNullOrWhiteSpace(this.PageParms["ItemNCodeInfo"]))
            {
                if (strFieldsCriteria != "") strFieldsCriteria += " and ";
                strFieldsCriteria += " ItemNCodeID IN (" + this.PageParms["ItemNCodeInfo"] + ") ";
            }

            // The rebuilt arguments replace the incoming ones. Base gets the grid string first and
            // the field string second, with the original paging values.
            base.OnPerformQuery(new PerformQueryEventArgs(strGridCriteria, strFieldsCriteria, toPageIndex, toFirstPage, toLastPage));
        }
        /// <summary>
        /// 重载该事件，创建界面
        /// </summary>
        /// <param name="args"></param>
        protected override void OnUICreateEdit(UICreateEditEventArgs args)
        {
            // For this business object the method returns before calling base, so no view is
            // chosen and nothing is created here.
            if (args.BizObjID == 10256)
            {
                return;
            }

            int intBillClassID = 0;
            int intStockBillType = 0;

            // Caches the adapter result on first use; CustomAction uses the same cache.
            if (this.stockBillResult == null)
            {
                this.stockBillResult = this.AdapterResult as StockBillHeader_Result;
            }

            // Class and type come from the current row only when the result has rows and a current
            // row. Otherwise both stay 0, and a stock bill type of 0 matches no case in the switch
            // below.
            if (this.stockBillResult.ResultRowsCount > 0 && this.AdapterResult.CurrentRow != null)
            {
                DataRow dr = this.stockBillResult.CurrentRow;

                intBillClassID = (dr["BDBillClassID"] == DBNull.Value) ?
                    0 : Convert.ToInt32(dr["BDBillClassID"]);

                intStockBillType = (dr["StockBillType"] == DBNull.Value) ?
                    0 : Convert.ToInt32(dr["StockBillType"]);
            }

            // A selection of more than one line stops with a message before any view is chosen.
            // This check uses the selected lines, not the current row.
            if (this.stockBillResult.ReadSelectedLine().Count > 1)
            {
                WinFunction.ShowNormalMessage("请选择一行单据进行操作。");
                return;
            }

            // If the row gives no class, the page's own BDBillClassID is used instead.
            if (intBillClassID == 0)
            {
                intBillClassID = this.BDBillClassID;
            }

            if (intBillClassID == 0)
            {
                // Reached only when neither the current row nor the page supplies a class.
                throw new Exception("请指定单据类型。");
            }

            string strViewID = string.Empty;
            // The edit view depends on the pair (stock bill type, bill class). Example: type 2
            // with class 123 gives view "10241". For classes 102 and 121, the App_SimpleBill
            // permission switches to a second view id. Class 101 has a view only under type 1.
            switch (intStockBillType)
            {
                case 1:
                    switch (intBillClassID)
                    {
                        case 103:
                            strViewID = "10233";
                            break;
                        case 123:
                            strViewID = "10239";
                            break;
                        case 223:
                            strViewID = "11079";
                            break;
                        case 102:
                            strViewID = ZalveZa.AppShop.ApplicationPermission.App_SimpleBill ? "12416" : "10143";
                            break;
                        case 109:
                            strViewID = "10177";
                            break;
                        case 121:
                            strViewID = ZalveZa.AppShop.ApplicationPermission.App_SimpleBill ? "12423" : "10148";
                            break;
                        case 129:
                            strViewID = "10183";
                            break;
                        case 122:
                            strViewID = "11101";
                            break;
                        case 101:
                            strViewID = "20063";
                            break;
                    }
                    break;
                case 2:
                    switch (intBillClassID)
                    {
                        case 103:
                            strViewID = "10235";
                            break;
                        case 123:
                            strViewID = "10241";
                            break;
                        case 223:
                            strViewID = "11081";
                            break;
                        case 102:
                            strViewID = ZalveZa.AppShop.ApplicationPermission.App_SimpleBill ? "12418" : "10150";
                            break;
                        case 109:
                            strViewID = "10179";
                            break;
                        case 121:
                            strViewID = ZalveZa.AppShop.ApplicationPermission.App_SimpleBill ? "12425" : "10154";
                            break;
                        case 129:
                            strViewID = "10185";
                            break;
                        case 122:
                            strViewID = "11103";
                            break;
                    }
                    break;
                case 3:
                    switch (intBillClassID)
                    {
                        case 103:
                            strViewID = "10237";
                            break;
                        case 123:
                            strViewID = "10243";
                            break;
                        case 223:
                            strViewID = "11083";
                            break;
                        case 102:
                            strViewID = ZalveZa.AppShop.ApplicationPermission.App_SimpleBill ? "12420" : "10164";
                            break;
                        case 109:
                            strViewID = "10181";
                            break;
                        case 121:
                            strViewID = ZalveZa.AppShop.ApplicationPermission.App_SimpleBill ? "12427" : "10166";
                            break;
                        case 129:
                            strViewID = "10187";
                            break;
                        case 122:
                            strViewID = "11105";
                            break;
                    }
                    break;
            }

            // If no pair matches, strViewID stays empty and any existing _BizObjID in
            // args.PageParms is left alone, so base opens whatever view that key already names.
            if (strViewID != "")
            {
                // Overwriting an existing key instead of adding again keeps a single _BizObjID
                // entry.
                if (args.PageParms.ContainsKey("_BizObjID"))
                {
                    args.PageParms["_BizObjID"] = strViewID.ToString();
                }
                else
                {
                    args.PageParms.Add("_BizObjID", strViewID.ToString());
                }
            }

            base.OnUICreateEdit(args);
        }
        #endregion
        #region 操作
        //记录操作的项目，这个在后续的校验中用到分辨
        private string strActionItem = "";
        /// <summary>
        /// 执行之前做的事情
        /// </summary>
        /// <param name="strAction"></param>
        /// <returns></returns>
        protected override void BeforePerformAction(string strAction, out bool IsCancel)
        {
            // Base runs first and may set IsCancel. The action name is recorded either way, even
            // when the action is cancelled.
            base.BeforePerformAction(strAction, out IsCancel);

            // strActionItem keeps the name of the last action for later checks; CustomAction also
            // sets it.
            this.strActionItem = strAction;
        }

        /// <summary>
        /// 处理自定义菜单
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            string strValue;
            int intValue;

            // Base handling runs before any of the buttons below, for every action name.
            base.CustomAction(strAction);

            // strActionValue is cleared at the start of each custom action.
            this.strActionValue = "";
            if (this.stockBillResult == null)
            {
                this.stockBillResult = this.AdapterResult as StockBillHeader_Result;
            }
            this.strActionItem = strAction;

            switch (strAction)
            {
                // Each add button opens a dialog page built from URL-style parameters: the page
                // id, _PageStatus set to _Add, and _BizObjID naming the edit view. The query runs
                // again after ShowDialogPage returns so the list shows the dialog's work. Unknown
                // action names get only base handling.
                case "btnAddMeterial":
                    intValue = 38002;
                    strValue = "10143";
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { intValue.ToString(), "_PageStatus", "_Add", "_BizObjID", strValue }));
                    this.PerformQuery();
                    break;
                case "btnAddGlass":
                    intValue = 38003;
                    strValue = "10150";
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { intValue.ToString(), "_PageStatus", "_Add", "_BizObjID", strValue }));
                    this.PerformQuery();
                    break;
                case "btnAddFitting":
                    intValue = 38005;
                    strValue = "10164";
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { intValue.ToString(), "_PageStatus", "_Add", "_BizObjID", strValue }));
                    this.PerformQuery();
                    break;
                // The "Out" buttons reuse the page ids of their counterparts but name other views.
                // All six views equal the non-SimpleBill views OnUICreateEdit picks for classes
                // 102 and 121 under types 1 to 3. The App_SimpleBill alternatives are not used
                // here.
                case "btnAddOutMeterial":
                    intValue = 38002;
                    strValue = "10148";
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { intValue.ToString(), "_PageStatus", "_Add", "_BizObjID", strValue }));
                    this.PerformQuery();
                    break;
                case "btnAddOutGlass":
                    intValue = 38003;
                    strValue = "10154";
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { intValue.ToString(), "_PageStatus", "_Add", "_BizObjID", strValue }));
                    this.PerformQuery();
                    break;
                case "btnAddOutFitting":
                    intValue = 38005;
                    strValue = "10166";
                    RequestPage.ShowDialogPage(RequestPage.GetPageByURLParams(new string[] { intValue.ToString(), "_PageStatus", "_Add", "_BizObjID", strValue }));
                    this.PerformQuery();
                    break;
            }
        }

        #endregion
        #region 后台操作出错的处理
        /// <summary>
        /// 后台操作出错，在这里进行处理
        /// </summary>
        /// <param name="args">错误事件</param>
        protected override void OnPerformDBActionError(PerformDBActionErrorEventArgs args)
        {
            // ButtonAction holds the name of the button whose database action failed.
            string btnAction = (string)args.ButtonAction;
            DBActionExecOutParms outParms = (DBActionExecOutParms)args.ExecOutParms;
            string strReturnMessage = "";
            int intReturnValue = 0;
            // ParseDBReturn fills strReturnMessage and intReturnValue from the error parts. The
            // checks below compare intReturnValue together with ErrorDataBase.
            ZalveZa.Helper.WinFunction.ParseDBReturn(
                outParms.ErrorDataBase,
                outParms.ErrorDataProxy, (string)outParms.ErrorDescription,
                outParms.ErrorRowIndex,
                ref strReturnMessage, out intReturnValue);

            #region 提交操作
            // On submit, codes 66128 or 66145 from error base 80002 ask the user to confirm.
            // Confirming reruns the work as VersionDoneIgnoreCredit. Either way the error is
            // marked handled and base is skipped.
            if (btnAction == "btnSubmit" && outParms.ErrorDataBase == 80002
                && (intReturnValue == 66128 || intReturnValue == 66145))
            {
                if (WinFunction.ShowConfirmMessage(strReturnMessage) == DialogResult.Yes)
                {
                    PerformAction("VersionDoneIgnoreCredit");
                }
                args.Canceled = true;
                return;
            }
            #endregion

            #region 审核操作
            // Same pattern for approve with codes 66137 or 66145: confirming reruns the work as
            // ApproveIgnoreCredit, and base is skipped either way.
            if (btnAction == "btnApprove" && outParms.ErrorDataBase == 80002
                && (intReturnValue == 66137 || intReturnValue == 66145))
            {
                if (WinFunction.ShowConfirmMessage(strReturnMessage) == DialogResult.Yes)
                {
                    PerformAction("ApproveIgnoreCredit");
                }
                args.Canceled = true;
                return;
            }
            #endregion

            #region 需确认后强制执行的操作
            // This is checked only after the two credit blocks above, which return first. The code
            // list here shares no value with theirs.
            if (btnAction == "btnApprove" || btnAction == "btnUnApprove" || btnAction == "btnComplete"
                || btnAction == "btnUnComplete" || btnAction == "btnUnSubmit" || btnAction == "btnSubmit")
            {
                int intErrorDataBase = outParms.ErrorDataBase;
                if ((intErrorDataBase == 80000 || intErrorDataBase == 80002 || intErrorDataBase == 80003)
                    && (intReturnValue == 64037 || intReturnValue == 64042 || intReturnValue == 64144
                        || intReturnValue == 64165 || intReturnValue == 64166))
                {
                    if (WinFunction.ShowConfirmMessage(strReturnMessage) == DialogResult.Yes)
                    {
                        // btnComplete and btnUnComplete have no case here. Confirming them starts
                        // no follow-up action, but the error is still marked handled.
                        switch (btnAction)
                        {
                            case "btnApprove":
                                PerformAction("ApproveMinus");
                                break;
                            case "btnUnApprove":
                                PerformAction("UnApproveMinus");
                                break;
                            case "btnSubmit":
                                PerformAction("VersionDoneMinus");
                                break;
                            case "btnUnSubmit":
                                PerformAction("UnSubmitMinus");
                                break;
                        }
                    }
                    args.Canceled = true;
                    return;
                }
            }
            #endregion

            // Any other button and code combination goes to the base error handling.
            base.OnPerformDBActionError(args);
        }
        #endregion
        #region 绑定GRID后处理
        /// <summary>
        /// 绑定Grid后的事件
        /// </summary>
        /// <param name="args"></param>
        protected override void OnUIResultBinded(EventArgs args)
        {
            DataTable dtResult;

            int intItemMode, intCalcMode;
            decimal decCalcRadix, decWidth, decHeight;
            DataRow dataRow;

            // After base binding, the quantity step runs only when _BizObjID is 2232 or 434. The
            // value must be numeric, or Convert.ToInt32 throws.
            base.OnUIResultBinded(args);

            if (!this.PageParms.ContainsKey("_BizObjID"))
            {
                return;
            }
            if (Convert.ToInt32(this.PageParms["_BizObjID"]) != 2232
                && Convert.ToInt32(this.PageParms["_BizObjID"]) != 434)
            {
                return;
            }

            #region 门店计价数量
            // Missing columns are added to the table behind the bound DataView, so later binds
            // reuse them. SquarePrice is only added here, never filled.
            dtResult = ((DataView)this.AdapterResult.ReadDataSource()).Table;

            if (!dtResult.Columns.Contains("DoorComputePriceQty"))
            {
                dtResult.Columns.Add("DoorComputePriceQty", typeof(decimal));
            }
            if (!dtResult.Columns.Contains("SquarePrice"))
            {
                dtResult.Columns.Add("SquarePrice", typeof(decimal));
            }

            // Rows with a null or zero ItemNCodeID are skipped and keep a null
            // DoorComputePriceQty.
            for (int rowIndex = 0; rowIndex < dtResult.Rows.Count; ++rowIndex)
            {
                dataRow = dtResult.Rows[rowIndex];

                long lngItemNCodeID = 0;
                if (dataRow["ItemNCodeID"] != DBNull.Value)
                {
                    lngItemNCodeID = Convert.ToInt64(dataRow["ItemNCodeID"]);
                }

                if (lngItemNCodeID == 0)
                {
                    continue;
                }

                // A null radix, method, mode, width or height is read as 0.
                decCalcRadix = 0;
                if (dataRow["DoorComputePriceRadix"] != DBNull.Value)
                {
                    decCalcRadix = Convert.ToDecimal(dataRow["DoorComputePriceRadix"]);
                }

                intCalcMode = 0;
                if (dataRow["DoorComputePriceMethod"] != DBNull.Value)
                {
                    intCalcMode = Convert.ToInt16(dataRow["DoorComputePriceMethod"]);
                }

                intItemMode = 0;
                if (dataRow["DoorComputePriceMode"] != DBNull.Value)
                {
                    intItemMode = Convert.ToInt16(dataRow["DoorComputePriceMode"]);
                }

                decWidth = 0;
                if (dataRow["ItemAttrib1"] != DBNull.Value)
                {
                    decWidth = Convert.ToDecimal(dataRow["ItemAttrib1"]);
                }

                decHeight = 0;
                if (dataRow["ItemAttrib2"] != DBNull.Value)
                {
                    decHeight = Convert.ToDecimal(dataRow["ItemAttrib2"]);
                }

                // DoorComputePriceMethod picks the formula, and DoorComputePriceMode picks the
                // variant for methods 2 and 3. A method or mode outside these cases leaves the
                // cell unset.
                switch (intCalcMode)
                {
                    case 0:
                        dataRow["DoorComputePriceQty"] = 1;
                        break;
                    case 1:
                        //面积
                        dataRow["DoorComputePriceQty"] = (decWidth / 1000m) * (decHeight / 1000m);
                        break;
                    case 2:
                        switch (intItemMode)
                        {
                            // Example with width 900 and radix 300: mode 0 gives 900, mode 1 gives
                            // 270000, mode 2 gives 3. With a zero radix, mode 2 falls back to 1
                            // instead of dividing.
                            case 0:
                                dataRow["DoorComputePriceQty"] = decWidth;
                                break;
                            case 1:
                                dataRow["DoorComputePriceQty"] = decWidth * decCalcRadix;
                                break;
                            case 2:
                                dataRow["DoorComputePriceQty"] = 1;
                                if (decCalcRadix != decimal.Zero)
                                {
                                    dataRow["DoorComputePriceQty"] = decWidth / decCalcRadix;
                                }
                                break;
                        }
                        break;
                    case 3:
                        switch (intItemMode)
                        {
                            // Unlike method 1, width and height are multiplied without scaling.
                            // Example: 800 by 2000 gives 1600000 in mode 0, and in mode 2 with
                            // radix 1000000 gives 1.6.
                            case 0:
                                dataRow["DoorComputePriceQty"] = decWidth * decHeight;
                                break;
                            case 1:
                                dataRow["DoorComputePriceQty"] = decWidth * decHeight * decCalcRadix;
                                break;
                            case 2:
                                dataRow["DoorComputePriceQty"] = 1;
                                if (decCalcRadix != decimal.Zero)
                                {
                                    dataRow["DoorComputePriceQty"] = decWidth * decHeight / decCalcRadix;
                                }
                                break;
                        }
                        break;
                }
            }

            #endregion
        }

        #endregion
        #region 作废方法
        /// <summary>
        /// 获取打印输出时间范围
        /// </summary>
        /// <returns></returns>
        private void GetPrintDateRange()
        {
            // Builds a one-row input table named "IN" and calls the service with it. Only Model is
            // set, so SessionID and LoginName stay DBNull. AcceptChanges marks the row unchanged
            // before it is sent.
            int retValue = 0;
            enDataProxyError proxyError = default(enDataProxyError);
            string retMsg = "";
            int retRowIndex = 0;
            DataView dvOut = null;
            DataSet dsRet = null;

            DataTable dt = new DataTable("IN");

            dt.Columns.Add("SessionID", typeof(long));
            dt.Columns.Add("LoginName", typeof(string));
            dt.Columns.Add("Model", typeof(byte));

            DataRow row = dt.NewRow();

            row["Model"] = 0;

            dt.Rows.Add(row);
            dt.AcceptChanges();

            // Synchronous call; the output view, data set, return value, proxy error, message and
            // row index come back through the ref arguments.
            ZalveZa.Data.WSSynCaller.Execute(32113, dt, "", ref dvOut,
                    ref dsRet, ref retValue, ref proxyError, ref retMsg, ref retRowIndex);

            // The return value, proxy error and message go through ParseDBReturn before the output
            // is read.
            WinFunction.ParseDBReturn(retValue, proxyError, retMsg);

            // Only exactly one output row is used. If @FiscalPeriodID is blank, the dates and
            // blnDateRangeLoaded keep their earlier values. Otherwise all three date columns must
            // hold convertible values.
            if (dvOut != null && dvOut.Count == 1)
            {
                DataRow drOut = dvOut[0].Row;
                if (drOut["@FiscalPeriodID"].ToString().TrimEnd() != "")
                {
                    this.dateFrom = Convert.ToDateTime(drOut["@DateFrom"]);
                    this.dateTo = Convert.ToDateTime(drOut["@DateTo"]);
                    this.lessThanDate = Convert.ToDateTime(drOut["@LessThanDate"]);
                    this.blnDateRangeLoaded = true;
                }
            }
        }
        #endregion

        #region 执行主信息页面的事件
        /// <summary>
        /// UI加载后的事件
        /// </summary>
        protected override void OnUIShowEdit(UIShowEditEventArgs args)
        {
            // Unless tab style is on, the edit page opens as a dialog. With tab style,
            // ShowInDialog keeps its incoming value.
            if (!ZalveZa.PageCommon.SettingHelper.TSUseTabAppStyle)
            {
                args.ShowInDialog = true;
            }
            base.OnUIShowEdit(args);
        }
        #endregion

    }
}
