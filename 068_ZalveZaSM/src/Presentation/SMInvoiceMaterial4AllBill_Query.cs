/*
 * Serves a permission-filtered query page whose grid query always carries the result adapter's
 * fixed filter, and opens edit pages in dialog or tab form with every status except "_Add"
 * switched to "_View". After printing it records print status. The "btnBackOrder" action checks
 * the checked grid rows and sorts their detail IDs by material item type into two lists. It
 * queries view 40200 for each list and opens a new bill page. When that page's UI is ready, the
 * rows are imported into its child grids, and when its data turns dirty this query is re-run.
 */
using System;
using System.Collections.Generic;
using System.Data;

using ZalveZa.IUI;
using ZalveZa.BaseType;
using ZalveZa.Adapter;
using ZalveZa.Presentation;
using ZalveZa.PageCommon;
using ZalveZa.UIBase;
using ZalveZa.UIControl;
using ZalveZa.UIBase_Perm;
using ZalveZa.IAdapter;
using ZalveZa.SM.Adapter;

using ZENROVIO.Base;


namespace ZalveZa.SM.Presentation
{
	/// <summary>
	/// 销售发票查询(含明细物料权限)
	/// </summary>
	public class SMInvoiceMaterial4AllBill_Query : PresentationQueryPerm
	{
		public SMInvoiceMaterial4AllBill_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
			: base(pageParms, controls)
		{
		}
		/// <summary>
		/// Set on the first query. CustomAction casts and uses it directly, so a query must have
		/// run before "btnBackOrder" is handled.
		/// </summary>
		private SMInvoiceMaterial4AllBill_Result resultAdapter;
		/// <summary>
		/// Filled by the "btnBackOrder" action and read by PageSOOrder_UIReady. This view holds the
		/// rows whose MeterialItemType is 1, and dvInvoice4AD22 holds those whose type is 3.
		/// </summary>
		private DataView dvInvoice4AD21;
		private DataView dvInvoice4AD22;

		#region/*OnPerformQuery*/
		protected override void OnPerformQuery(PerformQueryEventArgs e)
		{
			string fieldFilter = e.FieldsCriteria;
			string gridFilter = e.GridCriteria;

            if (resultAdapter == null)
            {
                resultAdapter = this.AdapterResult as SMInvoiceMaterial4AllBill_Result;
            }

            // " and " is added only when both parts are present. For example, "A=1" with fixed
            // filter "B=2" gives "A=1 and B=2", while an empty grid filter gives just "B=2".
            if (!string.IsNullOrWhiteSpace(gridFilter) && !string.IsNullOrWhiteSpace(resultAdapter.FixedFilter))
            {
                gridFilter = gridFilter + " and ";
            }
            gridFilter = gridFilter + resultAdapter.FixedFilter;

			base.OnPerformQuery(new PerformQueryEventArgs(fieldFilter, gridFilter, e.ToPageIndex, e.ToFirstPage, e.ToLastPage));
		}
		#endregion

		#region/*OnUICreateEdit*/
		protected override void OnUICreateEdit(UICreateEditEventArgs args)
		{
            // Every edit page created from this query gets the same business-object id, replacing
            // any value already in the parameters.
            args.PageParms["_BizObjID"] = "20022";

			base.OnUICreateEdit(args);
		}
		#endregion

		#region/*OnUIShowEdit*/
		/// <summary>
		/// 以对话框显示明细表单页面
		/// </summary>
		protected override void OnUIShowEdit(UIShowEditEventArgs args)
		{
            // A dialog is forced only when the tab-app style is off; otherwise the base class
            // decides how the page is shown.
            if (SettingHelper.TSUseTabAppStyle == false)
            {
                args.ShowInDialog = true;
            }

            // Pages opened from this list keep "_Add" only for new records; any other existing
            // status becomes "_View".
            if (args.PageParms.ContainsKey("_PageStatus"))
            {
                if (args.PageParms["_PageStatus"] != "_Add")
                {
                    args.PageParms["_PageStatus"] = "_View";
                }
            }

			base.OnUIShowEdit(args);
		}
		#endregion

		#region/*OnRequestReportArgsReady*/
		protected override void OnRequestReportArgsReady(RequestReportArgs args)
		{
			base.OnRequestReportArgsReady(args);

			// Runs after the base call, so it works on the arguments the base has already
			// prepared.
			SetPrintArgs(args, 1);
		}
		#endregion

