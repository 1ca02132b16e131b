/*
 * Runs the web order query page: it narrows every grid query to web orders, by default only
 * today's, and handles two toolbar actions on the selected rows. The query step and the action
 * step share the lazily cached result object, which supplies both the customer list view filter
 * and the selected rows. Each action builds a DataTable from the selection, passes it with log
 * names to a numbered server-side procedure, and then requeries the grid. Two edit hooks adjust
 * how the edit form is created and shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalveZa.Presentation;
using ZalveZa.Adapter;
using System.Data;
using ZalveZa.Helper;
using ZalveZa.PageCommon;
using System.Windows.Forms;
using ZalveZa.SM.Adapter;


namespace ZalveZa.SM.Presentation {
	/// <summary>
	/// 网上订单处理> 网上订单处理
	/// </summary>
	public class SMInvoiceHeader4WebOrder_Query : PresentationQueryPerm {
		public SMInvoiceHeader4WebOrder_Query(global::ZalveZa.BaseType.StringDict pageParms, global::System.Windows.Forms.Control.ControlCollection controls)
			: base(pageParms, controls)
		{
		}

        /// <summary>
        /// 查询结果
        /// </summary>
        private SMInvoiceHeader4WebOrder_Result m_AdapterResult;

        /// <summary>
        /// 已处理的订单名称
        /// </summary>
        private string m_InvoiceNames;

        /// <summary>
        /// 执行查询
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPerformQuery(PerformQueryEventArgs e) {
            #region 查询

            // The incoming values are copied out so that a new PerformQueryEventArgs can be built
            // at the end with only the grid criteria changed.
            var fieldCriteria = e.FieldsCriteria;
            var gridCriteria = e.GridCriteria;
            var toPageIndex = e.ToPageIndex;
            var toFirstPage = e.ToFirstPage;
            var toLastPage = e.ToLastPage;

            #region 条件整理

            // The cast result is cached on first use, and CustomAction reuses the same cached
            // field.
            if (m_AdapterResult == null) {
                m_AdapterResult = this.AdapterResult as SMInvoiceHeader4WebOrder_Result;
            }

            string strCriteria = m_AdapterResult.CustomerListViewCriteria;

            // With no list view filter, the range is today's date inclusive to tomorrow's date
            // exclusive. For example, for a day D it appends BillDate>='D' and BillDate<'D+1',
            // which covers the whole of D.
            if (strCriteria == null || strCriteria == "") {
                // 网上订单，默认只查当天
                strCriteria = ZalveZa.SM.Controls.CustomerListViewModel.QueryFilterString.Filter4WebOrder;

                DateTime dateTime = DateTime.Now;
                dateTime = dateTime.AddDays(1);
                string strEndDate = dateTime.ToString("yyyy-MM-dd");
                dateTime = DateTime.Now;
                string strStartDate = dateTime.ToString("yyyy-MM-dd");
                strCriteria += " and BillDate>='" + strStartDate + "' and BillDate<'" + strEndDate + "'";
            }

            #endregion
            #region 查询条件

            // " And " is only added when there is already a grid filter, so an empty grid filter
            // becomes just the web order criteria.
            if (gridCriteria != "") {
                gridCriteria += " And ";
            }
            gridCriteria += strCriteria;

            #endregion

            #endregion

            #region 执行回发动作

            // The base query runs with the merged criteria, and the paging flags pass through
            // unchanged.
            base.OnPerformQuery(new PerformQueryEventArgs(fieldCriteria, gridCriteria, toPageIndex, toFirstPage, toLastPage));

            #endregion
        }
        #region .操作
		/// <summary>
        /// 【网上订单】反网上订单提交
        /// 【网上订单】工厂确认
        /// </summary>
        /// <param name="strAction">待操作动作名称</param>
        protected override void CustomAction(string strAction) {
            // The base action runs first for every action name, and only the two names below get
            // extra handling here.
            base.CustomAction(strAction);

            String sModuleLog = string.Empty, sOperationLog = string.Empty, sTempFilter = string.Empty;
            List<DataRow> listSelectedRecord = default(List<DataRow>);
            DataView dvMain = default(DataView);
            DataSet dsResult = default(DataSet);

            // This is reset on each call, so the names gathered below belong only to the current
            // action.
            m_InvoiceNames = "";

            if (m_AdapterResult == null) {
                m_AdapterResult = this.AdapterResult as SMInvoiceHeader4WebOrder_Result;
            }

            // Ticked checkbox rows take priority, and the highlighted lines are used only when no
            // box is ticked.
            listSelectedRecord = ((AdapterResultGrid)m_AdapterResult).ReadSelectedCheckBox();
            if (listSelectedRecord.Count <= 0) {
                listSelectedRecord = ((AdapterResultGrid)m_AdapterResult).ReadSelectedLine();
            }

            string strError = string.Empty;

            #region .工厂确认
            if (strAction == "btnFactoryConfirm") {
                if (listSelectedRecord.Count <= 0) {
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                } else {
                    // 传 工厂确认 的订单数据，订单号去重
                    DataTable dtTemp = listSelectedRecord[0].Table.Clone();
                    List<long> listInvoiceNo = new List<long>();
                    foreach (DataRow dr in listSelectedRecord) {
                        long invoiceNo = Convert.ToInt64(dr["InvoiceNo"]);
                        if (listInvoiceNo.Contains(invoiceNo)) {
                            continue;
                        }
                        listInvoiceNo.Add(invoiceNo);
                        dtTemp.ImportRow(dr);
                    }

                    // A _ModuleLog page parameter overrides the default module log name.
                    if (PageParms.ContainsKey("_ModuleLog")) {
                        sModuleLog = PageParms["_ModuleLog"];
                    } else {
                        sModuleLog = "订单流程_网上订单";
                    }
                    sOperationLog = PageTitle + "_工厂确认";
                    // The deduplicated table goes to the logging executor together with the page's
                    // object ID, key fields and result config. dsResult and dvMain receive its
                    // output.
                    ZalveZa.PageCommon.ExecuteProgress.ExecuteNewLog(this.BizObjID, 1007505, dtTemp, "", "", sModuleLog, sOperationLog, this.RecordLogKeyFieldName, this.GetResultConfigData(), this.PKey, out dsResult, out dvMain);
                }
            }
            #endregion
            #region 【网上订单】反网上订单提交  
            else if (strAction == "btnWebUnSubmit") {
                if (listSelectedRecord.Count <= 0) {
                    WinFunction.ShowErrorMessage("请选择有效的数据行！");
                } else {
                    DataTable dtTemp = new DataTable();
                    dtTemp.Columns.Add("InvoiceNo", typeof(System.Int64));
                    dtTemp.Columns.Add("OrderHeaderID", typeof(System.Int64));

                    foreach (DataRow drItem in listSelectedRecord) {
                        // Only rows with status "1" are queued. Every other row shows its own
                        // error message and is left out, while the loop carries on with the rest.
                        if (drItem["WebOrderStatus"].ToString() == "1") {
                            DataRow drNew = dtTemp.NewRow();
                            // A DBNull value becomes the string "0", so a missing InvoiceNo or
                            // AppOrderHeaderID is sent as 0.
                            drNew["InvoiceNo"] = Convert.ToInt64(drItem["InvoiceNo"] == DBNull.Value ? "0" : drItem["InvoiceNo"]);
                            drNew["OrderHeaderID"] = Convert.ToInt64(drItem["AppOrderHeaderID"] == DBNull.Value ? "0" : drItem["AppOrderHeaderID"]);
                            dtTemp.Rows.Add(drNew);
                        } else if (drItem["WebOrderStatus"].ToString() == "2") {
                            WinFunction.ShowErrorMessage("工厂已确认,不能反网上订单提交。");
                        } else {
                            WinFunction.ShowErrorMessage("APP未提交到工厂,不能反网上订单提交。");
                        }

                        m_InvoiceNames = m_InvoiceNames + drItem["InvoiceName"].ToString() + "、";
                    }
                    // The added rows are marked unchanged before the table is handed to the
                    // procedures.
                    dtTemp.AcceptChanges();

                    if (PageParms.ContainsKey("_ModuleLog")) {
                        sModuleLog = PageParms["_ModuleLog"];
                    } else {
                        sModuleLog = "订单流程_网上订单";
                    }
                    sOperationLog = PageTitle + "_反网上订单提交";
                    sTempFilter = string.Format("", m_InvoiceNames);
                    // The parameters are key=value pairs separated by "\r".
                    string sParams = "_ModuleLog=" + sModuleLog + "\r_OperationLog=" + sOperationLog + "\r" + sTempFilter;

                    ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP_ByUIBase(this.BizObjID, 0, "", sParams, false, 30300913, dtTemp, ref dvMain, ref dsResult);

                    // The procedure's error text is read from the @strErrorMsg column of the first
                    // row of the first returned table. No table or no row leaves strError empty.
                    if (dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0) {
                        strError = dsResult.Tables[0].Rows[0]["@strErrorMsg"].ToString();
                    }

                    if (!string.IsNullOrWhiteSpace(strError)) {
                        WinFunction.ShowErrorMessage(strError);
                    } else {
                        sTempFilter = string.Format("", m_InvoiceNames);
                        // The second procedure runs only when the first one returned no error
                        // text. It gets the same table and parameters, and it overwrites dsResult
                        // and dvMain.
                        ZalveZa.PageCommon.PageCommonHelper.ClientExcuteSQL.ExecuteSP_ByUIBase(this.BizObjID, 0, "", sParams, false, 1007504, dtTemp, ref dvMain, ref dsResult);
                    }
                }
            }
            #endregion

            #region 刷新
            // The requery runs after any action, including after an error message or an empty
            // selection.
            PerformQuery4Refresh();
            #endregion
        }

        #endregion
        #region .工厂确认表单编辑处理

        /// <summary>
        /// 界面创建编辑事件
        /// </summary>
        /// <param name="args">参数</param>
        protected override void OnUICreateEdit(UICreateEditEventArgs args) {
            // The object ID is replaced only when the key already exists; it is not added
            // otherwise.
            if (args.PageParms.ContainsKey("_BizObjID")) {
                args.PageParms["_BizObjID"] = "10000";
            }

            base.OnUICreateEdit(args);
        }
		/// <summary>
        /// 单据编辑界面显示
        /// </summary>
        /// <param name="args">参数</param>
        protected override void OnUIShowEdit(UIShowEditEventArgs args) {

            // The edit form is forced into a dialog only when the tabbed style is off. Otherwise
            // ShowInDialog keeps whatever value it arrived with.
            if (!ZalveZa.PageCommon.SettingHelper.TSUseTabAppStyle) {
                args.ShowInDialog = true;
            }

            base.OnUIShowEdit(args);
        }

        #endregion
	}
}
