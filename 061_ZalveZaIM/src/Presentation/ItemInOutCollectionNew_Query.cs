/*
 * Adapts a paged query of per-item inbound and outbound totals. Before a query is raised, it adds
 * the menu's ItemType filter to the grid criteria. After the results return, it sorts them by
 * ItemNCode and fills four unit-price columns by dividing each total amount by its quantity. Two
 * custom actions open a new bill page in add mode and pass the selected rows to that bill's first
 * child presentation for batch input. Other actions re-run the query or just record the action
 * name in strCurrentAction.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using ZalveZa.BaseType;
using ZalveZa.UIBase;
using ZENROVIOPub.Contants;
using ZalveZa.Presentation;
using ZalveZa.IAdapter;
using ZalveZa.IUI;
using ZalveZa.UIControl;

namespace ZalveZa.IM.Presentation
{
    public partial class ItemInOutCollectionNew_Query : PresentationQuery
    {
        /// <summary>
        /// Hands the page parameters and controls to the base query presentation; OnPerformQuery
        /// later reads the ItemType entry of PageParms.
        /// </summary>
        public ItemInOutCollectionNew_Query(ZalveZa.BaseType.StringDict pageParms, System.Windows.Forms.Control.ControlCollection controls)
            : base(pageParms, controls)
        {
        }

        #region [PerformQuery]
        /// <summary>
        /// Rebuilds the query arguments with the extended grid criteria, copies the field criteria
        /// and paging flags unchanged, and passes them to the base class to raise the query.
        /// </summary>
        protected override void OnPerformQuery(PerformQueryEventArgs e)
        {
            string fieldsCriteria = e.FieldsCriteria;
            string gridCriteria = e.GridCriteria;

            // 加上按菜单传递的参数
            if (PageParms.ContainsKey("ItemType"))
            {
                // An empty ItemType value adds no filter, just as a missing key does.
                if (PageParms["ItemType"] != "")
                {
                    // The joiner is added only when criteria already exist: with empty criteria
                    // and ItemType 3 the result is ItemType=3, and with A=1 it becomes A=1 and
                    // ItemType=3. The value is appended as is, without quotes.
                    if (gridCriteria != "")
                    {
                        gridCriteria = gridCriteria + " and ";
                    }
                    gridCriteria = gridCriteria + "ItemType=" + PageParms["ItemType"];
                }
            }

            // Paging state is carried over as received, so adding the filter does not change which
            // page is requested.
            int pageIndex = e.ToPageIndex;
            bool toFirstPage = e.ToFirstPage;
            bool toLastPage = e.ToLastPage;

            // 表达查询条件后，调用基类的激发查询事件。
            base.OnPerformQuery(new PerformQueryEventArgs(fieldsCriteria, gridCriteria, pageIndex, toFirstPage, toLastPage));
        }
        #endregion

        #region [HandleQueryResult]
        /// <summary>
        /// The base handling runs first, then each row of the result view gets derived prices, and
        /// the view and paging values are written back to args.
        /// </summary>
        protected override void OnHandleQueryResult(HandleQueryResultEventArgs args)
        {
            // 先基类处理
            base.OnHandleQueryResult(args);

            #region 修改份数

            // 声明变量
            DataView dvDisplay;
            DataView dvSPOut;
            decimal dStartPrice;
            decimal dStartTotalAmount;
            decimal dStartPureQty;
            decimal dSumInPrice;
            decimal dSumInTotalAmount;
            decimal dSumInPureQty;
            decimal dSumOutPrice;
            decimal dSumOutTotalAmount;
            decimal dSumOutPureQty;
            decimal dEndPrice;
            decimal dEndTotalAmount;
            decimal dEndPureQty;
            int iPageIndex;
            int iToPageIndex;
            int iPageTotalCount;
            DataRowView drvDisplay;

            // 查询结果的DataView集合中我们需要处理第一个，里面显示的是主要内容。
            dvDisplay = (DataView)args.ResultData;
            // SPOutData is not changed here; it is only handed back at the end.
            dvSPOut = (DataView)args.SPOutData;

            // 排序
            dvDisplay.Sort = "ItemNCode";

            iToPageIndex = args.ToPageIndex;
            iPageTotalCount = args.PageTotalCount;

            // 对每条记录进行处理
            for (iPageIndex = 0; iPageIndex < dvDisplay.Count; iPageIndex++)
            {
                // Rows are read through the view sorted by ItemNCode, so the index follows that
                // order rather than the table's order.
                drvDisplay = (DataRowView)dvDisplay[iPageIndex];

                //换算入库价格
                dSumInTotalAmount = Convert.ToDecimal(drvDisplay["SumInTotalAmount"]);
                dSumInPureQty = Convert.ToDecimal(drvDisplay["SumInPureQty"]);
                // Division is skipped when the quantity is zero, which would otherwise throw for
                // decimals, and the price is set to 0; for example, an amount of 150 over a
                // quantity of 12 gives 12.5.
                if (dSumInPureQty != 0)
                {
                    dSumInPrice = dSumInTotalAmount / dSumInPureQty;
                    drvDisplay["SumInPrice"] = dSumInPrice;
                }
                else
                {
                    drvDisplay["SumInPrice"] = 0;
                }

                //换算出库价格
                dSumOutTotalAmount = Convert.ToDecimal(drvDisplay["SumOutTotalAmount"]);
                dSumOutPureQty = Convert.ToDecimal(drvDisplay["SumOutPureQty"]);
                // The outbound price uses the same zero-quantity rule.
                if (dSumOutPureQty != 0)
                {
                    dSumOutPrice = dSumOutTotalAmount / dSumOutPureQty;
                    drvDisplay["SumOutPrice"] = dSumOutPrice;
                }
                else
                {
                   drvDisplay["SumOutPrice"] = 0;
                }

                //换算期初单价
                dStartTotalAmount = Convert.ToDecimal(drvDisplay["StartTotalAmount"]);
                dStartPureQty = Convert.ToDecimal(drvDisplay["StartPureQty"]);
                // The opening unit price uses the same zero-quantity rule.
                if (dStartPureQty != 0)
                {
                    dStartPrice = dStartTotalAmount / dStartPureQty;
                    drvDisplay["StartPrice"] = dStartPrice;
                }
                else
                {
                    drvDisplay["StartPrice"] = 0;
                }

                //换算期末单价
                dEndTotalAmount = Convert.ToDecimal(drvDisplay["EndTotalAmount"]);
                dEndPureQty = Convert.ToDecimal(drvDisplay["EndPureQty"]);
                // The closing unit price uses the same zero-quantity rule.
                if (dEndPureQty != 0)
                {
                    dEndPrice = dEndTotalAmount / dEndPureQty;
                    drvDisplay["EndPrice"] = dEndPrice;
                }
                else
                {
                    drvDisplay["EndPrice"] = 0;
                }
            }
            #endregion

            // 查询结果处理完成后，给DataView再附值。
            args.ResultData = dvDisplay;
            // The view was edited in place, so these assignments return the same objects and
            // counts that were read above.
            args.SPOutData = dvSPOut;
            args.ToPageIndex = iToPageIndex;
            args.PageTotalCount = iPageTotalCount;
        }
        #endregion

        #region [CustomAction]
        /// <summary>
        /// The base action runs first. Each recognised action name then has its own block that
        /// returns, and unrecognised names do nothing further here.
        /// </summary>
        protected override void CustomAction(string strAction)
        {
            IPageApp wndAppNew;
            string strNewPageProgID;

            base.CustomAction(strAction);

            #region 生成入库单
            if (strAction == "btnStockBillIn")
            {
                PresentationEdit pe;

                // When no grid line is selected, no bill page is opened.
                List<DataRow> drReaults = this.AdapterResult.ReadSelectedLine();
                if (drReaults.Count == 0)
                {
                    return;
                }

                //生成入库单据
                strNewPageProgID = "4039";
                // The URL parameters pair the program ID with a business object ID and
                // _PageStatus=_Add, which requests a new bill page of that type.
                wndAppNew = (IPageApp)RequestPage.GetPageByURLParams(new string[] { strNewPageProgID, "_BizObjID", "431", "_PageStatus", "_Add" });

                //显示单据
                RequestPage.ShowMainPage(wndAppNew);

                // Clone copies only the schema, so dtClone starts empty. The selection is read
                // before the new bill window is opened, and nothing is opened if it is empty.
                DataTable dtClone = drReaults[0].Table.Clone();

                foreach (DataRow dr in drReaults)
                {
                    // Selected rows without an ItemNCode are left out of the bill.
                    if (dr["ItemNCode"] == System.DBNull.Value)
                    {
                        continue;
                    }
                    // A negative closing amount is made positive, so -80 becomes 80. This writes
                    // to the selected source row itself, before it is copied into dtClone.
                    if (Convert.ToDecimal(dr["EndTotalAmount"]) < 0)
                    {
                        dr["EndTotalAmount"] = -Convert.ToDecimal(dr["EndTotalAmount"]);
                    }
                    // The quantity is set to 0 before import, so the bill lines start without a
                    // quantity.
                    dr["EndPureQty"] = 0;
                    dtClone.ImportRow(dr);
                }

                // The columns are renamed only on the clone, which leaves the source table's
                // column names as they were.
                dtClone.Columns["EndTotalAmount"].ColumnName = "TotalAmount"; //这样做的目的是为了方便在进销存单据批量录入类的相应入库页面获取这个属性
                dtClone.Columns["EndPureQty"].ColumnName = "PureQty";

                //取得单据的子级，调用批量录入的动作为他们导入值
                pe = (PresentationEdit)((UIBill)wndAppNew).EditPresentation;
                ((IAdapterResult)((PresentationQuery)pe.PresentationChildren[0]).AdapterResult).ImportMultiInputData(dtClone);
                return;
            }
            #endregion

            #region 生成出库单
            if (strAction == "btnStockBillOut")
            {
                PresentationEdit pe;

                // The same selection rule applies here: with nothing selected, no outbound bill is
                // opened.
                List<DataRow> drReaults = this.AdapterResult.ReadSelectedLine();
                if (drReaults.Count == 0)
                {
                    return;
                }

                //生成出库单据
                strNewPageProgID = "4039";
                // This block differs from the inbound one in its business object ID and in keeping
                // the sign of EndTotalAmount.
                wndAppNew = (IPageApp)RequestPage.GetPageByURLParams(new string[] { strNewPageProgID, "_BizObjID", "2147", "_PageStatus", "_Add" });

                //显示单据
                RequestPage.ShowMainPage(wndAppNew);

                DataTable dtClone = drReaults[0].Table.Clone();

                foreach (DataRow dr in drReaults)
                {
                    // Rows that have an ItemNCode get a zero quantity and are imported; rows
                    // without one are skipped.
                    if (dr["ItemNCode"] != System.DBNull.Value)
                    {
                        dr["EndPureQty"] = 0;
                    }
                    else
                    {
                        continue;
                    }
                    dtClone.ImportRow(dr);
                }

                // These renames give the outbound bill the same TotalAmount and PureQty column
                // names that the inbound path uses.
                dtClone.Columns["EndTotalAmount"].ColumnName = "TotalAmount";
                dtClone.Columns["EndPureQty"].ColumnName = "PureQty";

                //取得单据的子级，调用批量录入的动作为他们导入值
                pe = (PresentationEdit)((UIBill)wndAppNew).EditPresentation;
                ((IAdapterResult)((PresentationQuery)pe.PresentationChildren[0]).AdapterResult).ImportMultiInputData(dtClone);

                return;
            }
            #endregion

            #region 清空零
            // This action only triggers the query again; it makes no other change in this method.
            if (strAction == "DisplayZero")
            {
                //重新查询
                this.PerformQuery();
                return;
            }
            #endregion

            #region 预览
            if (strAction == "Preview")
            {
                // Preview and Dispatcher only record the action name in strCurrentAction and do no
                // other work here.
                strCurrentAction = "Preview";
                return;
            }
            #endregion

            #region 下载EAS
            if (strAction == "Dispatcher")
            {
                strCurrentAction = "Dispatcher";
                return;
            }
            #endregion
        }
        #endregion
    }
}
