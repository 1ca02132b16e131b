/*
 * Handles the custom actions and a pre-action check on a stock-check edit page. CustomAction first
 * runs the base handler, then reads the check number and check type from the editors. On AddSubmit
 * it logs the save and opens a tab page for that record. On btnStockUnApprove it logs, closes this
 * page and opens a list of unapproved stock bills filtered by check type. BeforePerformAction runs
 * before AddSubmit: it looks for earlier unapproved, uncancelled bills in the chosen warehouse and
 * asks the user whether to continue.
 */
using System;

using System.Data;

using System.Windows.Forms;



using ZalveZa.BaseType;

using ZalveZa.Presentation;

using ZalveZa.PageCommon;

using ZalveZa.Helper;
using PageCommonHelper = ZalveZa.PageCommon.PageCommonHelper;



namespace Logistics.SCM.WarehouseMangement.Win

{

	internal class StockCheckPage : PresentationEdit

	{
	    public StockCheckPage(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
	        : base(pageParms, controls)
	    {
	    }


        protected override void CustomAction(string aActionType)

        {

            base.CustomAction(aActionType);



            // A DBNull editor value becomes 0 for both fields, so an empty check number is passed
            // on as "0" in _PKeyValue.
            long StockCheckNo; if (AdapterField.GetEditorValue("StockCheckNo") != DBNull.Value)
            { StockCheckNo = Convert.ToInt64(AdapterField.GetEditorValue("StockCheckNo")); }else{ StockCheckNo = 0; }

            int stockCheckType; if (AdapterField.GetEditorValue("StockCheckType") != DBNull.Value)
            { stockCheckType = Convert.ToInt32(AdapterField.GetEditorValue("StockCheckType")); }else{ stockCheckType = 0; }



            string bizObjID;

            // Check types 1 to 3 each get their own business object ID. Type 0 and any other
            // value, for example 7, fall back to "424".
            switch (stockCheckType)

            {

                case 0:

                    bizObjID = "424";

                    break;

                case 1:

                    bizObjID = "11040";

                    break;

                case 2:

                    bizObjID = "11042";

                    break;

                case 3:

                    bizObjID = "11044";

                    break;

                default:

                    bizObjID = "424";

                    break;

            }



            // This branch returns as soon as the page is shown, so an AddSubmit never reaches the
            // btnStockUnApprove branch.
            if (aActionType == "AddSubmit")

            {

                string org = AdapterField.GetEditorValue("WarehouseNCodeID").ToString();

                // The warehouse value read just above is only passed to string.Format for the log
                // message.
                CommonHelper.SysLog("仓库管理", "操作", "供应链_仓库管理_库存盘点_保存", string.Format("", org));

                SettingHelper.ShowPage4TabApp(RequestPage.GetPageByURLParams(new string[] { "38013",

                                                                                                    "_BizObjID", bizObjID, 

                                                                                                    "_PageStatus", "_Edit", 

                                                                                                    "_PKeyValue", StockCheckNo.ToString(), 

                                                                                                    "StockBillType", stockCheckType.ToString() }));

                return;

            }
            else if (aActionType == "btnStockUnApprove")
            {
                string StockCheckType;

                // This mapping differs from the bizObjID mapping: type 0 and unknown types give an
                // empty StockBillType, whereas types 1 to 3 give their digit.
                switch (stockCheckType)

                {

                    case 1:

                        StockCheckType = "1";

                        break;

                    case 2:

                        StockCheckType = "2";

                        break;

                    case 3:

                        StockCheckType = "3";

                        break;

                    default:

                        StockCheckType = "";

                        break;

                }

                string warehouseNCode = AdapterField.GetEditorValue("WarehouseNCodeID").ToString();

                CommonHelper.SysLog("仓库管理", "操作", "供应链_仓库管理_库存盘点_未审核单据", string.Format("门店:{0}", warehouseNCode));

                // The list page always uses business object 430 and its fixed title, whatever the
                // check type.
                var page = RequestPage.GetPageByURLParams(new string[] {  "38004",
                                                                                                   "_BizObjID", Convert.ToString((int)430),
                                                                                                   "_PageTitle", "未审核库存单据清单",
                                                                                                   "FiscalPeriodOperation", "true",
                                                                                                   "StockBillType", StockCheckType });
    
                // The target page is built before this page is closed and shown only afterwards.
                this.CloseUIPage();

                SettingHelper.ShowPage4TabApp(page);
            }
        }



        /// <summary>
        /// The base call sets aActionResult first. This override can only change it to true, and
        /// only for AddSubmit.
        /// </summary>
        protected override void BeforePerformAction(string aActionType, out bool aActionResult)
        {
            base.BeforePerformAction(aActionType, out aActionResult);

            if (aActionType == "AddSubmit")

            {

                string warehouse = AdapterField.GetEditorValue("WarehouseNCodeID").ToString();

                // An empty warehouse becomes "0" so the filter still reads as a numeric
                // comparison, "WarehouseNCodeID=0".
                if (string.Compare(warehouse, "") == 0)
                {
                    warehouse = "0";
                }

                string dateStr = AdapterField.GetEditorValue("EndDate").ToString();

                // The filter matches bills dated before EndDate whose ApproveStatus is not 2 and
                // that are not cancelled. Single quotes in the date text are doubled so the quoted
                // literal stays intact.
                DataView storageView = PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(40104, "WarehouseNCodeID=" + warehouse + " and BillDate <'" + dateStr.Replace("'", "''") + "' and ApproveStatus<>2 and IsCanceled<>1");

                if (storageView.Count > 0)
                {

                    // The prompt says that, if the user continues, the stock check sheet will
                    // leave out the unapproved bills. Any reply other than Yes sets aActionResult
                    // to true, while Yes leaves the base value in place.
                    if (WinFunction.ShowConfirmMessage("该仓库存在未审核单据，是否继续生成盘点表\n（若选\"是\"，盘点表数据不包含未审核单据）") != System.Windows.Forms.DialogResult.Yes)
                    {

                        aActionResult = true;

                    }
                }
            }

        }

	}



}