		#region/*OnEndPrint*/
		protected override void OnEndPrint(object sender, EventArgs e)
		{
            base.OnEndPrint(sender, e);
			// Status is recorded only after the base print handling finishes, first the report
			// status and then the status by invoice.
			InsertPrintReportStatus();
			SetPrintReportStatusByInvoice();
		}
		#endregion

		#region/*CustomAction*/
		protected override void CustomAction(string strAction)
		{
            base.CustomAction(strAction);

            if (strAction == "btnBackOrder")
            {
                // Only rows whose check box is ticked in the result grid take part.
                List<DataRow> rows = ((AdapterResultGrid)this.resultAdapter).ReadSelectedCheckBox();
                long CustomerNCodeID = 0;
                string strDetailsIDs = string.Empty;
                string strDetailsIDsForAD21 = string.Empty;
                string strDetailsDescription = string.Empty;
                // Rows are checked in order, and the first one that fails shows a message and ends
                // the whole action, so no page is opened. With no checked rows the body is
                // skipped, and the page opens with CustomerNCodeID 0 and the description
                // "由单据[]生成。".
                foreach (DataRow dt in rows)
                {
                    // Null values in these columns fall back to 0 or false. PreferenceBillMaterial
                    // and CustomerNCodeID are converted with no null check.
                    int MeterialItemType = dt.IsNull("MeterialItemType") == false ? Convert.ToInt32(dt["MeterialItemType"]) : 0;
                    string strInvoiceDetailID = (dt["InvoiceDetailID"]).ToString();
                    string strInvoiceName = (dt["InvoiceName"]).ToString();
                    int iPreferenceBillMaterial = Convert.ToInt32(dt["PreferenceBillMaterial"]);
                    bool bAllowOutStock = dt.IsNull("IsAllowOutStock") == false ? Convert.ToBoolean(dt["IsAllowOutStock"]) : false;
                    int iApproveStatus = dt.IsNull("ApproveStatus") == false ? Convert.ToInt32(dt["ApproveStatus"]) : 0;
                    int iOutStockStatus = dt.IsNull("OutStockStatus") == false ? Convert.ToInt32(dt["OutStockStatus"]) : 0;
                    long lCustomerNCodeID = Convert.ToInt64(dt["CustomerNCodeID"]);

                    // A row passes only with ApproveStatus 2, IsAllowOutStock true, OutStockStatus
                    // not 0, PreferenceBillMaterial not 21, the same customer as the first row,
                    // and a MeterialItemType other than 0.
                    if (iApproveStatus != 2)
                    {
                        ZalveZa.Helper.WinFunction.ShowNormalMessage(string.Format("您勾选的单据[{0}] 销售单行号[{1}] 不能生成销售退货订单。", strInvoiceName, strInvoiceDetailID));
                        return;
                    }
                    if (bAllowOutStock == false)
                    {
                        ZalveZa.Helper.WinFunction.ShowNormalMessage(string.Format("您勾选的单据[{0}] 销售单行号[{1}] 不允许进行退货。", strInvoiceName, strInvoiceDetailID));
                        return;
                    }
                    if (iOutStockStatus == 0)
                    {
                        ZalveZa.Helper.WinFunction.ShowNormalMessage(string.Format("您勾选的单据[{0}] 销售单行号[{1}] 已经生成销售退货订单,无法重复生成销售退货订单,操作取消。", strInvoiceName, strInvoiceDetailID));
                        return;
                    }
                    if (iPreferenceBillMaterial == 21)
                    {
                        ZalveZa.Helper.WinFunction.ShowNormalMessage(string.Format("您勾选的单据[{0}] 销售单行号[{1}] 已经是销售退货订单{2}无法重复生成销售退货订单,操作取消。", strInvoiceName, strInvoiceDetailID, Environment.NewLine));
                        return;
                    }
                    // The first row's customer becomes the reference that every later row must
                    // match.
                    if (CustomerNCodeID == 0)
                    {
                        CustomerNCodeID = lCustomerNCodeID;
                    }
                    if (CustomerNCodeID != lCustomerNCodeID)
                    {
                        ZalveZa.Helper.WinFunction.ShowNormalMessage(string.Format("您勾选的单据[{0}] 销售单行号[{1}] 不是同一客户{2}无法重复生成销售退货订单,操作取消。", strInvoiceName, strInvoiceDetailID, Environment.NewLine));
                        return;
                    }
                    if (MeterialItemType == 0)
                    {
                        ZalveZa.Helper.WinFunction.ShowNormalMessage(string.Format("您勾选的单据[{0}] 销售单行号[{1}] 公共物料无法开红字发票", strInvoiceName, strInvoiceDetailID));
                        return;
                    }

                    // Type 1 goes to the first list and type 3 to the second. Any other non-zero
                    // type joins neither list but is still added to the description.
                    if (MeterialItemType == 1)
                    {
                        // A comma is added only between non-empty parts, so "101" followed by
                        // "102" gives "101,102".
                        if (!string.IsNullOrWhiteSpace(strDetailsIDs) && !string.IsNullOrWhiteSpace(strInvoiceDetailID))
                        {
                            strDetailsIDs += ",";
                        }
                        strDetailsIDs += strInvoiceDetailID;
                    }
                    else if (MeterialItemType == 3)
                    {
                        if (!string.IsNullOrWhiteSpace(strDetailsIDsForAD21) && !string.IsNullOrWhiteSpace(strInvoiceDetailID))
                        {
                            strDetailsIDsForAD21 += ",";
                        }
                        strDetailsIDsForAD21 += strInvoiceDetailID;
                    }

                    if (!string.IsNullOrWhiteSpace(strDetailsDescription))
                    {
                        strDetailsDescription += ",";
                    }
                    strDetailsDescription += strInvoiceName;

                    // "-1" keeps an empty IN list valid. A later ID is appended after it, so "-1"
                    // followed by "205" gives "-1,205".
                    if (string.IsNullOrWhiteSpace(strDetailsIDs))
                    {
                        strDetailsIDs += "-1";
                    }
                    if (string.IsNullOrWhiteSpace(strDetailsIDsForAD21))
                    {
                        strDetailsIDsForAD21 += "-1";
                    }

                    // Both queries run on every pass with the lists built so far. After the last
                    // row the views therefore reflect all checked rows.
                    string sql = string.Format("InvoiceDetailID in ({0})", strDetailsIDs);
                    dvInvoice4AD21 = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(40200, sql);
                    sql = string.Format("InvoiceDetailID in ({0})", strDetailsIDsForAD21);
                    dvInvoice4AD22 = (DataView)ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteViewQuery(40200, sql);
                }

                string strDescription = string.Format("由单据[{0}]生成。", strDetailsDescription);

                // The first entry is the page id and the rest are key/value pairs. The new page is
                // tagged PreferenceBillMaterial 21, the same value the loop rejects, so lines from
                // such a page cannot be used again.
                string[] prm = new string[]
                {
                    "30073",
                    "_BizObjID", "20022",
                    "_PageStatus", "_Add",
                    "CustomerNCodeID", CustomerNCodeID.ToString(),
                    "PreferenceBillMaterial", "21",
                    "Description", strDescription
                };
                UIBill PageSOOrder = (UIBill)RequestPage.GetPageByURLParams(prm);
                // The data is imported only once the edit page's UI is ready, because its child
                // presentations must exist before rows can be added.
                PageSOOrder.EditPresentation.UIReady += new UIReadyEventHandler(PageSOOrder_UIReady);
                PageSOOrder.PageDataDirty += new EventHandler(btnBackOrder_Click);
                SettingHelper.ShowPage4TabApp(PageSOOrder);
            }
		}
		#endregion

		#region/*事件响应处理*/
		private void btnBackOrder_Click(object sender, EventArgs e)
		{
            // Re-runs the current query when the opened page's data becomes dirty, so this list
            // shows the updated statuses.
            this.PerformQuery4Refresh();
		}

		private void PageSOOrder_UIReady(object sender, UIReadyEventArgs e)
		{
            try
            {
                PresentationEdit ped = sender as PresentationEdit;
                // Child 0 receives the type-1 rows. The type-3 rows go to child 1 only when the
                // page has exactly two child presentations.
                if (dvInvoice4AD21 != null)
                {
                    ((IAdapterResult)ped.PresentationChildren[0].AdapterResult).ImportMultiInputData(dvInvoice4AD21.Table);
                }
                if (dvInvoice4AD22 != null)
                {
                    if (ped.PresentationChildren.Count == 2)
                    {
                        ((IAdapterResult)ped.PresentationChildren[1].AdapterResult).ImportMultiInputData(dvInvoice4AD22.Table);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during the import is passed to the shared error handler instead of
                // being rethrown.
                ZalveZa.Helper.WinFunction.DealWithError(ex);
            }
		}
		#endregion
	}
}
