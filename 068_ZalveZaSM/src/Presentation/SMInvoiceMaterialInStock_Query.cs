/*
 * Lists invoice lines that still need stock-in and turns the checked ones into a new stock-in
 * bill. Every grid query gets the adapter result's fixed filter appended. The "btnProduceInStock"
 * action checks the selected rows, looks up a warehouse, and opens an add page as a dialog. When
 * that page's UI is ready, a handler copies the selected rows into its first child grid. The
 * adapter result is cached on first use, and the checked-row list is set by the action before the
 * handler reads it, so the handler relies on the action running first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq ;
using ZalveZa.Data;
using CYSAREX.Data.Contants ;
using ZalveZa.Adapter ;
using ZalveZa.Helper ;
using ZalveZa.BaseType ;
using ZalveZa.UIBase ;
using ZalveZa.Presentation ;
using ZalveZa.PageCommon ;
using ZalveZa.SM.Adapter ;
using ZalveZa.IAdapter ;
using ZalveZa.IUI ;

namespace ZalveZa.SM.Presentation
{
    public class SMInvoiceMaterialInStock_Query : PresentationQueryPerm
    {
        public SMInvoiceMaterialInStock_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }
        /// <summary>
        /// Cached cast of AdapterResult, filled lazily by whichever of OnPerformQuery or
        /// CustomAction runs first.
        /// </summary>
        private SMInvoiceMaterialInStock_Result _smInvoiceMaterialInStockResult;
        /// <summary>
        /// Rows checked when the button was last pressed; replaced on every press and read later by
        /// EditPresentation_UIReady to build the detail rows.
        /// </summary>
        private List<DataRow> _checkedlist;

        /// <summary>
        /// Joins the user's grid criteria with FixedFilter, adding " and " only when both are
        /// non-blank. For example, "A=1" and "B=2" become "A=1 and B=2", and an empty grid
        /// criterion yields just "B=2".
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fieldsCriteria = e.FieldsCriteria;
            string gridCriteria = e.GridCriteria;
            int toPageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;
            if (_smInvoiceMaterialInStockResult == null)
            {
                _smInvoiceMaterialInStockResult = this.AdapterResult as SMInvoiceMaterialInStock_Result;
            }
            if (!string.IsNullOrWhiteSpace(gridCriteria) && !string.IsNullOrWhiteSpace(_smInvoiceMaterialInStockResult.FixedFilter))
            {
                gridCriteria = gridCriteria + " and ";
            }
            gridCriteria = gridCriteria + _smInvoiceMaterialInStockResult.FixedFilter;
            base.OnPerformQuery(new PerformQueryEventArgs(fieldsCriteria, gridCriteria, toPageIndex, toFirstPage, toLastPage));
        }

        protected override void CustomAction(string strAction)
        {
            // The base class handles every action first; only "btnProduceInStock" gets the extra
            // handling below.
            base.CustomAction(strAction);
            // Never assigned after this point, so an empty string is passed as the _ModuleLog page
            // parameter.
            string _moduleLog = string.Empty;

            if (strAction != "btnProduceInStock")
                return;

            if (_smInvoiceMaterialInStockResult == null)
                _smInvoiceMaterialInStockResult = AdapterResult as SMInvoiceMaterialInStock_Result;
            _checkedlist = _smInvoiceMaterialInStockResult.ReadSelectedCheckBox();
            if (_checkedlist.Count == 0)
            {
                ZalveZa.Helper.WinFunction.ShowErrorMessage("请选择有效的数据行！");
                return;
            }

            //已分组的客户id号
            List<long> _invoiceNos = _checkedlist.GroupBy(x => x.Field<long>("CustomerNCodeID")).Select(y => y.Key).ToList();
            // One distinct customer id is required, because the new bill is opened for a single
            // customer, namely _invoiceNos[0].
            if (_invoiceNos.Count > 1)
            {
                ZalveZa.Helper.WinFunction.ShowErrorMessage("相同客户才允许生成同一入库单！");
                return;
            }

            // Each checked row must have a positive UnGenedSndInStockQty. A value that fails to
            // parse leaves planqty at 0 and is rejected, and the first failing row stops the whole
            // action.
            foreach (var _drv in _checkedlist)
            {
                decimal planqty;
                decimal.TryParse(_drv["UnGenedSndInStockQty"].ToString(), out planqty);
                if (planqty <= 0)
                {
                    ZalveZa.Helper.WinFunction.ShowErrorMessage("本次计划支数须大于[0]支。");
                    return;
                }
            }

            string _pageID = "38002";
            string _bizObjID = "20063";

            #region 构建数据
            // Builds a comma-separated id list such as "101,102,"; the trailing comma is trimmed
            // when the page parameters are built.
            StringBuilder _invoiceDetailIDs = new StringBuilder();
            foreach (DataRow _drv in _checkedlist)
            {
                _invoiceDetailIDs.Append(_drv["InvoiceDetailID"] + ",");
            }
            #endregion

            string _warehouseNCodeID = "";
            string _sellWarehouseItemType = "";
            int errCode = 0;
            enDataProxyError errType = default(enDataProxyError);
            string errText = "";
            int rowsAffected = 0;
            //型材仓
            System.Data.DataView _dvWH = WSSynCaller.DirectQuery("select iw.NCodeItemID,iw.DefaultLocationNCodeID,iw.WarehouseItemType from dbo.IMWarehouse iw inner join BDNCode bd on iw.NCodeItemID = bd.NCodeItemID \r\nwhere bd.NCodeClassID = 4 and bd.NCodeName = '型材仓'"
                , ""
                , ref errCode, ref errType, ref errText, ref rowsAffected);
            // Only the first matching warehouse row is used. If none is found, both the warehouse
            // id and the item type stay empty and are passed on empty.
            if (_dvWH.Count > 0)
            {
                _sellWarehouseItemType = _dvWH.Table.Rows[0]["WarehouseItemType"] == System.DBNull.Value ? "" : _dvWH.Table.Rows[0]["WarehouseItemType"].ToString();
                _warehouseNCodeID = _dvWH.Table.Rows[0]["NCodeItemID"].ToString();
            }

            // After the page id, the array holds alternating parameter names and values. It opens
            // page 38002 in add status with business object 20063 and the gathered customer, ids
            // and warehouse.
            IPageApp _ctl = (IPageApp)ZalveZa.BaseType.RequestPage.GetPageByURLParams(new string[] { _pageID, "_PageStatus", "_Add", "_BizObjID"
                , _bizObjID, "CustomerNCodeID", _invoiceNos[0].ToString()
                , "InvoiceDetailID", _invoiceDetailIDs.ToString().TrimEnd(new char[] { ',' })
                , "SellWarehouseItemType", _sellWarehouseItemType
                , "ItemType", "1"
                , "WarehouseNCodeID", _warehouseNCodeID
                , "_ModuleLog", _moduleLog
            });
            try
            {
                (_ctl as UIBill).EditPresentation.UIReady += new UIReadyEventHandler(EditPresentation_UIReady);
                ZalveZa.BaseType.RequestPage.ShowDialogPage(_ctl);
                // The list is re-queried only when the dialog reports changed data.
                if (_ctl.IsDataDirty)
                {
                    PerformQuery4Refresh();
                }
            }
            catch (Exception _ex)
            {
                ZalveZa.Helper.WinFunction.DealWithError(_ex);
            }
        }

        /// <summary>
        /// Clones only the schema of the edit page's first child data source and adds one detail
        /// row per checked row. Main quantities come from UnGenedInStockQty, while SndPureQty comes
        /// from UnGenedSndInStockQty, the value checked earlier. The stock-bill unit copies the
        /// secondary unit, IsLockRate comes from ItemIsLockRate, and CustomerTare comes from
        /// AllCube.
        /// </summary>
        private void EditPresentation_UIReady(object sender, UIReadyEventArgs args)
        {
            PresentationEdit _editPresentation = (PresentationEdit)sender;
            DataTable _dt = ((((PresentationQuery)_editPresentation.PresentationChildren[0]).AdapterResult as IAdapterResult).ReadDataSource() as DataView).Table.Clone();
            foreach (DataRow _drv in _checkedlist)
            {
                DataRow _detailrow = _dt.NewRow();
                _detailrow["ItemNCodeID"] = _drv["ItemNCodeID"];
                _detailrow["ItemNCodeName"] = _drv["ItemNCodeName"];
                _detailrow["ItemNCode"] = _drv["ItemNCode"];
                _detailrow["UOMGroupID"] = _drv["UOMGroupID"];

                _detailrow["UOMID"] = _drv["UOMID"];
                _detailrow["UOM"] = _drv["UOM"];

                _detailrow["CostPrice"] = _drv["OriginalBillPrice"];
                _detailrow["PureQty"] = _drv["UnGenedInStockQty"];
                _detailrow["CommonQty"] = _drv["UnGenedInStockQty"];
                _detailrow["TotalAmount"] = _drv["OriginalTotalAmount"];
                _detailrow["ItemAttrib1"] = _drv["ItemAttrib1"];
                _detailrow["ItemAttrib2"] = _drv["ItemAttrib2"];
                _detailrow["ItemAttrib3"] = _drv["ItemAttrib3"];
                _detailrow["ItemAttrib4"] = _drv["ItemAttrib4"];
                _detailrow["ItemAttrib5"] = _drv["ItemAttrib5"];
                _detailrow["ItemAttrib6"] = _drv["ItemAttrib6"];
                _detailrow["InvoiceDetailID"] = _drv["InvoiceDetailID"];
                _detailrow["ConvertRateType"] = _drv["ConvertRateType"];
                _detailrow["ConvertRateFormula"] = _drv["ConvertRateFormula"];
                _detailrow["ConvertRateDirect"] = _drv["ConvertRateDirect"];

                _detailrow["IsLockRate"] = _drv["ItemIsLockRate"];

                _detailrow["CustomerTare"] = _drv["AllCube"];

                _detailrow["InvoiceNo"] = _drv["InvoiceNo"];

                _detailrow["STConvertRateType"] = _drv["STConvertRateType"];
                _detailrow["STConvertRateFormula"] = _drv["STConvertRateFormula"];
                _detailrow["STConvertRateDirect"] = _drv["STConvertRateDirect"];
                _detailrow["SndUOMID"] = _drv["SndUOMID"];
                _detailrow["SndUOM"] = _drv["SndUOM"];
                _detailrow["SndPureQty"] = _drv["UnGenedSndInStockQty"];
                _detailrow["SndUOMRate"] = _drv["SndUOMRate"];
                _detailrow["StockBillUOM"] = _drv["SndUOM"];
                _detailrow["StockBillUOMID"] = _drv["SndUOMID"];
                _detailrow["StockBillUOMRate"] = _drv["StockBillUOMRate"];
                _dt.Rows.Add(_detailrow);
            }
            // Marks the built rows as Unchanged before they are handed to ImportMultiInputData.
            _dt.AcceptChanges();
            (((PresentationQuery)_editPresentation.PresentationChildren[0]).AdapterResult as IAdapterResult).ImportMultiInputData(_dt);
        }

        /// <summary>
        /// Every edit page opened from this list gets business object 20022, overwriting whatever
        /// _BizObjID was passed.
        /// </summary>
        protected override void OnUICreateEdit(UICreateEditEventArgs args)
        {
            Dictionary<string, string> pageParms = args.PageParms as Dictionary<string, string>;
            pageParms["_BizObjID"] = "20022";
            base.OnUICreateEdit(args);
        }

        protected override void OnUIShowEdit(UIShowEditEventArgs args)
        {
            // Without the tab application style, edit pages open as dialogs.
            if (!SettingHelper.TSUseTabAppStyle)
            {
                args.ShowInDialog = true;
            }
            // Any existing page status other than "_Add" is downgraded to "_View", so only new
            // bills open editable. If the key is absent, the parameters are left as they are.
            if ((args.PageParms as Dictionary<string, string>).ContainsKey("_PageStatus")
                && (args.PageParms as Dictionary<string, string>)["_PageStatus"] != "_Add")
            {
                (args.PageParms as Dictionary<string, string>)["_PageStatus"] = "_View";
            }
            base.OnUIShowEdit(args);
        }

        //打印
        protected override void OnRequestReportArgsReady(ZalveZa.BaseType.RequestReportArgs args)
        {
            // Print arguments are adjusted with 1 only after the base class has prepared them.
            base.OnRequestReportArgsReady(args);
            this.SetPrintArgs(args, 1);
        }
        protected override void OnEndPrint(object sender, EventArgs e)
        {
            // After base printing finishes, the print status is recorded first and then set per
            // invoice, in that order.
            base.OnEndPrint(sender, e);
            this.InsertPrintReportStatus();
            this.SetPrintReportStatusByInvoice();
        }
    }
}
